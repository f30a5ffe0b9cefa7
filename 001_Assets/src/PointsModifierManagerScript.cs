/*
 * ResetScale fades this object fully transparent over half a second.
 */
using UnityEngine;

public class PointsModifierManagerScript : MonoBehaviour {

	public virtual void ResetScale ()
	{
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0,"time",0.5f));
	}
	
	public virtual void Main () {}
}
