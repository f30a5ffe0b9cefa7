/*
 * On the first trigger entry by an object with a PlayerMoveScript, vibrates the device and spawns
 * the optional particle at height 1 for 1.5 seconds.
 */
using UnityEngine;

[System.Serializable]
public class TransitionColliderScript : MonoBehaviour{
	
	public GameObject m_go_TransitionParticle;
	
	bool m_bHasCollided;
	Vector3 partpos;
	
	virtual public void Start()
	{
	}

	// called when player hits first transition sensor
	virtual public void OnTriggerEnter(Collider other)
	{
		//if collider belongs to player
		if ( (other.GetComponent( "PlayerMoveScript" ))&&(!m_bHasCollided) )
		{
			// Never cleared here, so only the first player entry triggers the effects.
			m_bHasCollided = true;
			
			// play vibration
			Vibrate();
			
			// particles
			if ( m_go_TransitionParticle )
				CelebrationParticle();
		}
	}
	
	virtual public void CelebrationParticle(){
		partpos = new Vector3(this.gameObject.transform.position.x, 1, this.gameObject.transform.position.z);
		GameObject theParticle = (GameObject)Instantiate(m_go_TransitionParticle, partpos, Quaternion.identity);
		Destroy(theParticle.gameObject, 1.5f);
	}
	
	// vibrate 
	virtual public void Vibrate(){
		// Vibrates only on iPhone or Android and only when the SoundEnabled pref is nonzero; a
		// missing key reads as 0.
		if (PlayerPrefs.GetInt("SoundEnabled") != 0)
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) Handheld.Vibrate();
	}
}
