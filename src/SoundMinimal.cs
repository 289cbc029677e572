namespace AssemblyCSharp
{
	// A sound and the time after its slot's start at which it plays.
	public class SoundMinimal
	{
		public string sound;
		public float time;

		public SoundMinimal (string sound, float time)
		{
			this.sound = sound;
			this.time = time;
		}
	}
}
