/*
 * Runs the pre-game countdown by dropping this object 1.3 units with iTween, then letting each
 * tween's completion callback update the number, snap the object back to y 1.3 and raise
 * m_bFrameBump, so that the next Update starts the next drop. StartCountdown arms the sequence and
 * starts a looping scale pulse on CalibrationManager, and StartCountdownAgain shows the first
 * number. A calibration flag makes Update, StartCountdown and StartCountdownAgain return early,
 * and ResetCountdown restores the saved start value. When the count ends, the game controller is
 * told, the start screen objects are destroyed, and this object destroys itself two seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartGameCountdownScript : MonoBehaviour {
	
	/// <summary>
	/// Number of drop tweens completed in the current run. The number shown is m_fBaseCountdownVal
	/// minus this counter.
	/// </summary>
	public int m_fCurrentCounter;
	public int m_fBaseCountdownVal;
	/// <summary>
	/// Copy of the start value taken in StartCountdown. ResetCountdown uses it to restore
	/// m_fBaseCountdownVal.
	/// </summary>
	public int m_fBaseCountdownValSaved;
	public GUIText countdownText; 
	public GameObject MainGameCtrlr;
	
	
	/// <summary>
	/// Set by UpdateCountdownFromTween and cleared by Update. It makes each tween completion start
	/// exactly one new drop on the following frame.
	/// </summary>
	private bool m_bFrameBump = false;
	/// <summary>
	/// Once set, the next drop Update starts ends in CountdownCompleteFromTween instead of
	/// UpdateCountdownFromTween.
	/// </summary>
	private bool m_bComplete = false;
	private bool m_bInCalibration = false;
	/// <summary>
	/// Makes the first StartCountdown call play no tick. Later calls do play one.
	/// </summary>
	private bool m_bStartCheck = true;
	private bool m_bIcanCalibrate = true;
	/// <summary>
	/// Makes the music silencing in StartCountdownAgain happen only once, because nothing sets this
	/// back to true.
	/// </summary>
	private bool m_bShouldSilence = true;
	
	private bool m_bCountdownStarted = false;
	private int m_iFadeInTime = 2;
	
	public GameObject BackgroundPlane;
	public GameObject SilhouettePlane;
	public GameObject CalibrationManager;
	public GameObject RecalibrateButton;
	public GameObject CalibTextContainer;
	public GameObject StartBackdrop;
	public Color backdropStart = Color.black;
	public Color backdropEnd = Color.gray;
	
	private SilhouetteStartScript SilScript;
	private CalibrationMasterScript CalScript;
	
	public float countdownSpeed = 1.2f;
	
	public GameObject AudManager;

    public AudioManager AudioScpt;
	public bool m_bAudioEnabled = false;
	
	public GameObject m_go_MusicManager;
	private InGameMusicManager MusicScpt;

    // Use this for initialization
    public virtual void Start()
    {
        // With no saved value the default of 0 applies, so music silencing stays off until
        // SoundEnabled is saved as nonzero.
        m_bAudioEnabled = (PlayerPrefs.GetInt("SoundEnabled", 0) != 0);

        MusicScpt = m_go_MusicManager.GetComponent<InGameMusicManager>();

        AudioScpt = AudManager.GetComponent<AudioManager>();

        SilScript = SilhouettePlane.GetComponent<SilhouetteStartScript>();
        CalScript = CalibrationManager.GetComponent<CalibrationMasterScript>();

        BackgroundPlane.active = true;
        iTween.FadeTo(BackgroundPlane, new Hashtable { { "alpha", 1 }, { "delay", 0 }, { "time", 0 }});
    }

    public virtual void ShowSilhouette() {
	}

    /// <summary>
    /// When called during calibration, this slides the calibration panel and recalibrate button
    /// down and hides the silhouette. Otherwise it shows the button and silhouette. In both cases
    /// the counter and flags are cleared, and this object is put back at y 1.2 with no running
    /// tween.
    /// </summary>
    public virtual void ResetCountdown(bool fromCalib)
    {
        m_bIcanCalibrate = true;
        
        m_bCountdownStarted = false;
        m_bFrameBump = false;
        m_bComplete = false;
        m_fCurrentCounter = 0;
        m_fBaseCountdownVal = m_fBaseCountdownValSaved;
        
        iTween.Stop(BackgroundPlane);
        iTween.Stop(SilhouettePlane);
        
        iTween.Stop(this.gameObject);
        iTween.MoveTo(this.gameObject, new Hashtable { { "y", 1.2f }, { "time", 0 }});
 
        iTween.FadeTo(BackgroundPlane, new Hashtable{{"alpha",1}, {"time",0}});
        
        if(m_bInCalibration) {
            iTween.Stop(CalibrationManager);
            iTween.MoveTo(CalibrationManager, new Hashtable{{"y",-0.2f}, {"time",0.5f}});
            iTween.FadeTo(SilhouettePlane, new Hashtable{{"alpha",0}, {"delay",0}, {"time", 0.5f}});
            iTween.MoveTo(RecalibrateButton, new Hashtable{{"y",-0.1f}, {"time",1.0f}});
        }else {
            iTween.FadeTo(RecalibrateButton, new Hashtable{{"alpha",1}, {"delay",0}, {"time", 0}});
            iTween.MoveTo(RecalibrateButton, new Hashtable{{"y", 0.12f}, {"time",1.0f}});
            iTween.FadeTo(SilhouettePlane, new Hashtable{{"alpha",1}, {"delay",0}, {"time", .20f}});
        }
        
        if(fromCalib){
            SilScript.CheckTrigger();
        }
        
    }
	
	/// <summary>
	/// This only arms the countdown. Nothing is displayed or dropped until StartCountdownAgain is
	/// called.
	/// </summary>
	public virtual void StartCountdown(float baseCountdownVal) {
        if (m_bInCalibration) return;
        m_bCountdownStarted = true;
        m_fBaseCountdownVal = (int)baseCountdownVal;
        m_fBaseCountdownValSaved = (int)baseCountdownVal;

        iTween.MoveTo(CalibrationManager, new Hashtable { { "y", 0.2f }, { "time", 0.5f } });

        PulseCalibrateUp();

        if (m_bStartCheck)
        {
            m_bStartCheck = false;
        }
        else
        {
            AudioScpt.PlayCountdownTick();
        }
   }
	
	/// <summary>
	/// Snaps the silhouette and background to full alpha, then starts the first drop whose
	/// completion calls UpdateCountdownFromTween. Both planes and the button fade to 0.75 after a
	/// 0.4 s delay.
	/// </summary>
	public virtual void StartCountdownAgain() {
        if (m_bInCalibration) return;
        if (m_bAudioEnabled == true && m_bShouldSilence == true) {
		
			m_bShouldSilence = false;
			
			MusicScpt.CountdownSilence();
		}
		
		AudioScpt.PlayCountdownTick();
		
        iTween.Stop(BackgroundPlane);
        iTween.Stop(SilhouettePlane);

        iTween.FadeTo(SilhouettePlane, new Hashtable { { "alpha", 1 }, { "time", 0 } });

        iTween.FadeTo(BackgroundPlane, new Hashtable {{"alpha",1}, {"time",0}});

        m_bCountdownStarted = true;
        countdownText.text = m_fBaseCountdownVal.ToString("n0");
        iTween.MoveBy(this.gameObject, new Hashtable { { "y", -1.3f }, { "time", countdownSpeed }, { "easetype", "easeInSine" }, { "oncomplete", "UpdateCountdownFromTween" } });
  
        iTween.FadeTo(SilhouettePlane, new Hashtable{{"alpha",.75}, {"delay",.4f}, {"time", countdownSpeed}});

        iTween.FadeTo(BackgroundPlane, new Hashtable{{"alpha",.75},{"delay",.4f}, {"time",countdownSpeed}});

        iTween.FadeTo(RecalibrateButton, new Hashtable { { "alpha", .75 }, { "delay", .4f }, { "time", countdownSpeed } });
        iTween.MoveTo(RecalibrateButton, new Hashtable { { "y", 0.12f }, { "time", 0.5f } });
    }
	
	/// <summary>
	/// PulseCalibrateUp and PulseCalibrateDn name each other as oncomplete with this object as the
	/// callback target, so the scale pulse repeats until iTween.Stop is called on
	/// CalibrationManager.
	/// </summary>
	public virtual void PulseCalibrateUp() {
        AudioScpt.PlayStartButton();
        iTween.ScaleTo(CalibrationManager, new Hashtable { { "x", 1.25f }, { "y", 1.25f }, { "time", 0.75f }, { "oncomplete", "PulseCalibrateDn" }, { "onCompleteTarget", this.gameObject }, { "easetype", "easeInOutQuad" } });
	}
	
	public virtual void PulseCalibrateDn() {
        iTween.ScaleTo(CalibrationManager, new Hashtable { { "x", 1.0f }, { "y", 1.0f }, { "time", 0.5f }, { "oncomplete", "PulseCalibrateUp" }, { "onCompleteTarget", this.gameObject }, { "easetype", "easeInOutQuad" } });
    }
	
	
	
	
	// Update is called once per frame
	public virtual void Update() {
        if (m_bInCalibration) return;
        if (!m_bCountdownStarted) return;
        // While the drop tween is still running, the bump flag is false and nothing happens here.
        if (m_bFrameBump == true) {
			
			m_bFrameBump = false;
			
			// This is the final drop: the planes fade out fully, and CountdownCompleteFromTween
			// ends the sequence.
			if(m_bComplete == true) {
                
                iTween.MoveBy(this.gameObject, new Hashtable { { "y", -1.3f }, { "time", countdownSpeed }, { "easetype", "easeInSine" }, { "oncomplete", "CountdownCompleteFromTween" } });
                
                iTween.FadeTo(SilhouettePlane, new Hashtable{{"alpha",0}, {"delay",0}, {"time", countdownSpeed}});
                iTween.FadeTo(BackgroundPlane, new Hashtable{{"alpha",0}, {"delay",0}, {"time", countdownSpeed}});
			}else {
                iTween.MoveBy(this.gameObject, new Hashtable { { "y", -1.3f }, { "time", countdownSpeed }, { "easetype", "easeInSine" }, { "oncomplete", "UpdateCountdownFromTween" } });
                iTween.FadeTo(SilhouettePlane, new Hashtable { { "alpha", .5 }, { "delay", 0 }, { "time", countdownSpeed } });
                iTween.FadeTo(BackgroundPlane, new Hashtable { { "alpha", .5 }, { "delay", 0 }, { "time", countdownSpeed } });
				
                iTween.FadeTo(RecalibrateButton, new Hashtable { { "alpha", 0 }, { "delay", 0 }, { "time", countdownSpeed } });
            }
		
		}	
	}
	
	/// <summary>
	/// Trace with a start value of 3. The first completion gives counter 1 and downCount 2, so "2"
	/// is shown. The second gives downCount 1, so "1" is shown, m_bComplete is set and the button
	/// is hidden. The next drop then ends the count. The "GO!" branch is reached only when the
	/// start value is 1.
	/// </summary>
	public virtual void UpdateCountdownFromTween() {
        m_fCurrentCounter++;
        int downCount = m_fBaseCountdownVal - m_fCurrentCounter;

        if (downCount == 0) {
                countdownText.text = "GO!";

                // Each branch stops any tween on this object and snaps it back to y 1.3 before the
                // next drop begins.
                iTween.Stop(this.gameObject);
                Vector3 pos = this.gameObject.transform.position;
                pos.y = 1.3f;
                this.gameObject.transform.position = pos;
                m_bFrameBump = true;
                m_bComplete = true;
			AudioScpt.PlayCountdownTick();
        }else if (downCount == 1) {
            countdownText.text = downCount.ToString("n0");
			
			iTween.Stop(this.gameObject);
            Vector3 pos = this.gameObject.transform.position;
            pos.y = 1.3f;
            this.gameObject.transform.position = pos;
            m_bFrameBump = true;
			m_bComplete = true;
			// Is set back to true only by ResetCountdown.
			m_bIcanCalibrate = false;
			
			iTween.MoveTo(RecalibrateButton, new Hashtable{{"y",-0.1f}, {"time",0}});
			AudioScpt.PlayCountdownTick();
			
			
     	 	
        }else {
            iTween.Stop(this.gameObject);
            Vector3 pos = this.gameObject.transform.position;
            pos.y = 1.3f;
            this.gameObject.transform.position = pos;

            countdownText.text = downCount.ToString("n0");
            m_bFrameBump = true;
			AudioScpt.PlayCountdownTick();
        }
    }
	
	public virtual void CountdownCompleteFromTween() {
		
		// Deactivating both planes ends the dim overlay. ResetCountdown can still address them if
		// a new run is started.
		SilhouettePlane.active = false;
		BackgroundPlane.active = false;
		
		m_bComplete = false;
		m_fCurrentCounter = 0;
		countdownText.text = m_fBaseCountdownVal.ToString("n0");
		
        Vector3 pos = this.gameObject.transform.position;
        pos.y = 1.3f;
        this.gameObject.transform.position = pos;
		
        GroupManagerScript GroupScript = MainGameCtrlr.GetComponent<GroupManagerScript>();
        // Passes the end of the countdown to GroupManagerScript on the main game controller.
        GroupScript.GameStartCountdownComplete();
        
        StartCoroutine(LastGO());
    }
    public virtual IEnumerator LastGO() {
        // Restoring the normal time scale means the drop below and the two-second wait run at real
        // time.
        Time.timeScale = 1;
        AudioScpt.PlayCountdownTick();
        countdownText.text = "EAT!";
        iTween.Stop(this.gameObject);
        Vector3 pos = this.gameObject.transform.position;
        pos.y = 1.3f;
        this.gameObject.transform.position = pos;

        iTween.MoveBy(this.gameObject, new Hashtable { { "y", -1.3f }, { "time", 1.2f }, { "easetype", "easeInSine" }, { "oncomplete", "GoComplete" } });

        // Stopping CalibrationManager ends the pulse loop. RecalibrateButton's tweens are stopped
        // before the button is destroyed.
        iTween.Stop(CalibrationManager);
        iTween.Stop(RecalibrateButton);
        CalScript.AllDone();
        Destroy(RecalibrateButton);
        Destroy(CalibTextContainer);

        Destroy(StartBackdrop);

        // GoComplete hides this object when the 1.2 s drop finishes. It is destroyed after this
        // wait.
        yield return new WaitForSeconds(2);
        Destroy(this.gameObject);
    }
	public virtual void GoComplete() {
        this.gameObject.active = false;
    }
	
	/// <summary>
	/// Setting the flag first makes ResetCountdown take its calibration branch, and blocks Update
	/// and both start methods until CalibrationComplete.
	/// </summary>
	public virtual void CalibrationStarted() {
        m_bInCalibration = true;
        ResetCountdown(true);
    }
	public virtual void CalibrationComplete() {
        m_bInCalibration = false;
        ResetCountdown(true);
        // ResetCountdown's non-calibration branch fades the silhouette, but the plane may have
        // been deactivated by CountdownCompleteFromTween. It is reactivated here before its own
        // fade.
        SilhouettePlane.active = true;
        iTween.FadeTo(SilhouettePlane, new Hashtable { { "alpha", 1 }, { "delay", 0 }, { "time", 0.5f } });
        iTween.Stop(CalibrationManager);
    }
	
	public virtual void Main() {
        // Looks up the audio and music managers by object name, replacing any references set in
        // the inspector.
        AudManager = GameObject.Find("AudioManager");
        m_go_MusicManager = GameObject.Find("AudioMusicManager");
	}
}
