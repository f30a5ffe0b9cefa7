/*
 * Turns the sprite to face its horizontal direction of travel. Each frame, Update reads the
 * rigidbody's x velocity, and when the direction reverses it starts FlipTheBird. That coroutine
 * plays animation 1 on the PackedSprite, waits 0.2 seconds, then mirrors the object. The negx flag
 * is the state the two share.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bat1Anim : MonoBehaviour{
	
	bool idle = true;
	/// <summary>
	/// Starts true, so no flip happens until the body first moves right at 0.01 or faster.
	/// </summary>
	bool negx = true;
	
	// Update is called once per frame
	virtual public void Update() {
		
		float xVelocity = transform.rigidbody.velocity.x;
		
		// Speeds between -0.01 and 0.01 leave negx unchanged, so a nearly still body keeps its
		// facing.
		if (xVelocity <= -0.01) {
			if (negx == false) {
				negx = true;
				StartCoroutine(FlipTheBird());
			}
		}
		else if (xVelocity >= 0.01) {
			if (negx == true) {
				negx = false;
				StartCoroutine(FlipTheBird());
			}
		} 
	}
	
	virtual public IEnumerator FlipTheBird() {
		
		// load packed sprite with animation info
		PackedSprite sparoScript = (PackedSprite) gameObject.GetComponent("PackedSprite");
		
		if (negx == true) {
			sparoScript.PlayAnim(1);
			yield return new WaitForSeconds(0.2f);
			
			// Negating the scale toggles the facing on each call, e.g. a scale x of 2 becomes -2
			// and then 2 again.
			float new_x = -transform.localScale.x;
			Vector3 new_scale = transform.localScale;
			new_scale.x = new_x;
			transform.localScale = new_scale;
		}
		else if (negx == false) {
			sparoScript.PlayAnim(1);
			yield return new WaitForSeconds(0.2f);
			
			float new_x = -transform.localScale.x;
			Vector3 new_scale = transform.localScale;
			new_scale.x = new_x;
			transform.localScale = new_scale;
		}
	}
}
