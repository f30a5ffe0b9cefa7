using UnityEngine;

/// <summary>
/// Has no behaviour: Start and Main are both empty.
/// </summary>
[System.Serializable]
public class TrophyCamController : MonoBehaviour
{
	// Use this for initialization
    public void Start()
    {

	}

    public void Main()
    {
    }
}
