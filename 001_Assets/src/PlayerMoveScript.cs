/*
 * Moves the player from keys (through the base class) and device tilt, pins his height, and runs
 * the ground pound. Main finds GameController, StinkySprite and FartBarContainer by name;
 * toggleInvulnerability, the level advance and the pound all read them, so Main must have run
 * first. Each AdvanceGroundPoundLevelByOne banks a level, up to m_iMaxGroundPoundLevel. A tap then
 * calls StartGroundPound, which speeds up the fall and the entity and midplane lists and starts
 * the fart effects. After the pound's duration, EndGroundPound undoes each of these and clears the
 * level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerMoveScript : PlayerMoveScriptAndroidWASD
{
	public float m_fBounceTime = 0.5f;
	public float m_fMagnetTravelTime = 0.15f;
	public int m_iMaxGroundPoundLevel = 7;
	public float m_fGroundPoundTimePerLevel = 1f;
	public float m_fGroundPoundFallSpeed = 10f;

	private bool m_bInvuln;
	private bool m_bFrozen;
	private bool m_bLocked;
	private bool m_bBouncing;
	private bool m_bHeightCheck = true;
	private float m_fHeight;
	private Vector3 m_v3CalibratedRest = new Vector3(0, 0, -1);
	private int m_iGroundPoundLevel;
	private bool m_bGroundPounding;

	private GameObject m_go_GameController;
	private GameObject m_go_StinkySprite;
	private GameObject m_go_FartBar;

	public virtual void Start()
	{
		// The y at start is the height that Update pins him to while m_bHeightCheck holds.
		m_fHeight = transform.position.y;
	}

	public override void Update()
	{
		// Runs before the locked and frozen check, so the height still holds then.
		if (m_bHeightCheck)
		{
			Vector3 pos = transform.position;
			pos.y = m_fHeight;
			transform.position = pos;
		}

		// Returning here also skips the tap check, so no pound starts while locked or frozen;
		// nothing in this class clears m_bLocked once it is set.
		if (m_bLocked || m_bFrozen)
		{
			rigidbody.velocity = Vector3.zero;
			return;
		}

		// the keys move him (and clamp and turn him); a bounce keeps its own velocity for a moment
		Vector3 bounceVelocity = rigidbody.velocity;
		// The velocity was read before this call, so a bounce can put back what the base movement
		// overwrites.
		base.Update();
		if (m_bBouncing)
		{
			rigidbody.velocity = bounceVelocity;
		}
		else
		{
			// the tilt, relative to the calibrated rest
			Vector3 tilt = Input.acceleration - m_v3CalibratedRest;
			// Example: acceleration (0.2, 0.1, -1) against the default rest (0, 0, -1) gives tilt
			// (0.2, 0.1, 0), adding 0.2 × speedx × tiltCompensation to x and 0.1 × speedy ×
			// tiltCompensation to z; tilt z is never used.
			rigidbody.velocity += new Vector3(tilt.x * speedx * tiltCompensation, 0, tilt.y * speedy * tiltCompensation);
		}

		// Needs at least one banked level and no pound running, so taps during a pound do nothing.
		if (m_iGroundPoundLevel > 0 && !m_bGroundPounding && Tapped())
			StartGroundPound();
	}

	bool Tapped()
	{
		// On the phones a tap is a first touch that begins this frame; elsewhere it is the left
		// mouse button going down.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			return Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began;
		return Input.GetMouseButtonDown(0);
	}

	public virtual void toggleInvulnerability(bool isInvuln)
	{
		m_bInvuln = isInvuln;

		// Turning invulnerability on or off also switches the entity magnet and the group
		// manager's magnet spawns, so this is more than a damage flag.
		ActiveEntityListManager entityList = (ActiveEntityListManager)m_go_GameController.GetComponent("ActiveEntityListManager");
		entityList.SetMagnetActiveState(isInvuln, m_fMagnetTravelTime);

		GroupManagerScript groupManager = (GroupManagerScript)m_go_GameController.GetComponent("GroupManagerScript");
		groupManager.SpawnSpecificLevelsForMagnetPU(isInvuln);
	}

	public virtual bool GetIsInvuln()
	{
		return m_bInvuln;
	}

	public virtual void FreezePlayer(bool isFrozen)
	{
		m_bFrozen = isFrozen;
		rigidbody.velocity = Vector3.zero;
	}

	public virtual void ForceVelocityToZeroAndLock()
	{
		m_bLocked = true;
		rigidbody.velocity = Vector3.zero;
	}

	public virtual void SetHeightCheck(bool shouldCheck)
	{
		m_bHeightCheck = shouldCheck;
	}

	// the tilt the device has now is taken as rest
	public virtual void CalibrateAccelerometer()
	{
		m_v3CalibratedRest = Input.acceleration;
	}

	/// <summary>
	/// Meant for StartCoroutine: for m_fBounceTime seconds, Update keeps the velocity the bounce
	/// set instead of adding tilt.
	/// </summary>
	public virtual IEnumerator Bounce()
	{
		m_bBouncing = true;
		yield return new WaitForSeconds(m_fBounceTime);
		m_bBouncing = false;
	}

	public virtual void AdvanceGroundPoundLevelByOne()
	{
		// The level stops at the max, but the pitch below still advances on every call.
		if (m_iGroundPoundLevel < m_iMaxGroundPoundLevel)
			m_iGroundPoundLevel++;

		// the gulp and the multiplier tick; "Tap to fart!" pops up once a pound is there
		StinkyAnim stinkyAnimScpt = (StinkyAnim)m_go_StinkySprite.GetComponent("StinkyAnim");
		stinkyAnimScpt.AdvancePitchLevel();
		// Only the step from 0 to 1 shows the tap prompt; the prompt scales up to 1 and is then
		// sent ScaleDown.
		if (m_iGroundPoundLevel == 1)
		{
			FartControllerScript fartScpt = (FartControllerScript)m_go_FartBar.GetComponent("FartControllerScript");
			iTween.ScaleTo(fartScpt.tapText, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "oncomplete", "ScaleDown"));
		}
	}

	public virtual void ResetGroundPoundLevel()
	{
		m_iGroundPoundLevel = 0;
	}

	public virtual void StartGroundPound()
	{
		m_bGroundPounding = true;
		// Example: level 3 at 1 second per level gives a 3 second pound.
		float duration = m_iGroundPoundLevel * m_fGroundPoundTimePerLevel;

		GroupManagerScript groupManager = (GroupManagerScript)m_go_GameController.GetComponent("GroupManagerScript");
		groupManager.SetGroundPoundActive(true);
		// The fall speed is stored before being replaced, so that EndGroundPound can restore it.
		groupManager.StoreLastFallSpeed();
		groupManager.ExternalSetAndUpdateFallSpeed(m_fGroundPoundFallSpeed);

		StinkyAnim stinkyAnimScpt = (StinkyAnim)m_go_StinkySprite.GetComponent("StinkyAnim");
		stinkyAnimScpt.performGroundPound();
		StinkyColor stinkyColorScpt = (StinkyColor)m_go_StinkySprite.GetComponent("StinkyColor");
		stinkyColorScpt.FartForDuration(duration);
		FartControllerScript fartScpt = (FartControllerScript)m_go_FartBar.GetComponent("FartControllerScript");
		fartScpt.ResetFartBar(duration);

		ActiveEntityListManager entityList = (ActiveEntityListManager)m_go_GameController.GetComponent("ActiveEntityListManager");
		entityList.SpeedUpAllInList();
		ActiveMidplaneListManager midplaneList = (ActiveMidplaneListManager)m_go_GameController.GetComponent("ActiveMidplaneListManager");
		midplaneList.SpeedUpAllInList();

		// m_bGroundPounding stays set until this coroutine ends, which keeps another pound from
		// starting.
		StartCoroutine(EndGroundPound(duration));
	}

	public virtual IEnumerator EndGroundPound(float duration)
	{
		yield return new WaitForSeconds(duration);

		StinkyAnim stinkyAnimScpt = (StinkyAnim)m_go_StinkySprite.GetComponent("StinkyAnim");
		stinkyAnimScpt.groundPoundEnded();

		GroupManagerScript groupManager = (GroupManagerScript)m_go_GameController.GetComponent("GroupManagerScript");
		groupManager.ResetToStoredFallSpeedAndUpdate();
		groupManager.SetGroundPoundActive(false);

		ActiveEntityListManager entityList = (ActiveEntityListManager)m_go_GameController.GetComponent("ActiveEntityListManager");
		entityList.SlowDownAllInList();
		ActiveMidplaneListManager midplaneList = (ActiveMidplaneListManager)m_go_GameController.GetComponent("ActiveMidplaneListManager");
		midplaneList.SlowDownAllInList();

		// The level goes back to 0, so the next pound needs levels banked anew.
		ResetGroundPoundLevel();
		m_bGroundPounding = false;
	}

	public virtual void Main()
	{
		m_go_GameController = GameObject.Find("GameController");
		m_go_StinkySprite = GameObject.Find("StinkySprite");
		m_go_FartBar = GameObject.Find("FartBarContainer");
	}
}
