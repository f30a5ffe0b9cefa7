/*
 * Button that opens the Game Center menu on the main menu controller, either by mouse click or, on
 * iPhone and Android, by a new first touch that hits this object's GUI texture.
 */
using UnityEngine;

[System.Serializable]
public class GameCenterMenuScript : MonoBehaviour {
	
	public GameObject MenuGUIController;

	void OnMouseDown () {
		MainMenuScript MainMenuScriptCS = (MainMenuScript)MenuGUIController.GetComponent("MainMenuScript");
		MainMenuScriptCS.GameCenterMenu();
	}
	
	void OnPressBtn () {
		MainMenuScript MainMenuScriptCS = (MainMenuScript)MenuGUIController.GetComponent("MainMenuScript");
		MainMenuScriptCS.GameCenterMenu();
	}
	
	void Update () {
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) {
			return;
		}
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if ( touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position) ) {
				OnPressBtn();
			}
		}
	}
	
	
}
