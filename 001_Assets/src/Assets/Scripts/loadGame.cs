/*
 * Loads the scene named StinkyMain as soon as this component starts.
 */
using UnityEngine;
using System;

[Serializable]
public class LoadGame : MonoBehaviour
{
	public LoadGame () {}
	public virtual void Start () { Application.LoadLevel("StinkyMain"); }
	public virtual void Main () {}
}
