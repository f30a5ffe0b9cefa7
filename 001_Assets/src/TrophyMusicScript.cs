/*
 * Plays the attached audio once at start, only if the saved sound setting is nonzero.
 */
using UnityEngine;

[System.Serializable]
public class TrophyMusicScript : MonoBehaviour {
	
	public bool m_bAudioEnabled;
	
	public virtual void  Start (){
		
		
		m_bAudioEnabled = PlayerPrefs.GetInt("SoundEnabled", 0) !=0;
		
		if (m_bAudioEnabled==true)
		audio.Play();
	}
	
	public virtual void  Main (){
	}
}
