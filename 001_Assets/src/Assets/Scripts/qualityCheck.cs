/*
 * Lowers the quality level by one step on screens under 1000 pixels tall, and always switches off
 * the gyroscope.
 */
using UnityEngine;
using System;

[Serializable]
public class QualityCheck : MonoBehaviour
{
	public QualityCheck () {}
	public virtual void Start () {
		if(Screen.height < 1000) { QualitySettings.DecreaseLevel(false); }
		
		Input.gyro.enabled = false;
	}
	
	public virtual void Main () {}
}
