/*
 * Holds a camera and empty virtual hooks that subclasses may override.
 */
using UnityEngine;

[System.Serializable]
public class CutsceneCamController : MonoBehaviour {
	
	public Camera m_go_Camera;

	public virtual void AddLevel (int levelType) {
	}
	
	public virtual void Main () {
	}
	
}
