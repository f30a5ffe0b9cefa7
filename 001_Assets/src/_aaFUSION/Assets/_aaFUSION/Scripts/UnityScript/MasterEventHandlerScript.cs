using UnityEngine;
using System.Collections.Generic;

// Runs an event level: spawns the event's entities by its spawn type ("path", "mudman", "shooter",
// "rawk" or "tracker") through BaseEntityEventScript, and tells the group when they are all done.
[System.Serializable]
public class MasterEventHandlerScript : MonoBehaviour {

	public GameObject m_go_Group;				// the group this event level belongs to
	public Transform[] m_trs_Path;				// path followers travel these nodes
	public float m_fEventDuration = 10f;		// mudman, shooter, rawk dropper and tracker stay this long
	public float[] m_afShotTimes = { 2f };		// shooters and rawk droppers fire after these times, in turn
	public GameObject m_go_Projectile;			// the shooter's bullet or the dropper's rawk
	public float m_fProjectileTravelTime = 2f;
	public float m_fTrackingTravelTime = 0.5f;
	public bool m_bStartTop = true;
	public bool m_bStartLeft = true;

	private List<GameObject> m_EventEntities = new List<GameObject>();
	private GroupManagerScript m_GroupManager;
	private bool m_bEventRunning;
	private string m_sSpawnType;
	private float m_fShotTimer;
	private int m_iShotIndex;
	private static readonly float[] s_afShotAngles = { -30f, -20f, 0f, 20f, 30f };

	public virtual void ActivateEvent(string effect, int damage, int points, float freq, float moveSpeed, string entityType, bool isEventEntity, bool isAnimated, SpriteManager spriteManager, string spawnType) {
		LevelControllerScript level = (LevelControllerScript)gameObject.GetComponent("LevelControllerScript");
		int index = level.m_iIndexValueForEventEntities;
		GameObject prefab = level.m_gos_EntityTypes[index];
		int damageType = index < level.m_aiReceiveDamageType.Length ? level.m_aiReceiveDamageType[index] : 0;

		GameObject gameController = GameObject.Find("GameController");
		MasterSpritePreLoadContainer preLoader = (MasterSpritePreLoadContainer)gameController.GetComponent("MasterSpritePreLoadContainer");
		GameObject entity = preLoader.TakePreLoadEntity(prefab.name);
		if (entity == null)
			entity = (GameObject)Instantiate(prefab, new Vector3(0.5f, 0.52f, -11f), Quaternion.identity);
		else
			entity.transform.position = new Vector3(0.5f, 0.52f, -11f);

		BaseEntityScript entityScript = (BaseEntityScript)entity.GetComponent("BaseEntityScript");
		entityScript.initEntity(effect, damage, points, freq, moveSpeed, entityType, isEventEntity, isAnimated, 1f, damageType);

		m_GroupManager = (GroupManagerScript)gameController.GetComponent("GroupManagerScript");
		m_GroupManager.AddToPathedObjList(entity);
		m_EventEntities.Add(entity);

		m_sSpawnType = spawnType;
		m_fShotTimer = 0;
		m_iShotIndex = 0;
		m_bEventRunning = true;

		BaseEntityEventScript eventScript = (BaseEntityEventScript)entity.GetComponent("BaseEntityEventScript");
		if (spawnType == "path")
			eventScript.startObjectOnPath(m_trs_Path, moveSpeed);
		else if (spawnType == "mudman")
			eventScript.startMudMan(m_fEventDuration, m_bStartTop, m_bStartLeft);
		else if (spawnType == "shooter")
			eventScript.startShootingEnemy(true, m_fEventDuration, m_afShotTimes, moveSpeed);
		else if (spawnType == "rawk")
			eventScript.startRawkDroppingEnemy(true, m_fEventDuration, m_afShotTimes, moveSpeed);
		else if (spawnType == "tracker")
			eventScript.SetTrackingPlayer(m_fEventDuration, m_fTrackingTravelTime);
	}

	public virtual void Update() {
		if (!m_bEventRunning) return;

		// an entity is done once it has left the pathed list (or is gone)
		for (int i = m_EventEntities.Count - 1; i >= 0; i--) {
			if (m_EventEntities[i] == null || !m_GroupManager.activePathedObjectList.Contains(m_EventEntities[i])) {
				m_EventEntities.RemoveAt(i);
			}
		}

		if (m_EventEntities.Count == 0) {
			m_bEventRunning = false;
			GroupControllerScript group = (GroupControllerScript)m_go_Group.GetComponent("GroupControllerScript");
			group.HandleEventComplete();
			return;
		}

		if (m_sSpawnType == "shooter" || m_sSpawnType == "rawk") {
			m_fShotTimer += Time.deltaTime;
			if (m_fShotTimer >= m_afShotTimes[m_iShotIndex]) {
				m_fShotTimer = 0;
				m_iShotIndex = m_iShotIndex + 1 < m_afShotTimes.Length ? m_iShotIndex + 1 : 0;
				Fire(m_EventEntities[0]);
			}
		}
	}

	// the shooter's bullet flies up at an angle; the dropper's rawk falls
	void Fire(GameObject from) {
		GameObject shot = (GameObject)Instantiate(m_go_Projectile, from.transform.position, Quaternion.identity);
		BaseEntityScript shotScript = (BaseEntityScript)shot.GetComponent("BaseEntityScript");
		BaseEntityScript fromScript = (BaseEntityScript)from.GetComponent("BaseEntityScript");
		shotScript.initEntity("", fromScript.m_iDamageVal, 0, 0, 0, "enemy", true, false, 1f, 0);
		BaseEntityEventScript shotEvent = (BaseEntityEventScript)shot.GetComponent("BaseEntityEventScript");
		if (m_sSpawnType == "shooter") {
			shotEvent.startShootingBullet(m_fProjectileTravelTime, s_afShotAngles[Random.Range(0, s_afShotAngles.Length)]);
		} else {
			shotEvent.SetParentDropper(from);
			shotEvent.RawksDrop(m_fProjectileTravelTime);
		}
	}

	// the game waits for the live entities of this event before it moves on
	public virtual void InformEventObjectsOfMainGameNotifyRequired() {
		for (int i = 0; i < m_EventEntities.Count; i++) {
			if (m_EventEntities[i] == null) continue;
			BaseEntityScript entityScript = (BaseEntityScript)m_EventEntities[i].GetComponent("BaseEntityScript");
			entityScript.SetShouldInformGameOfDeath(true);
		}
	}
}
