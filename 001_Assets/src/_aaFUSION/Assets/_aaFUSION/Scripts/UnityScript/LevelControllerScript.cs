/*
 * Spawns falling entities for one level while it is active. Settings for each entity type come
 * from parallel inspector arrays that share the entity-type index. Each time the spawn interval
 * passes, Update rolls every type for a spawn, places it, and registers it with the
 * ActiveEntityListManager on the GameController object found in Start; it then initializes and
 * activates the entity's BaseEntityScript. A level named "event" instead hands one chosen type's
 * settings to the MasterEventHandlerScript once, and can still spawn normally when combined.
 * SetLevelActive must be called before anything spawns; SetLevelInactive stops spawning and lets
 * the event start again.
 */
using UnityEngine;

[System.Serializable]
public class LevelControllerScript : MonoBehaviour {
	bool m_bLevelActive;
	/// <summary>
	/// Index i of each of these arrays describes the same entity type, so every per-type array
	/// needs at least m_gos_EntityTypes.Length entries for the spawn loop.
	/// </summary>
	public GameObject[] m_gos_EntityTypes;
	public string[] m_asEffect;
	public int[] m_aiDamageVal;
	public int[] m_aiPointVal;
	public float[] m_afFrequency;
	public float[] m_afMoveSpeed;
	public string[] m_asType;
	public bool[] m_abIsEventEntity;
	public bool[] m_abIsAnimated;
	public string[] m_asSpawnEntityType;
	public int[] m_aiReceiveDamageType;
	/// <summary>
	/// Serves as the spawn interval in seconds only when overrideMasterSpawnRate is set; otherwise
	/// the rate passed to SetLevelActive applies.
	/// </summary>
	public float m_fSpawnTimer;
	float m_fPreviousTime;
	float m_fMasterSpawnRate;
	public bool overrideMasterSpawnRate;
	float m_fMoveSpeed;
	bool m_bEventActive;
	public string levName;
	private SpriteManager _mySpriteManager;
	float m_fFallSpeedMod;
	public bool m_bCombinedLevelType = false;
	public bool m_bEventLevelInitialized = false;
	/// <summary>
	/// Picks the type whose settings start the event; it is checked against the array lengths
	/// before use.
	/// </summary>
	public int m_iIndexValueForEventEntities;
	bool m_bMagnetSpawnActive;
	private GameObject m_go_GameController;
	private bool m_bMagicSpawnsForMagnet = false;
	/// <summary>
	/// Position in the 20-slot magnet layout. It persists across spawn ticks and toggles, and wraps
	/// to 0 only when it reaches 20.
	/// </summary>
	private int m_iMagicSpawnCounter = 0;

	public void Start() => m_go_GameController = GameObject.Find( "GameController" );

	public virtual string GetName() { return levName; }

