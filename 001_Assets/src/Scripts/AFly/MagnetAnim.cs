using UnityEngine;
using System.Collections;

[System.Serializable]
public class MagnetAnim : MonoBehaviour{

	bool m_bDropToggle;
	
	public GameObject m_goEmitter1;
	public GameObject m_goEmitter2;
	
	public GameObject AudEventManager;
	public AudioManager AudioScpt;
	
	virtual public void Main() {
		AudEventManager = GameObject.Find("AudioManager");
	}
	
	// INIT
	virtual public IEnumerator Start() {
		// AudEventManager must already be set here, or this lookup fails.
		AudioScpt = ((AudioManager)AudEventManager.GetComponent("AudioManager"));
		yield return new WaitForSeconds(0.1f);
		
		// start shifting at 0 instead of before; so player see's start position.
		m_bDropToggle = true;
		// Only magnets that start in front of the plane, with negative z, are flattened and have
		// their emitters turned.
		if (transform.position.z < 0) {
			// rescale sphere to be more magnetic...this could also be done to trigger particles;
			float new_z = -0.3f;
			Vector3 new_scale = transform.localScale;
			new_scale.z = new_z;
			transform.localScale = new_scale;
			
			// rotate emitters to have the magnet fields spin towards screen
			float new_y = 0;
			Vector3 new_rot = m_goEmitter1.transform.eulerAngles;
			new_rot.y = new_y;
			m_goEmitter1.transform.eulerAngles = new_rot;
			
			float new_y2 = 0;
			Vector3 new_rot2 = m_goEmitter2.transform.eulerAngles;
			new_rot2.y = new_y2;
			m_goEmitter2.transform.eulerAngles = new_rot2;
		}
	}
	
	// Update is called once per frame
	virtual public void Update() {
		if (m_bDropToggle)
		{
			// The sound plays once, on the first frame z reaches -7.75 after the 0.1 s start
			// delay. Clearing the toggle stops any repeat.
			if (transform.position.z <= -7.75f) {
				AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("MagnetMove", 0));
				m_bDropToggle = false;
			}
		}
	}
}
