// A part of a long tile.
public class LongRectangle : Rectangle
{
}
