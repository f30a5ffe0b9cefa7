/*
	The script for the main menu's buttons that have no script of their own:
	it sends the message named in ButtonMessage to the menu's MainMenuScript
	"onMouseDown", and on a touch for the mobile platforms
*/
using System;
using UnityEngine;
[System.Serializable]
public class MenuButtonScript : MonoBehaviour
{
	public GameObject MenuGUIController;
	public string ButtonMessage;
	
	public virtual void OnMouseDown()
	{
		MenuGUIController.SendMessage(ButtonMessage);
	}
	
	public virtual void OnPressBtn()
	{
		MenuGUIController.SendMessage(ButtonMessage);
	}
	
	public virtual void Update(){
		if((Application.platform == RuntimePlatform.Android)||(Application.platform == RuntimePlatform.IPhonePlayer ))
		{
			if( Input.touchCount > 0 )
			{
				Touch inputTouch= Input.GetTouch(0);
				if( inputTouch.phase ==TouchPhase.Began && this.guiTexture.HitTest(inputTouch.position) )
				{   
					OnPressBtn();
				}
			}
		}
	}
}
