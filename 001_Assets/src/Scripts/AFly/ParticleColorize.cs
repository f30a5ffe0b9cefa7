/*
 * Applies the inspector-set myColor to the material's _TintColor once at Start.
 */
using UnityEngine;

[System.Serializable]
public class ParticleColorize : MonoBehaviour{
	
	public Color myColor = Color.white;
	
	// Use this for initialization
	virtual public void Start () {
		renderer.material.SetColor("_TintColor", myColor);
	}
}
