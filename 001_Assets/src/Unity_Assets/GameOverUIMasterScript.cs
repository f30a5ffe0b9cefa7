/*
 * Runs the game-over screen: score labels, a beat-high-score banner, the end sprite and a pulsing
 * trophy shine, plus three coroutines that fade a black overlay and load the replay, trophy room
 * or main menu scene. Those coroutines do nothing while quitSelected or m_bMenuPaused is set;
 * Update clears the pause after a timed wait and moves the posting spinner and text to z = -5.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GameOverUIMasterScript : MonoBehaviour {
	
	public GameObject m_go_BlackBack;
	public GameObject m_go_GameTroller;
    public GameMainController_OnCamera camScript;

    // UI Objects
    public GameObject m_go_AgainBtnTex;
	public GameObject m_go_MainMenuBtnTex;
	public GUITexture m_go_TrophyBtnTex;
	public GameObject m_go_TrophyShineTex;
	public GameObject m_go_TrophyTextHelper;
	public GUITexture m_go_StinkyEndSprites;
	public GameObject m_go_SpriteAnimHelper;
	public GUIText m_go_LastScoreText;
	public GUIText m_go_BestScoreText;
	public GUIText m_go_BeatHighScoreText;
	public GameObject m_go_BeatHighScoreHolder;
	public GameObject m_go_PostingSpinner;
	public GUIText m_go_PostingText;
	public Texture2D[] m_aEndgameStinkyTextures;

	private bool m_bMenuPaused;
	private float m_fPreviousTime;
	private float m_fTimeTillUnpause;
	private GameObject m_loadedSpinnerObject;
	private bool m_bShouldCountDownTimer;

    public bool quitSelected = false;
	
	// Use this for initialization
	void Start () {
        camScript = (GameMainController_OnCamera)Camera.main.GetComponent("GameMainController_OnCamera");
	}
	
	public virtual void HandleGameOver () {
	}

    void Update() {
        // Time accrues only while both flags are set; on reaching m_fTimeTillUnpause the counter
        // resets to 0 and both flags clear, so this block runs once per pause.
        if (m_bMenuPaused == true && m_bShouldCountDownTimer == true) {
            m_fPreviousTime += Time.deltaTime;
            if (m_fPreviousTime >= m_fTimeTillUnpause) {
                m_fPreviousTime = 0;
                m_bMenuPaused = false;
                m_bShouldCountDownTimer = false;
                iTween.MoveTo(m_go_PostingSpinner, iTween.Hash("z", -5, "delay", 0, "time", 0));
                Vector3 pos = m_go_PostingText.transform.position;
                pos.z = -5;
                m_go_PostingText.transform.position = pos;
            }
        }
    }
	
	public virtual IEnumerator PlayAgainPressed () {
        // Either guard ends the coroutine before the fade, so a press while quitting or paused is
        // ignored.
        if (quitSelected == true)
            yield break;

        if (m_bMenuPaused == true) {
			yield break;
		}
		m_go_BlackBack.active = true;
		// The fade lasts 0.5 s and the wait matches it, so the scene switches once the overlay is
		// fully black.
		iTween.FadeTo(m_go_BlackBack, iTween.Hash("alpha", 1, "time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("StinkyMain");
	}
	
	public virtual IEnumerator TrophyPressed () {
        if (quitSelected == true)
            yield break;

        if (m_bMenuPaused == true) {
			yield break;
		}
		m_go_BlackBack.active = true;
		iTween.FadeTo(m_go_BlackBack, iTween.Hash("alpha", 1, "time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("StinkyTrophyRoom");
	}
	
	public virtual IEnumerator MainMenuPressed () {
        if (quitSelected == true)
            yield break;

        if (m_bMenuPaused == true) {
			yield break;
		}
		m_go_BlackBack.active = true;
		// Unlike the other two, this fades to alpha 0.5 with time 0, so the overlay jumps to half
		// opacity and the 0.5 s wait follows before loading.
		iTween.FadeTo(m_go_BlackBack, iTween.Hash("alpha", 0.5f, "time", 0));
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("StinkyMainMenu");
	}

	public virtual void SetLastScoreText (int LastScore) {
		// The n0 format adds group separators and no decimals, e.g. 12345 becomes 12,345 in an
		// English culture.
		m_go_LastScoreText.text = "Last Score: " + LastScore.ToString("n0");
	}

    public virtual void SetHighScoreText(int HighScore) {
        m_go_BestScoreText.text = "High Score: " + HighScore.ToString("n0");
    }

    /// <summary>
    /// The text appears at once; after 1.5 s the holder is reset to scale 1 and punched for 2 s,
    /// then ScaleDownBeatScore shrinks it to zero.
    /// </summary>
    public virtual IEnumerator DisplayBeatPreviousScore (string BeatPreviousScoreText) {
		m_go_BeatHighScoreText.text = BeatPreviousScoreText;
		yield return new WaitForSeconds(1.5f);
		m_go_BeatHighScoreHolder.transform.localScale = new Vector3(1, 1, 1);
		iTween.PunchScale(m_go_BeatHighScoreHolder, iTween.Hash("amount", new Vector3(1, 1, 1), "time", 2, "oncomplete", "ScaleDownBeatScore", "onCompleteTarget", gameObject));
	}

	public virtual void UpdateStinkySprites (int m_iActiveGroup) {
		// Check to see if we should add flash to trophy button
		if (PlayerPrefs.GetInt("NewTrophy") == 1) {
			iTween.ScaleTo(m_go_TrophyShineTex, iTween.Hash("x", 2, "y", 1.6f, "time", 2.0f, "onComplete", "TrophyShineDn", "onCompleteTarget", gameObject, "easetype", "easeInQuad"));
			iTween.MoveTo(m_go_TrophyTextHelper, iTween.Hash("x", 0.38f, "delay", 1.5f, "time", 0.6f));
		}
		iTween.MoveTo(m_go_SpriteAnimHelper, iTween.Hash("y", 0, "delay", 1.0f, "time", 2, "easetype", "bounce"));
		// Group 0 keeps the current texture; group n uses m_aEndgameStinkyTextures[n - 1], e.g.
		// group 1 takes index 0.
		if (m_iActiveGroup == 0) {
			return;
		}
		m_go_StinkyEndSprites.texture = m_aEndgameStinkyTextures[m_iActiveGroup - 1];
	}

	/// <summary>
	/// Paired with TrophyShineDn, each names the other as its completion callback, so the shine
	/// keeps pulsing between 2 x 1.6 and 1.5 x 1.1.
	/// </summary>
	public virtual void TrophyShineUp () {
		iTween.ScaleTo(m_go_TrophyShineTex, iTween.Hash("x", 2, "y", 1.6f, "time", 0.5f, "onComplete", "TrophyShineDn", "onCompleteTarget", gameObject, "easetype", "easeInOutQuad"));
	}

	public virtual void TrophyShineDn () {
		iTween.ScaleTo(m_go_TrophyShineTex, iTween.Hash("x", 1.5f, "y", 1.1f, "time", 0.5f, "onComplete", "TrophyShineUp", "onCompleteTarget", gameObject, "easetype", "easeInOutQuad"));
	}

	public virtual void ScaleDownBeatScore () {
		iTween.ScaleTo(m_go_BeatHighScoreHolder, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f));
	}
	
}
