/*
 * Plays a timed how-to-play sequence of sliding text and sprites with sounds, then hands control
 * to the game controller and destroys itself. Each stage method starts a 0-to-0 iTween ValueTo on
 * this object whose onComplete names the next stage, so the tween's time is the pause before the
 * next step. The stages run as one chain from MoveToHealth to enableGame. Start reads a
 * PlayerPrefs flag so the first run must watch the whole sequence, while later runs show a skip
 * hint and let a click or touch in Update jump straight to enableGame.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class HowToPlayScript : MonoBehaviour {
	public GameObject m_goBaddies;
	public GameObject m_goGoodies;
	public GameObject m_goHowToTextContainer;
	public GUIText m_goHowToTextObject;
	public GameObject m_goGameController;
	public GameObject m_goSkipContainer;
	public GameObject m_goAnimation;
	private string m_sTextToDisplay = string.Empty;
	private int m_currentStage;
	private bool m_bGameCanStart;
	/// <summary>
	/// True unless Start finds this is the first run; it gates both the skip hint fades and the
	/// tap-to-skip check in Update.
	/// </summary>
	private bool m_bWeCanSkip = true;
	public GameObject AudManager;
	public AudioManager AudioScpt;
	/// <summary>
	/// When set, enableGame returns without notifying the controller or destroying this object, so
	/// neither the end of the chain nor a tap closes the screen.
	/// </summary>
	public bool quitSelected;

	public void Start() {
		AudioScpt = (AudioManager)AudManager.GetComponent( "AudioManager" );
		// GetInt returns 0 when the key is absent, so the first launch disables skipping and
		// stores 1, and every later launch keeps skipping enabled.
		if(PlayerPrefs.GetInt( "HowToPlaySkip" ) == 0) {
			m_bWeCanSkip = false;
			PlayerPrefs.SetInt( "HowToPlaySkip", 1 );
		}
		if(m_bWeCanSkip) {
			// The skip container is made fully transparent with a zero-length fade before it is
			// activated, so it does not appear until HealthEnd fades it in.
			iTween.FadeTo( m_goSkipContainer, iTween.Hash( "alpha", 0, "time", 0f ) );
			m_goSkipContainer.SetActiveRecursively( true );
		}
	}
	public void AllElementsGoAway() {
	}
	public void Die() => Destroy(gameObject);
	public void MoveToHealth() {
		// The 0-to-0 tween changes nothing and only acts as a 0.5 s timer; adding every stage's
		// timer, enableGame runs 0.5+1.5+0.4+2+0.7+2+0.7+1.5+1+0.75+1+0.75+0.5 = 13.3 s after this
		// call.
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 0.5f, "onupdate", "dumbFunction", "onComplete", "HealthStart" );
		iTween.ValueTo( gameObject, tweenArgs );
	}

	public void HealthStart() {
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 1.5f, "onupdate", "dumbFunction", "onComplete", "HealthEnd" );
		iTween.ValueTo( gameObject, tweenArgs );
		AudioScpt.PlaySwoosh( 1f );
		// The text rises to y -0.15 while the 1.5 s timer runs, and HealthEnd drops it back to
		// -1.2.
		iTween.MoveTo( m_goHowToTextContainer, iTween.Hash( "y", -0.15f, "time", 0.25f, "easetype", "easeOutQuad" ) );
	}
	public void HealthEnd() {
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 0.4f, "onupdate", "dumbFunction", "onComplete", "BaddiesStart" );
		iTween.ValueTo( gameObject, tweenArgs );
		iTween.MoveTo( m_goHowToTextContainer, iTween.Hash( "y", -1.2f, "time", 0.25f, "easetype", "easeInQuad" ) );
		AudioScpt.PlaySwoosh( 0.75f );
		if(m_bWeCanSkip) {
			// The skip hint is placed at y -0.275 and faded in over 1 s, and BaddiesStart fades it
			// out after a 1 s delay, so it is fully visible only briefly.
			Vector3 skipPos = m_goSkipContainer.transform.position;
			skipPos.y = -0.275f;
			m_goSkipContainer.transform.position = skipPos;
			iTween.FadeTo( m_goSkipContainer, iTween.Hash( "alpha", 1, "time", 1.0f ) );
		}
	}
	public void BaddiesStart() {
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 2, "onupdate", "dumbFunction", "onComplete", "BaddiesEnd" );
		iTween.ValueTo( gameObject, tweenArgs );
		// The container is snapped to x -0.5, y -0.6 so the MoveTo below slides it in to x 0.45.
		// Each coordinate needs its own read-modify-write because transform.position returns a
		// Vector3 copy.
		Vector3 textPos = m_goHowToTextContainer.transform.position;
		textPos.x = -0.5f;
		m_goHowToTextContainer.transform.position = textPos;
		textPos = m_goHowToTextContainer.transform.position;
		textPos.y = -0.6f;
		m_goHowToTextContainer.transform.position = textPos;
		m_goHowToTextObject.text = "Avoid\nBaddies!";
		iTween.MoveTo( m_goHowToTextContainer, iTween.Hash( "x", 0.45f, "time", 0.5f, "easetype", "easeOutQuad" ) );
		iTween.MoveTo( m_goBaddies, iTween.Hash( "x", 0.34f, "time", 1, "easetype", "easeOutQuad" ) );
		AudioScpt.PlaySwoosh( 1f );
		AudioScpt.PlaySnarl();
		if(m_bWeCanSkip) iTween.FadeTo( m_goSkipContainer, iTween.Hash( "alpha", 0, "delay", 1.0f, "time", 1.0f ) );
	}
	public void BaddiesEnd() {
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 0.7f, "onupdate", "dumbFunction", "onComplete", "GoodiesStart" );
		iTween.ValueTo( gameObject, tweenArgs );
		iTween.MoveTo( m_goHowToTextContainer, iTween.Hash( "x", -0.55f, "time", 0.25f, "easetype", "easeInQuad" ) );
		iTween.MoveTo( m_goBaddies, iTween.Hash( "x", -0.3f, "time", 0.5f, "easetype", "easeInQuad" ) );
		AudioScpt.PlaySwoosh( 0.75f );
	}
	public void GoodiesStart() {
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 2, "onupdate", "dumbFunction", "onComplete", "GoodiesEnd" );
		iTween.ValueTo( gameObject, tweenArgs );
		// This uses the same snap-then-slide pattern from the other side: the text starts at x 1
		// and moves to x 0, while the goodies slide to x 0.65.
		Vector3 textPos = m_goHowToTextContainer.transform.position;
		textPos.x = 1;
		m_goHowToTextContainer.transform.position = textPos;
		textPos = m_goHowToTextContainer.transform.position;
		textPos.y = -0.6f;
		m_goHowToTextContainer.transform.position = textPos;
		m_goHowToTextObject.text = "Collect\nFood!";
		iTween.MoveTo( m_goHowToTextContainer, iTween.Hash( "x", 0, "time", 0.5f, "easetype", "easeOutQuad" ) );
		iTween.MoveTo( m_goGoodies, iTween.Hash( "x", 0.65f, "time", 1, "easetype", "easeOutQuad" ) );
		AudioScpt.PlaySwoosh( 1f );
		AudioScpt.PlayChoir();
	}
	public void GoodiesEnd() {
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 0.7f, "onupdate", "dumbFunction", "onComplete", "MoveTutorialStart" );
		iTween.ValueTo( gameObject, tweenArgs );
		iTween.MoveTo( m_goHowToTextContainer, iTween.Hash( "x", 1, "time", 0.25f, "easetype", "easeInQuad" ) );
		iTween.MoveTo( m_goGoodies, iTween.Hash( "x", 1.35f, "time", 0.5f, "easetype", "easeInQuad" ) );
		AudioScpt.PlaySwoosh( 0.75f );
	}

	public void MoveTutorialStart() {
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 1.5f, "onupdate", "dumbFunction", "onComplete", "MoveTutorialDing1" );
		iTween.ValueTo( gameObject, tweenArgs );
		// The text starts low at y -1.1 and rises to -0.45 over 1 s while the tilt animation
		// plays; MoveTutorialEnd sends it back to -1.1.
		Vector3 textPos = m_goHowToTextContainer.transform.position;
		textPos.x = 0.21f;
		m_goHowToTextContainer.transform.position = textPos;
		textPos = m_goHowToTextContainer.transform.position;
		textPos.y = -1.1f;
		m_goHowToTextContainer.transform.position = textPos;
		m_goHowToTextObject.text = "Tilt To Move";
		iTween.MoveTo( m_goHowToTextContainer, iTween.Hash( "y", -0.45f, "time", 1, "easetype", "easeOutQuad" ) );
		m_goAnimation.animation.Play();
		AudioScpt.PlaySwoosh( 1f );
	}
	public void MoveTutorialDing1() {
		// The four ding stages alternate PlayDing(0) and PlayDing(1), spaced by timers of 1 s and
		// 0.75 s.
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 1, "onupdate", "dumbFunction", "onComplete", "MoveTutorialDing2" );
		iTween.ValueTo( gameObject, tweenArgs );
		AudioScpt.PlayDing( 0 );
	}
	public void MoveTutorialDing2() {
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 0.75f, "onupdate", "dumbFunction", "onComplete", "MoveTutorialDing3" );
		iTween.ValueTo( gameObject, tweenArgs );
		AudioScpt.PlayDing( 1 );
	}
	public void MoveTutorialDing3() {
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 1, "onupdate", "dumbFunction", "onComplete", "MoveTutorialDing4" );
		iTween.ValueTo( gameObject, tweenArgs );
		AudioScpt.PlayDing( 0 );
	}
	public void MoveTutorialDing4() {
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 0.75f, "onupdate", "dumbFunction", "onComplete", "MoveTutorialEnd" );
		iTween.ValueTo( gameObject, tweenArgs );
		AudioScpt.PlayDing( 1 );
	}
	public void MoveTutorialEnd() {
		Hashtable tweenArgs = iTween.Hash( "from", 0, "to", 0, "time", 0.5f, "onupdate", "dumbFunction", "onComplete", "enableGame" );
		iTween.ValueTo( gameObject, tweenArgs );
		iTween.MoveTo( m_goHowToTextContainer, iTween.Hash( "y", -1.1f, "time", 0.25f, "easetype", "easeInQuad" ) );
		AudioScpt.PlaySwoosh( 1f );
	}

	/// <summary>
	/// This is the empty target of every timer tween's onupdate callback, which the tweens refer to
	/// only by its string name.
	/// </summary>
	public void dumbFunction(float newVal) {
	}
	/// <summary>
	/// This runs either from MoveTutorialEnd's timer or from a skip tap in Update. It tells
	/// GroupManagerScript the screen is done before destroying this object.
	/// </summary>
	public void enableGame() {
		if(quitSelected) return;
		GroupManagerScript groupManager = m_goGameController.GetComponent<GroupManagerScript>();
		groupManager.HowToPlayScreenComplete();
		Die();
	}

	public void Update() {
		if(!m_bWeCanSkip) return;
		// Any platform other than iPhone and Android skips on the left mouse button. Those two
		// skip only on the first touch's Began phase, so a held finger triggers once rather than
		// every frame.
		if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) {
			if(Input.GetMouseButtonDown( 0 )) enableGame();
		} else if(Input.touchCount > 0) {
			if(Input.GetTouch( 0 ).phase == TouchPhase.Began) enableGame();
		}
	}

	/// <summary>
	/// Start calls GetComponent on AudManager, so the field needs a value before Start, either from
	/// the inspector or from this lookup of an object named AudioManager.
	/// </summary>
	public void Main() => AudManager = GameObject.Find( "AudioManager" );
}
