using UnityEngine;

[System.Serializable]
public class TrophyCamController : MonoBehaviour
{
	// Use this for initialization
    public /*virtual*/ void Start()
    {

	}

    public /*virtual*/ void Main()
    {
    }
}
