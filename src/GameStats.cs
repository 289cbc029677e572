using AssemblyCSharp;
using UnityEngine;

// What lasts between launches is kept in PlayerPrefs; the song being played is kept in memory.
public static class GameStats
{
	public const string packageName = "com.example.fallingtiles";

	private static SongInfo currentPlayingSong;

	public static int getTotalScore ()
	{
		return PlayerPrefs.GetInt ("totalScore");
	}

	// Adds the amount to the stored total: a purchase grants a positive amount, a buy spends with a negative one.
	public static void setTotalScore (int score)
	{
		PlayerPrefs.SetInt ("totalScore", getTotalScore () + score);
	}

	public static int getTotalDiamonds ()
	{
		return PlayerPrefs.GetInt ("totalDiamonds");
	}

	public static void setTotalDiamonds (int diamonds)
	{
		PlayerPrefs.SetInt ("totalDiamonds", getTotalDiamonds () + diamonds);
	}

	public static bool isSoundOn ()
	{
		return PlayerPrefs.GetInt ("soundOn", 1) == 1;
	}

	public static void toggleSound (bool isOn)
	{
		PlayerPrefs.SetInt ("soundOn", isOn ? 1 : 0);
	}

	public static bool isRemoveAds ()
	{
		return PlayerPrefs.GetInt ("removeAds") == 1;
	}

	public static void RemoveAds ()
	{
		PlayerPrefs.SetInt ("removeAds", 1);
	}

	public static bool isAllSongsUnlocked ()
	{
		return PlayerPrefs.GetInt ("allSongsUnlocked") == 1;
	}

	public static void toggleUnLockAllSong ()
	{
		PlayerPrefs.SetInt ("allSongsUnlocked", isAllSongsUnlocked () ? 0 : 1);
	}

	public static bool isFirstTimeInit ()
	{
		return PlayerPrefs.GetInt ("firstTimeInit", 1) == 1;
	}

	public static void toggleFirstTimeInit ()
	{
		PlayerPrefs.SetInt ("firstTimeInit", isFirstTimeInit () ? 0 : 1);
	}

	public static int getCurrentVersionCode ()
	{
		return PlayerPrefs.GetInt ("versionCode");
	}

	public static void setCurrentVersionCode (int versionCode)
	{
		PlayerPrefs.SetInt ("versionCode", versionCode);
	}

	public static void showHome ()
	{
		PlayerPrefs.SetInt ("tab", 0);
	}

	public static void showMusic ()
	{
		PlayerPrefs.SetInt ("tab", 1);
	}

	public static void showSettings ()
	{
		PlayerPrefs.SetInt ("tab", 2);
	}

	public static SongInfo getCurrentPlayingSong ()
	{
		return currentPlayingSong;
	}

	public static void setCurrentPlayingSong (SongInfo songInfo)
	{
		currentPlayingSong = songInfo;
	}

	// The finished game's score: a new best score for the song, and added to the total score.
	public static void setCurrentScore (int score)
	{
		if (score > currentPlayingSong.bestScore) {
			currentPlayingSong.bestScore = score;
		}
		setTotalScore (score);
		DatabaseHelper.getInstance ().updateSongInfo (currentPlayingSong);
	}

	public static void updateNumberStarReach (int numberStars)
	{
		if (numberStars > currentPlayingSong.numberStarsReach) {
			currentPlayingSong.numberStarsReach = numberStars;
			DatabaseHelper.getInstance ().updateSongInfo (currentPlayingSong);
		}
	}
}
