/*
 * Acts as a start zone: when the collider named "Stinky" enters, it restarts the countdown and
 * records being inside; leaving resets the countdown with false.
 */
using UnityEngine;

public class SilhouetteStartScript : MonoBehaviour {

	public	GameObject	StartCounterObject;
	public	bool		inTrigger = false;

	/// <summary>
	/// Restarts the countdown only while Stinky is still inside the zone.
	/// </summary>
	public virtual void CheckTrigger ()
	{
		if(inTrigger){
			StartGameCountdownScript starty = (StartGameCountdownScript)StartCounterObject.GetComponent("StartGameCountdownScript");
			starty.StartCountdownAgain();
		}
	}

	public virtual void OnTriggerEnter (Collider player)
	{
		if(player.name == "Stinky"){
			StartGameCountdownScript starty = (StartGameCountdownScript)StartCounterObject.GetComponent("StartGameCountdownScript");
			starty.StartCountdownAgain();
			inTrigger = true;
		}
	}
	public virtual void OnTriggerExit (Collider player)
	{
		if(player.name == "Stinky"){
			StartGameCountdownScript starty = (StartGameCountdownScript)StartCounterObject.GetComponent("StartGameCountdownScript");
			starty.ResetCountdown(false);
			inTrigger = false;
		}
	}	
	public virtual void Main () {}
}
