/*
 * Keeps a list of active entity objects that other scripts add to and remove from, and applies
 * group-wide iTween commands to every member: stop, speed up, slow down, or pull toward the player
 * object. Moves that end in "die" or "TravelToStinkyCoords" send those messages to each object, so
 * each one needs a matching method, such as those on BaseEntityScript.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class ActiveEntityListManager : MonoBehaviour {

	
	public List<GameObject> activeObjectList;
	
	private bool m_bStinkyMagnetActive = false;
	
	public float m_fMoveUpdateTime = 0.1f;
	private float m_fPreviousTime = 0.0f;
	
	public GameObject m_go_Stinky;
	
	
	
	private float m_fTimeToTravel;
	
	
	
	
	public ActiveEntityListManager () {
		activeObjectList = new List<GameObject>();
		m_fMoveUpdateTime = 0.1f;
	}



	
	/// <summary>
	/// While the magnet is on, the timer builds up and resets to zero every m_fMoveUpdateTime
	/// seconds; nothing else depends on it here.
	/// </summary>
	public virtual void Update () {
		
		if (m_bStinkyMagnetActive) {
			
			m_fPreviousTime += Time.deltaTime;
			
			if ( m_fPreviousTime >= m_fMoveUpdateTime) {
				m_fPreviousTime = 0;
			}
		}
		
	}
	
	
	
	public virtual void AddToActiveList (GameObject objToAdd) {
		
		activeObjectList.Add(objToAdd);
	}
	
	
	
	/// <summary>
	/// Removes the first matching entry only. If there is no match, i ends equal to the count and
	/// nothing is removed.
	/// </summary>
	public virtual void RemoveFromActiveList (GameObject objToDelete) {
		
		bool objToDeleteFound = false;
		GameObject[] objList = activeObjectList.ToArray();
		int i = 0;
		
		for (i = 0; i < objList.Length; i++) {

        	if (activeObjectList[i] == objToDelete) {
				objToDeleteFound = true;
				break;
			}
		}
		
		if (objToDeleteFound)
			activeObjectList.RemoveAt(i);


	}
	
	
	public virtual void StopAllTweensOnAllObjsInList () {

		GameObject[] objList = activeObjectList.ToArray();
		int i = 0;
		
		for (i = 0; i < objList.Length; i++) {

        	iTween.Stop(activeObjectList[i]);
		}
		
	}
	
	
	
	public virtual void SpeedUpAllInList () {

		GameObject[] objList = activeObjectList.ToArray();
		int i = 0;
		
		for (i = 0; i < objList.Length; i++) {
			 
			
			
			// The target lies 10 units past the object's distance from z = 0 (z -30 gives 40, z 5
			// gives 15). Because the time is fixed at 0.5 seconds, farther objects move faster.
			float targetZ = 10f + Mathf.Abs(activeObjectList[i].transform.position.z);

			iTween.MoveTo(activeObjectList[i], 
							iTween.Hash("z", targetZ, 
										"time", 0.5f, 
										"onComplete", "die", 
										"easetype", "linear"
							)
						);
        	
		}
		
	}
	
	
	public virtual void SlowDownAllInList () {
		
		GameObject[] objList = activeObjectList.ToArray();
		int i = 0;
		
		for (i = 0; i < objList.Length; i++) {
			
			// Every object heads to z = 10 over 1 second, whatever its distance.
			iTween.MoveTo(activeObjectList[i], 
							iTween.Hash("z", 10f, 
										"time", 1, 
										"onComplete", "die", 
										"easetype", "linear"
							)
						);
      	
		}
		
	}
	
	
	/// <summary>
	/// m_fTimeToTravel is stored but not read in this class. Turning the magnet off only clears the
	/// flag and does not restart any movement.
	/// </summary>
	public virtual void SetMagnetActiveState (bool isActive, float timeToTravel) {
		
		m_bStinkyMagnetActive = isActive;

		m_fTimeToTravel = timeToTravel;
		
		if (isActive) {
			// Existing tweens are stopped first, so the old fall and its die callback do not run
			// alongside the pull.
			StopAllTweensOnAllObjsInList();
			
			
			// Each object takes 0.15 seconds to reach where the player was at this moment, then
			// chases in 0.25-second steps through TravelToStinkyCoords.
			Vector3 stinkyPos = m_go_Stinky.transform.position;
			GameObject[] objList = activeObjectList.ToArray();
			int i = 0;
			
			for (i = 0; i < objList.Length; i++) {
				
				iTween.MoveTo(activeObjectList[i], 
								iTween.Hash("z", stinkyPos.z, 
											"x", stinkyPos.x, 
											"time", 0.15f, 
											"onComplete", "TravelToStinkyCoords",  
											"easetype", "linear"
								)
							);

			}
			
			
		}
	}
	
	public virtual void ChangeAllInListTo (string changeToValue) {
		
	}
	
	public virtual void Main () {
	}
}
