/*
 * Keeps a running score scaled by a point multiplier, shows it in a text field, and animates a
 * multiplier badge and floating points with iTween. Start reads the sprite object that only Main
 * finds, so Main must run first. Between GameOver and GameRestart, UpdateScore and the tween
 * methods return at once. SetModifier stores the multiplier that UpdateScore applies and has
 * DisplayModifierUI show the new value or play the reset animation.
 */
using UnityEngine;

public class ScoreControllerScript : MonoBehaviour {
	private int m_iScore = 0;
	public GUIText m_go_ScoreTextField;
	public GameObject m_go_ScoreModifierContainer;
	public GUIText m_go_ScoreModifierTextField;
	public Color scoreModColor;
	public bool m_bShouldDisplayPoints = false;
	public bool m_bShouldDisplayDamage = true;
	public Color fillColor;
	public GameObject m_gos_PointsMoverRef;
	public GameObject m_gos_Stinky;
	GameObject StinkySprite;
	StinkyAnim spriteAnimScrpt;
	bool m_bGameActive = true;

	public float sx = 0.0f;
	public float sy = 0.0f;
	private int m_iPointModifierVal = 1;
	public bool m_bHealthPlusOne = true;

	//
	//	Init.
	//
	public virtual void Start ()
	{
		spriteAnimScrpt = (StinkyAnim)StinkySprite.GetComponent("StinkyAnim");
		// A zero-time fade hides the multiplier badge at startup until DisplayModifierUI shows it.
		iTween.FadeTo(m_go_ScoreModifierContainer, iTween.Hash("alpha", 0, "time", 0f));

	}
	//
	//	Add points.
	//
	public virtual void UpdateScore (int points)
	{
		// Exit call if the game is inactive.
		if (!m_bGameActive) { return; }
		
		// Play sprite enhancement
		spriteAnimScrpt.onEat(points);
		
		// Add score
		m_iScore += (m_iPointModifierVal * points);
		// The points were already scaled by the multiplier, so multiplier 2 and 5 points add 10;
		// "n0" shows the total with group separators and no decimals.
		m_go_ScoreTextField.text = m_iScore.ToString("n0");
	}
	
	public virtual void CreateScoreTween (float xPos, float yPos, int points, bool isDamage)
	{
		// Exit call if the game is inactive.
		if (!m_bGameActive) { return; }
	}
	
	public virtual void CreateHealthPlusTween (float xPos, float yPos, int points)
	{
		// Exit call if the game is inactive.
		if (!m_bGameActive) { return; }
		
		
		if (m_bHealthPlusOne) {
			// Maps world x and z into 0-to-1 fractions: x of -4.7 gives 0 and 5.6 gives 1,
			// likewise z from -8.13 to 8.05.
			var newX = (((m_gos_Stinky.transform.position.x) + 4.7f) / (4.7f + 5.6f));
			var newY = (((m_gos_Stinky.transform.position.z) + 8.13f) / (8.13f + 8.05f));
			
			GameObject healthPlusPointsScoreMover = (GameObject)Instantiate(m_gos_PointsMoverRef, new Vector3(newX, newY, 0), Quaternion.identity);
			PointsMoverScript	pointsMoverScript = (PointsMoverScript)healthPlusPointsScoreMover.GetComponent("PointsMoverScript");
			
			pointsMoverScript.SetScoreAndTween(points, newY);
		}
	}
	
	//
	//	Set modifier.
	//
	public virtual void SetModifier (int newModifier, bool isReset)
	{
		int oldPointModifier = m_iPointModifierVal; 
		m_iPointModifierVal = newModifier;
		
		// A new multiplier is always shown; a reset animates only if the previous multiplier was
		// not 1.
		if(!isReset){
			DisplayModifierUI(isReset);
		}else if (oldPointModifier != 1){
			DisplayModifierUI(isReset);
		}
	}
	
	public virtual void DisplayModifierUI (bool isReset)
	{
		if(!isReset){
			m_go_ScoreModifierTextField.text =   "&" + m_iPointModifierVal.ToString("n0");
			// Stopping earlier tweens first keeps an old fade or punch from overlapping the new
			// one.
			iTween.Stop(m_go_ScoreModifierContainer);
			iTween.FadeTo(m_go_ScoreModifierContainer, iTween.Hash("alpha",1, "time", 0f));
						m_go_ScoreModifierContainer.transform.localScale = new Vector3 (2.88f, 2.32f, 1);
			iTween.PunchScale(m_go_ScoreModifierContainer, iTween.Hash("amount",new Vector3(3.2f,3.2f,1.0f),"time",1));
		}
		else{
			iTween.Stop(m_go_ScoreModifierContainer);
			iTween.FadeTo(m_go_ScoreModifierContainer, iTween.Hash("alpha",1, "time", 0f));
			iTween.PunchScale(m_go_ScoreModifierContainer, iTween.Hash("amount",new Vector3(3.2f,3.2f,1.0f),"time",1, "onComplete","ResetScale"));
			m_go_ScoreModifierTextField.text = "\u00D7" +  "0";
		}
	}
	
	//
	//	Getters
	//
	public virtual int GetScore ()
	{

		return m_iScore;
	}
	
	//
	//	Game over.
	//
	public virtual void GameOver ()
	{
		
		m_bGameActive = false;
		
	}
	
	public virtual void GameRestart ()
	{
		
		m_iScore = 0;
		
		// Clears the shown score as well, but the multiplier keeps its last value.
		m_go_ScoreTextField.text = m_iScore.ToString("n0");
		
		m_bGameActive = true;
		
	}
	
	public virtual void Main ()
	{
		m_go_ScoreModifierTextField.material.color = scoreModColor;
		m_go_ScoreTextField.material.color = fillColor;
		StinkySprite = GameObject.Find("StinkySprite");
	}
}
