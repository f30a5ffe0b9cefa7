/*
 * A pause button that asks the GameController's GroupManagerScript to pause. It reacts to a mouse
 * press or, on Android and iPhone, a first touch that begins on its GUI texture, and it does
 * nothing while quitSelected is set.
 */
using UnityEngine;

[System.Serializable]
public class PauseBtnScript : MonoBehaviour
{
	public GameObject GameController;
	public bool quitSelected = false;

	public virtual void OnMouseDown()
	{
		OnPressBtn();
	}

	public virtual void OnPressBtn()
	{
		if (quitSelected)
			return;

		GroupManagerScript groupManager = (GroupManagerScript)GameController.GetComponent("GroupManagerScript");
		groupManager.PausePressed();
	}

	public virtual void Update()
	{
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) return;
		if(Input.touchCount <= 0) return;

		Touch iTouch = Input.GetTouch(0);
		if((iTouch.phase == TouchPhase.Began) && guiTexture.HitTest(iTouch.position)) OnPressBtn();
	}
}
