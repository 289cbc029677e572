using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	// One row of tiles: its height in rows and the note and beat slots it plays.
	public class RectangleSound
	{
		public Vector3 position;
		public int heightRectangleInRow;
		public float defaultHeight;
		public int maxSoundCount;
		public List<SoundInfo> notes;
		public List<SoundInfo> beats;

		// The lists are copied: the caller clears its own right after.
		public RectangleSound (int heightRectangleInRow, float defaultHeight, List<SoundInfo> notes, List<SoundInfo> beats)
		{
			this.heightRectangleInRow = heightRectangleInRow;
			this.defaultHeight = defaultHeight;
			this.notes = new List<SoundInfo> (notes);
			this.beats = new List<SoundInfo> (beats);
			maxSoundCount = Math.Max (notes.Count, beats.Count);
		}
	}
}
