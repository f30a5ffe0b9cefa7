/*
 * Moves this object to the world origin once, when the component starts.
 */
using UnityEngine;
using System;

[Serializable]
public class MovePathPoints : MonoBehaviour
{
	public MovePathPoints () {}
	public virtual void Start () { this.transform.position = new Vector3(0, 0, 0); }
	public virtual void Main () {}
}
