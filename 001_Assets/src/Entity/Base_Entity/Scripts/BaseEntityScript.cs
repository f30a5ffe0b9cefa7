/*
 * Runs one moving entity, such as an enemy, collectible, powerup or event prop, from setup through
 * movement to collision handling and removal. initEntity sets its stats and counts doughnut, pie
 * and cake clones on the GroupManagerScript. ActivateBaseEnity then starts an iTween move: either
 * a straight run to z = 10 that ends in die, or a repeating chase of the object named "Stinky".
 * Start caches the group manager, score, fart bar and trophy components, which OnTriggerEnter uses
 * when the player touches the entity, branching on m_sType and the receive-damage type. die takes
 * the object off the ActiveEntityListManager list and then destroys it.
 */
using UnityEngine;

[System.Serializable]
public class BaseEntityScript : MonoBehaviour {

	public Material img;
	public string m_sEffect;
	public int m_iDamageVal;
	public int m_iPointVal;
	public float m_fFrequency;
	/// <summary>
	/// Used by moveUp as the tween duration in seconds, not as a rate, so a larger value means
	/// slower travel. It stays 1 until initEntity or ActivateBaseEnity overwrites it.
	/// </summary>
	private float m_fMoveSpeed = 1f;
	public string m_sType;
	public bool m_bIsEventEntity;
	public bool m_bIsAnimated;
	/// <summary>
	/// Each unit shortens the moveUp travel time by 0.2 seconds.
	/// </summary>
	private float m_fFallSpeedMod;
	/// <summary>
	/// Selects the OnTriggerEnter behaviour on player contact. With 0 the entity is removed
	/// afterwards. With 1 the two named bounce clones throw the player and the others deal damage,
	/// and the entity stays. With 2 it deals damage and stays.
	/// </summary>
	private int m_iReceiveDamageType;
	public GameObject particleDeath;
	private Vector3 partpos;
	private GameObject ParticleSystem;
	private bool m_bIsSpecialEnemyHitHandler;
	/// <summary>
	/// A preloaded event entity is parked and handed back to MasterSpritePreLoadContainer on
	/// contact instead of being destroyed.
	/// </summary>
	private bool m_bIsPreloadEntity;
	
	private GroupManagerScript m_GroupManagerScript;
	private ScoreControllerScript m_goScoreControllerScript;
	private FartControllerScript m_StinkyFrtScrpt;
	private TrophyTrackerScript m_gotrphyCtrlr;
	
	/// <summary>
	/// This flag and the one below are only stored and read back through setters and getters;
	/// nothing in this class acts on them.
	/// </summary>
	private bool m_bIsMostRecentSpawn;
	private bool m_bShouldInformGameOfDeath;
	/// <summary>
	/// Start reads the AudioManager component from this object, so it must be set before Start
	/// runs. Main sets it by finding the scene object named "AudioManager".
	/// </summary>
	public GameObject AudManager;
	public AudioManager AudioScpt;

	public virtual void SetDamageReceiveType(int inType) {
		m_iReceiveDamageType = inType;
	}

	/// <summary>
	/// GameObject.Find returns null when no object has that name, so each of these four named
	/// objects must exist for the chained GetComponent calls to succeed.
	/// </summary>
	public virtual void Start () {
		AudioScpt = (AudioManager)AudManager.GetComponent("AudioManager");
		GameObject goStinkyControllerObj = GameObject.Find("GameController");
		m_GroupManagerScript = (GroupManagerScript)goStinkyControllerObj.GetComponent("GroupManagerScript");
		GameObject goScoreObj = GameObject.Find("ScoreContainer");
		m_goScoreControllerScript = (ScoreControllerScript)goScoreObj.GetComponent("ScoreControllerScript");
		GameObject goFartCOntrollerObj = GameObject.Find("FartBarContainer");
		m_StinkyFrtScrpt = (FartControllerScript)goFartCOntrollerObj.GetComponent("FartControllerScript");
		GameObject goTrophyControllerObj = GameObject.Find("TrophyStats");
		m_gotrphyCtrlr = (TrophyTrackerScript)goTrophyControllerObj.GetComponent("TrophyTrackerScript");
		
	}

	public virtual Material getImg () {
		return img;
	}

