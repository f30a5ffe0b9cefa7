/*
 * Forwards a press to the menu controller's ENDButtonPressed, either from a mouse click or, on
 * Android and iOS only, from a touch that begins over this object's GUI texture.
 */
using UnityEngine;

[System.Serializable]
public class WebLinkEndStore : MonoBehaviour {
	public GameObject MenuGUIController;
	
	public virtual void  OnMouseDown (){
		OnPressBtn ();
	}
	
	public virtual void  OnPressBtn (){

		MainMenuScript mainMenuScript = (MainMenuScript)MenuGUIController.GetComponent("MainMenuScript");
		mainMenuScript.ENDButtonPressed();
		
	}

	public virtual void  Update (){
		if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
			return;
			
		Touch  touches;
		// Only the first touch is checked.
		if (Input.touchCount > 0) {
			touches = Input.GetTouch(0);
			if (touches.phase == TouchPhase.Began && guiTexture.HitTest(touches.position)) {
				OnPressBtn();				
			}
		}
					
				
	}
	
	public virtual void  Main (){
	}
}
