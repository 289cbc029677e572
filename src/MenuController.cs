/*
 * Whenever a list panel is enabled, its row count is reset from the canvas's songs, RefillCells is
 * called and the score and diamond totals are redrawn. BuyItem charges the song's price to
 * diamonds or score, redraws the totals and sends ScrollCellIndex to the row so that it redraws
 * itself.
 */
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

// On each song list: fills it with CanvasController.songs whenever its panel is shown.
public class MenuController : MonoBehaviour
{
	public LoopScrollRect scrollRect;
	public GameObject dialogNotEnough;

	void OnEnable ()
	{
		scrollRect.totalCount = GetComponentInParent<CanvasController> ().songs.Count;
		scrollRect.RefillCells ();
		showTotals ();
	}

	private void showTotals ()
	{
		CanvasController canvas = GetComponentInParent<CanvasController> ();
		canvas.score.text = GameStats.getTotalScore ().ToString ();
		canvas.diamonds.text = GameStats.getTotalDiamonds ().ToString ();
	}

	public void showDialog ()
	{
		dialogNotEnough.SetActive (true);
	}

	public void BuyItem (SongInfo si, RectTransform parent)
	{
		// Any typeUnlock other than TYPE_DIAMOND is charged to score.
		if (si.typeUnlock == SongInfo.TYPE_DIAMOND) {
			GameStats.setTotalDiamonds (-si.scoreUnlock);
		} else {
			GameStats.setTotalScore (-si.scoreUnlock);
		}
		showTotals ();
		parent.SendMessage ("ScrollCellIndex", parent.GetComponentInChildren<ButtonController> ().index);
	}
}
