using UnityEngine;

public class BackgroundController : MonoBehaviour {

	public Sprite background1;  // Drag your first sprite here
	public Sprite background2;  // Drag your second sprite here
	public Sprite background3;

	// Use this for initialization
	void Start () {
		var renderer = GetComponent<SpriteRenderer>();
		var random = Random.Range(1,3);
		// The third sprite is always shown, whatever Random.Range returns.
		renderer.sprite = background3;
	}
}
