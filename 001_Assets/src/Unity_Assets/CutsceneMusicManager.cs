/*
 * Plays the attached audio source once at start, only when the stored SoundEnabled preference is
 * nonzero; a missing key counts as off.
 */
using UnityEngine;

[System.Serializable]
public class CutsceneMusicManager : MonoBehaviour {

	private bool m_bAudioEnabled;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt("SoundEnabled", 0) != 0) {
			m_bAudioEnabled = true;
		} else {
			m_bAudioEnabled = false;
		}
		if (m_bAudioEnabled == true) {
			audio.Play();
		}
	}
	
	void Main() {
	}
}
