/*
 * Orients a chomper by which side of x = 0 it starts on, then plays one chomp sound when it swings
 * past a fixed x limit on that side.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ChomperAnim : MonoBehaviour{
	
	bool m_bChompLeft = true;
	bool m_bChompToggle;
	public GameObject AudEventManager;
	public AudioManager AudioScpt;
	
	virtual public void Main() {
		AudEventManager = GameObject.Find("AudioManager");
	}
	
	virtual public IEnumerator Start() {
		// Uses AudEventManager as set by Main; if it is still null, this throws.
		AudioScpt = ((AudioManager)AudEventManager.GetComponent("AudioManager"));
		yield return new WaitForSeconds(0.1f);
		
		// Assign X swing direction and flip horizontally if necessary.
		if (transform.position.x >= 0) {
			m_bChompLeft = false;
			float new_x = transform.localScale.x*-1;
			Vector3 new_scale = transform.localScale;
			new_scale.x = new_x;
			transform.localScale = new_scale;
		}
		else
			m_bChompLeft = true;
		
		// Set only once the side is chosen and never set again, so the sound plays at most once
		// per chomper.
		m_bChompToggle = true;
	}
	
	virtual public void Update() {
		// play sound on retract attempt so it syncs to collider.
		if (m_bChompToggle)
		{
			if (m_bChompLeft) {
				if (transform.position.x <= -5) {
					AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("ChomperChomp", 1));
					m_bChompToggle = false;
				}
			}
			else if (transform.position.x >= 6) {
				AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("ChomperChomp", 1));
				m_bChompToggle = false;
			}
		}
	}
}
