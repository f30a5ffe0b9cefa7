/*
 * Defines a BasicEnemyHitStinky(int damage) handler; its body is empty, so calls change nothing.
 */
using UnityEngine;

[System.Serializable]
public class PlayerEnemyHitHandlerScript : MonoBehaviour{
	
	virtual public void BasicEnemyHitStinky(int damage) {
		
	}
}
