/*
 * A pool of event entities built before play and parked off to the side. Start instantiates
 * m_iNumberOfEach copies of each prefab at the parking spot, one type per frame, and gives each
 * copy its index and type name. When all types are built, it starts the game through
 * GroupManagerScript. Callers take a free entity by prefab name and hand it back by index and
 * name, and ResetAllPreLoadEntities stops, parks and frees them all.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MasterSpritePreLoadContainer : MonoBehaviour {

	public GameObject[] m_gos_PreLoadTypes;		// event entities made ahead of play, asked for by their prefab name
	public int m_iNumberOfEach = 1;
	public Vector3 m_v3ParkingSpot = new Vector3(0f, 0.52f, -10.5f);

	/// <summary>
	/// Parallel lists: m_InUse[t][i] marks whether m_PreLoaded[t][i] is handed out, with one inner
	/// list per type in m_gos_PreLoadTypes order.
	/// </summary>
	private List<List<GameObject>> m_PreLoaded = new List<List<GameObject>>();
	private List<List<bool>> m_InUse = new List<List<bool>>();

	// preload everything, a type a frame, then the game can start
	public virtual IEnumerator Start () {
		for (int iType = 0; iType < m_gos_PreLoadTypes.Length; iType++) {
			List<GameObject> entities = new List<GameObject>();
			List<bool> inUse = new List<bool>();
			for (int i = 0; i < m_iNumberOfEach; i++) {
				GameObject entity = (GameObject)Instantiate(m_gos_PreLoadTypes[iType], m_v3ParkingSpot, Quaternion.identity);
				BaseEntityScript entityScript = (BaseEntityScript)entity.GetComponent("BaseEntityScript");
				entityScript.SetPreLoad(true);
				BaseEntityEventScript eventScript = (BaseEntityEventScript)entity.GetComponent("BaseEntityEventScript");
				eventScript.SetIndexAndType(i, m_gos_PreLoadTypes[iType].name);
				entities.Add(entity);
				inUse.Add(false);
			}
			m_PreLoaded.Add(entities);
			m_InUse.Add(inUse);
			yield return null;
		}

		GroupManagerScript groupManager = (GroupManagerScript)gameObject.GetComponent("GroupManagerScript");
		groupManager.GameStartCallFromPreLoader();
	}

	// a preloaded entity of that type that is free, or null
	public virtual GameObject TakePreLoadEntity (string typeID) {
		int iType = TypeIndex(typeID);
		// An unknown name gives null, and so does a type that Start has not built yet.
		if (iType < 0) return null;
		for (int i = 0; i < m_InUse[iType].Count; i++) {
			if (!m_InUse[iType][i]) {
				m_InUse[iType][i] = true;
				return m_PreLoaded[iType][i];
			}
		}
		return null;
	}

	public virtual void ReleaseInUse (int index, string typeID) {
		int iType = TypeIndex(typeID);
		// Unknown names and out-of-range indices are ignored.
		if (iType >= 0 && index >= 0 && index < m_InUse[iType].Count)
			m_InUse[iType][index] = false;
	}

	public virtual void ResetAllPreLoadEntities () {
		for (int iType = 0; iType < m_PreLoaded.Count; iType++) {
			for (int i = 0; i < m_PreLoaded[iType].Count; i++) {
				iTween.Stop(m_PreLoaded[iType][i]);
				m_PreLoaded[iType][i].transform.position = m_v3ParkingSpot;
				m_InUse[iType][i] = false;
			}
		}
	}

	int TypeIndex (string typeID) {
		// Searches only the types already built, so during Start the later types are not found
		// yet; with duplicate prefab names, the first one wins.
		for (int iType = 0; iType < m_PreLoaded.Count; iType++)
			if (m_gos_PreLoadTypes[iType].name == typeID)
				return iType;
		return -1;
	}
}
