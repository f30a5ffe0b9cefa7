/*
 * Runs one group of levels: every level object starts hidden, and while the group is active Update
 * adds up time until the current level's entry in m_fLevelChangeTime is reached. At that point it
 * picks a new index by weighted sampling and calls SpawnNewLevel. SpawnNewLevel turns off the
 * outgoing level and starts the new one through its LevelControllerScript, passing it the spawn
 * rate, move speed, sprite manager and fall speed. A level named "event" pauses this timer until
 * HandleEventComplete clears the wait flag. Fall speed changes go to the background UV scroller
 * and the midplane, and DeactivateGroup or GameOver shut every level down.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class GroupControllerScript : MonoBehaviour
{
	/// <summary>
	/// Index into m_gos_LevelTypes and m_fLevelChangeTime of the level shown now; it starts at 0,
	/// so the first SpawnNewLevel turns off level 0 as the outgoing level.
	/// </summary>
	private int m_iActiveLevelType;
	public  GameObject[] m_gos_LevelTypes;	                 // all possible node types - manually set this in inspector
	/// <summary>
	/// The index sampled from these weights is used directly in m_gos_LevelTypes and
	/// m_fLevelChangeTime, so the three arrays have to line up entry for entry.
	/// </summary>
	public float[] m_gos_LevelSpawnWeight;                   // the weights that get passed to the random class
	public float m_fSpawnRate;					             // (manually set in inspector) spawn rate, in seconds
	/// <summary>
	/// Seconds added up since the last level switch; it is set back to 0 on each timed switch and
	/// by SpawnMagnetSpecificLevels.
	/// </summary>
	private float m_fPreviousTime;
	
	/// <summary>
	/// Seconds each level type stays before the next switch, read with m_iActiveLevelType.
	/// </summary>
	public float[] m_fLevelChangeTime;
	public float m_fCurrentMoveSpeed; 		                 // don't touch this - this is set by the alt game controller script
	private bool m_bGroupActive;
	/// <summary>
	/// Set when a level named "event" starts; while it is true Update returns early, so nothing new
	/// spawns until HandleEventComplete.
	/// </summary>
	private bool m_bWaitingOnEventCompleteCallback;

	public GameObject   m_go_Midplane;
	public GameObject   m_go_BackAndTransContainter;
	
	public GameObject   m_go_TransBack;
	public GameObject   m_go_TransFore;
	    
	public GameObject   m_go_TransCol;
	
	public GameObject   m_go_GroupBackgroundMain;
	public GameObject   DEBUG_Parent;
	private bool        DEBUG_UVTest;
	
	public string      groupName;
		
	private bool 		m_bActivateTransitionTrigger;
	
	public bool         m_DebugShowLevelName;
	
	private SpriteManager _mySpriteManager;
	
	private bool m_GameIsActive = true;
	
	private float m_fFallSpeedModifier = 1;
	
	
	private float m_fPreviousOffset;
	private bool  m_bNeedsResetForBKFrame;
	private bool  m_bMagnetSpawnActive;
	private string m_ActiveLevelName;                        // used for score announcer every time a level changes
	
	
	
	/// <summary>
	/// Once set, SpawnNewLevel still turns off the outgoing level but returns before activating
	/// another one.
	/// </summary>
	private bool m_ShouldInformGameManagerOfEventComplete;
	
	public GameObject AudManager;
	public AudioManager AudioScpt;

	public float m_fTime1;
	

	/// <summary>
	/// AudManager must be assigned before this runs; every level is hidden so none shows until the
	/// group spawns one.
	/// </summary>
	void Start ()
	{
		AudioScpt = (AudioManager)AudManager.GetComponent("AudioManager");
	
		for (int i = 0; i < m_gos_LevelTypes.Length; i++)
		{
			m_gos_LevelTypes[i].SetActiveRecursively(false);
		}		
	}
	
	
	public int getIndexFromWeight ()
	{
		return RandFuncs.Sample(m_gos_LevelSpawnWeight);
	}
	

	/// <summary>
	/// Resets the timer and spawns at once only if the group is active; otherwise the flag just
	/// applies to the next spawn. While the flag is true, SpawnNewLevel ignores the sampled index.
	/// </summary>
	public void SpawnMagnetSpecificLevels(bool shouldSpawnMagLevels)
	{
		m_bMagnetSpawnActive = shouldSpawnMagLevels;
		
		m_fPreviousTime = 0;
		int getRandomIndex = getIndexFromWeight();
		if (m_bGroupActive == true)
		{
			SpawnNewLevel(getRandomIndex);
		}
	}
		
	// Update is called once per frame
	public void Update ()
	{
		if (!m_bGroupActive || m_bWaitingOnEventCompleteCallback == true)
		{
			return;
		}
		
		// Example: with a change time of 10, the frame that brings the total to 10.02 resets it to
		// 0 and spawns a new level, dropping the extra 0.02.
		m_fPreviousTime += Time.deltaTime;
		if (m_fPreviousTime < m_fLevelChangeTime[m_iActiveLevelType] )
		{
			// do nothing - too soon
		}
		else
		{
			m_fPreviousTime = 0;
			
			int getRandomIndex = getIndexFromWeight();
			
			SpawnNewLevel(getRandomIndex);
		}
	}
	
	
	public void TellActiveLevelToInformGameOfPathComplete()
	{
		// Does nothing if the active level has no MasterEventHandlerScript.
		MasterEventHandlerScript mehScript = (MasterEventHandlerScript)m_gos_LevelTypes[m_iActiveLevelType].GetComponent("MasterEventHandlerScript");
		if (mehScript)
		{
			mehScript.InformEventObjectsOfMainGameNotifyRequired();
		}		
	}

	
	
	
	public void HandleEventComplete()
	{
		m_bWaitingOnEventCompleteCallback = false;
	}
	
	
	public void SetTransitionTrigger()
	{
		m_bActivateTransitionTrigger = true;
	}
	
	
	public void UpdateFallSpeed(float newFallSpeed)
	{
		m_fFallSpeedModifier = newFallSpeed;
		
		if (groupName != "Sky")
		{
			UVAnimForBK uvScript = (UVAnimForBK)m_go_GroupBackgroundMain.GetComponent("UVAnimForBK");
			// Example: modifier 1 gives -0.01 * 1.3 = -0.013, and modifier 0 still scrolls at
			// -0.003. Non-Sky groups scroll the main background object, while Sky scrolls the
			// component on this object.
			uvScript.scrollSpeed = (-0.01f * ( m_fFallSpeedModifier + 0.3f) );
			m_bNeedsResetForBKFrame = true;
		}
		else
		{
			UVAnimForBK uvScript = (UVAnimForBK)this.gameObject.GetComponent("UVAnimForBK");
			uvScript.scrollSpeed = (-0.01f * ( m_fFallSpeedModifier + 0.3f) ); 
		}

		
		MidplaneControlScript midControlScript = (MidplaneControlScript)m_go_Midplane.GetComponent("MidplaneControlScript");
		midControlScript.UpdateFallSpeed(m_fFallSpeedModifier);
	}	


	
	public void ActivateGroup(SpriteManager masterSpriteManager, float fallSpeedModifier)
	{
		_mySpriteManager = masterSpriteManager;
		m_fFallSpeedModifier = fallSpeedModifier;
		
		// Non-Sky groups only move the foreground transition and stay inactive until
		// StartGroupActiveSequence; Sky becomes active at once and spawns level index 41 directly.
		if (groupName != "Sky")
		{
			float newY = 1;
			Vector3 tmpVect = m_go_TransFore.transform.position;
			tmpVect.y = newY;
			m_go_TransFore.transform.position = tmpVect;	
		}
		else
		{
			m_bGroupActive = true;
			
			MidplaneControlScript midControlScript = (MidplaneControlScript)m_go_Midplane.GetComponent("MidplaneControlScript");
			midControlScript.ActivateMidplane();
			
			SpawnNewLevel(41);
		}
		
		
		var flurryParams = new Dictionary<string, string>();
		flurryParams.Add("ActiveLevelName", groupName);
		// Measured from the previous ActivateGroup call, because m_fTime1 is set to the current
		// time at the end of this method.
		var levelCompleteDuration = Time.time - m_fTime1;
		flurryParams.Add("LevelCompleteDuration", levelCompleteDuration.ToString());

		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			FlurryAndroid.logEvent("(droid) Player Group Advance", false);
		}
		
		m_fTime1 = Time.time;
	}




	/// <summary>
	/// Removes the previous group through GroupManagerScript on the object named "GameController",
	/// then passes the notice on to the transition container.
	/// </summary>
	public void TransitionTweenComplete()
	{
		GameObject gmObject = GameObject.Find("GameController");
		GroupManagerScript gmScript = (GroupManagerScript)gmObject.GetComponent("GroupManagerScript");
		gmScript.KillPrevGroup();		
		
		BackAndTransContainerScript tcs = (BackAndTransContainerScript)m_go_BackAndTransContainter.GetComponent("BackAndTransContainerScript");
		tcs.TransitionTweenComplete();
	}



	
	public void StartGroupActiveSequence()
	{
		m_bGroupActive = true;
		
		MidplaneControlScript midControlScript = (MidplaneControlScript)m_go_Midplane.GetComponent("MidplaneControlScript");
		midControlScript.ActivateMidplane();
		
		int getRandomIndex = getIndexFromWeight();
		SpawnNewLevel(getRandomIndex);
	}
	
	
	public void GameWaitingForLevelComplete()
	{
		m_ShouldInformGameManagerOfEventComplete = true;
	}
		
	
	public string GetActiveLevelName()
	{
		return m_ActiveLevelName;
	}
	
		
	/// <summary>
	/// Every level's controller is told to go inactive, and Update stops once the flag is false.
	/// </summary>
	public void DeactivateGroup()
	{
		m_bGroupActive = false;	
		
		for (int i = 0; i < m_gos_LevelTypes.Length; i++)
		{
			LevelControllerScript lcs = (LevelControllerScript)m_gos_LevelTypes[i].GetComponent("LevelControllerScript");
			lcs.SetLevelInactive();
		}
		
		MidplaneControlScript midControlScript = (MidplaneControlScript)m_go_Midplane.GetComponent("MidplaneControlScript");
		midControlScript.DeactivateMidplane();

	}


	/// <summary>
	/// The outgoing level is read from m_iActiveLevelType before it is overwritten, so it can be
	/// turned off after the new one is chosen.
	/// </summary>
	public void SpawnNewLevel(int levelType)
	{
		AudioScpt.StopTheMusic(0);
		
		LevelControllerScript lastLCS = (LevelControllerScript)m_gos_LevelTypes[m_iActiveLevelType].GetComponent("LevelControllerScript");

		LevelControllerScript currLCS = null;
		
		if (!m_bMagnetSpawnActive)
		{
			currLCS = (LevelControllerScript)m_gos_LevelTypes[levelType].GetComponent("LevelControllerScript");
			currLCS.SetMagnetActiveForMagicSpawns(false);
			m_ActiveLevelName = currLCS.GetName();
		}
		else
		{
			// special spawn on bonus round
			bool useDefaultSpawnType = true;
			for (int i = 0; i < m_gos_LevelTypes.Length; i++)
			{
				LevelControllerScript tmpLCS = (LevelControllerScript)m_gos_LevelTypes[i].GetComponent("LevelControllerScript");
				if (tmpLCS.levName == "magnet_bonus")
				{
					levelType = i;
					useDefaultSpawnType = false;
					
					currLCS = (LevelControllerScript)m_gos_LevelTypes[levelType].GetComponent("LevelControllerScript");
					currLCS.SetMagnetActiveForMagicSpawns(true);
					break;
				}
			}

			if (useDefaultSpawnType == true)
			{
				// never found a magnet type level - look for the bonus instead
				for (int i = 0; i < m_gos_LevelTypes.Length; i++)
				{
					LevelControllerScript tmpLCS = (LevelControllerScript)m_gos_LevelTypes[i].GetComponent("LevelControllerScript");
					if (tmpLCS.levName == "bonus")
					{
						levelType = i;
						currLCS = (LevelControllerScript)m_gos_LevelTypes[levelType].GetComponent("LevelControllerScript");
						currLCS.SetMagnetActiveForMagicSpawns(true);
						break;
					}
				}
			}
			m_ActiveLevelName = currLCS.GetName();
		}

		
		
		// The outgoing level is turned off before the early return, so on that path no level is
		// left active.
		lastLCS.SetLevelInactive();
		m_gos_LevelTypes[m_iActiveLevelType].SetActiveRecursively(false);
		
		if (m_ShouldInformGameManagerOfEventComplete == true)
		{
			return;		
		}		
		
		m_iActiveLevelType = levelType;
		
		// Both branches start the level the same way; an event level also sets the wait flag that
		// halts Update.
		if (currLCS.levName != "event")
		{
			m_gos_LevelTypes[levelType].SetActiveRecursively(true);
			currLCS.SetLevelActive(m_fSpawnRate, m_fCurrentMoveSpeed, _mySpriteManager, m_fFallSpeedModifier, m_bMagnetSpawnActive);
		}
		else
		{
			m_bWaitingOnEventCompleteCallback = true;
			m_gos_LevelTypes[levelType].SetActiveRecursively(true);		
			currLCS.SetLevelActive(m_fSpawnRate, m_fCurrentMoveSpeed, _mySpriteManager, m_fFallSpeedModifier, m_bMagnetSpawnActive);
		}
	}


	
	public void ResetForReplay()
	{
		// Sky and the other groups reset to different heights; only non-Sky groups also reset
		// depth.
		if (groupName == "Sky")
		{
            Vector3 tmpVar = this.gameObject.transform.position;
            tmpVar.y = 0.5f;
            this.gameObject.transform.position = tmpVar;
		}
		else
		{
            Vector3 tmpVar = this.gameObject.transform.position;
            tmpVar.y = 0.4f;
            this.gameObject.transform.position = tmpVar;

            Vector3 tmpVar2 = this.gameObject.transform.position;
            tmpVar2.z = 0.4282f;
            this.gameObject.transform.position = tmpVar2;
		}
	}


	
	/// <summary>
	/// Stops audio through the audio manager, then deactivates every level and the midplane.
	/// </summary>
	public void GameOver()
	{
		AudioScpt.ItsAllOver();
		this.DeactivateGroup();
		m_GameIsActive = false;
	}
	
	void Main(){
		// Finds the scene object named "AudioManager" and stores it in AudManager.
		AudManager = GameObject.Find("AudioManager");
	return;
	}
}
