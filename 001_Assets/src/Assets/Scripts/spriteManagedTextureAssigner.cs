/*
 * Chooses this object's material texture from the screen height when the component starts.
 */
using UnityEngine;
using System;

[Serializable]
public class SpriteManagedTextureAssigner : MonoBehaviour
{
	public SpriteManagedTextureAssigner () {}
	public virtual void Start () {
		
		// Below 1000 pixels, for example 800, this loads Sprites/events2; at 1000 or more it loads
		// Sprites/events1. A missing resource leaves the texture null.
		if(Screen.height < 1000) { this.renderer.material.mainTexture = Resources.Load("Sprites/events2", typeof(Texture2D)) as Texture2D; }
		else { this.renderer.material.mainTexture = Resources.Load("Sprites/events1", typeof(Texture2D)) as Texture2D; }
	}
	
	public virtual void Main () {}
}
