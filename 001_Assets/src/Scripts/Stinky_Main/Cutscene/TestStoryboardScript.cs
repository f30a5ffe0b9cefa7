using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays clips story1 to story9 in order, then fades to black and loads a scene. A tap or Fire1
/// skips to the fade.
/// </summary>
[Serializable]
public class TestStoryboardScript : MonoBehaviour
{
	/// <summary>
	/// Exactly one flag is true while its clip plays. Update hands over to the next one in order
	/// and clears story9 before leaving.
	/// </summary>
	private bool story1 = true;
	private bool story2 = false;
	private bool story3 = false;
	private bool story4 = false;
	private bool story5 = false;
	private bool story6 = false;
	private bool story7 = false;
	private bool story8 = false;
	private bool story9 = false;
	
	/// <summary>
	/// Stays true unless this is the first run, which goes on to StinkyMain instead of the menu.
	/// </summary>
	private bool backToMain = true;
	
	public GameObject m_go_BlackBack;
	public GameObject m_go_Camera;
	public GameObject m_go_CameraUI;
	
	private bool m_bClickToggle = false;
	
	private bool m_bAudioEnabled = false;
	
	public CutsceneCamController camScript;
	public bool quitSelected = false;

    public System.Collections.IEnumerator Start()
    {
        //
        // Prevent the ipad from going to the power saving sleep. Set it to -1 and leave it alone.
        //
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
            Screen.sleepTimeout = -1;
        }


		camScript = (CutsceneCamController)m_go_CameraUI.GetComponent( "CutsceneCamController" ) ;
		iTween.FadeTo( m_go_BlackBack, new Hashtable { {"alpha", 0 }, { "time", .5F } } );

		// A missing key reads as 0, so only the first run enters here. The flag is saved at once
		// so later runs return to the menu.
		if(PlayerPrefs.GetInt("StoryboardSkip") == 0)
		{	//	NEW GUY BOIE!!!
			backToMain = false;	
			PlayerPrefs.SetInt("StoryboardSkip", 1);
		}
		
		// Speed scales playback rate. At 3.0, story4 plays in a third of its length.
		animation["story1"].speed = 1.3f;
		animation["story2"].speed = 1.4f;
		animation["story3"].speed = 1.3f;
		animation["story4"].speed = 3.0f;
		animation["story5"].speed = 1.4f;
		animation["story6"].speed = 1.3f;
		animation["story7"].speed = 1.3f;
		animation["story8"].speed = 1.3f;
		animation["story9"].speed = 1.0f;
		
		// Update widens this to 80 for story5 and story7 and restores 35 after each.
		m_go_Camera.camera.fieldOfView = 35.0f;
		
		// Read once here, so changing the setting during the cutscene has no effect.
		if(PlayerPrefs.GetInt("SoundEnabled", 0) == 0)
		{
			m_bAudioEnabled = false;
		} else {
			m_bAudioEnabled = true;
		}

