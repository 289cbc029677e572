using UnityEngine;

// A long tile: its blue line is stretched over the rows it spans.
public class LongRectangleControl : MonoBehaviour
{
	public void initScale (float scaleBlueX, float scaleY, float scaleBlackXY)
	{
		transform.Find ("blue_line").localScale = new Vector2 (scaleBlueX, scaleY);
		transform.Find ("black_line").localScale = new Vector2 (scaleBlackXY, scaleBlackXY);
	}
}
