/*
 * Runs the main menu scene. Start and the enable coroutine tween the splash, logo and menu buttons
 * into place and restore the sound setting from PlayerPrefs. The public handlers then move panels
 * for options, help, news, reset confirmation and the Game Center submenu between resting and
 * off-screen positions. Shared flags record which overlay is up: HelpClosePressed reads them to
 * decide what to dismiss, and most handlers return early while quitSelected is set or
 * m_bInResetConfirm holds a modal lock. Play, trophy and storyboard handlers fade in a loading
 * screen and load another scene after one second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenuScript : MonoBehaviour {

	public GameObject m_go_self;
	public GameObject m_go_LoadingScreen;
	public GameObject m_go_ResetBack;
	public GameObject m_go_Black;
	/// <summary>
	/// Never assigned or read in this class.
	/// </summary>
	private MainMenuSaveLoadScript MainMenuLoadSaveScript;
	public GameObject m_go_PlayBtnTex;
	public GameObject m_go_GameCenterMenu;
	public GameObject m_go_GameCenterOverhead;
	public GameObject m_go_GameCenterLeaderboard;
	public GameObject m_go_GameCenterTrophies;
	public GameObject m_go_OptionBtnTex;
	public GameObject m_go_HelpBtnTex;
	public GameObject m_go_TitleOverhead;
	public GameObject m_go_NewsBtnTex;
	/// <summary>
	/// Found by name in Start rather than set in the inspector. NewsPressed enables its guiTexture
	/// before tweening it in, and DeactivateNews disables it again after the close animation.
	/// </summary>
	private GameObject m_go_NewsMainScreen;
	public GameObject m_go_HelpLeftBtnTex;
	public GameObject m_go_HelpRightTex;
	public GameObject m_go_HelpCloseTex;
	public GameObject m_go_HelpScreen1;
	public GameObject m_go_HelpScreen2;
	public GameObject m_go_NewsCloseTex;
	public GameObject m_go_NewsRightBtnTex;
	public GameObject m_go_NewsLeftBtnTex;
	public GameObject m_go_NewsENDButton; 
	private GameObject m_go_NewsLoader;
	/// <summary>
	/// Current help page, from 1 to m_iMAXhelpPages. HelpPressed resets it to 1, the help page
	/// handlers step it, and HelpClosePressed reads it to pick which page to shrink away.
	/// </summary>
	private int m_iHelpMenuPageNumber = 1;
	private int m_iMAXhelpPages = 2;
	private bool m_bHelpIsOpen = false;
	public GameObject m_go_SplashScreen;
	public GameObject m_go_SpashLogoForWebLink;
	private bool m_bOptionsIsOpen;
	private bool m_bGCIsOpen;
	public GameObject m_go_OptionsOverheadLogo;
	public GameObject m_go_AudioOn;
	public GameObject m_go_AudioOff;
	public GameObject m_go_SpeakerImage;
	public GameObject m_go_OptionsText;
	public GUIText m_go_AudioOnOffText;
	public GameObject m_go_ResetButton;
	public GameObject m_go_ResetButtonConfirm;
	public GameObject m_go_ResetButtonConfirmCancel;
	private bool AudioEnabled;
	/// <summary>
	/// Modal lock shared by the reset confirmation, the Game Center submenu and the news panel.
	/// While it is true, the audio toggles, storyboard, web link and the help close button do
	/// nothing. It is cleared by ResetOver through tween callbacks, or directly by
	/// NewsClosePressed.
	/// </summary>
	private bool m_bInResetConfirm;
	private bool m_bInGCMenu;
	public GameObject m_go_PlayStory;
	public GameObject m_go_Trophy;
	public GameObject m_go_TrophyShine;
	public bool testStoryboard=true;

	public GameObject m_go_MusicManager;
	MainMenuAudioManager audioScript;
	MainMenuMusicManager musicScript;
	public MainMenuCamController camScript;
	
	public bool quitSelected = false;
	/// <summary>
	/// Set only through UpdateLink. When it is empty, the news END button is shrunk to zero and
	/// ENDButtonPressed opens nothing.
	/// </summary>
	private string htmlLinkName = string.Empty;

	/// <summary>
	/// Swipe tracker state: -1 means idle, 0 means a touch began and its start position is stored
	/// in m_v2FingerPos.
	/// </summary>
	int m_iSwipeValue = -1;
	/// <summary>
	/// Minimum distance between touch start and end, in the pixel units of Touch.position, for a
	/// release to count as a swipe.
	/// </summary>
	float m_fMinSwipeDistance = 80;
	Vector2 m_v2FingerPos;

	public new IEnumerator Start()
	{
		// Only on iOS and Android is the screen kept awake.
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		camScript = (MainMenuCamController)Camera.main.GetComponent("MainMenuCamController");
		
		// The black overlay is pushed forward instantly, then faded out after 0.25 s over 1 s. Its
		// fade calls MoveBlack on completion to push it back to z -3.
		iTween.MoveTo(m_go_Black, iTween.Hash("z",10f, "time",0 ));
		iTween.FadeTo(m_go_Black, iTween.Hash("alpha", 0, "delay",0.25f, "time",1f,
			"onComplete", "MoveBlack", "onCompleteTarget", this.gameObject));

		// When the NewTrophy flag is 1, this starts an endless ping-pong of the trophy shine.
		// TrophyShineDn scales it to 1.5 by 1.1 and calls TrophyShineUp, which scales it to 2 by
		// 1.6 and calls TrophyShineDn again, each leg taking 0.5 s.
		if(PlayerPrefs.GetInt("NewTrophy")==1)
		{
			iTween.ScaleTo(m_go_TrophyShine, iTween.Hash("x",2,"y",1.6f, "time",2, "onComplete","TrophyShineDn", "onCompleteTarget", this.gameObject, "easetype", "easeInQuad"));
		}
		// The news objects are looked up only after this one-second wait. The news handlers
		// dereference these fields, so they depend on Start having passed this point.
		yield return new WaitForSeconds(1f);
		
		m_go_NewsMainScreen = GameObject.Find("NewsMainScreen");
		m_go_NewsLoader = GameObject.Find("NewEndNewsLoader");
		m_go_NewsMainScreen.guiTexture.enabled = false;
	}
	
	
	public void MoveBlack()
	{
		iTween.MoveTo(m_go_Black, iTween.Hash("z",-3f, "time",0 ));
	}
	
	public void TrophyShineUp()
	{
		iTween.ScaleTo(m_go_TrophyShine, iTween.Hash("x",2,"y",1.6f, "time",0.5f, "onComplete","TrophyShineDn", "onCompleteTarget", this.gameObject, "easetype", "easeInOutQuad"));
	}
	
	public void TrophyShineDn()
	{
		iTween.ScaleTo(m_go_TrophyShine, iTween.Hash("x",1.5f,"y",1.1f, "time",0.5f, "onComplete","TrophyShineUp", "onCompleteTarget", this.gameObject, "easetype", "easeInOutQuad"));
	}
			
	public void OnEnable()
	{
		// The setup runs as a coroutine so that it can wait before touching the audio components
		// and tweening the menu in.
		StartCoroutine(RunEnableFunctions());
	}
	
	public IEnumerator RunEnableFunctions()
	{	
		// audioScript stays null for these 1.5 s. NomWebLinkClicked and ENDButtonPressed check for
		// that; the other handlers call it directly.
		yield return new WaitForSeconds(1.5f);
		
		audioScript = (MainMenuAudioManager)this.gameObject.GetComponent("MainMenuAudioManager");
		musicScript = (MainMenuMusicManager)m_go_MusicManager.GetComponent("MainMenuMusicManager");

		iTween.FadeTo(m_go_LoadingScreen, iTween.Hash("alpha",0, "delay",0, "time",0));
		iTween.FadeTo(m_go_SplashScreen, iTween.Hash("alpha",0, "delay",0.5f));
		
		iTween.MoveTo(m_go_SpashLogoForWebLink, iTween.Hash("x", 0.83f, "y",0.1f, "time",1.25f));
		iTween.ScaleTo(m_go_SpashLogoForWebLink, iTween.Hash("x", 0.23f, "y",0.14f, "time",1.25f));
		
		//tween these guys down on screen
		iTween.MoveTo(m_go_PlayBtnTex, iTween.Hash("y", 0.545f, "delay",0.5f, "time",1.3f));
		iTween.MoveTo(m_go_OptionBtnTex, iTween.Hash("y", 0.39f, "delay",0.34f, "time",1.1f));
		iTween.MoveTo(m_go_HelpBtnTex, iTween.Hash("y", 0.243f, "delay",0.20f, "time",0.9f));
		
		iTween.MoveTo(m_go_NewsBtnTex, iTween.Hash("y", 0.08f, "delay",1.5f, "time",2f));
		iTween.MoveTo(m_go_Trophy, iTween.Hash("y", 0.0965f, "delay",0.8f, "time",1.5f));

		// Defaults to true before the stored setting is consulted below.
		AudioEnabled = true;
		audioScript.StartCoroutine(audioScript.Swoosh());
		
		
		// First run, meaning HasPlayed is not 1. It zeroes the stored progress through
		// ResetValues, forces music and effects on, and stores SoundEnabled as 1. ResetValues also
		// plays the exit sound and re-tweens the main buttons.
		if(PlayerPrefs.GetInt("HasPlayed",0)!= 1)
		{
			PlayerPrefs.SetInt("HighScore",0);
			PlayerPrefs.SetInt("HasPlayed",1);
			ResetValues();
			musicScript.MusicEnable();
			audioScript.AudioOn();
			PlayerPrefs.SetInt("SoundEnabled",1);
		}
		else     
		{
			// Only the stored values 0 and 1 change AudioEnabled. Any other value leaves the true
			// set above.
			if(PlayerPrefs.GetInt("SoundEnabled", 0) == 0) {AudioEnabled = false;}
			else if(PlayerPrefs.GetInt("SoundEnabled", 0) == 1) {AudioEnabled = true;}
		}
	}
	
	public void Update () 
	{
		if (Input.touchCount > 0) 
		{
			// Only the first touch is tracked. Moved and stationary phases are ignored, so only
			// the start and end positions matter.
			Touch swipeFinger = Input.GetTouch(0); // fetch touch event
			if (swipeFinger.phase == TouchPhase.Began)
			{
				// A new start is recorded only from idle, so a second Began before an Ended keeps
				// the first start point.
				if (m_iSwipeValue == -1)
				{
					m_iSwipeValue = 0;
					m_v2FingerPos= swipeFinger.position;
                }
            }
            else if(swipeFinger.phase == TouchPhase.Ended)
			{
                if(m_iSwipeValue == 0)
				{
					// Example: a touch that begins at x 100 and ends at x 250 on the same y has a
					// distance of 150, which is more than 80. It moves right, so with help open it
					// turns back a page. A purely vertical 150-pixel drag passes the distance test
					// but neither x branch, and only resets the tracker.
					if(Vector2.Distance(m_v2FingerPos, swipeFinger.position) > m_fMinSwipeDistance)
					{
						// A rightward swipe goes to the previous help page and a leftward one to
						// the next, like dragging the page. With help closed, the swipe is
						// consumed and nothing happens.
						if(swipeFinger.position.x > m_v2FingerPos.x) //swiping right
						{
							if(m_bHelpIsOpen)
							{
								HelpLeftPressed();
								m_v2FingerPos.x = 0;
								m_v2FingerPos.y = 0;
								m_iSwipeValue = -1;
							}
						}
						else if(swipeFinger.position.x < m_v2FingerPos.x) //swiping left
						{
							if(m_bHelpIsOpen)
							{
								HelpRightPressed();
								m_v2FingerPos.x = 0;
								m_v2FingerPos.y = 0;
								m_iSwipeValue = -1;
							}
						}
						// Resets the tracker whatever the direction, so the next Began starts a
						// fresh swipe.
						m_iSwipeValue = -1;
                    }
					else
					{
						m_v2FingerPos.x = 0;
						m_v2FingerPos.y = 0;
						m_iSwipeValue = -1;
						
					}
                }
            }
        }
    }



	/// <summary>
	/// Every scene-changing handler starts with this check, so nothing runs once quitSelected is
	/// set.
	/// </summary>
	public IEnumerator PlayPressed()
	{
		if (quitSelected)
			yield break;
		
        
        // The analytics event name depends on the platform; other platforms log nothing.
        if(Application.platform == RuntimePlatform.IPhonePlayer) {FlurryBinding.logEvent("(ios) PlayButtonPressed");}
        else if(Application.platform == RuntimePlatform.Android) {FlurryAndroid.logEvent("(droid) PlayButtonPressed");}
		
		audioScript.ButtonPress();
		// The loading screen is brought forward instantly, then faded in over 1.5 s while the menu
		// elements fly off.
		iTween.MoveTo(m_go_LoadingScreen, iTween.Hash("z",3f, "delay",0 ,"time",0));
		iTween.MoveTo(m_go_TitleOverhead, iTween.Hash("y",1.5f, "time",2));
		iTween.MoveTo(m_go_NewsBtnTex, iTween.Hash("y",-0.15f,"time",0.5f));
		iTween.MoveTo(m_go_PlayBtnTex, iTween.Hash("y",1.5f, "time",1.2f));
		iTween.MoveTo(m_go_OptionBtnTex, iTween.Hash("y",1.5f, "time",1.2f));
		iTween.MoveTo(m_go_HelpBtnTex, iTween.Hash("y",1.5f, "time",1.2f));	
		iTween.MoveTo(m_go_Trophy, iTween.Hash("y",1.5f, "time",1.2f));	
		iTween.FadeTo(m_go_LoadingScreen, iTween.Hash("alpha", 1, "time",1.5f));
		
		yield return new WaitForSeconds(1);
		
		// StoryboardSkip 0, its reset value, sends play to the cutscene scene; any other value
		// goes straight to the main game scene.
		if(PlayerPrefs.GetInt("StoryboardSkip") == 0)
		 Application.LoadLevel("StinkyCutscene");
		else
		 Application.LoadLevel("StinkyMain");
	}
	
	/// <summary>
	/// Same exit animation as PlayPressed without moving the news button, but it plays the trophy
	/// sound and always loads the trophy room.
	/// </summary>
	public IEnumerator TrophyPressed()
	{
		if (quitSelected)
			yield break;
		
		audioScript.TrophyPush();
		iTween.MoveTo(m_go_LoadingScreen, iTween.Hash("z",3f, "delay",0 ,"time",0));
		iTween.MoveTo(m_go_TitleOverhead, iTween.Hash("y",1.5f, "time",2));
		iTween.MoveTo(m_go_PlayBtnTex, iTween.Hash("y",1.5f, "time",1.2f));
		iTween.MoveTo(m_go_OptionBtnTex, iTween.Hash("y",1.5f, "time",1.2f));
		iTween.MoveTo(m_go_HelpBtnTex, iTween.Hash("y",1.5f, "time",1.2f));	
		iTween.MoveTo(m_go_Trophy, iTween.Hash("y",1.5f, "time",1.2f));	
		iTween.FadeTo(m_go_LoadingScreen, iTween.Hash("alpha", 1, "time",1.5f));
		
		yield return new WaitForSeconds(1);
		
		Application.LoadLevel("StinkyTrophyRoom");
	}



	public IEnumerator PlayStoryboard()
	{
		if (quitSelected)
			yield break;
		
		// Unlike PlayPressed, this is also blocked while a modal overlay holds the lock.
		if(m_bInResetConfirm==true)
			yield break;
		
		audioScript.ButtonPress();
		iTween.MoveTo(m_go_LoadingScreen, iTween.Hash("z",10f, "delay",0 ,"time",0));
		iTween.MoveTo(m_go_TitleOverhead, iTween.Hash("y",1.5f, "time",2));
		iTween.MoveTo(m_go_PlayBtnTex, iTween.Hash("y",1.5f, "time",1.2f));
		iTween.MoveTo(m_go_OptionBtnTex, iTween.Hash("y",1.5f, "time",1.2f));
		iTween.MoveTo(m_go_HelpBtnTex, iTween.Hash("y",1.5f, "time",1.2f));	
		iTween.MoveTo(m_go_Trophy, iTween.Hash("y",1.5f, "time",1.2f));	
		iTween.FadeTo(m_go_LoadingScreen, iTween.Hash("alpha", 1, "time",1.5f));
		
		yield return new WaitForSeconds(1);
		Application.LoadLevel("StinkyCutscene");
	}




	/// <summary>
	/// Opens the reset confirmation. It takes the modal lock so that a second press, or the other
	/// guarded handlers, cannot run until ResetValues or CancelReset releases it through ResetOver.
	/// </summary>
	public void ResetValuesConfirm()
	{
		if (quitSelected)
			return;
		
		if(m_bInResetConfirm==true)
			return;
		
		m_bInResetConfirm = true;
		audioScript.ButtonPress();
		iTween.MoveTo(m_go_ResetBack, iTween.Hash("z",10f, "delay",0 ,"time",0));
		iTween.FadeTo(m_go_ResetBack, iTween.Hash("alpha",1, "time",0.5f));
		iTween.MoveTo(m_go_TitleOverhead, iTween.Hash("y",1.5f, "time",2));
		iTween.MoveTo(m_go_PlayBtnTex, iTween.Hash("y",1.5f, "time",1.2f));
		iTween.MoveTo(m_go_OptionBtnTex, iTween.Hash("y",1.5f, "time",1.2f));
		iTween.MoveTo(m_go_HelpBtnTex, iTween.Hash("y",1.5f, "time",1.2f));	
		iTween.MoveTo(m_go_Trophy, iTween.Hash("y",1.5f, "time",1.2f));	

		iTween.MoveTo(m_go_ResetButtonConfirm, iTween.Hash("y",0.475f, "time",0.5f));
		iTween.MoveTo(m_go_ResetButtonConfirmCancel, iTween.Hash("y",0.23f, "time",0.5f ));
	}
	
	
	/// <summary>
	/// Opens the Game Center submenu over the black overlay. It reuses m_bInResetConfirm as its
	/// lock and sets m_bGCIsOpen so that HelpClosePressed knows to close this submenu first.
	/// </summary>
	public void GameCenterMenu()
	{
		if (quitSelected)
			return;
		
		if(m_bInResetConfirm==true)
			return;
		
		m_bInResetConfirm = true;
		m_bGCIsOpen = true;
		audioScript.ButtonPress();
		iTween.MoveTo(m_go_Black, iTween.Hash("z",10f, "delay",0 ,"time",0));
		iTween.FadeTo(m_go_Black, iTween.Hash("alpha",1, "time",0.5f));
		iTween.MoveTo(m_go_GameCenterOverhead, iTween.Hash("y",0.85f, "time",0.5f));
		iTween.MoveTo(m_go_GameCenterLeaderboard, iTween.Hash("y",0.58f, "time",0.5f));
		iTween.MoveTo(m_go_GameCenterTrophies, iTween.Hash("y",0.3f, "time",0.5f));
		
		// The shared close button is raised and pushed to z 20 so that it sits in front of the
		// black overlay at z 10.
		iTween.MoveTo(m_go_HelpCloseTex, iTween.Hash("y",0.1f, "z",20, "time",0, "delay",0.1f));
	}
	
	/// <summary>
	/// Target of several iTween onComplete callbacks. It releases the modal lock only after the
	/// relevant buttons have finished sliding away.
	/// </summary>
	public void ResetOver()
	{
		m_bInResetConfirm = false;
	}
	
	
	/// <summary>
	/// Confirms a reset. It collapses the options panel, brings the main buttons back, hides the
	/// confirmation and zeroes every listed PlayerPrefs key, including HighScore, StoryboardSkip
	/// and NewTrophy. The next play therefore shows the cutscene again.
	/// </summary>
	public void ResetValues()
	{
		if (quitSelected)
			return;
		
		audioScript.ButtonExit();
		iTween.MoveTo(m_go_OptionsOverheadLogo, iTween.Hash("y",1.5f, "time",1f));
		iTween.MoveTo(m_go_TitleOverhead, iTween.Hash("y",0.805f, "time",1f));
		iTween.MoveTo(m_go_HelpCloseTex, iTween.Hash("y",1.13f, "time",0.6f));
		
		iTween.MoveTo(m_go_AudioOn, iTween.Hash("y",1.13f, "time",0.6f));
		iTween.MoveTo(m_go_AudioOff, iTween.Hash("y",1.13f, "time",0.6f));
		iTween.MoveTo(m_go_SpeakerImage, iTween.Hash("y",1.13f, "time",0.3f));
		
		iTween.MoveTo(m_go_OptionsText, iTween.Hash("y",0.9f, "time",0.6f));
		iTween.MoveTo(m_go_PlayStory, iTween.Hash("y",1.12f, "time",0.6f));
		iTween.MoveTo(m_go_ResetButton, iTween.Hash("y",1.12f, "time",0.6f));
		
		m_bOptionsIsOpen = false;
		
		iTween.MoveTo(m_go_PlayBtnTex, iTween.Hash("y",0.545f, "delay",0.1f));
		iTween.MoveTo(m_go_OptionBtnTex, iTween.Hash("y",0.39f, "delay",0.3f));
		iTween.MoveTo(m_go_HelpBtnTex, iTween.Hash("y",0.243f, "delay",0.5f));		
		iTween.MoveTo(m_go_Trophy, iTween.Hash("y",0.0965f, "delay",0.7f));	
		
		iTween.MoveTo(m_go_ResetBack, iTween.Hash("z",-3f, "delay",0 ,"time",0));
		iTween.FadeTo(m_go_ResetBack, iTween.Hash("alpha",0, "time",0));
		iTween.MoveTo(m_go_ResetButtonConfirm, iTween.Hash("y",-0.1f, "time",0.5f));
		// The lock is released by this 1.1 s tween's callback, so input stays blocked until the
		// cancel button is off screen.
		iTween.MoveTo(m_go_ResetButtonConfirmCancel, iTween.Hash("y",-0.1f, "time",1.1f, "onComplete", "ResetOver", "onCompleteTarget", this.gameObject ));
		
		PlayerPrefs.SetInt("SKA", 0); PlayerPrefs.SetInt("CA1A", 0); PlayerPrefs.SetInt("CA2A", 0); PlayerPrefs.SetInt("CA3A", 0); PlayerPrefs.SetInt("CI1A", 0); PlayerPrefs.SetInt("CI2A", 0);
		PlayerPrefs.SetInt("CI3A", 0); PlayerPrefs.SetInt("H1A", 0); PlayerPrefs.SetInt("H2A", 0); PlayerPrefs.SetInt("DA1", 0); PlayerPrefs.SetInt("DA2", 0); PlayerPrefs.SetInt("DA3", 0);
		PlayerPrefs.SetInt("DA4", 0); PlayerPrefs.SetInt("PA1", 0); PlayerPrefs.SetInt("PA2", 0); PlayerPrefs.SetInt("PA3", 0); PlayerPrefs.SetInt("PA4", 0); PlayerPrefs.SetInt("CA1", 0);
		PlayerPrefs.SetInt("CA2", 0); PlayerPrefs.SetInt("CA3", 0); PlayerPrefs.SetInt("CA4", 0); PlayerPrefs.SetInt("MA1", 0); PlayerPrefs.SetInt("MA2", 0); PlayerPrefs.SetInt("MA3", 0);
		PlayerPrefs.SetInt("MA4", 0); PlayerPrefs.SetInt("HA1", 0); PlayerPrefs.SetInt("HA2", 0); PlayerPrefs.SetInt("HA3", 0); PlayerPrefs.SetInt("HA4", 0); PlayerPrefs.SetInt("LA1", 0);
		PlayerPrefs.SetInt("LA2", 0); PlayerPrefs.SetInt("LA3", 0); PlayerPrefs.SetInt("LA4", 0); PlayerPrefs.SetInt("FA1", 0); PlayerPrefs.SetInt("FA2", 0); PlayerPrefs.SetInt("FA3", 0);
		PlayerPrefs.SetInt("FA4", 0); PlayerPrefs.SetInt("H3A1", 0); PlayerPrefs.SetInt("H3A2", 0); PlayerPrefs.SetInt("H3A3", 0); PlayerPrefs.SetInt("H3A4", 0); PlayerPrefs.SetInt("TDC", 0);
		PlayerPrefs.SetInt("TPC", 0); PlayerPrefs.SetInt("TCC", 0); PlayerPrefs.SetInt("TMC", 0); PlayerPrefs.SetInt("THC", 0); PlayerPrefs.SetInt("TLC", 0); PlayerPrefs.SetInt("TFC", 0);
		PlayerPrefs.SetInt("H3A1", 0); PlayerPrefs.SetInt("H3A2", 0); PlayerPrefs.SetInt("H3A3", 0); PlayerPrefs.SetInt("H3A4", 0); PlayerPrefs.SetInt("StoryboardSkip", 0);
		PlayerPrefs.SetInt("HowToPlaySkip", 0); PlayerPrefs.SetInt("NewTrophy", 0);	PlayerPrefs.SetInt("HighScore", 0);

		PlayerPrefs.SetInt("DonutTrophy", 0);
		PlayerPrefs.SetInt("PieTrophy", 0);
		PlayerPrefs.SetInt("CakeTrophy", 0);		
		PlayerPrefs.SetInt("HealthTrophy", 0);
		PlayerPrefs.SetInt("PepperTrophy", 0);
		PlayerPrefs.SetInt("LightningTrophy", 0);
		PlayerPrefs.SetInt("FireballTrophy", 0);
		PlayerPrefs.SetInt("HOMETrophy", 0);
		PlayerPrefs.SetInt("SKYTrophy", 0);
		PlayerPrefs.SetInt("CAVE1Trophy", 0);
		PlayerPrefs.SetInt("CAVE2Trophy", 0);
		PlayerPrefs.SetInt("CAVE3Trophy", 0);
		PlayerPrefs.SetInt("CITY1Trophy", 0);
		PlayerPrefs.SetInt("CITY2Trophy", 0);
		PlayerPrefs.SetInt("CITY3Trophy", 0);
		PlayerPrefs.SetInt("HECK1Trophy", 0);
		PlayerPrefs.SetInt("HECK2Trophy", 0);
		
		// On iPhone only, it also hides the Game Center entry, resets achievements and reports a
		// score of 0 to the high score board.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			iTween.MoveTo(m_go_GameCenterMenu, iTween.Hash("y",1.3f, "time",1.3f));
			GameCenterBinding.resetAchievements();
			GameCenterBinding.reportScore(0,"Down_The_HatchHighScoreBoard");
		}
	}
	
	
	/// <summary>
	/// Hides the confirmation, schedules ResetOver after 0.5 s, and reopens the options panel.
	/// OptionsPressed does not check the lock, so it runs while the lock is still held.
	/// </summary>
	public void CancelReset()
	{
		if (quitSelected)
			return;
		
		iTween.MoveTo(m_go_ResetBack, iTween.Hash("z",-3f, "delay",0 ,"time",0));
		iTween.FadeTo(m_go_ResetBack, iTween.Hash("alpha",0, "time",0));

		iTween.MoveTo(m_go_ResetButtonConfirm, iTween.Hash("y",-0.1f, "time",0.5f));
		iTween.MoveTo(m_go_ResetButtonConfirmCancel, iTween.Hash("y",-0.1f, "time",0.5f, "onComplete", "ResetOver", "onCompleteTarget", this.gameObject ));
		OptionsPressed();
	}
	
	
	/// <summary>
	/// Closes the Game Center submenu and returns to options. Both the leaderboard and trophies
	/// tweens call ResetOver; calling it twice has the same effect as once.
	/// </summary>
	public void CancelGCMenu()
	{
		if (quitSelected)
			return;
		
		iTween.MoveTo(m_go_Black, iTween.Hash("z",-3f, "delay",0 ,"time",0));
		iTween.FadeTo(m_go_Black, iTween.Hash("alpha",0, "time",0));
		iTween.MoveTo(m_go_GameCenterOverhead, iTween.Hash("y",1.25f, "time",0.5f));
		iTween.MoveTo(m_go_GameCenterLeaderboard, iTween.Hash("y",1.25f, "time",0.5f, "onComplete", "ResetOver", "onCompleteTarget", this.gameObject ));
		iTween.MoveTo(m_go_GameCenterTrophies, iTween.Hash("y",1.25f, "time",0.5f, "onComplete", "ResetOver", "onCompleteTarget", this.gameObject ));
				
		// Drops the shared close button back from z 20 to 3. OptionsPressed then places it at y
		// 0.1 again for the options panel.
		iTween.MoveTo(m_go_HelpCloseTex, iTween.Hash("z",3f, "time",0));
		OptionsPressed();
	}
	
	
	/// <summary>
	/// Shows the options panel and sets m_bOptionsIsOpen, which HelpClosePressed uses to collapse
	/// it later. The ButtonPress sound plays here, so CancelReset and CancelGCMenu also play it
	/// when they return to options.
	/// </summary>
	public void OptionsPressed()
	{
		if (quitSelected)
			return;
		
		// Stops any tween still running on the news button, such as its 2 s entrance, before
		// sending it below the screen.
		iTween.Stop(m_go_NewsBtnTex);
		
		audioScript.ButtonPress();
		
		m_bOptionsIsOpen = true;
		
		iTween.MoveTo(m_go_TitleOverhead, iTween.Hash("y",1.5f, "time",2f));
		iTween.MoveTo(m_go_OptionsOverheadLogo, iTween.Hash("y",0.84f, "time",0.3f, "easetype", "linear"));
		
		iTween.MoveTo(m_go_NewsBtnTex, iTween.Hash("y",-0.15f,"time",0.5f));
		
		//hide the other buttons as the options show
		iTween.MoveTo(m_go_PlayBtnTex, iTween.Hash("y",1.13f, "time",0.2f, "easetype", "linear"));
		iTween.MoveTo(m_go_OptionBtnTex, iTween.Hash("y",1.13f, "time",0.3f, "easetype", "linear"));
		iTween.MoveTo(m_go_HelpBtnTex, iTween.Hash("y",1.13f, "time",0.4f, "easetype", "linear"));
		iTween.MoveTo(m_go_Trophy, iTween.Hash("y",1.33f, "time",0.5f, "easetype", "linear"));
		
		iTween.MoveTo(m_go_HelpCloseTex, iTween.Hash("y",0.1f, "delay",0.1f));
		
		// Only the toggle matching the current state is raised to y 0.6. The other stays where it
		// was, which is 1.13 after a close or a toggle.
		if(AudioEnabled)
		{
			m_go_AudioOnOffText.text = "Sound On";
			iTween.MoveTo(m_go_AudioOn, iTween.Hash("y",0.6f, "delay",0.1f));
		}
		else
		{
			m_go_AudioOnOffText.text = "Sound Off";
			iTween.MoveTo(m_go_AudioOff, iTween.Hash("y",0.6f, "delay",0.1f));
		}
		
		iTween.MoveTo(m_go_SpeakerImage, iTween.Hash("y",0.5f, "delay",0.1f));
		iTween.MoveTo(m_go_OptionsText, iTween.Hash("y",0f, "delay",0.1f));
		iTween.MoveTo(m_go_ResetButton, iTween.Hash("y",0.25f, "delay",0.1f));
		iTween.MoveTo(m_go_PlayStory, iTween.Hash("y",0.415f, "time",1.2f));	
		
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			iTween.MoveTo(m_go_GameCenterMenu, iTween.Hash("y",0.1f, "time",1.3f));
		}
		
	}
	
	
	/// <summary>
	/// Ignored under the modal lock. Otherwise it mutes effects and music, stores SoundEnabled 0,
	/// and instantly swaps the visible toggle.
	/// </summary>
	public void TurnAudioOff()
	{
		if (quitSelected)
			return;
		
		if(m_bInResetConfirm==true)
			return;
		
        audioScript.AudioOff();
        musicScript.MusicOff();

        AudioEnabled = false;
        PlayerPrefs.SetInt("SoundEnabled", 0);
        m_go_AudioOnOffText.text = "Sound Off";
        iTween.MoveTo(m_go_AudioOff, iTween.Hash("y",0.6f, "time",0));
        iTween.MoveTo(m_go_AudioOn, iTween.Hash("y",1.13f, "time",0));
	}
	
	
	/// <summary>
	/// Mirror of TurnAudioOff. It stores SoundEnabled 1 and shows the "on" toggle.
	/// </summary>
	public void TurnAudioOn()
	{
		if (quitSelected)
			return;
		
		if(m_bInResetConfirm == true)
			return;
		
        audioScript.AudioOn();
		musicScript.MusicEnable();
        AudioEnabled = true;
        PlayerPrefs.SetInt("SoundEnabled", 1);
        m_go_AudioOnOffText.text = "Sound On";
        iTween.MoveTo(m_go_AudioOn, iTween.Hash("y",0.6f, "time",0));
        iTween.MoveTo(m_go_AudioOff, iTween.Hash("y",1.13f, "time",0));	
	}
	
	/// <summary>
	/// Does nothing off iPhone, or when the player is not authenticated with Game Center.
	/// </summary>
	public void GameCenterPressed()
	{
		if (quitSelected)
			return;
		
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(GameCenterBinding.isPlayerAuthenticated())
				GameCenterBinding.showAchievements();
		}
	}
	
	public void GameCenterLBPressed()
	{
		if (quitSelected)
			return;
		
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(GameCenterBinding.isPlayerAuthenticated())
			{
				GameCenterBinding.loadLeaderboardTitles();
				GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);
			}
		}
	}
	
	
	/// <summary>
	/// Opens the news panel and takes the modal lock, which NewsClosePressed releases. The texture
	/// is enabled first because Start and DeactivateNews leave it disabled.
	/// </summary>
	public void NewsPressed()
	{
		if (quitSelected)
			return;
		
		iTween.Stop(m_go_NewsBtnTex);
		audioScript.ButtonPress();
		m_bInResetConfirm = true;
		
		iTween.MoveTo(m_go_NewsBtnTex, iTween.Hash("y",-0.15f,"time",2.25f));
		iTween.MoveTo(m_go_PlayBtnTex, iTween.Hash("y",1.13f, "time",0.1f, "easetype", "linear"));
		iTween.MoveTo(m_go_OptionBtnTex, iTween.Hash("y",1.25f, "time",0.2f, "easetype", "linear"));
		iTween.MoveTo(m_go_HelpBtnTex, iTween.Hash("y",1.33f, "time",0.3f, "easetype", "linear"));
		iTween.MoveTo(m_go_Trophy, iTween.Hash("y",1.33f, "time",1.2f));
		
		m_go_NewsMainScreen.guiTexture.enabled = true;
		iTween.MoveTo(m_go_NewsMainScreen, iTween.Hash("y",0.5f, "time",0.3f, "easeType", "easeOutQuad"));
		iTween.ScaleTo(m_go_NewsMainScreen, iTween.Hash("x",1f, "y",1f, "time",0.3f, "easeType", "easeOutQuad"));
		
		// htmlLinkName is read after this call, so it reflects whatever UpdateLink has set up to
		// that point.
		m_go_NewsLoader.SendMessage("AssignNextNews");
		
		// The END button is scaled up only when a link is known. Its move to y 0.27 below happens
		// either way.
		if(htmlLinkName != string.Empty)
			iTween.ScaleTo(m_go_NewsENDButton, iTween.Hash("x",0.8f, "y",0.16f, "time",0.3f, "easeType", "easeOutQuad"));
			
		iTween.MoveTo(m_go_NewsLeftBtnTex, iTween.Hash("x",0.175f, "time",0.5f));
		iTween.MoveTo(m_go_NewsRightBtnTex, iTween.Hash("x",0.815f, "time",0.5f));
		iTween.MoveTo(m_go_NewsCloseTex, iTween.Hash("y",0.1f, "time",0.5f));
		iTween.MoveTo(m_go_TitleOverhead, iTween.Hash("y",1.5f, "time",2));
		iTween.MoveTo(m_go_NewsENDButton, iTween.Hash("y",0.27f, "time",0.3f, "easeType", "easeOutQuad"));
	}
	
	
	
	/// <summary>
	/// Opens help on page 1. It logs a platform-specific analytics event first.
	/// </summary>
	public void HelpPressed()
	{
		if (quitSelected)
			return;
		
        if(Application.platform == RuntimePlatform.IPhonePlayer) {FlurryBinding.logEvent("(ios) DTH Help Pressed");}
        else if(Application.platform == RuntimePlatform.Android) {FlurryAndroid.logEvent("(droid) DTH Help Pressed");}

		audioScript.ButtonPress();
		m_iHelpMenuPageNumber = 1;
		m_bHelpIsOpen = true;
		
		iTween.Stop(m_go_NewsBtnTex);

		iTween.MoveTo(m_go_TitleOverhead, iTween.Hash("y",1.5f, "time",2));
		
		// Snaps both pages to their starting layout before animating, so help always opens on page
		// 1 whatever state the last close left them in: page 1 shrunk at (0.5, 0.2), page 2 off to
		// the right at full scale. Closing on page 2 shrinks it to zero, and this restores its
		// scale.
		Vector3 helpScreen1Pos = m_go_HelpScreen1.transform.position;
		helpScreen1Pos.x = 0.5f;
		helpScreen1Pos.y = 0.2f;
		m_go_HelpScreen1.transform.position = helpScreen1Pos;
		Vector3 helpScreen1Scale = m_go_HelpScreen1.transform.localScale;
		helpScreen1Scale.x = 0;
		helpScreen1Scale.y = 0;
		m_go_HelpScreen1.transform.localScale = helpScreen1Scale;
		
		Vector3 helpScreen2Pos = m_go_HelpScreen2.transform.position;
		helpScreen2Pos.x = 1.5f;
		helpScreen2Pos.y = 0.5f;
		m_go_HelpScreen2.transform.position = helpScreen2Pos;
		Vector3 helpScreen2Scale = m_go_HelpScreen2.transform.localScale;
		helpScreen2Scale.x = 1;
		helpScreen2Scale.y = 1;
		m_go_HelpScreen2.transform.localScale = helpScreen2Scale;
		
		iTween.MoveTo(m_go_NewsBtnTex, iTween.Hash("y",-0.15f,"time",0.5f));
		
		iTween.MoveTo(m_go_PlayBtnTex, iTween.Hash("y",1.13f, "time",0.2f, "easetype", "linear"));
		iTween.MoveTo(m_go_OptionBtnTex, iTween.Hash("y",1.25f, "time",0.3f, "easetype", "linear"));
		iTween.MoveTo(m_go_HelpBtnTex, iTween.Hash("y",1.33f, "time",0.4f, "easetype", "linear"));	
		iTween.MoveTo(m_go_Trophy, iTween.Hash("y",1.33f, "time",0.5f, "easetype", "linear"));	
		
		iTween.MoveTo(m_go_HelpScreen1, iTween.Hash("y",0.5f, "time",1.2f));
		iTween.ScaleTo(m_go_HelpScreen1, iTween.Hash("x",1f, "y",1f, "time",1f));
		iTween.MoveTo(m_go_HelpRightTex, iTween.Hash("x",0.91f, "time",0.5f));
		
		iTween.MoveTo(m_go_HelpCloseTex, iTween.Hash("y",0.1f, "time",0.5f));
	}
	
	/// <summary>
	/// Asks the loader for the previous item and gives the panel a punch animation. Scale is reset
	/// to 1 after stopping its tweens, so quick repeated presses do not compound the punch.
	/// </summary>
	public void NewsLeftPressed()
	{
		if (quitSelected)
			return;
		
		m_go_NewsLoader.SendMessage("AssignPreviousNews");
		
		audioScript.PageFlip();
		iTween.Stop(m_go_NewsMainScreen);
		m_go_NewsMainScreen.transform.localScale = new Vector3(1, 1, 1f);
		iTween.PunchScale(m_go_NewsMainScreen, iTween.Hash("amount", new Vector3(-0.4f, -0.4f, 1f), "time", 
				0.5f));
		
		
		// When no link is set, the END button is collapsed instantly.
		if(htmlLinkName != string.Empty)
			iTween.ScaleTo(m_go_NewsENDButton, iTween.Hash("x",0.8f, "y",0.16f, "time",0.3f, "easeType", "easeOutQuad"));
		else
			iTween.ScaleTo(m_go_NewsENDButton, iTween.Hash("x",0f, "y",0f, "time",0f));
	}
	
	/// <summary>
	/// Same as NewsLeftPressed but requests the next item.
	/// </summary>
	public void NewsRightPressed()
	{
		if (quitSelected)
			return;
		
		m_go_NewsLoader.SendMessage("AssignNextNews");
		
		audioScript.PageFlip();
		iTween.Stop(m_go_NewsMainScreen);
		m_go_NewsMainScreen.transform.localScale = new Vector3(1, 1, 1f);
		iTween.PunchScale(m_go_NewsMainScreen, iTween.Hash("amount", new Vector3(-0.4f, -0.4f, 1f), "time", 
				0.5f));
		
		if(htmlLinkName != string.Empty)
			iTween.ScaleTo(m_go_NewsENDButton, iTween.Hash("x",0.8f, "y",0.16f, "time",0.3f, "easeType", "easeOutQuad"));
		else
			iTween.ScaleTo(m_go_NewsENDButton, iTween.Hash("x",0f, "y",0f, "time",0f));
		
	}
	
	/// <summary>
	/// The page-flip sound plays even on the last page. With two pages, only the step from 1 to 2
	/// moves anything: page 1 slides left off screen, page 2 slides to the centre, the left arrow
	/// comes in, and the right arrow leaves.
	/// </summary>
	public void HelpRightPressed()
	{
		if (quitSelected)
			return;
		
		audioScript.PageFlip();
		if(m_iHelpMenuPageNumber < m_iMAXhelpPages)
		{
			m_iHelpMenuPageNumber ++;
			iTween.MoveTo(m_go_HelpScreen1, iTween.Hash("x",-0.5f, "time",0.6f));
			iTween.MoveTo(m_go_HelpScreen2, iTween.Hash("x",0.5f, "time",0.6f));
			iTween.MoveTo(m_go_HelpLeftBtnTex, iTween.Hash("x",0.09f, "time",0.5f));
			iTween.MoveTo(m_go_HelpRightTex, iTween.Hash("x",1.1f, "time",0.6f));
		}
	}
	
	/// <summary>
	/// Reverse of HelpRightPressed, with the same sound-always behaviour. It does nothing on page
	/// 1.
	/// </summary>
	public void HelpLeftPressed()
	{
		if (quitSelected)
			return;
		
		audioScript.PageFlip();
		if(m_iHelpMenuPageNumber > 1)
		{
			m_iHelpMenuPageNumber --;
			iTween.MoveTo(m_go_HelpScreen1, iTween.Hash("x",0.5f, "time",0.6f));
			iTween.MoveTo(m_go_HelpScreen2, iTween.Hash("x",1.5f, "time",0.6f));
			iTween.MoveTo(m_go_HelpLeftBtnTex, iTween.Hash("x",-0.14f, "time",0.6f));
			iTween.MoveTo(m_go_HelpRightTex, iTween.Hash("x",0.91f, "time",0.5f));
		}
	}
	
	/// <summary>
	/// Blocked under the modal lock, and before the enable coroutine has fetched audioScript.
	/// </summary>
	public void NomWebLinkClicked()
	{
		if (quitSelected)
			return;
		
		if(m_bInResetConfirm==true)
			return;
		
		if(!audioScript)
			return;
		
		audioScript.ButtonPress();
		Application.OpenURL("http://www.studio.example");
	}
	
	/// <summary>
	/// Opens the link last passed to UpdateLink. With no link, it only prints to the console.
	/// </summary>
	public void ENDButtonPressed()
	{
		if (quitSelected)
			return;
		
		if(!audioScript)
			return;
	
		if(htmlLinkName != string.Empty)
		{
			audioScript.ButtonPress();
			Application.OpenURL(htmlLinkName);
		}
		else
			print("Nothin'");
	}
	
	public void UpdateLink(string linkUpdate)
	{
		htmlLinkName = linkUpdate;
	}
		
	/// <summary>
	/// Closes the news panel, releases the modal lock immediately, and returns the main buttons
	/// with the same staggered delays used elsewhere.
	/// </summary>
	public void NewsClosePressed()
	{
		if (quitSelected)
			return;
		
		audioScript.ButtonExit();

		m_bInResetConfirm = false;
		
		// Both shrink tweens call DeactivateNews after 0.6 s, which disables the panel texture
		// once it has shrunk.
		iTween.ScaleTo(m_go_NewsMainScreen, iTween.Hash("x",0.3f, "y",0f, "time",0.6f, "onComplete", "DeactivateNews", "onCompleteTarget", this.gameObject ));

		iTween.ScaleTo(m_go_NewsENDButton, iTween.Hash("x",0.25f, "y",0f, "time",0.6f, "onComplete", "DeactivateNews", "onCompleteTarget", this.gameObject ));
		iTween.MoveTo(m_go_NewsMainScreen, iTween.Hash("y",-0.175f, "time",0.6f));
		iTween.MoveTo(m_go_NewsLeftBtnTex, iTween.Hash("x",-0.14f, "time",0.6f));
		iTween.MoveTo(m_go_NewsRightBtnTex, iTween.Hash("x",1.1f, "time",0.6f));
		iTween.MoveTo(m_go_NewsCloseTex, iTween.Hash("y",1.07f, "time",0.6f));
		iTween.MoveTo(m_go_NewsENDButton, iTween.Hash("y",-0.2f, "time",0.2f));
		iTween.MoveTo(m_go_PlayBtnTex, iTween.Hash("y",0.545f, "delay",0.1f));
		iTween.MoveTo(m_go_OptionBtnTex, iTween.Hash("y",0.39f, "delay",0.3f));
		iTween.MoveTo(m_go_HelpBtnTex, iTween.Hash("y",0.243f, "delay",0.5f));		
		iTween.MoveTo(m_go_Trophy, iTween.Hash("y",0.0965f, "delay",0.7f));	
		iTween.MoveTo(m_go_NewsBtnTex, iTween.Hash("y",0.08f, "time",2, "delay",0.9f));
		iTween.MoveTo(m_go_TitleOverhead, iTween.Hash("y",0.805f, "time",2));
	}
	
	
	
	public void DeactivateNews()
	{
		m_go_NewsMainScreen.guiTexture.enabled = false;
	}
	
	
	

	/// <summary>
	/// Closes whichever overlay is up. When the Game Center submenu is open, it is closed first.
	/// The lock is still held until ResetOver fires 0.5 s later, so the method returns at the next
	/// check, and the net effect is a return to options. Otherwise, help is collapsed if it is
	/// open, or else options are, and the main buttons are brought back in either case.
	/// </summary>
	public void HelpClosePressed()
	{
		if (quitSelected)
			return;
		
		if(m_bGCIsOpen==true)
		{
			CancelGCMenu();
			m_bGCIsOpen = false;
		}
		
		if(m_bInResetConfirm==true)
        {
        	return;
		}
        else
        {
			audioScript.ButtonExit();
		}
		
		if (m_bHelpIsOpen == true)
		{
			iTween.Stop(m_go_NewsBtnTex);
			iTween.MoveTo(m_go_TitleOverhead, iTween.Hash("y",0.805f, "time",1));
			m_bHelpIsOpen = false;
			
			iTween.MoveTo(m_go_HelpLeftBtnTex, iTween.Hash("x",-0.14f, "time",0.6f));
			iTween.MoveTo(m_go_HelpRightTex, iTween.Hash("x",1.1f, "time",0.6f));
			iTween.MoveTo(m_go_HelpCloseTex, iTween.Hash("y",1.07f, "time",0.6f));

			// Only the page currently showing is shrunk. HelpPressed restores both pages next
			// time.
			if(m_iHelpMenuPageNumber == 1)
			{
				iTween.ScaleTo(m_go_HelpScreen1, iTween.Hash("x",0f, "y",0f, "time",0.6f));
				iTween.MoveTo(m_go_HelpScreen1, iTween.Hash("y",0.2f, "time",0.6f));
			}
			
			else if (m_iHelpMenuPageNumber == 2)
			{
				iTween.ScaleTo(m_go_HelpScreen2, iTween.Hash("x",0f, "y",0f, "time",0.6f));
				iTween.MoveTo(m_go_HelpScreen2, iTween.Hash("y",0.2f, "time",0.6f));
			}
		}
		
		else if (m_bOptionsIsOpen == true)
		{
			iTween.MoveTo(m_go_OptionsOverheadLogo, iTween.Hash("y",1.5f, "time",1));
			iTween.MoveTo(m_go_TitleOverhead, iTween.Hash("y",0.805f, "time",1));
			iTween.MoveTo(m_go_HelpCloseTex, iTween.Hash("y",1.13f, "time",0.6f));
			
			iTween.MoveTo(m_go_AudioOn, iTween.Hash("y",1.13f, "time",0.6f));
			iTween.MoveTo(m_go_AudioOff, iTween.Hash("y",1.13f, "time",0.6f));
			iTween.MoveTo(m_go_SpeakerImage, iTween.Hash("y",1.13f, "time",0.3f));
			
			iTween.MoveTo(m_go_OptionsText, iTween.Hash("y",0.9f, "time",0.6f));
			iTween.MoveTo(m_go_PlayStory, iTween.Hash("y",1.12f, "time",0.6f));
			iTween.MoveTo(m_go_ResetButton, iTween.Hash("y",1.12f, "time",0.6f));
			
			
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				iTween.MoveTo(m_go_GameCenterMenu, iTween.Hash("y",1.3f, "time",0.6f));
			}
	
			m_bOptionsIsOpen = false;
		}
		
		// These run even when neither help nor options was open, re-tweening the main buttons to
		// their resting positions.
		iTween.MoveTo(m_go_PlayBtnTex, iTween.Hash("y",0.545f, "delay",0.1f));
		iTween.MoveTo(m_go_OptionBtnTex, iTween.Hash("y",0.39f, "delay",0.3f));
		iTween.MoveTo(m_go_HelpBtnTex, iTween.Hash("y",0.243f, "delay",0.5f));			
		iTween.MoveTo(m_go_Trophy, iTween.Hash("y",0.0965f, "delay",0.7f));	
		iTween.MoveTo(m_go_NewsBtnTex, iTween.Hash("y",0.08f, "time",2, "delay",0.9f));
	}

	public new void Main () 
	{
	}
}
