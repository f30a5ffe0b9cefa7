using System;
using UnityEngine;

// This script should be the script for the link to switch from
// to be active "onMouseDown" and has the media code that 
// allows the button to perform as cross platform
// functionality for tap events
[System.Serializable]
public class CalibrationButton : MonoBehaviour
{
	public GameObject m_goCalibrationManager;
	
	public virtual void OnMouseDown()
	{
		OnPressBtn();
	}
	
	public virtual void OnPressBtn()
	{
		CalibrationMasterScript _ocCalibrationScript= (CalibrationMasterScript)m_goCalibrationManager.GetComponent("CalibrationMasterScript");
		_ocCalibrationScript.StartCalibration();
	}
	
	public virtual void Update()
	{
		if( (Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer) )
		{
			if( Input.touchCount > 0 )
			{
				Touch inputTouch = Input.GetTouch( 0 );
				if( inputTouch.phase == TouchPhase.Began && base.guiTexture.HitTest( inputTouch.position ) )
				{   
					OnPressBtn();
				}
			}
		}
	}
}
