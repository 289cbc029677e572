/*
 * Serializable wrapper holding a list of MusicItem entries.
 */
using System;
using System.Collections.Generic;

namespace Assets.PianoTiles.Scripts.Model
{
	[Serializable]
	public class NoteInfos
	{
		public List<MusicItem> musics;
	}
}
