// The menu's click notes: each click plays the next note of a short tune, while the sound is on.
public class SongController
{
	private static SongController instance;

	private readonly string[] notes = { "c4", "e4", "g4", "e4", "f4", "a4", "g4", "c5" };
	private int position;

	public static SongController getInstance ()
	{
		if (instance == null) {
			instance = new SongController ();
		}
		return instance;
	}

	public void playNoteSAccordingClick (FMODUnity.StudioEventEmitter emitter)
	{
		if (!GameStats.isSoundOn ()) {
			return;
		}
		emitter.playOneShot ("event:/Sound/MainNotes/" + notes [position]);
		position = (position + 1) % notes.Length;
	}
}
