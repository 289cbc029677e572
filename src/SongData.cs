/*
 * Declares an empty class with no fields or methods.
 */
namespace AssemblyCSharp
{
	public class SongData
	{
	}
}
