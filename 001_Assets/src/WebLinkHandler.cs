/*
 * Forwards a press to the menu controller's NomWebLinkClicked, from a mouse click or, on Android
 * and iOS, a first-finger touch beginning over its GUI texture; presses are ignored while the
 * object's x scale exceeds 0.24.
 */
using UnityEngine;

[System.Serializable]
public class WebLinkHandler : MonoBehaviour {
	public GameObject MenuGUIController;
	
	public virtual void  OnMouseDown (){
		// Both the click and touch paths apply this same scale check, so a click and a touch
		// behave alike.
		if (this.gameObject.transform.localScale.x>0.24f)
			return;
		MainMenuScript mainMenuScript = (MainMenuScript)MenuGUIController.GetComponent("MainMenuScript");
		mainMenuScript.NomWebLinkClicked();
	}
	
	public virtual void  OnPressBtn (){
		if (this.gameObject.transform.localScale.x>0.24f)
			return;
		MainMenuScript mainMenuScript = (MainMenuScript)MenuGUIController.GetComponent("MainMenuScript");
		mainMenuScript.NomWebLinkClicked();
		
	}

	public virtual void  Update (){
		if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
			return;
			
		Touch  touches;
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
