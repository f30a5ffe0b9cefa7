/*
 * A Unity component that plays sound effects for enemies, scoring, menus and end-of-game events
 * through its GameObject's AudioSource, gated by a sound flag read from PlayerPrefs in Start.
 * PlayEnemy is the main entry point. It picks a random clip from the array for the given enemy
 * type. For the three flying types it also raises a live-entity count and starts a self-repeating
 * ambient coroutine. StopTheMusic lowers that count and, once it reaches zero or when called with
 * zero, ends the ambient loops and stops the source. A 0.1 s audioReady lockout, set by
 * SoundCanStartAgain, limits how often PlayEnemy can trigger most sounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class AudioManager : MonoBehaviour {
	/// <summary>
	/// Master switch checked first by PlayEnemy and every Play method. Once ItsAllOver clears it,
	/// nothing in this class sets it back.
	/// </summary>
	private bool m_bAudioEnabled;
	/// <summary>
	/// Set when a flying-enemy sound plays. The ambient loops only re-arm while it is true, and
	/// StopTheMusic clears it.
	/// </summary>
	private bool m_bEnemyRandomSound;
	/// <summary>
	/// Number of flying-enemy sounds PlayEnemy has started. StopTheMusic counts it down and shuts
	/// the ambient loops when it reaches zero.
	/// </summary>
	private int m_iTotalEntities;
	private int m_iPointHelper;
	/// <summary>
	/// The first bird request only sets this and returns silently. It plays no clip, does not count
	/// and starts no loop, so birds are heard only from the second request on.
	/// </summary>
	private bool m_bBirdOnce;
	/// <summary>
	/// Must carry a GroupManagerScript component. Otherwise the lookup in Start yields null and the
	/// SetAudioEnabled call throws.
	/// </summary>
	public GameObject m_gameManager;
	public AudioClip[] sfxSparO;
	public AudioClip[] sfxTwirlyBat;
	public AudioClip[] sfxBeatAll;
	public AudioClip[] sfxNimBoss;
	public AudioClip[] sfxElphAnt;
	public AudioClip sfxElphAntShoot;
	public AudioClip[] sfxMudman;
	public AudioClip[] sfxMudmanJump;
	public AudioClip sfxMagnet;
	public AudioClip[] sfxMagnetMove;
	public AudioClip[] sfxWater;
	public AudioClip[] sfxStalactite;
	public AudioClip[] sfxStalactiteFall;
	public AudioClip[] sfxChomper;
	public AudioClip[] sfxChomperChomp;
	public AudioClip sfxTrophy;
	public AudioClip[] sfxSwoosh;
	public AudioClip sfxPoint;
	public AudioClip sfxFireworks;
	public AudioClip sfxEndGame;
	public AudioClip sfxChoir;
	public AudioClip sfxSnarl;
	public AudioClip sfxCountdown;
	public AudioClip[] sfxDings;
	public AudioClip[] sfxEnemyHits;
	public AudioClip sfxEnemyBounce;
	public AudioClip sfxStartBounce;
	/// <summary>
	/// Shared by PlayEnemy and all three ambient loops, each of which overwrites it, so it only
	/// holds the most recent delay.
	/// </summary>
	public float delayRand = 0;
	/// <summary>
	/// False during the 0.1 s lockout after a throttled sound. PlayEnemy skips every sound while it
	/// is false.
	/// </summary>
	public bool audioReady = true;
	public virtual void  Start ()
	{
		// A missing key defaults to 0, so sound starts disabled. Any nonzero stored value enables
		// it.
		m_bAudioEnabled = !(PlayerPrefs.GetInt("SoundEnabled",0)== 0);
		GroupManagerScript groupManagerScript = (GroupManagerScript)(m_gameManager.GetComponent("GroupManagerScript"));
		groupManagerScript.SetAudioEnabled(m_bAudioEnabled);
	}

	public virtual bool GetAudioEnabled ()
	{
		return m_bAudioEnabled;
	}

	/// <summary>
	/// If a lockout is already running, this exits at once, so repeated calls within the window do
	/// not extend it. Otherwise it closes the gate for 0.1 s.
	/// </summary>
	public virtual IEnumerator SoundCanStartAgain ()
	{
		if(!audioReady)
		{
			yield break;
		}
		audioReady = false;
		yield return new WaitForSeconds(0.1f);    audioReady = true;
	}

	/// <summary>
	/// Waits 2–5 s, then plays a random bird clip and restarts itself by name, which is what lets
	/// StopCoroutine("BirdRandom") end the chain. Each counted bird request starts another chain,
	/// so several birds give overlapping loops. A chain ends quietly if the flag was cleared during
	/// the wait.
	/// </summary>
	public virtual IEnumerator BirdRandom ()
	{
			delayRand = UnityEngine.Random.Range(2.0f, 5.0f);    yield return new WaitForSeconds(delayRand);
		if(m_bEnemyRandomSound)
		{
			// The int overload of Random.Range excludes its maximum, so the index is 0..Length-1.
			// The array must not be empty.
			int playOnce = UnityEngine.Random.Range(0, sfxSparO.Length);
			audio.PlayOneShot(sfxSparO[playOnce]);
			StartCoroutine("BirdRandom");
		}
    yield break;
	}

	/// <summary>
	/// Same loop as BirdRandom, using the bat clips.
	/// </summary>
	public virtual IEnumerator BatRandom ()
	{
			delayRand = UnityEngine.Random.Range(2.0f, 5.0f);    yield return new WaitForSeconds(delayRand);
		if(m_bEnemyRandomSound)
		{
			int playOnce = UnityEngine.Random.Range(0, sfxTwirlyBat.Length);
			audio.PlayOneShot(sfxTwirlyBat[playOnce]);
			StartCoroutine("BatRandom");
		}
    yield break;
	}

	/// <summary>
	/// Same loop as BirdRandom, using the beetle clips.
	/// </summary>
	public virtual IEnumerator BeetleRandom ()
	{
			delayRand = UnityEngine.Random.Range(2.0f, 5.0f);    yield return new WaitForSeconds(delayRand);
		if(m_bEnemyRandomSound)
		{
			int playOnce = UnityEngine.Random.Range(0, sfxBeatAll.Length);
			audio.PlayOneShot(sfxBeatAll[playOnce]);
			StartCoroutine("BeetleRandom");
		}
    yield break;
	}

	/// <summary>
	/// Runs as a coroutine. The flying types are matched in the first if/else chain and all other
	/// names in a second, independent chain, so a name matches at most one branch. Unknown names
	/// play nothing.
	/// </summary>
	public virtual IEnumerator PlayEnemy ( string enemyType ,  int enemyQuant )
	{
		if(m_bAudioEnabled)
		{
			// A 0–1 s delay, used only by the flying-type branches so several enemies spawning
			// together do not sound at the same instant.
			delayRand = UnityEngine.Random.Range(0, 1.0f);
			// Accepts both the short type name and the instantiated prefab name, to which Unity
			// appends "(Clone)".
			if((enemyType=="Bird") || (enemyType=="E_SparO_1_Selrelia(Clone)"))
			{
				if(audioReady)
				{
					if(!m_bBirdOnce)
					{
						m_bBirdOnce = true;
						yield break;
					}
					// The lockout starts before the random delay, so the 0.1 s counts from the
					// request, not from playback.
					StartCoroutine_Auto(SoundCanStartAgain());
					// Counted before the wait, so the entity is included even while its clip is
					// still pending.
					m_iTotalEntities += 1;
					int playOnce = UnityEngine.Random.Range(0, sfxSparO.Length);
					yield return new WaitForSeconds(delayRand);
					audio.PlayOneShot(sfxSparO[playOnce]);
					m_bEnemyRandomSound = true;
					StartCoroutine("BirdRandom");
				}
			}
			else
			{
				if((enemyType=="Bat") || (enemyType=="E_TwirlyBat_1_Selrelia(Clone)"))
				{
					if(audioReady)
					{
						StartCoroutine_Auto(SoundCanStartAgain());
						m_iTotalEntities += 1;
						int playOnce = UnityEngine.Random.Range(0, sfxTwirlyBat.Length);
						yield return new WaitForSeconds(delayRand);
						audio.PlayOneShot(sfxTwirlyBat[playOnce]);
						m_bEnemyRandomSound = true;
						StartCoroutine("BatRandom");
					}
				}
				else
				{
					if(((enemyType=="Beetle") || (enemyType=="E_BeatAll_1_Selrelia(Clone)")) && audioReady)
					{
						StartCoroutine_Auto(SoundCanStartAgain());
						m_iTotalEntities += 1;
						int playOnce = UnityEngine.Random.Range(0, sfxBeatAll.Length);
						yield return new WaitForSeconds(delayRand);
						audio.PlayOneShot(sfxBeatAll[playOnce]);
						m_bEnemyRandomSound = true;
						StartCoroutine("BeetleRandom");
					}
				}
			}
			// Evaluated after the flying-type chain for every name. It never matches those names,
			// so they fall through without a second sound.
			if(enemyType=="Nimboss")
			{
				if(audioReady)
				{
					int playOnce = UnityEngine.Random.Range(0, sfxNimBoss.Length);
					StartCoroutine_Auto(SoundCanStartAgain());
					// Volume and pitch are reset because StopTheMusic's fade tweens the source
					// volume to 0 and may have left it there.
					audio.volume = 1.0f;
					audio.pitch = 1.0f;
					audio.PlayOneShot(sfxNimBoss[playOnce]);
				}
			}
			else
			{
				if(enemyType=="ElphAnt")
				{
					if(audioReady)
					{
						int playOnce = UnityEngine.Random.Range(0, sfxElphAnt.Length);
						StartCoroutine_Auto(SoundCanStartAgain());
						audio.volume = 1.0f;
						audio.pitch = 1.0f;
						audio.PlayOneShot(sfxElphAnt[playOnce]);
					}
				}
				else
				{
					if(enemyType=="ElphAntShoot")
					{
						if(audioReady)
						{
							StartCoroutine_Auto(SoundCanStartAgain());
							audio.volume = 1.0f;
							audio.pitch = 1.0f;
							audio.PlayOneShot(sfxElphAntShoot);
						}
					}
					else
					{
						if(enemyType=="Mudman")
						{
							if(audioReady)
							{
								int playOnce = UnityEngine.Random.Range(0, sfxMudman.Length);
								StartCoroutine_Auto(SoundCanStartAgain());
								audio.volume = 1.0f;
								audio.pitch = 1.0f;
								audio.PlayOneShot(sfxMudman[playOnce]);
							}
						}
						else
						{
							if(enemyType=="MudmanJump")
							{
								if(audioReady)
								{
									int playOnce = UnityEngine.Random.Range(0, sfxMudmanJump.Length);
									StartCoroutine_Auto(SoundCanStartAgain());
									audio.volume = 1.0f;
									audio.pitch = 1.0f;
									audio.PlayOneShot(sfxMudmanJump[playOnce]);
								}
							}
							else
							{
								if(enemyType=="Water")
								{
									if(audioReady)
									{
										int playOnce = UnityEngine.Random.Range(0, sfxWater.Length);
										StartCoroutine_Auto(SoundCanStartAgain());
										audio.volume = 1.0f;
										audio.pitch = 1.0f;
										audio.PlayOneShot(sfxWater[playOnce]);
									}
								}
								else
								{
									if(enemyType=="Magnet")
									{
										if(audioReady)
										{
											StartCoroutine_Auto(SoundCanStartAgain());
											audio.volume = 1.0f;
											audio.pitch = 1.0f;
											audio.PlayOneShot(sfxMagnet);
										}
									}
									else
									{
										if(enemyType=="MagnetMove")
										{
											if(audioReady)
											{
												int playOnce = UnityEngine.Random.Range(0, sfxMagnetMove.Length);
												StartCoroutine_Auto(SoundCanStartAgain());
												audio.volume = 1.0f;
												audio.pitch = 1.0f;
												audio.PlayOneShot(sfxMagnetMove[playOnce]);
											}
										}
										else
										{
											if(enemyType=="Stalactite")
											{
												if(audioReady)
												{
													int playOnce = UnityEngine.Random.Range(0, sfxStalactite.Length);
													StartCoroutine_Auto(SoundCanStartAgain());
													audio.volume = 1.0f;
													audio.pitch = 1.0f;
													audio.PlayOneShot(sfxStalactite[playOnce]);
												}
											}
											else
											{
												if(enemyType=="StalactiteFall")
												{
													if(audioReady)
													{
														int playOnce = UnityEngine.Random.Range(0, sfxStalactiteFall.Length);
														StartCoroutine_Auto(SoundCanStartAgain());
														audio.volume = 1.0f;
														audio.pitch = 1.0f;
														audio.PlayOneShot(sfxStalactiteFall[playOnce]);
													}
												}
												else
												{
													if(enemyType=="Chomper")
													{
														if(audioReady)
														{
															int playOnce = UnityEngine.Random.Range(0, sfxChomper.Length);
															StartCoroutine_Auto(SoundCanStartAgain());
															audio.volume = 1.0f;
															audio.pitch = 1.0f;
															audio.PlayOneShot(sfxChomper[playOnce]);
														}
													}
													else
													{
														if(enemyType=="ChomperChomp")
														{
															if(audioReady)
															{
																int playOnce = UnityEngine.Random.Range(0, sfxChomperChomp.Length);
																StartCoroutine_Auto(SoundCanStartAgain());
																audio.volume = 1.0f;
																audio.pitch = 1.0f;
																audio.PlayOneShot(sfxChomperChomp[playOnce]);
															}
														}
														else
														{
															// Bounce checks the gate but starts no lockout, so
															// it never blocks the sounds that follow it.
															if((enemyType=="Bounce") && audioReady)
															{
																audio.volume = 1.0f;
																audio.PlayOneShot(sfxEnemyBounce);
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
    yield break;
	}

	/// <summary>
	/// A quantity of 0 clears everything and fades out. Any other value means one flying entity is
	/// gone. For example, two counted bats give a count of 2, and two calls with 1 bring it to 0,
	/// which stops the loops and the source at once with no fade.
	/// </summary>
	public virtual  void  StopTheMusic ( int quantity )
	{
		if(quantity==0)
		{
			StopCoroutine("BirdRandom");
			StopCoroutine("BatRandom");
			StopCoroutine("BeetleRandom");
			m_bEnemyRandomSound = false;
			m_iTotalEntities = 0;
			if(audio.isPlaying)
			{
				// Boo.Lang's Hash supplies the arguments iTween reads. The source volume is faded
				// to 0 over 0.3 s, and then StopSounds is invoked by name on this object.
				Hash fadeOut = new Hash();
				fadeOut.Add("volume", 0);
				fadeOut.Add("time", 0.3f);
				fadeOut.Add("onComplete", "StopSounds");
				iTween.AudioTo(gameObject, fadeOut);
			}
		}
		else
		{
			m_iTotalEntities -= 1;
			// Clamped back to 0 so that removals with no counted play, such as the silent first
			// bird, cannot push the count negative.
			if(m_iTotalEntities<=0)
			{
				StopCoroutine("BirdRandom");
				StopCoroutine("BatRandom");
				StopCoroutine("BeetleRandom");
				m_bEnemyRandomSound = false;
				m_iTotalEntities = 0;
				if(audio.isPlaying)
				{
					audio.Stop();
				}
			}
		}
	}

	/// <summary>
	/// Target of the fade's onComplete callback, which halts whatever the source is still playing
	/// once the volume reaches 0.
	/// </summary>
	public virtual  void  StopSounds ()
	{
		if(audio.isPlaying)
		{
			audio.Stop();
		}
	}

	public virtual  void  PlayTrophy ()
	{
		if(!m_bAudioEnabled)
		{
			return;
		}
		audio.volume = 1.0f;
		audio.pitch = 1.0f;
		audio.PlayOneShot(sfxTrophy);
	}

	public virtual  void  PlayPoint ()
	{
		if(!m_bAudioEnabled)
		{
			return;
		}
		audio.volume = 1.0f;
		audio.PlayOneShot(sfxPoint);
	}

	public virtual  void  PlayStartButton ()
	{
		if(!m_bAudioEnabled)
		{
			return;
		}
		audio.volume = 1.0f;
		audio.PlayOneShot(sfxStartBounce);
	}

	public virtual  void  PlaySwoosh ( float pitchShift )
	{
		if(!m_bAudioEnabled)
		{
			return;
		}
		audio.volume = 1.0f;
		// Picks one of the swoosh variants at random. The sfxSwoosh array must not be empty.
		int swoosh = UnityEngine.Random.Range(0, sfxSwoosh.Length);
		audio.PlayOneShot(sfxSwoosh[swoosh]);
	}

	public virtual  void  PlaySnarl ()
	{
		if(!m_bAudioEnabled)
		{
			return;
		}
		audio.volume = 1.0f;
		audio.pitch = 1.0f;
		audio.PlayOneShot(sfxSnarl);
	}

	/// <summary>
	/// dingType indexes sfxDings directly and must lie in 0..Length-1.
	/// </summary>
	public virtual  void  PlayDing ( int dingType )
	{
		if(!m_bAudioEnabled)
		{
			return;
		}
		audio.volume = 1.0f;
		audio.PlayOneShot(sfxDings[dingType]);
	}

	public virtual  void  PlayChoir ()
	{
		if(!m_bAudioEnabled)
		{
			return;
		}
		audio.volume = 1.0f;
		audio.pitch = 1.0f;
		audio.PlayOneShot(sfxChoir);
	}

	/// <summary>
	/// Silences this manager for the rest of its life, so PlayEnemy and every Play method become
	/// no-ops. Only the first call stops the source.
	/// </summary>
	public virtual  void  ItsAllOver ()
	{
		if(!m_bAudioEnabled)
		{
			return;
		}
		m_bAudioEnabled = false;
		audio.Stop();
	}

	public virtual  void  PlayCountdownTick ()
	{
		if(!m_bAudioEnabled)
		{
			return;
		}
		audio.volume = 1.0f;
		audio.PlayOneShot(sfxCountdown);
	}

	/// <summary>
	/// Hit clips are taken from fixed slots: 0 for bird, 1 for bat and 2 for beetle. sfxEnemyHits
	/// therefore needs at least three entries in that order. Other types only reset the volume.
	/// </summary>
	public virtual  void  PlayDeathEffect ( string enemyType )
	{
		if(!m_bAudioEnabled)
		{
			return;
		}
		audio.volume = 1.0f;
		if((enemyType=="Bird") || (enemyType=="E_SparO_1_Selrelia(Clone)"))
		{
			audio.PlayOneShot(sfxEnemyHits[0]);
		}
		else
		{
			if((enemyType=="Bat") || (enemyType=="E_TwirlyBat_1_Selrelia(Clone)"))
			{
				audio.PlayOneShot(sfxEnemyHits[1]);
			}
			else
			{
				if((enemyType=="Beetle") || (enemyType=="E_BeatAll_1_Selrelia(Clone)"))
				{
					audio.PlayOneShot(sfxEnemyHits[2]);
				}
			}
		}
	}

	public virtual  void  Main ()
	{
	}
	public AudioManager ()
	{
	}
}
