/*
 * Shows a black cover at scene start and fades it to transparent over half a second, then
 * deactivates it when the fade completes.
 */
using UnityEngine;

[System.Serializable]
public class GameMainController_OnCamera : MonoBehaviour {
	
	public GameObject m_go_BlackBack;
	public GameObject m_go_SpritePump;

	// Use this for initialization
	void Start () {
		m_go_BlackBack.active = true;
		iTween.FadeTo(m_go_BlackBack, iTween.Hash("alpha", 0, "time", 0.5f, "onComplete", "DeactivateLoading", "onCompleteTarget", gameObject));
	}
	
	void DeactivateLoading() {
		m_go_BlackBack.active = false;
	}
}