        // Input is ignored for the first half second, the same length as the fade-in.
        yield return new WaitForSeconds(.5f);
        m_bClickToggle = true;
    }
	
	public void  Update ()
	{
		// At most one clip changes per frame. If story1 is not playing on the first frame, the
		// chain moves straight to story2.
		if(story1)
		{
			if(animation.IsPlaying("story1") == false)
			{
				story1 = false;
				story2 = true;
				animation.Play("story2");
			}
		}
		else
		if(story2)
		{
			if(animation.IsPlaying("story2") == false)
			{
				story2 = false;
				story3 = true;
				animation.Play("story3");
			}	
		}
		else
		if(story3)
		{
			if(animation.IsPlaying("story3") == false)
			{
				story3 = false;
				story4 = true;															
				animation.Play("story4");
			}	
		}
		else
		if(story4)
		{
			if(animation.IsPlaying("story4") == false)
			{
				story4 = false;
				story5 = true;
				
				m_go_Camera.camera.fieldOfView = 80.0f;
				animation.Play("story5");
			}	
		}
		else
		if(story5)
		{
			if(animation.IsPlaying("story5") == false)
			{
				story5 = false;
				story6 = true;										
				
				m_go_Camera.camera.fieldOfView = 35.0f;
				animation.Play("story6");
			}	
		}
		else
		if(story6)
		{
			if(animation.IsPlaying("story6") == false)
			{
				story6 = false;
				story7 = true;
				
				m_go_Camera.camera.fieldOfView = 80.0f;
				animation.Play("story7");
			}	
		}					
		else
		if(story7)
		{
			if(animation.IsPlaying("story7") == false)
			{
				story7 = false;
				story8 = true;						
				
				m_go_Camera.camera.fieldOfView = 35.0f;
				animation.Play("story8");
			}	
		}
		else
		if(story8)
		{
			if(animation.IsPlaying("story8") == false)
			{
				story8 = false;
				story9 = true;						
				
				animation.Play("story9");
			}	
		}
		else
		if(story9)
		{
			if(animation.IsPlaying("story9") == false)
			{
				// Cleared first so this branch never runs again and StartTheGame is called from
				// here once.
				story9 = false;
				StartTheGame();
			}	
		}
		
		
		// StartTheGame clears m_bClickToggle, so a held button starts the fade only once.
		if(m_bClickToggle)
		{
			if(Input.touchCount>0)
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				StartTheGame();			
			}
			
			if(Input.GetButton("Fire1") == true)
			{
				StartTheGame();
			}
		}
	}
	
	/// <summary>
	/// Fades to black in 0.1 s, then iTween calls GetOuttaHere by name. Does nothing once
	/// quitSelected is set.
	/// </summary>
	public void  StartTheGame()
	{
		if(quitSelected) return;
		m_bClickToggle = false;
		iTween.FadeTo( m_go_BlackBack, new Hashtable { {"alpha", 1 }, { "time", .1f }, { "onComplete", "GetOuttaHere" }, {"onCompleteTarget", this.gameObject} });
	}

	/// <summary>
	/// Invoked by name from the iTween onComplete, so renaming it stops the scene change.
	/// </summary>
	public System.Collections.IEnumerator GetOuttaHere()
	{
		//
		// Wait .25?? Seems good.
		yield return new WaitForSeconds(0.25F);
		if ( backToMain ) {
			Application.LoadLevel("StinkyMainMenu");
		} else {
			Application.LoadLevel("StinkyMain");
		}
		
	}

	
	/// <summary>
	/// Does nothing unless SoundEnabled was nonzero at Start. Unknown cue names are ignored.
	/// </summary>
	public void  AudioCalls( string theValue  )
	{			
		if(m_bAudioEnabled == true)
		{
			if( theValue == "opening" )
			{
			}		
			else
			if( theValue == "squish" )
			{
			}
			else
			if( theValue == "ladderpop" )
			{
			}
			else
			if( theValue == "pop" )
			{
			}
			else
			if( theValue == "handL" )
			{
			}
			else
			if( theValue == "handR" )
			{
			}
			else
			if( theValue == "rumble" )
			{
			}
			else
			if( theValue == "lightblink" )
			{
			}
			else
			if( theValue == "blink" )
			{
			}
			else
			if( theValue == "choir" )
			{
			}
			else
			if( theValue == "bigchoir" )
			{
			}
			else
			if( theValue == "swoosh" )
			{
			}
			else
			if( theValue == "run" )
			{
			}
			else
			if( theValue == "stepL" )
			{
			}
			else
			if( theValue == "stepR" )
			{
			}
			else
			if( theValue == "steam" )
			{
			}
			else
			if( theValue == "doorOpen" )
			{
			}
			else
			if( theValue == "lickLips" )
			{
			}				
			else
			if( theValue == "scramble" )
			{
			}	
			else
			if( theValue == "scrambleMid" )
			{
			}		
			else
			if( theValue == "scrambleEnd" )
			{
			}					
			else
			if( theValue == "slam" )
			{
			}	
			else
			if( theValue == "fall" )
			{
			}
		}
	}

    public void Main()
    {
    }
}
