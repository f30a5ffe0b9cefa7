/*
 * Switches to the StinkyTrophyRoom scene as soon as this component's Start runs.
 */
using UnityEngine;
using System;

[Serializable]
public class LoadTrophyRoom : MonoBehaviour
{
	public LoadTrophyRoom () {}
	public virtual void Start () { Application.LoadLevel("StinkyTrophyRoom"); }
	public virtual void Main () {}
}
