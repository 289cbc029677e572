/*
 * Serializable data: an id, baseBeats and a list of score strings.
 */
using System;
using System.Collections.Generic;

namespace Assets.PianoTiles.Scripts.Model
{
	[Serializable]
	public class MusicItem
	{
		public int id;
		public double baseBeats;
		public List<string> scores;
	}
}
