using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

// A tile: the row it plays, its height in the world, and whether it has been tapped.
public class Rectangle : MonoBehaviour
{
	public bool isHit;
	public float heightRecInWorld;
	private RectangleSound rectangleSound;

	public void init (float height)
	{
		rectangleSound = null;
		heightRecInWorld = height;
		isHit = false;
	}

	public void init (RectangleSound rs)
	{
		rectangleSound = rs;
		heightRecInWorld = rs.heightRectangleInRow * rs.defaultHeight;
		isHit = false;
	}

	public void reset ()
	{
		isHit = false;
	}

	// Plays the sounds of the row's first count slots, each at its time in the slot.
	public void play (FMODUnity.StudioEventEmitter emitter, int count)
	{
		if (rectangleSound == null) {
			return;
		}
		for (int t = 0; t < Math.Min (count, rectangleSound.maxSoundCount); t++) {
			foreach (List<SoundInfo> track in new[] { rectangleSound.notes, rectangleSound.beats }) {
				if (t >= track.Count) {
					continue;
				}
				foreach (SoundMinimal sound in track [t].sounds) {
					StartCoroutine (playSound (emitter, sound));
				}
			}
		}
	}

	private IEnumerator playSound (FMODUnity.StudioEventEmitter emitter, SoundMinimal sound)
	{
		if (sound.time > 0) {
			yield return new WaitForSeconds (sound.time);
		}
		emitter.playOneShot ("event:/Sound/MainNotes/" + sound.sound);
	}
}
