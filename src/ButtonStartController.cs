/*
 * When pressed, the start button sets the game start flag, slides out the footer, plays its
 * Pressed animation and hides itself half a second later; resetAnimation rebinds its Animator so
 * it can be reused.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class ButtonStartController : MonoBehaviour,IPointerDownHandler { //Press button
	public Animator footer;
	public void resetAnimation(){GetComponent<Animator>().Rebind();}
	public void OnPointerDown(PointerEventData eventData)
	{
        RectangleParent.isGameStart = true;
		footer.SetTrigger("SlideOut");
		GetComponent<Animator> ().SetTrigger ("Pressed");
		StartCoroutine (disableSelf());
	}

	private IEnumerator disableSelf(){
		yield return new WaitForSeconds (0.5f);
		this.transform.gameObject.SetActive(false);
	}

}
