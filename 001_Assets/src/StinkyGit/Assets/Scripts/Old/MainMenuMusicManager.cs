/*
 * Loops the menu music on this object's audio source when the SoundEnabled preference is set, and
 * stops it on MusicOff.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuMusicManager : MonoBehaviour {

	public virtual void Start () {
		if (PlayerPrefs.GetInt("SoundEnabled", 0) != 0)
			MusicEnable();
	}

	public virtual void MusicEnable () {
		audio.loop = true;
		if (!audio.isPlaying)
			audio.Play();
	}

	public virtual void MusicOff () {
		audio.Stop();
	}
}
