using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

// One row of a song list: locked songs show the buy button with the cost, unlocked ones the play buttons.
public class SongRow : MonoBehaviour
{
	public Text title;
	public Text cost;
	public GameObject btnBuy;
	public GameObject btnPlay;
	public GameObject btnPlayCustomSpeed;

	void ScrollCellIndex (int idx)
	{
		SongInfo songInfo = GetComponentInParent<CanvasController> ().songs [idx];
		title.text = songInfo.songName;
		cost.text = songInfo.scoreUnlock.ToString ();
		btnBuy.SetActive (!songInfo.isUnlock);
		btnPlay.SetActive (songInfo.isUnlock);
		btnPlayCustomSpeed.SetActive (songInfo.isUnlock);
		foreach (ButtonController button in GetComponentsInChildren<ButtonController> (true)) {
			button.songInfo = songInfo;
			button.index = idx;
			button.parent = GetComponent<RectTransform> ();
		}
	}
}
