/*
 * Runs one play session. It advances through a chain of level groups as the score passes per-group
 * thresholds, and keeps the fall speed, the collection streak multiplier, pause, the game-over
 * animation and the saved high score. The flow is GameStartCallFromPreLoader, then the how-to-play
 * screen or the countdown, then StartGame. After that, Update polls each frame. It either runs the
 * game-over tween, waits for pathed objects of an "event" level to clear, or checks whether the
 * score has crossed the active group's threshold. Group switches and game-over steps are chained
 * through iTween onComplete callbacks that name methods of this object as strings.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class GroupManagerScript : MonoBehaviour
{
	public GameObject[] m_gos_GroupTypes;
	public int m_iActiveGroup;
	public GameObject m_go_Points;
	public int[] m_iLevelAdvanceValues;
	public int[] m_iPointModifierValues;
	public int[] m_iPointModifierAmounts;
	public float m_fFallSpeed;
	/// <summary>
	/// Holds the speed saved by StoreLastFallSpeed until ResetToStoredFallSpeedAndUpdate puts it
	/// back.
	/// </summary>
	private float m_StoredFallSpeed;
	private GameObject _spriteManagerReference;
	private SpriteManager _mySpriteManager;
	public GameObject GameOverUIController;
	public GameObject GameStartCountdownController;
	public GameObject Stinky;
	public GameObject StinkySprite;
	public GameObject ScoreController;
	public GameObject AudioManager;
	public GameObject PauseButton;
	/// <summary>
	/// When set, the next running Update pushes m_fFallSpeed to the active group and clears the
	/// flag.
	/// </summary>
	public bool DEBUG_FORCE_SPEED_CHANGE;
	/// <summary>
	/// Update does nothing until StartGame sets this; StartGameCountdown clears it.
	/// </summary>
	private bool m_bGameStarted;
	private float m_StartGamePreviousTime;
	public float m_fCountDownLength = 5f;
	/// <summary>
	/// The current streak of consecutive collectibles; updateMultiplier compares it against running
	/// sums of m_iPointModifierValues.
	/// </summary>
	public int m_NumConsecutiveCollections;
	public bool m_bShowHowToPlayDialog = true;
	private bool m_bGroundPoundActive;
	public GameObject m_goHowToPlayRef;
	public GameObject m_goActualSpawnedHowToOj;
	public GameObject m_go_MusicManager;
	public bool m_bGameIsPaused;
	private float m_fPrevTimeScale;
	/// <summary>
	/// Set while the active "event" level finishes its paths; Update then polls
	/// activePathedObjectList instead of checking the score.
	/// </summary>
	private bool m_bIsWaitingForEventCompleteCallback;
	/// <summary>
	/// Objects currently following paths; an empty list while waiting is what ends an event level.
	/// </summary>
	public List<GameObject> activePathedObjectList = new List<GameObject>();
	private GameObject LevelDisplayStuff;
	private LevelEndScript LvlEndScpt;
	private InGameMusicManager MusicScpt;
	private GameOverUIMasterScript GameOverScpt;
	private bool m_bAudioEnabled;
	/// <summary>
	/// Per-type spawn counts: index 0 doughnuts, 1 pies, 2 cakes, so the array needs at least three
	/// entries.
	/// </summary>
	public int[] m_iTotalCollectsSpawned;
	public AudioManager AudioScpt;
	/// <summary>
	/// Flipped on every OnApplicationPause call, so it only tracks background state if calls
	/// strictly alternate between entering and leaving.
	/// </summary>
	private bool testPause;
	/// <summary>
	/// First game-over flag: GameOver sets it, and Update then starts the descent tween.
	/// </summary>
	private bool m_bUpdateZForGameOver1;
	/// <summary>
	/// Second flag, so the descent tween in Update is started only once per game over.
	/// </summary>
	private bool m_bUpdateZForGameOver2;

	public virtual void Start()
	{
		// LevelDisplayStuff must already be assigned by Main before this runs, or the
		// LevelEndScript lookup fails.
		AudioScpt = (AudioManager)this.AudioManager.GetComponent("AudioManager");
		LvlEndScpt = (LevelEndScript)LevelDisplayStuff.GetComponent("LevelEndScript");
		MusicScpt = (InGameMusicManager)m_go_MusicManager.GetComponent("InGameMusicManager");
		// iPhone returns early; only Android starts the timed analytics event here.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return;
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			Debug.Log("START GAME FOR DROID");
			FlurryAndroid.logEvent("(droid) Game Play Timer", true);
		}
	}

	public virtual void OnApplicationQuit()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return;
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			FlurryAndroid.endTimedEvent("(droid) Game Play Timer");
			FlurryAndroid.onEndSession();
		}
	}

	public virtual void OnApplicationPause()
	{
		// The bool toggles because this overload gets no pause argument: true means going to
		// background, false means coming back.
		testPause = !testPause;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return;
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			if (testPause)
			{
				FlurryAndroid.logEvent("(droid) Game Play Enter Background : Start", false);
				FlurryAndroid.onEndSession();
			}
			else
			{
				FlurryAndroid.logEvent("(droid) Game Play Enter Background : end", false);
				// A new session is started only when not already connected, so returning to the
				// foreground does not open a second one.
				if (!FlurryAndroid.GetIsConnected())
				{
					FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY");
				}
			}
		}
	}

	public virtual void AddOneDoughnutToTotalSpawned()
	{
		m_iTotalCollectsSpawned[0] = m_iTotalCollectsSpawned[0] + 1;
	}

	public virtual void AddOnePieToTotalSpawned()
	{
		m_iTotalCollectsSpawned[1] = m_iTotalCollectsSpawned[1] + 1;
	}

	public virtual void AddOneCakeToTotalSpawned()
	{
		m_iTotalCollectsSpawned[2] = m_iTotalCollectsSpawned[2] + 1;
	}

	public virtual void RemOneDoughnutToTotalSpawned()
	{
		m_iTotalCollectsSpawned[0] = m_iTotalCollectsSpawned[0] - 1;
	}

	public virtual void RemOnePieToTotalSpawned()
	{
		m_iTotalCollectsSpawned[1] = m_iTotalCollectsSpawned[1] - 1;
	}

	public virtual void RemOneCakeToTotalSpawned()
	{
		m_iTotalCollectsSpawned[2] = m_iTotalCollectsSpawned[2] - 1;
	}

	public virtual void ResetTotalCollectsSpawned()
	{
		// Fixed at three entries, matching the three collectible types.
		for (int iCurPos = 0; iCurPos < 3; iCurPos++)
		{
			m_iTotalCollectsSpawned[iCurPos] = 0;
		}
	}

	public virtual int GetTotalDoughnutsSpawned()
	{
		return m_iTotalCollectsSpawned[0];
	}

	public virtual int GetTotalPiesSpawned()
	{
		return m_iTotalCollectsSpawned[1];
	}

	public virtual int GetTotalCakesSpawned()
	{
		return m_iTotalCollectsSpawned[2];
	}

	public virtual void GameStartCallFromPreLoader()
	{
		// The sprite manager is looked up here, not in Start, and is handed to every group in
		// ActivateGroup, so this must run before StartGame.
		GameObject spriteList = GameObject.Find("SpriteManagerEventsPreFab");
		_mySpriteManager = (SpriteManager)spriteList.GetComponent("SpriteManager");
		// The first play shows the how-to-play dialog, whose completion calls
		// HowToPlayScreenComplete. Later calls skip straight to the countdown.
		if (m_bShowHowToPlayDialog)
		{
			ShowHowToPlayDialog();
		}
		else
		{
			HideHowToPlayScript();
			StartGameCountdown();
		}
	}

	public virtual void AddToPathedObjList(GameObject inObj)
	{
		activePathedObjectList.Add(inObj);
	}

	/// <summary>
	/// Finds the first entry equal to inObj and removes only that one; an object not in the list
	/// leaves it unchanged.
	/// </summary>
	public virtual void RemFromPathedObjList(GameObject inObj)
	{
		bool found = false;
		GameObject[] pathObjArray = activePathedObjectList.ToArray();
		int index = 0;
		for (; index < pathObjArray.Length; index++)
		{
			if (activePathedObjectList[index] == inObj)
			{
				found = true;
				break;
			}
		}
		if (found)
		{
			activePathedObjectList.RemoveAt(index);
		}
	}

	public virtual void SetAudioEnabled(bool isEnabled)
	{
		m_bAudioEnabled = isEnabled;
		StinkyAnim stinkyAnimScpt = (StinkyAnim)StinkySprite.GetComponent("StinkyAnim");
		stinkyAnimScpt.SetAudioEnabled(m_bAudioEnabled);
	}

	public virtual void HideHowToPlayScript()
	{
		HowToPlayScript howToPlayDomeScript = (HowToPlayScript)m_goActualSpawnedHowToOj.GetComponent("HowToPlayScript");
		howToPlayDomeScript.Die();
	}

	public virtual void ShowHowToPlayDialog()
	{
		HowToPlayScript howToPlayDomeScript = (HowToPlayScript)m_goActualSpawnedHowToOj.GetComponent("HowToPlayScript");
		howToPlayDomeScript.MoveToHealth();
	}

	public virtual void HowToPlayScreenComplete()
	{
		// Cleared so that later starts skip the dialog.
		m_bShowHowToPlayDialog = false;
		StartGameCountdown();
	}

	public virtual void StartGameCountdown()
	{
		// Clears the started flag, so Update stays idle while the countdown runs; StartCountdown
		// is expected to call GameStartCountdownComplete when done.
		m_StartGamePreviousTime = 0;
		StartGameCountdownScript countDownDomeScpt = (StartGameCountdownScript)GameStartCountdownController.GetComponent("StartGameCountdownScript");
		countDownDomeScpt.StartCountdown(m_fCountDownLength);
		m_bGameStarted = false;
	}

	public virtual void GameStartCountdownComplete()
	{
		// The pause button may already be destroyed by KillPause, so it is tweened into view only
		// if it still exists.
		if (PauseButton)
		{
			iTween.MoveTo(PauseButton, new Hashtable {
				{"y", 0.06f},
				{"time", 1},
				{"easetype", "easeOutQuad"}
			});
		}
		if (m_bAudioEnabled)
		{
			MusicScpt.MusicFadeIn();
		}
		StartGame();
	}

	public virtual void ForceBumpMoveSpeed()
	{
		// Raises the speed by 2 up to a limit of 20, then wraps to 3: for example 18 becomes 20,
		// but 19 becomes 3 because 21 is over the limit.
		m_fFallSpeed = m_fFallSpeed + 2 <= 20 ? m_fFallSpeed + 2 : 3;
		// The new speed reaches the active group on the next Update, not here.
		DEBUG_FORCE_SPEED_CHANGE = true;
	}

	public virtual void ExternalSetAndUpdateFallSpeed(float newSpeed)
	{
		m_fFallSpeed = newSpeed;
		GroupControllerScript groupScpt = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		groupScpt.UpdateFallSpeed(m_fFallSpeed);
	}

	public virtual void SpawnSpecificLevelsForMagnetPU(bool shouldSpawn)
	{
		GroupControllerScript groupScpt = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		groupScpt.SpawnMagnetSpecificLevels(shouldSpawn);
	}

	public virtual void SetGroundPoundActive(bool isActive)
	{
		m_bGroundPoundActive = isActive;
	}

	public virtual bool GetGroundPoundActive()
	{
		return m_bGroundPoundActive;
	}

	public virtual void StoreLastFallSpeed()
	{
		m_StoredFallSpeed = m_fFallSpeed;
	}

	/// <summary>
	/// Restores the speed saved by StoreLastFallSpeed and pushes it to the active group and its
	/// neighbours. A level switch can leave the previous or next group still in play.
	/// </summary>
	public virtual void ResetToStoredFallSpeedAndUpdate()
	{
		m_fFallSpeed = m_StoredFallSpeed;
		// The previous group is updated only if it exists and has not been destroyed, for example
		// by KillPrevGroup.
		if (m_iActiveGroup > 0 && m_gos_GroupTypes[m_iActiveGroup - 1])
		{
			GroupControllerScript groupBefore = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup - 1].GetComponent("GroupControllerScript");
			groupBefore.UpdateFallSpeed(m_fFallSpeed);
		}
		GroupControllerScript currGroup = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		GroupControllerScript groupAfter = null;
		// Index 9 is treated as the last group, so no next group is looked up there.
		if (m_iActiveGroup < 9)
		{
			groupAfter = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup + 1].GetComponent("GroupControllerScript");
		}
		currGroup.UpdateFallSpeed(m_fFallSpeed);
		if (groupAfter != null)
		{
			groupAfter.UpdateFallSpeed(m_fFallSpeed);
		}
	}

	public virtual void StartGame()
	{
		m_StartGamePreviousTime = 0;
		GroupControllerScript groupScpt = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		groupScpt.ActivateGroup(_mySpriteManager, m_fFallSpeed);
		// Every group after the active one is hidden at start; each is reactivated only when play
		// advances into it.
		for (int iLoop = m_iActiveGroup + 1; iLoop < m_gos_GroupTypes.Length; iLoop++)
		{
			m_gos_GroupTypes[iLoop].SetActiveRecursively(false);
		}
		m_bGameStarted = true;
	}

	public virtual void Update()
	{
		if (!m_bGameStarted)
		{
			return;
		}
		// Game-over branch: takes priority over the level checks and starts the GameOver1,
		// GameOver2, GameOver3 tween chain once.
		if (m_bUpdateZForGameOver1)
		{
			if (!m_bUpdateZForGameOver2)
			{
				Vector3 stinkyPos = Stinky.transform.position;
				// Stinky is first snapped to a fixed height before the tween, so the descent
				// always starts from the same y.
				stinkyPos.y = 6.66f;
				Stinky.transform.position = stinkyPos;
				iTween.MoveTo(Stinky, new Hashtable {
					{"x", 0.5f},
					{"z", 0},
					{"time", 0.75f},
					{"easetype", "Linear"},
					{"oncompletetarget", gameObject},
					{"onComplete", "GameOver1"}
				});
				m_bUpdateZForGameOver2 = true;
			}
		}
		else if (m_bIsWaitingForEventCompleteCallback)
		{
			GameObject[] pathObjArray = activePathedObjectList.ToArray();
			if (pathObjArray.Length == 0)
			{
				InformOfEventComplete();
			}
		}
		else
		{
			if (DEBUG_FORCE_SPEED_CHANGE)
			{
				DEBUG_FORCE_SPEED_CHANGE = false;
				GroupControllerScript curGroup = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
				curGroup.UpdateFallSpeed(m_fFallSpeed);
			}
			ScoreControllerScript scoreScpt = (ScoreControllerScript)m_go_Points.GetComponent("ScoreControllerScript");
			// Strict comparison: with a threshold of 500, a score of 500 does not advance, but 501
			// does. m_iLevelAdvanceValues needs an entry for every group index that can be active.
			if (scoreScpt.GetScore() > m_iLevelAdvanceValues[m_iActiveGroup])
			{
				GroupControllerScript currentGroup = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
				// An "event" level is not cut short. The manager waits until its paths finish, and
				// InformOfEventComplete does the switch later.
				if (currentGroup.GetActiveLevelName() == "event")
				{
					m_bIsWaitingForEventCompleteCallback = true;
					currentGroup.GameWaitingForLevelComplete();
					currentGroup.TellActiveLevelToInformGameOfPathComplete();
				}
				else
				{
					m_iActiveGroup++;
					m_gos_GroupTypes[m_iActiveGroup].SetActiveRecursively(true);
					GameObject gameRoot = GameObject.Find("GameRoot");
					TextureAssigner textureScpt = (TextureAssigner)gameRoot.GetComponent("TextureAssigner");
					textureScpt.AssignTex(m_iActiveGroup);
					GroupControllerScript oldGroupScpt = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup - 1].GetComponent("GroupControllerScript");
					oldGroupScpt.DeactivateGroup();
					GroupControllerScript groupScpt = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
					groupScpt.ActivateGroup(_mySpriteManager, m_fFallSpeed);
					// Sets the old group's y to m_iActiveGroup times 0.05, so moving into group 3
					// puts group 2 at y 0.15.
					float oldGroupY = 0 - m_iActiveGroup * 0.05f * -1;
					Vector3 oldGroupPos = m_gos_GroupTypes[m_iActiveGroup - 1].transform.position;
					oldGroupPos.y = oldGroupY;
					m_gos_GroupTypes[m_iActiveGroup - 1].transform.position = oldGroupPos;
					Vector3 newGroupPos = m_gos_GroupTypes[m_iActiveGroup].transform.position;
					newGroupPos.y = 0.5f;
					m_gos_GroupTypes[m_iActiveGroup].transform.position = newGroupPos;
					// The level-end screen, music change and entry tween then run over time in
					// runScreenage.
					StartCoroutine_Auto(runScreenage());
				}
			}
		}
	}

	/// <summary>
	/// Starts the level-end display and waits 3 seconds of scaled time, so pausing with timeScale 0
	/// also stalls it. It then ends the music and slides the new group in on z over 11 seconds.
	/// With no oncompletetarget, iTween calls TransitionTweenComplete on the moved group itself.
	/// </summary>
	public virtual IEnumerator runScreenage()
	{
		LvlEndScpt.StartCoroutine_Auto(LvlEndScpt.StartScreenage(m_iActiveGroup));
		yield return new WaitForSeconds(3);
		MusicScpt.ItsTimeToEndTheMusic(m_iActiveGroup);
		AudioScpt.StopTheMusic(0);
		iTween.MoveTo(m_gos_GroupTypes[m_iActiveGroup], new Hashtable {{"z", 51.62f}, {"time", 11f}, {"onComplete", "TransitionTweenComplete"}, {"easetype", "linear"}});
		// Pathed objects from the old level no longer count once the transition starts.
		activePathedObjectList.Clear();
	}

	public virtual void InformOfEventComplete()
	{
		// Cleared first, so Update goes back to score checks for the new group.
		m_bIsWaitingForEventCompleteCallback = false;
		m_iActiveGroup++;
		m_gos_GroupTypes[m_iActiveGroup].SetActiveRecursively(true);
		GroupControllerScript oldGroupScpt = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup - 1].GetComponent("GroupControllerScript");
		oldGroupScpt.DeactivateGroup();
		GroupControllerScript groupScpt = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		groupScpt.ActivateGroup(_mySpriteManager, m_fFallSpeed);
		// Same placement as the score-driven switch in Update: the old group goes to y
		// m_iActiveGroup times 0.05 and the new one to 0.5.
		float oldGroupY = 0 - m_iActiveGroup * 0.05f * -1;
		Vector3 oldGroupPos = m_gos_GroupTypes[m_iActiveGroup - 1].transform.position;
		oldGroupPos.y = oldGroupY;
		m_gos_GroupTypes[m_iActiveGroup - 1].transform.position = oldGroupPos;
		Vector3 newGroupPos = m_gos_GroupTypes[m_iActiveGroup].transform.position;
		newGroupPos.y = 0.5f;
		m_gos_GroupTypes[m_iActiveGroup].transform.position = newGroupPos;
		GameObject gameRoot = GameObject.Find("GameRoot");
		TextureAssigner textureScpt = (TextureAssigner)gameRoot.GetComponent("TextureAssigner");
		textureScpt.AssignTex(m_iActiveGroup);
		// Reaching group 8 or 9 through an event level saves a trophy entry for that level.
		if (m_iActiveGroup == 8)
		{
			GameObject trophyOj = GameObject.Find("TrophyStats");
			TrophyTrackerScript trophyScpt = (TrophyTrackerScript)trophyOj.GetComponent("TrophyTrackerScript");
			trophyScpt.StartCoroutine_Auto(trophyScpt.SavePerfectLevel("Burning River"));
		}
		else if (m_iActiveGroup == 9)
		{
			GameObject trophyOj = GameObject.Find("TrophyStats");
			TrophyTrackerScript trophyScpt = (TrophyTrackerScript)trophyOj.GetComponent("TrophyTrackerScript");
			trophyScpt.StartCoroutine_Auto(trophyScpt.SavePerfectLevel("Gated Community"));
		}
		StartCoroutine_Auto(runScreenage());
	}

	/// <summary>
	/// Needs m_iActiveGroup of at least 1; the destroyed slot then tests false in the neighbour
	/// check of ResetToStoredFallSpeedAndUpdate.
	/// </summary>
	public virtual void KillPrevGroup()
	{
		UnityEngine.Object.Destroy(m_gos_GroupTypes[m_iActiveGroup - 1]);
	}

	/// <summary>
	/// Puts the session back to group 0 at fall speed 1 with full health, a zero score and a zero
	/// streak, and then activates group 0 again.
	/// </summary>
	public virtual void ResetAllGameComponents()
	{
		iTween.MoveTo(GameOverUIController, new Hashtable {
			{"y", 1.6f},
			{"delay", 0.5f}
		});
		MasterSpritePreLoadContainer preLoadScpt = (MasterSpritePreLoadContainer)gameObject.GetComponent("MasterSpritePreLoadContainer");
		preLoadScpt.ResetAllPreLoadEntities();
		// Every group is reset for replay, including ones that were hidden during the last run.
		for (int iLoop = 0; iLoop < m_gos_GroupTypes.Length; iLoop++)
		{
			GroupControllerScript groupController = (GroupControllerScript)m_gos_GroupTypes[iLoop].GetComponent("GroupControllerScript");
			groupController.ResetForReplay();
		}
		m_iActiveGroup = 0;
		m_bUpdateZForGameOver1 = false;
		m_bUpdateZForGameOver2 = false;
		m_fFallSpeed = 1;
		GameObject hLifeBar = GameObject.Find("StinkyLifeBar");
		HealthControllerScript healthScpt = (HealthControllerScript)hLifeBar.GetComponent("HealthControllerScript");
		// Refills health to the maximum, truncated to an int.
		healthScpt.m_iStinkyLife = (int)healthScpt.m_iMaxStinkyLife;
		healthScpt.updateLifeBar();
		StinkyEnemyHitHandler stinkyHitScpt = (StinkyEnemyHitHandler)Stinky.GetComponent("StinkyEnemyHitHandler");
		stinkyHitScpt.GameRestart();
		ScoreControllerScript scoreScpt = (ScoreControllerScript)ScoreController.GetComponent("ScoreControllerScript");
		scoreScpt.GameRestart();
		GroupControllerScript groupScpt = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		groupScpt.ActivateGroup(_mySpriteManager, m_fFallSpeed);
		m_NumConsecutiveCollections = 0;
	}

	/// <summary>
	/// Stops the active group and Stinky at once; the animated part runs from Update once
	/// m_bUpdateZForGameOver1 is set.
	/// </summary>
	public virtual void GameOver()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			FlurryAndroid.endTimedEvent("(droid) Game Play Timer");
			FlurryAndroid.logEvent("(droid) PlayerGameOver", false);
		}
		GameObject trophyOj = GameObject.Find("TrophyStats");
		TrophyTrackerScript trophyScpt = (TrophyTrackerScript)trophyOj.GetComponent("TrophyTrackerScript");
		trophyScpt.SaveCollectVals();
		// Group 9 has its own background, which is told about the death.
		if (m_iActiveGroup == 9)
		{
			GameObject backgroundSprite = GameObject.Find("Hell3_LevelUVanimBackground");
			UVAnimForBK hellBackScpt = (UVAnimForBK)backgroundSprite.GetComponent("UVAnimForBK");
			hellBackScpt.youDead();
		}
		MusicScpt.SongsDone();
		GroupControllerScript currGroup = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		currGroup.GameOver();
		StinkyEnemyHitHandler stinkyHitScpt = (StinkyEnemyHitHandler)Stinky.GetComponent("StinkyEnemyHitHandler");
		stinkyHitScpt.GameOver();
		PlayerMoveScript stinkyMoveScpt = (PlayerMoveScript)Stinky.GetComponent("PlayerMoveScript");
		stinkyMoveScpt.ForceVelocityToZeroAndLock();
		stinkyMoveScpt.SetHeightCheck(false);
		m_bUpdateZForGameOver1 = true;
	}

	/// <summary>
	/// Second step of the game-over chain, called by name from the Update tween: a short move to x
	/// 0.5, z 0, then GameOver2.
	/// </summary>
	public virtual void GameOver1()
	{
		iTween.MoveTo(Stinky, new Hashtable {
			{"x", 0.5f},
			{"z", 0f},
			{"time", 0.15f},
			{"easetype", "linear"},
			{"oncompletetarget", gameObject},
			{"onComplete", "GameOver2"}
		});
	}

	/// <summary>
	/// Drops Stinky back to z -11 with an overshooting ease, then calls GameOver3.
	/// </summary>
	public virtual void GameOver2()
	{
		iTween.MoveTo(Stinky, new Hashtable {
			{"z", - 11f},
			{"time", 1f},
			{"easetype", "easeInBack"},
			{"oncompletetarget", gameObject},
			{"onComplete", "GameOver3"}
		});
	}

	/// <summary>
	/// Shows the game-over UI, slides the pause button off and then destroys it through KillPause,
	/// and records the score.
	/// </summary>
	public virtual void GameOver3()
	{
		GameOverUIController.SetActiveRecursively(true);
		iTween.MoveTo(PauseButton, new Hashtable {
			{"y", - 0.05f},
			{"time", 0.15f},
			{"easetype", "easeOutQuad"},
			{"oncompletetarget", gameObject},
			{"onComplete", "KillPause"}
		});
		iTween.MoveTo(GameOverUIController, new Hashtable {
			{"y", 0},
			{"delay", 1}
		});
		HandleHighScores();
	}

	public virtual void KillPause()
	{
		UnityEngine.Object.Destroy(PauseButton);
	}

	public virtual void HandleHighScores()
	{
		ScoreControllerScript scoreScpt = (ScoreControllerScript)ScoreController.GetComponent("ScoreControllerScript");
		scoreScpt.GameOver();
		int finalScore = scoreScpt.GetScore();
		// The saved best score under key "HighScore", 0 if none is stored yet.
		int highScore = PlayerPrefs.GetInt("HighScore", 0);
		bool wasNewHighScore = false;
		GameOverUIMasterScript gameoverUIScpt = (GameOverUIMasterScript)GameOverUIController.GetComponent("GameOverUIMasterScript");
		// The "beat previous" message is first started empty and is replaced below only when this
		// run sets a new record.
		gameoverUIScpt.StartCoroutine_Auto(gameoverUIScpt.DisplayBeatPreviousScore(string.Empty));
		gameoverUIScpt.UpdateStinkySprites(m_iActiveGroup);
		// Only a strictly higher score replaces the record; equal scores do not. The new best is
		// saved before the texts are set.
		if (highScore < finalScore)
		{
			wasNewHighScore = true;
			PlayerPrefs.SetInt("HighScore", finalScore);
			highScore = finalScore;
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameCenterBinding.reportScore(highScore, "Down_The_HatchHighScoreBoard");
			}
			gameoverUIScpt.StartCoroutine_Auto(gameoverUIScpt.DisplayBeatPreviousScore("New High Score!"));
		}
		gameoverUIScpt.SetLastScoreText(finalScore);
		gameoverUIScpt.SetHighScoreText(highScore);
	}

	/// <summary>
	/// A collectible extends the streak; anything else ends it and asks updateMultiplier for a
	/// reset.
	/// </summary>
	public virtual void HandleMultiplier(bool isCollectible)
	{
		if (isCollectible)
		{
			m_NumConsecutiveCollections++;
			updateMultiplier(false);
		}
		else
		{
			m_NumConsecutiveCollections = 0;
			updateMultiplier(true);
		}
	}

	/// <summary>
	/// Walks the thresholds as running sums: values {5, 10, 15} give streak points 5, 15 and 30.
	/// Only an exact match changes the multiplier, so a streak of 15 picks
	/// m_iPointModifierAmounts[1] and advances the ground pound level by one. While ground pound is
	/// active, matches only stop the loop, and resets are ignored. The score controller is told
	/// only when something changed.
	/// </summary>
	public virtual void updateMultiplier(bool shouldReset)
	{
		bool showingMultiplierDelta = false;
		int modLevel = 1;
		int modIndex = 0;
		int runningSum = 0;
		for (; modIndex < m_iPointModifierValues.Length; modIndex++)
		{
			runningSum += m_iPointModifierValues[modIndex];
			if (m_NumConsecutiveCollections == runningSum)
			{
				if (!m_bGroundPoundActive)
				{
					modLevel = m_iPointModifierAmounts[modIndex];
					showingMultiplierDelta = true;
					PlayerMoveScript stinkyMoveScpt = (PlayerMoveScript)Stinky.GetComponent("PlayerMoveScript");
					stinkyMoveScpt.AdvanceGroundPoundLevelByOne();
				}
				break;
			}
		}
		// With ground pound active the streak is not cleared here, although HandleMultiplier has
		// already set it to 0.
		if (shouldReset && !m_bGroundPoundActive)
		{
			m_NumConsecutiveCollections = 0;
			modLevel = 1;
			showingMultiplierDelta = true;
		}
		if (showingMultiplierDelta)
		{
			ScoreControllerScript scoreScpt = (ScoreControllerScript)ScoreController.GetComponent("ScoreControllerScript");
			scoreScpt.SetModifier(modLevel, shouldReset);
		}
	}

	public virtual void PausePressed()
	{
		// Each press toggles pause. The time scale in effect before pausing is stored, so resuming
		// puts back that value, not 1.
		m_bGameIsPaused = !m_bGameIsPaused;
		if (m_bGameIsPaused)
		{
			m_fPrevTimeScale = Time.timeScale;
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = m_fPrevTimeScale;
		}
	}

	public virtual void HandleAchievements(string typeOfCollision)
	{
	}

	/// <summary>
	/// Assigns LevelDisplayStuff, which Start reads, so this has to run before Start.
	/// </summary>
	public virtual void Main()
	{
		LevelDisplayStuff = GameObject.Find("LevelEndStats");
	}
}