	/// <summary>
	/// Copies all ten settings and then increments a spawn counter only for the three exact clone
	/// names. Any other name leaves the counters unchanged, and a second call on the same object
	/// counts it again.
	/// </summary>
	public virtual void initEntity(string effect, int damage, int points, float freq, float movespeed, string entitytype, bool isEventEntity, bool isAnimated, float fallSpeedMod, int damageType) {
		m_sEffect = effect;
		m_iDamageVal = damage;
		m_iPointVal = points;
		m_fFrequency = freq;
		m_fMoveSpeed = movespeed;
		m_sType = entitytype;
		m_bIsEventEntity = isEventEntity;
		m_bIsAnimated = isAnimated;
		m_fFallSpeedMod = fallSpeedMod;
		m_iReceiveDamageType = damageType;
		
		GameObject goStinkyControllerObj = GameObject.Find("GameController");
		GroupManagerScript gmScript = (GroupManagerScript)goStinkyControllerObj.GetComponent("GroupManagerScript");
		
		if (this.gameObject.name == "Points1_DonutReal(Clone)") {
			gmScript.AddOneDoughnutToTotalSpawned();
		}
		else if (this.gameObject.name == "Points2_PieReal(Clone)") {
			gmScript.AddOnePieToTotalSpawned();
		}
		else if (this.gameObject.name == "Points3_CakeToon(Clone)") {
			gmScript.AddOneCakeToTotalSpawned();
		}
	}

	/// <summary>
	/// Event entities are not moved here and keep whatever motion they already have.
	/// </summary>
	public virtual void ActivateBaseEnity (float moveSpeed, bool trackToPlayer) {
		m_fMoveSpeed = moveSpeed;
		if (!m_bIsEventEntity) {
			if (!trackToPlayer) {
				moveUp();
			}
			else {
				TravelToStinkyCoords();
			}
		}
	}

	public virtual void SetSpecialHitHandler(bool specialHit) {
		m_bIsSpecialEnemyHitHandler = specialHit;
	}
	
	public virtual void moveUp () {
		// Example: moveSpeed 3 and fallSpeedMod 5 give 3 - 1 = 2 seconds. moveSpeed 1 and
		// fallSpeedMod 4 give 0.2, which is raised to the 0.5-second floor.
		float tempCalcTime = m_fMoveSpeed - (m_fFallSpeedMod*0.2f);
		float totalTime = tempCalcTime >= 0.5f ? tempCalcTime : 0.5f;
		// Only z is tweened, so x and y stay as they are. When the tween finishes, iTween sends
		// "die" to this object.
		iTween.MoveTo(this.gameObject, 
						iTween.Hash("z", 10f, 
									"time", totalTime, 
									"onComplete", "die", 
									"easetype", "linear"
						)
					);
	}

	public virtual void SetMostRecent (bool isMostRecent) {
		m_bIsMostRecentSpawn = isMostRecent;
	}

	public virtual void SetPreLoad(bool isPre) {
		m_bIsPreloadEntity = isPre;
	}

