/*
 * Holds a list of active midplane objects and applies the same group-wide iTween commands to all
 * of them as ActiveEntityListManager, without the magnet pull or timer. Speed-up and slow-down
 * moves end by sending "die", so each listed object needs a method of that name.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class ActiveMidplaneListManager : MonoBehaviour {

	
	public List<GameObject> activeObjectList;
	

	
	public ActiveMidplaneListManager () {
		activeObjectList = new List<GameObject>();
	}
	
	
	public virtual void AddToActiveList (GameObject objToAdd) {
		
		activeObjectList.Add(objToAdd);
	}
	
	
	
	/// <summary>
	/// Only the first matching entry is removed; if there is no match, the list is left unchanged.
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
			 
			
			
			// Example: an object at z -20 heads to z 30 in 0.5 seconds, so distant objects move
			// faster.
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
        	
			print("cccccccccccccccccccc");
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
	
	public virtual void ChangeAllInListTo (string changeToValue) {
		
	}
	
	public virtual void Main () {
	}
}
