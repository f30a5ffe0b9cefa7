using UnityEngine;
using System.Collections;

[System.Serializable]
public class UVAnimForBK : MonoBehaviour{
	
	public bool m_bWillDarken;
	
	float shifttime = 1f;
	public int m_iCurrentDark;
	public float m_iBlack1 = 30f;
	public float m_iBlack2 = 60f;
	public float m_iBlack3 = 120f;
	public float m_iBlack4 = 300f;
	
	//default colors for mat changes - this is now controlled by the groupController.
	public Color color1 = new Color(1f,1f,1f,1f);
	public Color color2 = new Color(0.75f,0.75f,0.75f, 1.0f);
	public Color color3 = new Color(0.5f, 0.5f, 0.5f, 1.0f);
	public Color color4 = new Color(0.25f, 0.25f, 0.25f, 1.0f);
	public Color color5 = new Color(0f, 0f, 0f, 1.0f);
	private Color colorStart;
	private Color colorEnd;
	
	public float scaleback;
	public bool backfast;
	public bool backslow;
	
	public bool m_bIsAlive = true;
	
	public float scaleDuration;
	
	public float scrollSpeed = -0.01f;
	public bool u;
	public bool v = true;
	bool moveToggle = true;
	
	float snaphelper = 1;
	
	virtual public void youDead() {
		m_bIsAlive = false;
	}
	
	// this function was added to adjust backgrounds as you move deeper 
	virtual public IEnumerator goDeeper() {
		
		GameObject trophyCont = GameObject.Find( "TrophyStats" );
		TrophyTrackerScript trophyScrpt = (TrophyTrackerScript) trophyCont.GetComponent( "TrophyTrackerScript" );
		
		// point in time that we are at of colour shift.
		float pointInTime = 0f;
		
		if (m_bIsAlive)
		{
			if (m_iCurrentDark == 0) {
				shifttime = m_iBlack1;
				colorStart = color1;
				colorEnd = color2;
			}
			else if (m_iCurrentDark == 1) {
				trophyScrpt.SaveTimeInBelly(m_iCurrentDark);
				shifttime = m_iBlack2;
				colorStart = color2;
				colorEnd = color3;
			}
			else if (m_iCurrentDark == 2) {
				trophyScrpt.SaveTimeInBelly(m_iCurrentDark);
				shifttime = m_iBlack3;
				colorStart = color3;
				colorEnd = color4;
			}
			else if (m_iCurrentDark == 3) {
				trophyScrpt.SaveTimeInBelly(m_iCurrentDark);
				shifttime = m_iBlack4;
				colorStart = color4;
				colorEnd = color5;
			}
			else if (m_iCurrentDark == 4) {
				trophyScrpt.SaveTimeInBelly(m_iCurrentDark);
				yield break;
			}
		}
		
		// assign this backgrounds starting color, and end color.
		
		while (pointInTime <= shifttime) {
			transform.renderer.material.color = Color.Lerp(colorStart, colorEnd, pointInTime / shifttime);
			pointInTime += Time.deltaTime;
			yield return 0;
		}
		
		m_iCurrentDark++;
		m_bWillDarken = true;
	}
	
	
	
	virtual public void Update () {
		Vector2 offset = transform.renderer.material.mainTextureOffset;
    	float newOffset = offset.y + 0.005f * scrollSpeed;
		
		if (transform.position.z <= -25 && moveToggle) {
			moveToggle = false;
			renderer.enabled = true;
		}
		
		// we only want to scroll the background if we've become alive.
		if (transform.position.z >= 0)
		{
			// run the colour change as a coroutine so its not blocking.
			if (m_bWillDarken) {
				m_bWillDarken = false;
				
				// start deeper colour change as a coroutine.
				StartCoroutine(goDeeper());
			}
			
			transform.renderer.material.mainTextureOffset = new Vector2(0.0f, newOffset);
		}
		
    }
}
