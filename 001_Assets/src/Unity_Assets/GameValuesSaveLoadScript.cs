using UnityEngine;

/// <summary>
/// Its Update is empty, so this component does nothing each frame.
/// </summary>
[System.Serializable]
public class GameValuesSaveLoadScript : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	}
}
