/*
 * Each frame, shows "Try Again!" in selfText while the accelerometer's z reading is positive, and
 * otherwise a single space.
 */
using UnityEngine;
using System;
[Serializable]
public class TestFlipDetector : MonoBehaviour
{
	public GUIText selfText;
	
	public TestFlipDetector () {}
	
	public virtual void Update ()
	{
		if(Input.acceleration.z > 0)
		{
			selfText.text = "Try Again!";
		}
		else
		{
			selfText.text = " ";
		}
	}
	
	public virtual void Main () {}
}
