/*
 * Works the trophy button on the game-over screen. A mouse click, or on iPhone and Android the
 * start of the first touch inside this object's GUI texture, gets the GameOverUIMasterScript from
 * the assigned controller and runs its TrophyPressed coroutine.
 */
using UnityEngine;

[System.Serializable]
public class TrophyGoToFromEnd : MonoBehaviour
{
	/// <summary>
	/// Must be set in the Inspector to an object carrying GameOverUIMasterScript.
	/// </summary>
	public GameObject GameOverGUIController;
	
    public void OnMouseDown()
    {
        GameOverUIMasterScript theCont = (GameOverUIMasterScript)GameOverGUIController.GetComponent("GameOverUIMasterScript");
        // Started on the controller, so the coroutine belongs to it and not to this button.
        theCont.StartCoroutine(theCont.TrophyPressed());
    }

    public void OnPressBtn()
    {
        GameOverUIMasterScript theCont = (GameOverUIMasterScript)GameOverGUIController.GetComponent("GameOverUIMasterScript");
        theCont.StartCoroutine(theCont.TrophyPressed());
    }

	// For iOS touch systems
	public void  Update ()
	{
		// For iOS, we'll create a touch trigger for the menu buttons
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
		    if (Input.touchCount > 0)
		    {
		        // Only touch index 0 is read, so a second finger never triggers the button.
		        Touch myTouch = Input.GetTouch(0);
		        switch (myTouch.phase)
		        {
		            case TouchPhase.Began:
		                // Check and see if we're touching a MenuButton
		                if (guiTexture.HitTest(myTouch.position))
		                {
		                    OnPressBtn();
		                }
		                break;
		        }
		    }
		}		
	}

    public void Main()
    {
    }
}