	/// <summary>
	/// Player contact is recognised by a PlayerMoveScript on the other collider. Any other collider
	/// goes to the entity-overlap branch at the bottom.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other) {
		if (other.GetComponent("PlayerMoveScript")) {

			StinkyEnemyHitHandler myStinkyHitHandler = (StinkyEnemyHitHandler)other.GetComponent("StinkyEnemyHitHandler");
			PlayerMoveScript stinkyMoveScpt = (PlayerMoveScript)other.GetComponent("PlayerMoveScript");

				// Invulnerability blocks only the damage calls. Scoring, powerups and removal of
				// the entity still go ahead.
				bool invuln = stinkyMoveScpt.GetIsInvuln();
				if (m_sType == "enemy") {
					
					if (m_iReceiveDamageType == 0) {
						if (!invuln) {
							// A hit deals damage, breaks the multiplier chain, resets the
							// ground-pound level and resets the fart bar with 1.
							myStinkyHitHandler.BasicEnemyHitStinky(m_iDamageVal);
							m_GroupManagerScript.HandleMultiplier(false);
							stinkyMoveScpt.ResetGroundPoundLevel();
							m_StinkyFrtScrpt.ResetFartBar(1f);
						}
						// These two clone names are sent to the trophy tracker even when the
						// player is invulnerable.
						if (this.gameObject.name == "Part_Lightning2(Clone)" || this.gameObject.name == "Part_ShooterShots(Clone)") {
							GameObject goTrophyControllerObj = GameObject.Find("TrophyStats");
							TrophyTrackerScript myTrophyController = (TrophyTrackerScript)goTrophyControllerObj.GetComponent("TrophyTrackerScript");
							myTrophyController.GetNameForStats(this.gameObject.name);
						}
					}
					else if (m_iReceiveDamageType == 1) {
						
						//CASE WITH THE LIGHTNING BOUNCE
						if (this.gameObject.name == "E_iCloud(Clone)") {
							AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("Bounce", 1));
							
							// The player is thrown with a random x between -10 and 10 and a
							// negative z. The early return keeps the cloud alive and skips the
							// event and death handling below.
							float randX = Random.Range(-10f,10f);
							float randZ = Random.Range(-10f,-20f);
							
							stinkyMoveScpt.StartCoroutine(stinkyMoveScpt.Bounce());
							other.rigidbody.velocity = new Vector3(randX, 0.0f, randZ);
							return;
						}
						//CASE WITH THE ELF ANT BOUNCE
						else if (this.gameObject.name == "E_ElphAnt(Clone)") {
							AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("Bounce", 1));
							
							float randX = Random.Range(-10f,10f);
							// Same bounce as the cloud case, but the player is thrown toward
							// positive z.
							float randZ = Random.Range(10f,20f);
							
							stinkyMoveScpt.StartCoroutine(stinkyMoveScpt.Bounce());
							other.rigidbody.velocity = new Vector3(randX, 0.0f, randZ);
							return;
						}
						//CASE WITH NORMAL ENEMIES BOUNCE
						else {
							if (!invuln) {
								myStinkyHitHandler.BasicEnemyHitStinky(m_iDamageVal);
								m_GroupManagerScript.HandleMultiplier(false);
								stinkyMoveScpt.ResetGroundPoundLevel();
								m_StinkyFrtScrpt.ResetFartBar(1f);
							}
						}
						
					}
					else if (m_iReceiveDamageType == 2) {
						if (!invuln) {
							// Both branches make the same four calls, so the special-handler flag
							// does not change the result here.
							if (m_bIsSpecialEnemyHitHandler) {
								myStinkyHitHandler.BasicEnemyHitStinky(m_iDamageVal);
								m_GroupManagerScript.HandleMultiplier(false);
								stinkyMoveScpt.ResetGroundPoundLevel();
								m_StinkyFrtScrpt.ResetFartBar(1f);
							}
							else {
								myStinkyHitHandler.BasicEnemyHitStinky(m_iDamageVal);
								m_GroupManagerScript.HandleMultiplier(false);
								stinkyMoveScpt.ResetGroundPoundLevel();
								m_StinkyFrtScrpt.ResetFartBar(1f);
							}
						}
					}
				}
				else if (m_sType == "collect") {
					// A collectible adds its points, raises the fart bar by one step and passes
					// true to HandleMultiplier, where a hit passes false.
					m_goScoreControllerScript.UpdateScore(m_iPointVal);

					m_StinkyFrtScrpt.incrementFartBarByOne();
					m_GroupManagerScript.HandleMultiplier(true);

				}
				else if (m_sType == "powerup") {
					// The powerup object must also carry a BasePowerupScript, whose type string is
					// passed to the player's handler together with this object.
					StinkyPowerupHitHandler myPowerupHandler = (StinkyPowerupHitHandler)other.GetComponent("StinkyPowerupHitHandler");
					BasePowerupScript myPUScript = (BasePowerupScript)this.gameObject.GetComponent("BasePowerupScript");

					myPowerupHandler.PowerUpHitHandler(myPUScript.m_sPUType, this.gameObject);
				}
				
				if (m_bIsEventEntity == true) {
					
					// Event entities react only when the receive-damage type is 0.
					if (m_iReceiveDamageType == 0) {
						//is being done on an event prop we preloaded, just move on and change the Theme
						if (m_bIsPreloadEntity == true) {
							
							if (particleDeath){
								AudioScpt.PlayDeathEffect(this.gameObject.name);
								// The death particle is spawned at a fixed height of 12, keeping
								// the entity's x and z.
								partpos = new Vector3(this.gameObject.transform.position.x, 12, this.gameObject.transform.position.z);
								ParticleSystem = Instantiate(particleDeath, partpos, Quaternion.identity) as GameObject; 
							} 

							BaseEntityEventScript myEventEntity = (BaseEntityEventScript)this.gameObject.GetComponent("BaseEntityEventScript");


							GameObject goStinkyControllerObj = GameObject.Find("GameController");
							MasterSpritePreLoadContainer pores = (MasterSpritePreLoadContainer)goStinkyControllerObj.GetComponent("MasterSpritePreLoadContainer");
				
				
							myEventEntity.particleFollowerDone();
							
				
				
							// The prop is parked off the play area and its tweens are stopped. The
							// short tween that follows moves it slightly further along z instead
							// of sending it to die.
							this.gameObject.transform.position = new Vector3(0f, 0.52f, -10.5f);	
							iTween.Stop(this.gameObject);
				


							iTween.MoveTo(this.gameObject, 
											iTween.Hash("z", -10.6f, 
														"time", 0.005f, 
														"easetype", "linear"
											)
										);
				
				
							AudioScpt.StopTheMusic(2);

							// The index and type ID identify the pool slot, which is freed so the
							// prop can be reused. The prop is then dropped from the group
							// manager's pathed list.
							pores.ReleaseInUse(myEventEntity.GetIndex(), myEventEntity.GetTypeID());
							GroupManagerScript gmScript = (GroupManagerScript)goStinkyControllerObj.GetComponent("GroupManagerScript");
							gmScript.RemFromPathedObjList(this.gameObject);
						}
						else {
						
						die();
						}
					}
					
				}
				else {
					
					// Only type 0 ends the entity here: it is reported for trophy stats, given its
					// optional particle and removed. Types 1 and 2 leave it in play.
					if (m_iReceiveDamageType == 0) {
						
						m_gotrphyCtrlr.GetNameForStats(this.gameObject.name);
						
						if (particleDeath){
							AudioScpt.PlayDeathEffect(this.gameObject.name);
							partpos = new Vector3(this.gameObject.transform.position.x, 12, this.gameObject.transform.position.z);
							ParticleSystem = Instantiate(particleDeath, partpos, Quaternion.identity) as GameObject; 
						} 
						
						die();
					}
			}
		} 
		else {
			
			// Objects carrying a TransitionColliderScript are ignored entirely.
			if(other.GetComponent("TransitionColliderScript")) return;
			
			// Any other collider that reaches this point is expected to carry a BaseEntityScript,
			// because its event flag is read next.
			BaseEntityScript compareEntity = (BaseEntityScript)other.GetComponent("BaseEntityScript");

			//OLD LEVEL IS BEING PAINTED OVER BY NEW, CALL THIS THE WINNER! GET OUT OF HERE!
			if (m_bIsEventEntity || compareEntity.m_bIsEventEntity) {
				return;
			}
			
			// When two normal entities overlap, the one further back on z is removed, unless both
			// are at z >= -11. Example: this at -15 and the other at -12 removes this one; this at
			// -10 and the other at -9 removes neither.
			if (other.transform.position.z > this.gameObject.transform.position.z) {

				if ( other.transform.position.z >= -11 && this.gameObject.transform.position.z >= -11) {
					return;
				}
				
				// Destroy takes effect at the end of the frame, so the counter update below still
				// runs on this object.
				die();

				if (this.gameObject.name == "Points1_DonutReal(Clone)") {
					m_GroupManagerScript.RemOneDoughnutToTotalSpawned();
				}
				else if (this.gameObject.name == "Points2_PieReal(Clone)") {
					m_GroupManagerScript.RemOnePieToTotalSpawned();
				}
				else if (this.gameObject.name == "Points3_CakeToon(Clone)") {
					m_GroupManagerScript.RemOneCakeToTotalSpawned();
				}
			}
			else if (other.transform.position.z == this.gameObject.transform.position.z) {

				if ( other.transform.position.z >= -11 && this.gameObject.transform.position.z >= -11) {
					return;
				}
				
				die();

				if (this.gameObject.name == "Points1_DonutReal(Clone)") {
					m_GroupManagerScript.RemOneDoughnutToTotalSpawned();
				}
				else if (this.gameObject.name == "Points2_PieReal(Clone)") {
					m_GroupManagerScript.RemOnePieToTotalSpawned();
				}
				else if (this.gameObject.name == "Points3_CakeToon(Clone)") {
					m_GroupManagerScript.RemOneCakeToTotalSpawned();
				}
			}
		}//IT WAS ANY OTHER GAMEOBJECT
	}

	public virtual bool getIsEventEntity () {
		return m_bIsEventEntity;
	}

	/// <summary>
	/// Each call finds "Stinky" again and tweens toward its current x and z for 0.25 seconds.
	/// onComplete calls this method again, so the chase keeps re-aiming until the tween is stopped
	/// or the object is destroyed.
	/// </summary>
	public virtual void TravelToStinkyCoords () {
		GameObject goStinkyObj = GameObject.Find("Stinky");
		
		Vector3 stinkyPos = goStinkyObj.transform.position;

		iTween.MoveTo(this.gameObject, 
						iTween.Hash("z", stinkyPos.z,
									"x", stinkyPos.x, 
									"time", 0.25f, 
									"onComplete", "TravelToStinkyCoords",  
									"easetype", "linear"
						)
					);
	}
	
	public virtual void SetShouldInformGameOfDeath (bool inVal) {
		m_bShouldInformGameOfDeath = inVal;
	}
	
	public virtual bool GetShouldInform () {
		return m_bShouldInformGameOfDeath;
	}
	
	public virtual bool GetIsMostRecent () {
		return m_bIsMostRecentSpawn;
	}
	
	/// <summary>
	/// The object is removed from the active list before Destroy, which keeps the list in step with
	/// destroyed entities.
	/// </summary>
	public virtual void die () {
		
		GameObject goStinkyControllerObj = GameObject.Find("GameController");
		ActiveEntityListManager entityListScript = (ActiveEntityListManager)goStinkyControllerObj.GetComponent("ActiveEntityListManager");
		entityListScript.RemoveFromActiveList(this.gameObject);
		
		Destroy(this.gameObject);
		
	}

	public virtual void Main () {
		AudManager = GameObject.Find("AudioManager");
	}
}
