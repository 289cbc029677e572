/*
 * A single instance, created on the first request, opens songs.db once, creating the data folder
 * and the SongInfo table when missing. Both queries return songs ordered by id.
 */
using System.Collections.Generic;
using System.IO;
using AssemblyCSharp;
using SQLite;
using UnityEngine;

// The song catalogue, in a SQLite file in the app's data folder.
public class DatabaseHelper
{
	private static DatabaseHelper instance;

	private SQLiteConnection connection;

	private DatabaseHelper ()
	{
		Directory.CreateDirectory (Application.persistentDataPath);
		connection = new SQLiteConnection (Path.Combine (Application.persistentDataPath, "songs.db"));
		connection.CreateTable<SongInfo> ();
	}

	public static DatabaseHelper getInstance ()
	{
		if (instance == null) {
			instance = new DatabaseHelper ();
		}
		return instance;
	}

	public List<SongInfo> getAllSongs ()
	{
		return connection.Table<SongInfo> ().OrderBy (s => s.id).ToList ();
	}

	public List<SongInfo> getUnlockSongs ()
	{
		return connection.Table<SongInfo> ().Where (s => s.isUnlock).OrderBy (s => s.id).ToList ();
	}

	public void insertListSongs (List<SongInfo> songs)
	{
		connection.InsertAll (songs);
	}

	public void updateSongInfo (SongInfo songInfo)
	{
		// Update finds the row by the primary key id, so the SongInfo must carry the id of a
		// stored song.
		connection.Update (songInfo);
	}

	public void unlockAllSongs (List<SongInfo> songs)
	{
		foreach (SongInfo songInfo in songs) {
			songInfo.isUnlock = true;
		}
		// Each song is flagged in memory first, then UpdateAll writes the whole list in one call.
		connection.UpdateAll (songs);
	}
}
