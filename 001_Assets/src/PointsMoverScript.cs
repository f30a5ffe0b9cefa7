/*
 * Shows a floating points or damage label that drifts vertically, then flies to the bar and
 * destroys itself. SetScoreAndTween starts the chain, and the onComplete callbacks call
 * BringPointsToBar or BringDamageToBar, which then call die. These methods are reached by message
 * name, so the names must stay as they are.
 */
using UnityEngine;

public class PointsMoverScript : MonoBehaviour {

	public GUIText ptsTxt2;

	public Color defaultColor;
	public Color dmgColor;
	public float	textLineY = 0.83f;
	public float textPlacement = 0.0f;	// positive if placed below textLine, negatove if placed above textLine.

	public virtual void SetScoreAndTween (int points, bool isDamage, float spawnY)
	{
		// Spawns above textLineY move down by 0.17, and spawns at or below it move up by 0.2.
		textPlacement = spawnY > textLineY ? -0.17f : 0.2f;
		if(!isDamage){
			ptsTxt2.material.color = defaultColor;
			ptsTxt2.text = points.ToString("n0");
			iTween.MoveBy(gameObject,iTween.Hash("y",textPlacement,"time",0.5f,"onComplete","BringPointsToBar","easetype","easeOutSine"));

		}
		else{
			ptsTxt2.material.color = dmgColor;
			// Negating shows damage with a minus sign, so 250 displays as -250.
			points *= -1;
			ptsTxt2.text = points.ToString("n0");
			iTween.MoveBy(gameObject,iTween.Hash("y",textPlacement,"time",0.5f,"onComplete","BringDamageToBar","easetype","easeOutSine"));

		}
	}

	public virtual void BringPointsToBar ()
	{
			iTween.MoveTo(gameObject,iTween.Hash("x",0.8f,"y",0.95f, "time",0.35f,"onComplete","die", "easetype","linear"));
	}

	public virtual void BringDamageToBar ()
	{
			// Damage ends at x 0.2, while points end at x 0.8.
			iTween.MoveTo(gameObject,iTween.Hash("x",0.2f,"y",0.95f, "time",0.35f,"onComplete","die", "easetype","linear"));
	}

	public virtual void SetScoreAndTween (int points, float spawnY)
	{
				textPlacement = spawnY > textLineY ? -0.17f : 0.2f;
				ptsTxt2.material.color = dmgColor;
				ptsTxt2.text = "+" + points.ToString("n0");
			iTween.MoveBy(gameObject,iTween.Hash("y",textPlacement,"time",0.5f,"onComplete","BringDamageToBar","easetype","easeOutSine"));

	}


	//Destroys the instance to delete "dead" text.
	public virtual void die ()
	{
		Destroy(gameObject);
	}
	
	public virtual void Main () {}
}
