/*
 * Forwards presses on a quit-confirm button to QuitYesPressed on the HandleQuitting component of
 * QuitGUIController. A press comes from a mouse click, or on Android and iPhone from a touch that
 * begins over the button's GUI texture.
 */
using UnityEngine;

[System.Serializable]
public class 
QuitYesButton : MonoBehaviour
{
	public GameObject QuitGUIController;

	public virtual void OnMouseDown()
	{
		HandleQuitting objHQ = (HandleQuitting) QuitGUIController.GetComponent("HandleQuitting");
		objHQ.QuitYesPressed();
	}
	
	public virtual void OnPressBtn()
	{
		HandleQuitting objHQ = (HandleQuitting) QuitGUIController.GetComponent("HandleQuitting");
		objHQ.QuitYesPressed();
	}
	
	public virtual void Update()
	{
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) return;
		if(Input.touchCount <= 0) return;
		 
		// Only the first touch is checked.
		Touch iTouch = Input.GetTouch(0);
		if((iTouch.phase == TouchPhase.Began) && guiTexture.HitTest(iTouch.position)) OnPressBtn();
	}
	
}
