using UnityEngine;

[System.Serializable]
public class TrophiesOnTouch : MonoBehaviour
{
	/// <summary>
	/// Assigned only in Main, by looking up TrophyScreenContainer.
	/// </summary>
	private GameObject trophyMenuManager;
	
	private TrophyMenuScript trophyScpt;
	
	// Use this for initialization
    public void Start()
    {
		trophyScpt = (TrophyMenuScript)trophyMenuManager.GetComponent("TrophyMenuScript");
	}

    public void OnMouseDown()
    {
        OnPressBtn();
    }

    public void OnPressBtn()
    {
		// The object's name is what tells the menu which trophy was pressed.
		trophyScpt.OnTrophyPress(gameObject.name);
	}

	// Update is called once per frame
	public void  Update ()
	{
		// For iOS, we'll create a touch trigger for the menu buttons
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			// Only the first touch counts, and only as it begins, so one tap fires once.
			if(Input.touchCount > 0)
			{
				var myTouch = Input.GetTouch(0);
				switch( myTouch.phase )
				{		
					case TouchPhase.Began:
						// Check and see if we're touching a MenuButton
		            	if(guiTexture.HitTest(myTouch.position))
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
		trophyMenuManager = GameObject.Find("TrophyScreenContainer");
    }
}
