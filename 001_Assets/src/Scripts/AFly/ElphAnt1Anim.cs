using UnityEngine;
using System.Collections;

[System.Serializable]
public class ElphAnt1Anim : MonoBehaviour{
	
	bool left;
	bool right = true;
	
	bool playWiggle = true;
	
	bool idleToggle = true;
	float idleTimer;

	PackedSprite sparoScript; 
	
	// INIT
	virtual public IEnumerator Start() {
		sparoScript = ((PackedSprite)gameObject.GetComponent( "PackedSprite" ));
		yield return new WaitForSeconds(0.7f);
		playWiggle = false;
	}

	// Update is called once per frame
	virtual public void Update() {
		
		if (playWiggle) {
			sparoScript.DoAnim(2);
			// Flip horizontally.
			float new_x = transform.localScale.x*-1;
			Vector3 new_scale = transform.localScale;
			new_scale.x = new_x;
			transform.localScale = new_scale;
		}
		
		float xVelocity = transform.rigidbody.velocity.x;
		
		// if moving right
		if (xVelocity > 0 && left==false && sparoScript.GetCurAnim().index != 3) {
			left = true;
			right = false;
			
			// Flip horizontally.
			float new_x = -3;
			Vector3 new_scale = transform.localScale;
			new_scale.x = new_x;
			transform.localScale = new_scale;
			
			sparoScript.DoAnim(1);
			sparoScript.defaultAnim = 1;
			
			idleTimer = 0;
			idleToggle = true;
		}
		// if moving left
		else if (xVelocity < 0 && right==false && sparoScript.GetCurAnim().index != 3) {
			left = false;
			right = true;
			
			// Flip horizontally.
			float new_x = 3;
			Vector3 new_scale = transform.localScale;
			new_scale.x = new_x;
			transform.localScale = new_scale;
			
			sparoScript.DoAnim(1);
			sparoScript.defaultAnim = 1;
			
			idleTimer = 0;
			idleToggle = true;
		}
		// or if not moving
		else if (xVelocity == 0 && idleToggle) {
			idleTimer += Time.deltaTime;
			
			// check for slight delay in idle state so ant doesn't instantly idle state
			if (idleTimer >= 0.25f)
			{
				idleToggle = false;
				left = false;
				right = false;
				
				// play idle if not attacking.
				if (sparoScript.GetCurAnim().index != 3)	sparoScript.PlayAnim(2);
				sparoScript.defaultAnim = 0;
			}
		}
	}
}
