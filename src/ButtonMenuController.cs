/*
 * Main menu buttons open the battle or profile scene asynchronously, rate the app by package name,
 * and toggle sound with an icon that mirrors the stored GameStats setting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonMenuController : MonoBehaviour {
	public RawImage toggleSound;
	public Texture soundOnTexture;
	public Texture soundOffTexture;

	void Start(){
		showSoundState (GameStats.isSoundOn ());
	}

	private void showSoundState(bool val){
		toggleSound.texture = val ? soundOnTexture : soundOffTexture;
	}

	public void showBattleScene(){
		SceneManager.LoadSceneAsync ("BattleScene");
	}

	public void rateUs(){
		AndroidUtils.rate (GameStats.packageName);
	}

	public void toggleSoundBtn(){
		// The new value is flipped from the stored one, saved, then shown, so the icon and the
		// setting stay in step.
		bool isOn = !GameStats.isSoundOn ();
		GameStats.toggleSound (isOn);
		showSoundState (isOn);
	}

	public void playNotesClick(){
		SongController.getInstance().playNoteSAccordingClick (GetComponent<FMODUnity.StudioEventEmitter>());
	}

	public void updateProfile(){
		SceneManager.LoadSceneAsync ("ProfileScene");
	}
}
