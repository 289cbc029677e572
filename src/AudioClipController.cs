/*
 * Plays the current song's soundtrack from GameStats through the attached AudioSource, loaded from
 * Resources or, when the song needs a download, from a local file. Callers drive playback with
 * play, pause, resume, stop, and the pair playSilent then playFirstTime. Speed is applied as
 * pitch. isGoingEndSong treats the last delayEmptyEndSong seconds as the end and schedules one
 * delayed stop, guarded by isDelayStop.
 */
using System.Collections;
using AssemblyCSharp;
using UnityEngine;

public class AudioClipController : MonoBehaviour {
	
	private AudioSource audioSource;

	private bool isDelayStop = false;
	private SongInfo songInfo;

	private float speed=1.0f;

	// Just for the first time loading
	void Start()
	{
		audioSource = GetComponent<AudioSource>();
		songInfo = GameStats.getCurrentPlayingSong ();
		if (songInfo.isNeedDownload == false) {
			AudioClip audioClip = (AudioClip) Resources.Load(songInfo.pathSoundTrack);
			audioSource.clip = audioClip;
		} else {
			StartCoroutine (loadLocalFile(songInfo.pathSoundTrack));

		}

	}


	private IEnumerator loadLocalFile(string pathSoundTrack){
		using WWW request = new WWW("file://" + pathSoundTrack);
		while (!request.isDone) {yield return null;}
		// Runs only once the request is done; the file is decoded as MPEG, not 3D and not
		// streamed.
		audioSource.clip = (AudioClip)request.GetAudioClip (false,false,AudioType.MPEG);

	}

	public void playSilent()
	{
		audioSource.mute = true;
		audioSource.PlayDelayed(0);
	}

	public void playFirstTime()
	{
		audioSource.Pause();
		resetToBeginning();
		audioSource.mute = false;
		audioSource.Play();
		isDelayStop=false;
	}

	public void resetToBeginning(){audioSource.time=0;}

	public void play () {
		audioSource.PlayDelayed(0);
		isDelayStop = false;
	}

	public void reset(float constSpeed)
	{
		// Speed compounds: starting at 1.0, two calls with 1.1 give 1.1 and then 1.21.
		speed = speed * constSpeed;
		isDelayStop = false;
		audioSource.pitch = speed;
		audioSource.Play();
	}

	public void resetToOrginalSpeed()
	{
		speed = 1.0f;
		isDelayStop = false;
		audioSource.pitch = speed;
	}

	public bool isDefaultSpeed()
	{
		return speed == 1.0f;
	}



	public bool isGoingEndSong(){
		// With delayEmptyEndSong 4 and a 120 s clip at 116.5 s, 3.5 s remain, so this returns true
		// and the stop fires 2 s later.
		bool abnormalEnding = (audioSource.clip.length - audioSource.time) < songInfo.delayEmptyEndSong;
		if (abnormalEnding && !isDelayStop) {
			isDelayStop = true;
			StartCoroutine(delayStop ());
		}
		return abnormalEnding || isEnd ();
	}

	private IEnumerator delayStop(){
		yield return new WaitForSeconds(songInfo.delayEmptyEndSong/2);
		audioSource.Stop();
	}
	public bool isEnd(){return !audioSource.isPlaying && audioSource.time == 0;}

	public void stop () {
		audioSource.Stop();
	}

	public void pause () {
		if (audioSource.isPlaying){
			audioSource.Pause();
		}
	}

	public void resume () {
		if (audioSource.isPlaying==false && RectangleParent.isGameOver == false) {

			audioSource.Play ();
		}
	}

}
