/*
	This class should be the script for the link to switch from
	to be active "onMouseDown" and has the media code that 
	allows the button to perform as cross platform
	functionality for tap events
*/
using System;
using UnityEngine;
[System.Serializable]
public class AudioOnScript : MonoBehaviour
{
	public GameObject MenuGUIController;
	
	public virtual void OnMouseDown()
	{
		MainMenuScript script= (MainMenuScript)MenuGUIController.GetComponent("MainMenuScript");
		script.TurnAudioOff();
	}
	
	public virtual void OnPressBtn()
	{
		MainMenuScript script= (MainMenuScript)MenuGUIController.GetComponent("MainMenuScript");
		script.TurnAudioOff();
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
