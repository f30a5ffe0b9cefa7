/*
 * Randomizes a detritus object's look once at Start: x/z scale, horizontal flip, y rotation, tint
 * from a color list, and optionally a spin rate that Update then applies every frame.
 */
using UnityEngine;

[System.Serializable]
public class DetritusScale : MonoBehaviour {
	
	public float maxScale = 2f;
	public float minScale = 0.75f;
	
	public float maxRot = 200f;
	public float minRot = 160f;
	
	public float rotSpeedMin = 5f;
	public float rotSpeedMax = 50f;
	
	public bool randRot = true;
	public bool randScale = true;
	public bool randColor = true;
	public bool randFlip = true;
	
	public bool animRot = false;
	
	public Color[] m_caColorArray;
	
	int rotSpeed;

	// Use this for initialization
	virtual public void Start () {
		
		float rand;
		float disturbanceRot;
		int newCol;
		float new_x;
		Vector3 new_scale;
		float new_z;
		
		// randomize initial scale
		if (randScale) {
			rand = Random.Range(minScale,maxScale);
		
			// One random factor scales both x and z, so their ratio is kept; e.g. rand 1.5 turns
			// scale (2,1,4) into (3,1,6), and y is untouched.
			new_x = rand*transform.localScale.x;
			new_scale = transform.localScale;
			new_scale.x = new_x;
			transform.localScale = new_scale;
		
			new_z = rand*transform.localScale.z;
			new_scale = transform.localScale;
			new_scale.z = new_z;
			transform.localScale = new_scale;
		}
		
		// randomize horizontal flip
		if (randFlip) {
			if (Random.value > 0.5f) {
				float new_x2 = transform.localScale.x*-1;
				Vector3 new_scale2 = transform.localScale;
				new_scale2.x = new_x2;
				transform.localScale = new_scale2;
			}
		}
		
		// randomise rotation
		if (randRot) {
			disturbanceRot = Random.Range(minRot,maxRot);	 
								
			float new_y = (disturbanceRot);
			Vector3 new_angle = transform.eulerAngles;
			new_angle.y = new_y;
			transform.eulerAngles = new_angle;
		}
		
		// randomise sprite tinting
		if (randColor && m_caColorArray.Length > 0) {
			// The int overload of Random.Range excludes its upper bound, so the index is 0 to
			// Length-1; Abs does not change this non-negative value.
			newCol = Mathf.Abs(Random.Range(0, m_caColorArray.Length));
			renderer.material.SetColor("_TintColor", m_caColorArray[newCol]);
		}
		
		// randomise animsync so detritus rots at different times.
		if (animRot) {
			// Truncated to whole degrees per second, e.g. 37.8 becomes 37, then negated half the
			// time so spin direction also varies.
			rotSpeed = (int)Mathf.Abs(Random.Range(rotSpeedMin, rotSpeedMax));
			
			if (Random.value > 0.5f)
				rotSpeed *= -1;
		} 
	}
	
	// Update is called once per frame
	virtual public void Update () {
		if (animRot)
			transform.Rotate(Vector3.up * Time.deltaTime * rotSpeed, Space.World);
	}
}
