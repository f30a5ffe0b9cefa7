/*
 * An empty menu camera component with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuCamController : MonoBehaviour {
}
