/*
 * Switches to the StinkyMainMenu scene when this component's Start runs.
 */
using UnityEngine;
using System;

[Serializable]
public class LoadMainMenu : MonoBehaviour
{
	public LoadMainMenu () {}
	public virtual void Start () { Application.LoadLevel("StinkyMainMenu"); }
	public virtual void Main () {}
}
