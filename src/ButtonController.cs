/*
 * Handles a song row's buttons. Both play handlers store the row's SongInfo as the current song
 * and clear the game over flag. They differ only in the custom speed flag, then record the clicked
 * row on the parent MenuWrapper and ask it to open the play scene. buy unlocks a locked song when
 * the player's total score or diamonds reach its scoreUnlock, saves it and updates the menu.
 */
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonController : MonoBehaviour
{
	
	public int index;
	public RectTransform parent;

	public SongInfo songInfo;


	public void startPlayingSong ()
	{
		songInfo.isPlayCustomSpeedMode = false;
		GameStats.setCurrentPlayingSong (songInfo);
		RectangleParent.isGameOver = false;
		startPlayScene ();
	}

	public void startPlayingAtCustomSpeed ()
	{
		songInfo.isPlayCustomSpeedMode = true;
		GameStats.setCurrentPlayingSong (songInfo);
		RectangleParent.isGameOver = false;

		startPlayScene ();
	}

	private void startPlayScene ()
	{
		var script = GetComponentInParent<MenuWrapper> ();
		script.itemClicked = new MenuWrapper.RowInfo (parent, index, songInfo);


		script.startPlayScene (songInfo);
	}

	public void buy ()
	{
		var totalScores = GameStats.getTotalScore ();
		var totalDiamonds = GameStats.getTotalDiamonds ();
		if (!songInfo.isUnlock) {
			var script = GetComponentInParent<MenuController> ();
			// && binds tighter than ||, so each unlock type is checked against its own total: with
			// TYPE_DIAMOND, scoreUnlock 50 and 60 diamonds, the song unlocks.
			if (songInfo.typeUnlock == SongInfo.TYPE_SCORE && songInfo.scoreUnlock <= totalScores || 
				songInfo.typeUnlock == SongInfo.TYPE_DIAMOND && (songInfo.scoreUnlock <= totalDiamonds)) {

				replaceItemParent (songInfo, script);
				if (songInfo.typeUnlock == SongInfo.TYPE_DIAMOND) {
					GetComponentInParent<CanvasController> ().slideOutDiamond ();
				} else {
					GetComponentInParent<CanvasController> ().slideOutNotes ();
				}


			} else {
				script.showDialog ();
			}
		}
	}

	private void replaceItemParent (SongInfo si, MenuController script)
	{


		si.isUnlock = true;
		DatabaseHelper.getInstance ().updateSongInfo (si);
		script.BuyItem (si, parent);
	}

	public void playNotesClick ()
	{
		SongController.getInstance ().playNoteSAccordingClick (GetComponentInParent<FMODUnity.StudioEventEmitter> ());
	}
}
