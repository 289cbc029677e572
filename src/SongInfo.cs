/*
 * Maps a song to a row of the SQLite catalogue: each public property is a column, with id as the
 * auto-incremented primary key. isPlayCustomSpeedMode is marked Ignore and lives only in memory.
 * typeUnlock holds TYPE_SCORE or TYPE_DIAMOND and chooses which total pays scoreUnlock. The long
 * constructor fills every stored field but speed and scoreAtSpeed.
 */
using SQLite;

namespace AssemblyCSharp
{
	public class SongInfo
	{
		public const int TYPE_SCORE = 0;
		public const int TYPE_DIAMOND = 1;

		[PrimaryKey, AutoIncrement]
		public int id { get; set; }
		public string songName { get; set; }
		public int typeUnlock { get; set; }
		public int scoreUnlock { get; set; }
		public int bestScore { get; set; }
		public bool isUnlock { get; set; }
		public int scoreThreeStars { get; set; }
		public int numberStarsReach { get; set; }
		public string json { get; set; }
		public float defaultSpeed { get; set; }
		public float delayStart { get; set; }
		public string url { get; set; }
		public string pathSoundTrack { get; set; }
		public bool isNeedDownload { get; set; }
		public float delayEmptyEndSong { get; set; }
		/// <summary>
		/// A new object starts with speed -1; a row read from the database takes the stored value.
		/// </summary>
		public float speed { get; set; } = -1;
		public int scoreAtSpeed { get; set; }

		[Ignore]
		public bool isPlayCustomSpeedMode { get; set; }

		public SongInfo ()
		{
		}

		public SongInfo (int id, string songName, int typeUnlock, int scoreUnlock, int bestScore, bool isUnlock, int scoreThreeStars, int numberStarsReach,
			string json, float defaultSpeed, float delayStart, string url, string pathSoundTrack, bool isNeedDownload, float delayEmptyEndSong)
		{
			this.id = id;
			this.songName = songName;
			this.typeUnlock = typeUnlock;
			this.scoreUnlock = scoreUnlock;
			this.bestScore = bestScore;
			this.isUnlock = isUnlock;
			this.scoreThreeStars = scoreThreeStars;
			this.numberStarsReach = numberStarsReach;
			this.json = json;
			this.defaultSpeed = defaultSpeed;
			this.delayStart = delayStart;
			this.url = url;
			this.pathSoundTrack = pathSoundTrack;
			this.isNeedDownload = isNeedDownload;
			this.delayEmptyEndSong = delayEmptyEndSong;
		}

		public float getDefaultSpeed ()
		{
			return defaultSpeed;
		}

		// One star at a third of the three-star score, two at two thirds, three at it.
		public int getNumberStarCollectedBaseCurrentScore (int score)
		{
			if (score >= scoreThreeStars) {
				return 3;
			}
			// Integer division rounds down: with scoreThreeStars 300, a score of 250 gives 750 /
			// 300 = 2 stars.
			return score * 3 / scoreThreeStars;
		}
	}
}
