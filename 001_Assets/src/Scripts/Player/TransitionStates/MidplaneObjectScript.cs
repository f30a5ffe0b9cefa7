/*
 * Sets up a midplane object and then removes it when it finishes. InitMidplaneObject picks a
 * texture by screen height, chooses a side and spawn x, sets the scale, and tweens the object to z
 * 15. When the tween completes it calls die, which removes the object from the GameController's
 * active-midplane list and destroys it.
 */
using UnityEngine;

[System.Serializable]
public class MidplaneObjectScript : MonoBehaviour{

	virtual public void FlipForRightSideSpawn() { }
	virtual public void FlipForLeftSideSpawn() { }
		
	virtual public void InitMidplaneObject(string mat, int shouldFlip, float moveSpeed, float spawnLocX, float spawnLocRight, bool baseLeft, float xScale, float zScale, float fallSpeedModifier) {
		// load midplane textures
		if (Screen.height < 1000) renderer.material.mainTexture = (Texture2D)Resources.Load( "Midplanes/" + mat + "a" , typeof(Texture2D));
		else renderer.material.mainTexture = (Texture2D)Resources.Load( "Midplanes/" + mat, typeof(Texture2D));
		
		// Spawn x follows from baseLeft and shouldFlip. If shouldFlip is 1, baseLeft spawns at
		// spawnLocRight and otherwise at spawnLocX. If shouldFlip is not 1, baseLeft spawns at
		// spawnLocX and otherwise at spawnLocRight.
		bool isRightFlipped = true;
		// determine which side to flip for
		if (shouldFlip == 1)
		{
			if (baseLeft)
			{
				FlipForRightSideSpawn();
				isRightFlipped = false;
			}
			else
				FlipForLeftSideSpawn();
		}
		else if (!baseLeft)
			isRightFlipped = false;
		
		
		// determine spawn location to use
		if (isRightFlipped)
		{
			transform.position = new Vector3(spawnLocX,transform.position.y,transform.position.z);
		}
		else
		{
			transform.position = new Vector3(spawnLocRight,transform.position.y,transform.position.z);
		}
		
		transform.localScale = new Vector3(xScale,transform.localScale.y,zScale);
		
		// Sets the tween duration with a floor of 1 second. For example, moveSpeed 2 with modifier
		// 4.5 gives 2+1-2 = 1. With moveSpeed 1 and modifier 5 the result is -0.5, which is
		// clamped to 1.
		float zMove = moveSpeed + 1 - (fallSpeedModifier - 2.5f);
		float zMoveClamped = (zMove>=1)?zMove:1;
		
		iTween.MoveTo(gameObject, iTween.Hash("z", 15, "time", zMoveClamped, "onComplete", "die", "easetype", "linear"));
	}
	
	virtual public void die() {
		// remove from the list of active midplanes
        GameObject gameController = GameObject.Find("GameController");
		ActiveMidplaneListManager amlmScpt = (ActiveMidplaneListManager)gameController.GetComponent("ActiveMidplaneListManager");
        // Removing the object from the list before Destroy keeps the manager from holding a
        // destroyed object.
        amlmScpt.RemoveFromActiveList(gameObject);
        
		// remove object
        Destroy(gameObject);
    }
}
