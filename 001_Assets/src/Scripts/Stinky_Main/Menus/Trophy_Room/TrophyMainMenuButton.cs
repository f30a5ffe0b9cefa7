using UnityEngine;

[System.Serializable]
public class TrophyMainMenuButton : MonoBehaviour
{
	public GameObject trophyMenuManager;
	
	public TrophyMenuScript trophyScpt;
	
	// Use this for initialization
    public void Start()
    {
		// Overwrites any Inspector value in trophyScpt with the component found on
		// trophyMenuManager.
		trophyScpt = (TrophyMenuScript)trophyMenuManager.GetComponent("TrophyMenuScript");
	}

    /// <summary>
    /// Mouse and touch both end in OnMainMenu.
    /// </summary>
    public void OnMouseDown()
    {
        trophyScpt.OnMainMenu();
    }

    public void OnPressBtn()
    {
		trophyScpt.OnMainMenu();
	}

	// Update is called once per frame
	public void  Update ()
	{
		// For iOS, we'll create a touch trigger for the menu buttons
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
		    // Touch is handled only on iOS and Android, and only when touch 0 begins, so a held
		    // finger fires once.
		    if (Input.touchCount > 0)
		    {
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
		trophyMenuManager = GameObject.Find("TrophyScreenContainer");
    }
}
