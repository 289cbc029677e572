/*
 * startPlayScene runs a coroutine. A song that needs a download is fetched from its url only if no
 * file named after the url's last path part is already in the data folder, and that path is then
 * stored on the song and in the database. Then the CanvasController on this object starts the play
 * scene. A failed download is logged and the play scene is not started. RowInfo only bundles a
 * row's transform, index and song for itemClicked.
 */
using System.Collections;
using System.IO;
using AssemblyCSharp;
using UnityEngine;

public class MenuWrapper : MonoBehaviour
{
	public RowInfo itemClicked;

	public class RowInfo
	{
		public RectTransform parent;
		public int index;
		public SongInfo songInfo;

		public RowInfo (RectTransform parent, int index, SongInfo songInfo)
		{
			this.parent = parent;
			this.index = index;
			this.songInfo = songInfo;
		}
	}

	public void startPlayScene (SongInfo songInfo)
	{
		StartCoroutine (downloadAndPlay (songInfo));
	}

	// A song that needs a download is saved in the data folder first; the play scene reads it from there.
	private IEnumerator downloadAndPlay (SongInfo songInfo)
	{
		if (songInfo.isNeedDownload) {
			string path = Path.Combine (Application.persistentDataPath, Path.GetFileName (songInfo.url));
			if (!File.Exists (path)) {
				using WWW request = new WWW (songInfo.url);
				while (!request.isDone) {
					yield return null;
				}
				if (!string.IsNullOrEmpty (request.error)) {
					Debug.Log ("MenuWrapper - download failed " + songInfo.url + ": " + request.error);
					yield break;
				}
				File.WriteAllBytes (path, request.bytes);
			}
			songInfo.pathSoundTrack = path;
			DatabaseHelper.getInstance ().updateSongInfo (songInfo);
		}
		GetComponent<CanvasController> ().startPlayScene ();
	}
}
