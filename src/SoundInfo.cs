using System;

namespace AssemblyCSharp
{
	// One slot of a track: the sounds that start in it and its length in duration units.
	public class SoundInfo
	{
		public SoundMinimal[] sounds;
		public int computeValue;
		public string debug;

		public SoundInfo (string[] sounds, int computeValue, string debug)
			: this (Array.ConvertAll (sounds, s => new SoundMinimal (s, 0)), computeValue, debug)
		{
		}

		public SoundInfo (SoundMinimal[] sounds, int computeValue, string debug)
		{
			this.sounds = sounds;
			this.computeValue = computeValue;
			this.debug = debug;
		}
	}
}
