/*
 * Plays the main menu's one-shot effects on this object's audio source, but only while sound is
 * enabled. The flag starts from the SoundEnabled preference (off when unset), and AudioOn and
 * AudioOff change it without saving.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenuAudioManager : MonoBehaviour {

	public AudioClip sfxButtonPress;
	public AudioClip sfxButtonExit;
	public AudioClip sfxPageFlip;
	public AudioClip sfxTrophyPush;
	public AudioClip[] sfxSwoosh;
	public float m_fSwooshDelay = 0.2f;
	private bool m_bAudioEnabled;

	public virtual void Start () {
		m_bAudioEnabled = PlayerPrefs.GetInt("SoundEnabled", 0) != 0;
	}

	public virtual void ButtonPress () { PlaySound(sfxButtonPress); }

	public virtual void ButtonExit () { PlaySound(sfxButtonExit); }

	public virtual void PageFlip () { PlaySound(sfxPageFlip); }

	public virtual void TrophyPush () { PlaySound(sfxTrophyPush); }

	// one swoosh for each menu button that slides in
	public virtual IEnumerator Swoosh () {
		// Run as a coroutine, each clip waits m_fSwooshDelay first; with 3 clips at 0.2 s they
		// play at 0.2, 0.4 and 0.6 s.
		for (int i = 0; i < sfxSwoosh.Length; i++) {
			yield return new WaitForSeconds(m_fSwooshDelay);
			PlaySound(sfxSwoosh[i]);
		}
	}

	public virtual void AudioOn () {
		m_bAudioEnabled = true;
	}

	public virtual void AudioOff () {
		m_bAudioEnabled = false;
	}

	void PlaySound (AudioClip clip) {
		if (m_bAudioEnabled)
			audio.PlayOneShot(clip);
	}
}
