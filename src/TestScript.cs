using UnityEngine;

// On the play scene's root: the game-over panel and its replay.
public class TestScript : MonoBehaviour
{
	public GameObject gameOverPanel;
	public RectangleParent board;

	public void starGameOverState ()
	{
		gameOverPanel.SetActive (true);
	}

	public void restart ()
	{
		RectangleParent.isGameOver = false;
		gameOverPanel.SetActive (false);
		board.resetEverything ();
	}
}
