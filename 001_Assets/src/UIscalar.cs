/*
 * Each frame, when the screen is wider than 0.675 times its height, logs the width-to-height
 * ratio.
 */
using UnityEngine;

[System.Serializable]
public class UIScalar : MonoBehaviour
{
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		if(Screen.width > Screen.height * 0.675f)
		{
			float fHeight = Screen.height;
			float fWidth = Screen.width;
			
			print (fWidth / fHeight);
		}
	}
}
