/*
 * Runs the accelerometer calibration screen: StartCalibration launches a coroutine that freezes
 * the player and starts the countdown's calibration phase, then a chain of iTween oncomplete
 * callbacks (TextSwap1 through FinishCalibration and RestoreText) animates the prompt text and
 * calls CalibrateAccelerometer partway through. While detectReverse is set, Update watches the
 * accelerometer; a positive z reading interrupts the chain with a warning, and holding a
 * non-positive reading for over 0.4 seconds restarts calibration. m_bFromPaused skips the
 * countdown, the player freeze and the final release, and quitSelected blocks any start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CalibrationMasterScript : MonoBehaviour {

	public bool				m_bInCalibration;
	public bool				m_bFromPaused;
	public GameObject		m_goCalibTextHelper;
	public GameObject		m_goCalibImageHelper;
	public GUIText			m_goCalibText;
	public GameObject		m_goStartCountdown;
	public GameObject		m_goStinky;
	private StartGameCountdownScript CountdownScript;
	private PlayerMoveScript StinkyMoveScript;
    /// <summary>
    /// Set from 0.1 s after calibration starts until TextSwap3 samples the accelerometer; Update
    /// reacts to flips only in that window.
    /// </summary>
    private bool detectReverse = false;
    /// <summary>
    /// isFlipped records that the warning is showing; pointInTime counts continuous seconds of
    /// non-positive z since then, and flipWaiter marks that it passed 0.4 s.
    /// </summary>
    private bool isFlipped = false;
    private bool flipWaiter = false;
    private float pointInTime = 0.0f;
    public bool quitSelected = false;

    // Use this for initialization
	void Start () {
		CountdownScript = (StartGameCountdownScript)m_goStartCountdown.GetComponent("StartGameCountdownScript");
		StinkyMoveScript = (PlayerMoveScript)m_goStinky.GetComponent("PlayerMoveScript");
	}
	
	// Update is called once per frame
	void Update () {
        if (detectReverse == true) {
            if (Input.acceleration.z > 0) {
                pointInTime = 0;
                flipWaiter = false;
                if (isFlipped == false) {
                    // Stopping every tween on the text helper also drops its pending oncomplete
                    // callback, so the TextSwap chain halts here.
                    iTween.Stop(m_goCalibTextHelper);
                    Vector3 pos = m_goCalibTextHelper.transform.position;
                    pos.y = 0.8f;
                    m_goCalibTextHelper.transform.position = pos;
                    m_goCalibTextHelper.transform.localScale = new Vector3(0.8f, 0.5f, 1.0f);
                    iTween.PunchScale(m_goCalibTextHelper, iTween.Hash("x", 0.05f, "y", 0.05f, "time", 0.35f));
                    m_goCalibText.text = "Keep your device\nmore face up";
                    isFlipped = true;
                    // Clearing the flag lets StartCalibration run again once the device is turned
                    // back.
                    m_bInCalibration = false;
                    iTween.MoveTo(m_goCalibImageHelper, iTween.Hash("y", 0.075f, "time", 1f));
                    iTween.Stop(m_goStinky);
                    iTween.MoveBy(m_goStinky, iTween.Hash("x", 0, "y", 0, "time", 1f));
                }
            }
            else if (isFlipped == true) {
                pointInTime += Time.deltaTime;
                // Example at 60 frames per second: about 25 consecutive frames (roughly 0.42 s)
                // push pointInTime past 0.4; a single positive-z frame resets it to zero.
                if (pointInTime > 0.4f) {
                    flipWaiter = true;
                }
                if (flipWaiter == true) {
                    iTween.Stop(m_goCalibTextHelper);
                    m_goCalibTextHelper.transform.localScale = new Vector3(0.8f, 0.5f, 1.0f);
                    iTween.PunchScale(m_goCalibTextHelper, iTween.Hash("x", 0.05f, "y", 0.05f, "time", 0.35f));
                    m_goCalibText.text = "Great! Now keep\nyour device still!";
                    isFlipped = false;
                    iTween.MoveTo(m_goCalibImageHelper, iTween.Hash("y", -0.75f, "time", 1f));
                    iTween.Stop(m_goStinky);
                    StartCalibration();
                }
            }
        }
	}
	
	public void AllDone() {
		Destroy(gameObject);
	}
	
	public void StartCalibration() {
        if (quitSelected == true)
            return;

		// Guards against a second coroutine while one is in progress.
		if (m_bInCalibration == false) {
			m_bInCalibration = true;
			StartCoroutine(CalibrateThisThing());
		}
	}
	
	IEnumerator CalibrateThisThing() {
		if (m_bFromPaused == false) {
			CountdownScript.CalibrationStarted();
			StinkyMoveScript.FreezePlayer(true);
			iTween.MoveTo(m_goStinky, iTween.Hash("x", 0.5f, "z", 0, "time", 4.9f, "easetype", "Linear"));
		}
		iTween.MoveTo(m_goCalibTextHelper, iTween.Hash("y", 0.8f, "time", 0.5f, "oncomplete", "TextSwap1", "onCompleteTarget", gameObject));
		yield return new WaitForSeconds(0.1f);
        detectReverse = true;
	}

	void TextSwap1() {
		iTween.ScaleTo(m_goCalibTextHelper, iTween.Hash("x", 0.8f, "y", 0.5f, "time", 1.5f, "oncomplete", "TextSwap2", "onCompleteTarget", gameObject));
	}

	void TextSwap2() {
		m_goCalibText.text = "Steady!";
		iTween.PunchScale(m_goCalibTextHelper, iTween.Hash("x", 0.8f, "y", 0.5f, "time", 1.0f, "oncomplete", "TextSwap3", "onCompleteTarget", gameObject));
	}

	void TextSwap3() {
        // Flip detection stops just before the sample is taken, so a later flip no longer restarts
        // the sequence.
        detectReverse = false;
        m_goCalibText.text = "Almost done!";
		StinkyMoveScript.CalibrateAccelerometer();
		iTween.PunchScale(m_goCalibTextHelper, iTween.Hash("x", 0.8f, "y", 0.5f, "time", 1.0f, "oncomplete", "TextSwap4", "onCompleteTarget", gameObject));
	}
	
	void TextSwap4() {
		m_goCalibText.text = "Calibrated!";
		iTween.PunchScale(m_goCalibTextHelper, iTween.Hash("x", 0.8f, "y", 0.5f, "time", 1.0f, "oncomplete", "FinishCalibration", "onCompleteTarget", gameObject));
	}
	
	void FinishCalibration() {
		if (m_bFromPaused == false) {
			CountdownScript.CalibrationComplete();
			StinkyMoveScript.FreezePlayer(false);
			iTween.MoveTo(m_goCalibTextHelper, iTween.Hash("y", 1.2f, "time", 0, "oncomplete", "RestoreText", "onCompleteTarget", gameObject));
			m_bInCalibration = false;
		}
	}
	
	void RestoreText() {
		m_goCalibText.text = "Keep your device\nstill";
	}

}
