/*
 * On platforms other than iPhone, the Escape key toggles a quit-confirmation prompt. The first
 * press freezes time, shows QuitElements and sets quitSelected on each known screen object found
 * by name. The next press, or a direct call to QuitNoPressed, hides the prompt, restores time and
 * clears those flags. clickState is the only state shared between Update and QuitNoPressed, and it
 * records whether the prompt is open. QuitYesPressed ends the application.
 */
using UnityEngine;

[System.Serializable]
public class HandleQuitting : MonoBehaviour
{
	public GameObject QuitElements;
	/// <summary>
	/// True while the prompt is shown; Update sets it and QuitNoPressed clears it, so Escape
	/// alternates between opening and closing.
	/// </summary>
	bool clickState = false;
	
	public virtual void Start()
	{
		// On iPhone the whole object is removed, so neither the Escape handling nor the prompt
		// exists there.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
         	Destroy(this.gameObject);
		}
	}
		
	public virtual void Update ()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// A false value means the prompt is closed and this press opens it; otherwise the
				// else branch closes it.
				if(clickState == false)
				{
					// Opening is refused while either of these objects is in the scene, but an
					// already open prompt can still be closed.
					if(GameObject.Find("GameController") != null || GameObject.Find("CalibrationManager") != null)
						return ;
				
					// A time scale of zero halts time-scaled gameplay behind the prompt until
					// QuitNoPressed restores it.
					Time.timeScale = 0;
					clickState = true;
					QuitElements.SetActiveRecursively(true);
					
					// Each screen that is found gets quitSelected set so it can react to the open
					// prompt; screens absent from the scene are skipped.
					GameObject objTemp = GameObject.Find("MainMenuGUI");
		            if(objTemp != null)
		            {
		                MainMenuScript objScript = (MainMenuScript)objTemp.GetComponent("MainMenuScript");
		                objScript.quitSelected = true;
		            }
					
					objTemp = GameObject.Find("GameOverGUI");
		            if(objTemp != null)
		            {
		                GameOverUIMasterScript objScript = (GameOverUIMasterScript)objTemp.GetComponent("GameOverUIMasterScript");
		                objScript.quitSelected = true;
		            }
		            
		            objTemp = GameObject.Find("PauseButtonStink");
		            if(objTemp != null)
		            {
		                PauseBtnScript objScript = (PauseBtnScript)objTemp.GetComponent("PauseBtnScript");
		                objScript.quitSelected = true;
		            }
		            
		            objTemp = GameObject.Find("CalibrationManager");
		            if(objTemp != null)
		            {
		                CalibrationMasterScript objScript = (CalibrationMasterScript)objTemp.GetComponent("CalibrationMasterScript");
		                objScript.quitSelected = true;
		            }
		          
		            objTemp = GameObject.Find("HowToPlayPrefab");
		            if(objTemp != null)
		            {
		                HowToPlayScript objScript = (HowToPlayScript)objTemp.GetComponent("HowToPlayScript");
		                objScript.quitSelected = true;
		            }
		            
		            objTemp = GameObject.Find("TrophyScreenContainer");
		            if(objTemp != null)
		            {
		                TrophyMenuScript objScript = (TrophyMenuScript)objTemp.GetComponent("TrophyMenuScript");
		                objScript.quitSelected = true;
		            }
					
					objTemp = GameObject.Find("testscene");
		            if(objTemp != null)
		            {
		                TestStoryboardScript objScript = (TestStoryboardScript)objTemp.GetComponent("TestStoryboardScript");
		                objScript.quitSelected = true;
		            }
				}
				else
					QuitNoPressed();
			}
		}
		
		
	}
	
	/// <summary>
	/// Application.Quit closes the player; the editor ignores it.
	/// </summary>
	public void QuitYesPressed()
	{
		Application.Quit();
	}
	
	public void QuitNoPressed()
	{
		// Resetting the flag first means the next Escape press opens the prompt again.
		clickState = false;
		QuitElements.SetActiveRecursively(false);
		
		// Time resumes only if the game controller is not in its own paused state, so closing the
		// prompt keeps a paused game paused.
		GameObject objTemp = GameObject.Find("GameController");
		if(objTemp != null)
		{
			GroupManagerScript objScript = (GroupManagerScript)objTemp.GetComponent("GroupManagerScript");
			if(objScript.m_bGameIsPaused == false)
				Time.timeScale = 1.0f;
		}
		else
			Time.timeScale = 1.0f;
		
		// Clears the same quitSelected flags that Update set, on whichever of these screens exist
		// now.
		objTemp = GameObject.Find("MainMenuGUI");
        if(objTemp != null)
        {
            MainMenuScript objScript = (MainMenuScript)objTemp.GetComponent("MainMenuScript");
            objScript.quitSelected = false;
        }
		
		objTemp = GameObject.Find("GameOverGUI");
        if(objTemp != null)
        {
            GameOverUIMasterScript objScript = (GameOverUIMasterScript)objTemp.GetComponent("GameOverUIMasterScript");
            objScript.quitSelected = false;
        }
        
        objTemp = GameObject.Find("PauseButtonStink");
        if(objTemp != null)
        {
            PauseBtnScript objScript = (PauseBtnScript)objTemp.GetComponent("PauseBtnScript");
            objScript.quitSelected = false;
        }
        
        objTemp = GameObject.Find("CalibrationManager");
        if(objTemp != null)
        {
            CalibrationMasterScript objScript = (CalibrationMasterScript)objTemp.GetComponent("CalibrationMasterScript");
            objScript.quitSelected = false;
        }
      
        objTemp = GameObject.Find("HowToPlayPrefab");
        if(objTemp != null)
        {
            HowToPlayScript objScript = (HowToPlayScript)objTemp.GetComponent("HowToPlayScript");
            objScript.quitSelected = false;
        }
        
        objTemp = GameObject.Find("TrophyScreenContainer");
        if(objTemp != null)
        {
            TrophyMenuScript objScript = (TrophyMenuScript)objTemp.GetComponent("TrophyMenuScript");
            objScript.quitSelected = false;
        }
		
		objTemp = GameObject.Find("testscene");
        if(objTemp != null)
        {
            TestStoryboardScript objScript = (TestStoryboardScript)objTemp.GetComponent("TestStoryboardScript");
            objScript.quitSelected = false;
        }
	}
	
}
