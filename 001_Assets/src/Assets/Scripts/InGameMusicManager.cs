/*
 * Plays one looping song per group, and only while the SoundEnabled preference is set (it is off
 * when unset). It changes songs by fading: ItsTimeToEndTheMusic picks the new group's clip and
 * fades to silence, and iTween's oncomplete then calls NextSong, which swaps the clip and fades
 * back up to m_fMusicVolume. CountdownSilence, MusicFadeIn and SongsDone are the other fades, and
 * SongsDone ends by stopping the source.
 */
using UnityEngine;

[System.Serializable]
public class InGameMusicManager : MonoBehaviour
{
	public AudioClip[] m_ac_GroupSongs;		// one song for each group, sky to hell
	public float m_fMusicVolume = 0.6f;
	public float m_fFadeTime = 2f;
	private bool m_bAudioEnabled;
	private int m_iSongIndex;

	public virtual void Start()
	{
		m_bAudioEnabled = PlayerPrefs.GetInt("SoundEnabled", 0) != 0;
		if (m_bAudioEnabled)
		{
			audio.clip = m_ac_GroupSongs[0];
			audio.loop = true;
			audio.volume = m_fMusicVolume;
			audio.Play();
		}
	}

	// quiet while the countdown ticks
	public virtual void CountdownSilence()
	{
		if (!m_bAudioEnabled) return;
		iTween.AudioTo(gameObject, iTween.Hash("volume", 0, "time", 0.5f));
	}

	public virtual void MusicFadeIn()
	{
		if (!m_bAudioEnabled) return;
		if (!audio.isPlaying) audio.Play();
		iTween.AudioTo(gameObject, iTween.Hash("volume", m_fMusicVolume, "time", m_fFadeTime));
	}

	// a new group: its song takes over once the old one has faded out
	public virtual void ItsTimeToEndTheMusic(int activeGroup)
	{
		if (!m_bAudioEnabled) return;
		// A group past the end of the list keeps the last song; with 3 songs, group 5 gives index
		// 2.
		m_iSongIndex = activeGroup < m_ac_GroupSongs.Length ? activeGroup : m_ac_GroupSongs.Length - 1;
		iTween.AudioTo(gameObject, iTween.Hash("volume", 0, "time", 1f, "oncomplete", "NextSong"));
	}

	public virtual void NextSong()
	{
		audio.clip = m_ac_GroupSongs[m_iSongIndex];
		audio.Play();
		MusicFadeIn();
	}

	public virtual void SongsDone()
	{
		if (!m_bAudioEnabled) return;
		iTween.AudioTo(gameObject, iTween.Hash("volume", 0, "time", 1f, "oncomplete", "StopMusic"));
	}

	public virtual void StopMusic()
	{
		audio.Stop();
	}
}
