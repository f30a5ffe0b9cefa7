/*
 * Main-menu button on the game-over screen: a mouse click, or on iPhone and Android a new first
 * touch hitting this GUI texture, starts the controller's MainMenuPressed coroutine.
 */
using UnityEngine;

[System.Serializable]
public class GameOverMainMenu : MonoBehaviour {
	
	public GameObject GameOverGUIController;

	void OnMouseDown () {
		GameOverUIMasterScript goUIMasterScript = (GameOverUIMasterScript)GameOverGUIController.GetComponent("GameOverUIMasterScript");
		// The coroutine is started on the game-over controller's own component, so it runs under
		// that component rather than under this button.
		goUIMasterScript.StartCoroutine(goUIMasterScript.MainMenuPressed());
	}
	
	void OnPressBtn () {
		GameOverUIMasterScript goUIMasterScript = (GameOverUIMasterScript)GameOverGUIController.GetComponent("GameOverUIMasterScript");
		goUIMasterScript.StartCoroutine(goUIMasterScript.MainMenuPressed());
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
