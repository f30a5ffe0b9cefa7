/*
 * An empty behaviour: its Start and Main do nothing.
 */
using UnityEngine;

[System.Serializable]
public class menuBkScript : MonoBehaviour {
	
	public virtual void  Start (){
	}
	
	public virtual void  Main (){
	}
}