	public void Update() {
		// && binds tighter than ||, so this returns when the level is inactive, or when an event
		// runs in a non-combined level. The second case makes a plain event level run its branch
		// only on its first active frame.
		if(!m_bLevelActive || m_bEventActive && !m_bCombinedLevelType) return;
		// Time accumulates only past the return above, so inactive time is not counted.
		m_fPreviousTime += Time.deltaTime;
		if(levName != "event") {
			float fCurrentInterval = overrideMasterSpawnRate ? m_fSpawnTimer : m_fMasterSpawnRate;
			if(m_fPreviousTime < fCurrentInterval) return;

			m_fPreviousTime = 0;
			for(int iGOLoop = 0; iGOLoop < m_gos_EntityTypes.Length; iGOLoop++) {
				// The roll is 0..99, so m_afFrequency acts as a percent chance: a frequency of 25
				// passes on rolls 0..24.
				int roll = Random.Range( 0, 100 );
				float zPos = Random.Range( 0, 10000 ) * 0.00001f;
				// An offset of 0..0.09999 gets a random sign with even odds, giving z between
				// about -12.101 and -11.901. These draws happen before the frequency check, so
				// they are made for every type.
				zPos = Random.Range( 0, 10 ) >= 5 ? -12.001f + zPos : -12.001f + zPos * -1f;
				if(roll >= m_afFrequency[iGOLoop]) continue;
				// The integer range -400..549, scaled by 0.01, gives x from -4.0 to 5.49.
				float xRand = Random.Range( -400, 550 );
				float xPos = xRand * 0.01f;
				if(m_bMagicSpawnsForMagnet) {
					int corner = -1;
					int specificCount = -1;
					// Counter values 0-4 map to side 1, 5-9 to side 2, 10-14 to side 3 and 15-19
					// to side 4, with specificCount 0..4 along each side.
					if(m_iMagicSpawnCounter >= 20) m_iMagicSpawnCounter = 0;
					if(m_iMagicSpawnCounter >= 0 && m_iMagicSpawnCounter <= 4) {
						corner = 1;
						specificCount = m_iMagicSpawnCounter;
					} else if(m_iMagicSpawnCounter >= 5 && m_iMagicSpawnCounter <= 9) {
						corner = 2;
						specificCount = m_iMagicSpawnCounter - 5;
					} else if(m_iMagicSpawnCounter >= 10 && m_iMagicSpawnCounter <= 14) {
						corner = 3;
						specificCount = m_iMagicSpawnCounter - 10;
					} else if(m_iMagicSpawnCounter >= 15 && m_iMagicSpawnCounter <= 19) {
						corner = 4;
						specificCount = m_iMagicSpawnCounter - 15;
					}
					m_iMagicSpawnCounter++;
					// Side 1 sits at x -6.5 with z -10, -6, -2, 2, 6, and side 2 at z 10 with x
					// -6.5, -3, 0.5, 4, 7.5. Sides 3 and 4 mirror these, so twenty spawns trace a
					// loop around the field.
					if(corner == 1) {
						xPos = -6.5f;
						zPos = -10 + specificCount * 4;
					} else if(corner == 2) {
						xPos = -6.5f + specificCount * 3.5f;
						zPos = 10;
					} else if(corner == 3) {
						xPos = 6.5f;
						zPos = 10 - specificCount * 4;
					} else if(corner == 4) {
						xPos = 6.5f - specificCount * 3.5f;
						zPos = -10;
					}
				}
				GameObject entityInstance = (GameObject)Instantiate( m_gos_EntityTypes[iGOLoop], new Vector3( xPos, 0.52f, zPos ), Quaternion.identity );
				ActiveEntityListManager activeEntityListManager = (ActiveEntityListManager)m_go_GameController.GetComponent( "ActiveEntityListManager" );
				activeEntityListManager.AddToActiveList( entityInstance );
				if(m_abIsAnimated[iGOLoop]) entityInstance.transform.localScale = new Vector3( 1.35f, 0f, 1.35f );
				BaseEntityScript entityScript = (BaseEntityScript)entityInstance.GetComponent( "BaseEntityScript" );
				entityScript.initEntity( m_asEffect[iGOLoop], m_aiDamageVal[iGOLoop], m_aiPointVal[iGOLoop], m_afFrequency[iGOLoop], m_afMoveSpeed[iGOLoop], m_asType[iGOLoop], m_abIsEventEntity[iGOLoop], m_abIsAnimated[iGOLoop], m_fFallSpeedMod, m_aiReceiveDamageType[iGOLoop] );
				// For example, a master move speed of 2 and a type speed of 10 give 2 + 10 * 0.05
				// = 2.5.
				float fResultantMoveSpeed = m_fMoveSpeed + m_afMoveSpeed[iGOLoop] * 0.05f;
				entityScript.ActivateBaseEnity( fResultantMoveSpeed, m_bMagnetSpawnActive );
			}
		} else {
			// This is set first so the early return at the top of Update keeps later frames out of
			// this branch unless the level is combined.
			m_bEventActive = true;
			MasterEventHandlerScript masterEventHandlerScript = (MasterEventHandlerScript)gameObject.GetComponent( "MasterEventHandlerScript" );
			//this is for times when both event and combined entities are spawning
			if(m_bCombinedLevelType) {
				float fCurrentInterval = overrideMasterSpawnRate ? m_fSpawnTimer : m_fMasterSpawnRate;
				if(m_fPreviousTime >= fCurrentInterval) {
					m_fPreviousTime = 0;
					for(int iGOLoop = 0; iGOLoop < m_gos_EntityTypes.Length; iGOLoop++) {
						int roll = Random.Range( 0, 100 );
						float zPos = Random.Range( 0, 10000 ) * 0.00001f;
						zPos = Random.Range( 0, 10 ) >= 5 ? -12.001f + zPos : -12.001f + zPos * -1f;
						if(roll < m_afFrequency[iGOLoop]) {
							// Combined spawns use the narrower x range -4.0 to 3.99 and never use
							// the magnet layout.
							float xRand = Random.Range( -400, 400 );
							float xPos = xRand * 0.01f;
							GameObject entityInstance = (GameObject)Instantiate( m_gos_EntityTypes[iGOLoop], new Vector3( xPos, 0.52f, zPos ), Quaternion.identity );
							if(m_abIsAnimated[iGOLoop]) entityInstance.transform.localScale = new Vector3( 1.35f, 0f, 1.35f );
							ActiveEntityListManager activeEntityListManager = (ActiveEntityListManager)m_go_GameController.GetComponent( "ActiveEntityListManager" );
							activeEntityListManager.AddToActiveList( entityInstance );
							BaseEntityScript entityScript = (BaseEntityScript)entityInstance.GetComponent( "BaseEntityScript" );
							entityScript.initEntity( m_asEffect[iGOLoop], m_aiDamageVal[iGOLoop], m_aiPointVal[iGOLoop], m_afFrequency[iGOLoop], m_afMoveSpeed[iGOLoop], m_asType[iGOLoop], m_abIsEventEntity[iGOLoop], m_abIsAnimated[iGOLoop], m_fFallSpeedMod, m_aiReceiveDamageType[iGOLoop] );
							float fResultantMoveSpeed = m_fMoveSpeed + m_afMoveSpeed[iGOLoop] * 0.05f;
							entityScript.ActivateBaseEnity( fResultantMoveSpeed, m_bMagnetSpawnActive );
						}
					}
				}
			}
			if(!m_bEventLevelInitialized) {
				// The flag is set before the bounds check, so a failed check is not retried until
				// SetLevelInactive clears it.
				m_bEventLevelInitialized = true;
				if(LogErrorForJerkyPantsThatOverRunArrays()) return;
				masterEventHandlerScript.ActivateEvent( m_asEffect[m_iIndexValueForEventEntities], m_aiDamageVal[m_iIndexValueForEventEntities], m_aiPointVal[m_iIndexValueForEventEntities], m_afFrequency[m_iIndexValueForEventEntities], m_afMoveSpeed[m_iIndexValueForEventEntities], m_asType[m_iIndexValueForEventEntities], m_abIsEventEntity[m_iIndexValueForEventEntities], m_abIsAnimated[m_iIndexValueForEventEntities], _mySpriteManager, m_asSpawnEntityType[m_iIndexValueForEventEntities] );
				//set m_bEventActive(false) in SetLevelInactive()
			}
		}
	}
	/// <summary>
	/// Compares the event index with the length of each of ten parallel arrays and collects the
	/// names of those too short. It prints them and returns true if any was short, so Update skips
	/// ActivateEvent.
	/// </summary>
	public bool LogErrorForJerkyPantsThatOverRunArrays() {
		bool error = false;
		string emptyArrayList = string.Empty;

		if(m_iIndexValueForEventEntities >= m_gos_EntityTypes.Length) {
			error = true;
			emptyArrayList += "m_gos_EntityTypes, ";
		}
		if(m_iIndexValueForEventEntities >= m_asEffect.Length) {
			error = true;
			emptyArrayList += "m_asEffect, ";
		}
		if(m_iIndexValueForEventEntities >= m_aiDamageVal.Length) {
			error = true;
			emptyArrayList += "m_aiDamageVal, ";
		}
		if(m_iIndexValueForEventEntities >= m_aiPointVal.Length) {
			error = true;
			emptyArrayList += "m_aiPointVal, ";
		}
		if(m_iIndexValueForEventEntities >= m_afFrequency.Length) {
			error = true;
			emptyArrayList += "m_afFrequency, ";
		}
		if(m_iIndexValueForEventEntities >= m_afMoveSpeed.Length) {
			error = true;
			emptyArrayList += "m_afMoveSpeed, ";
		}
		if(m_iIndexValueForEventEntities >= m_asType.Length) {
			error = true;
			emptyArrayList += "m_asType, ";
		}
		if(m_iIndexValueForEventEntities >= m_abIsEventEntity.Length) {
			error = true;
			emptyArrayList += "m_abIsEventEntity, ";
		}
		if(m_iIndexValueForEventEntities >= m_abIsAnimated.Length) {
			error = true;
			emptyArrayList += "m_abIsAnimated, ";
		}
		if(m_iIndexValueForEventEntities >= m_asSpawnEntityType.Length) {
			error = true;
			emptyArrayList += "m_asSpawnEntityType, ";
		}
		if(error == true) {
			print( "***** ERROR BEGIN ERROR *****" );
			// The size shown is the length of m_gos_EntityTypes only.
			print( "You over ran the array. You tried to access index " + m_iIndexValueForEventEntities + " in an array thats size : " + m_gos_EntityTypes.Length + " plz for to get with the fixing of problemz Not activating Event with level name " + gameObject.name + "." );
			print( "The following Arrays should be investigated:" + emptyArrayList );
			print( "***** ERROR  END  ERROR *****" );
		}
		return error;
	}

	public void SetMagnetActiveForMagicSpawns( bool isActive ) => m_bMagicSpawnsForMagnet = isActive;
	public void UpdateFallSpeed( float fallSpeedMod ) => m_fFallSpeedMod = fallSpeedMod;
	/// <summary>
	/// m_fPreviousTime is not reset here, so time accumulated before deactivation carries into the
	/// first interval.
	/// </summary>
	public void SetLevelActive( float spawnRate, float moveSpeed, SpriteManager masterSpriteManager, float fallSpeedMod, bool magnetSpawns ) {
		_mySpriteManager = masterSpriteManager;
		m_bLevelActive = true;
		m_fMasterSpawnRate = spawnRate;
		m_fMoveSpeed = moveSpeed;
		m_fFallSpeedMod = fallSpeedMod;
		m_bMagnetSpawnActive = magnetSpawns;
	}
	/// <summary>
	/// Clearing both event flags lets the next activation of an event level call ActivateEvent
	/// again.
	/// </summary>
	public void SetLevelInactive() {
		m_bLevelActive = false;
		m_bEventActive = false;
		m_bEventLevelInitialized = false;
	}
}
