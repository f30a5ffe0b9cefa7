/*
 * Drives the sprite's material color and scale for the sick, pepper and ground-pound-level states.
 * Sicken fades the color to green and starts a timer. Once the timer reaches sickTime, Update
 * calls Orange to restore the color and starts Fart, which calls StinkyAnim.onBurp on the same
 * object and emits burp particles for fartlength seconds. isPepper starts a 9-second flash in
 * which Update alternates the ColorUp and ColorDown coroutines every timeShift seconds.
 * UpdateFartness records a level from 0 to 7 that picks among StinkyScale0–7. UpdateScale applies
 * that level to the parent with a jiggle, and ScaleDownFromHit or ScaleDownFromFart hand the size
 * to this object and tween it back to StinkyScale0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StinkyColor : MonoBehaviour{
    public GameObject BurpParticles;
	
	public GameObject StinkyParent;
	
	/// <summary>
	/// Level 0 to 7 set by UpdateFartness; ScaleDownFromHit resets it to 0.
	/// </summary>
	private int m_iGPLevel = 0;
	
	public Color colorStart = Color.gray;
    public Color colorEnd = Color.green;
    public Color colorPepper = new Color(1.0f, 0.5f, 0.31f, 1.0f);
	
	public float shiftTime = 0.5f;	
	private float lastTime;
	private bool isFlashing;
	
	public float sickTime = 0.2f;
	public float fartlength = 1.0f;
	private bool isGreen;
	private bool isPeppered;
	private float fartTime = 1.0f;
	
	private PackedSprite stinkyScaleSprite;
	public bool scaleExperiment = true;
	public float StinkyScale0 = 1f;
    public float StinkyScale1 = 1.17f;
    public float StinkyScale2 = 1.23f;
    public float StinkyScale3 = 1.4f;
    public float StinkyScale4 = 1.56f;
    public float StinkyScale5 = 1.71f;
    public float StinkyScale6 = 1.88f;
    public float StinkyScale7 = 2.05f;
    
    public float JiggleAdd = -0.8f;
    public float JiggleTime = 0.5f;
    
    private bool colorShiftUp;
    private bool colorShiftDown;
    public Color ColorStart = new Color(1.0f,0.5f, 0.31f, 1.0f);
    public Color ColorEnd = new Color(0.67f, 0.59f, 0.2f, 1.0f);
    public Color restoreColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
    public float timeShift = 0.25f;
    private float m_fPreviousTime = 0.0f;
    private float m_fMainFlashTime = 0.0f;
	
	// Use this for initialization
	public void Start()
	{
		// Extends the sick period by the fade time. With defaults of 0.2 + 0.5 = 0.7 s, the 0.5 s
		// fade to green is followed by 0.2 s of full green.
		sickTime+=shiftTime;	
	}
	
	// Update is called once per frame
    public void Update () {
        // Orange clears isGreen, so the restore and Fart fire once per sick period.
        if (isGreen == true)
        {
            lastTime+=Time.deltaTime;
            if(lastTime >= sickTime){
                Orange();
                StartCoroutine(Fart());
            }
        }

        if (isFlashing == true)
        {
            // Two clocks: m_fPreviousTime times each half-cycle and resets, while m_fMainFlashTime
            // times the whole flash.
            m_fPreviousTime += Time.deltaTime;
            m_fMainFlashTime += Time.deltaTime;
            if (colorShiftUp == true)
            {
                if (m_fPreviousTime >= timeShift)
                {
                    colorShiftUp = false;
                    colorShiftDown = true;
                    // Coroutines are started by name so StopCoroutine by name can end them when
                    // the flash times out. The first color shift begins only after one timeShift
                    // has passed.
                    StartCoroutine("ColorUp");
                    m_fPreviousTime = 0;
                }
            }
            else if (colorShiftDown == true)
            {
                if (m_fPreviousTime >= timeShift)
                {
                    colorShiftUp = true;
                    colorShiftDown = false;
                    StartCoroutine("ColorDown");
                    m_fPreviousTime = 0;
                }
            }

            // After 9 s total the flash ends and the color goes back to mid gray. With timeShift
            // 0.25 that is about 36 half-cycles.
            if (m_fMainFlashTime >= 9.0f)
            {
                StopCoroutine("ColorUp");
                StopCoroutine("ColorDown");
                renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
                isFlashing = false;
            }
        }

    }

    public IEnumerator ColorUp()
    {
        float pointInTime = 0;
        // Each frame steps the blend t = pointInTime / timeShift. At 60 fps and timeShift 0.25,
        // that is about 15 frames.
        while (pointInTime <= timeShift)
        {
            renderer.material.color = Color.Lerp(ColorStart, ColorEnd, pointInTime / timeShift);
            pointInTime += Time.deltaTime;
            yield return 0;
        }
    }

    public IEnumerator ColorDown()
    {
        float pointInTime = 0;
        while (pointInTime <= timeShift)
        {
            renderer.material.color = Color.Lerp(ColorEnd, ColorStart, pointInTime / timeShift);
            pointInTime += Time.deltaTime;
            yield return 0;
        }
    }
	
	public void Sicken()
	{
		// Every hit restarts the timer, so repeated hits keep the sprite green longer. The fade
		// and the scale-down start only on the first hit.
		lastTime = 0;
		if (isGreen == false)
		{
			StartCoroutine(Green());
			if(scaleExperiment)
				StartCoroutine(ScaleDownFromHit());
		}
	}

    public IEnumerator Green()
    {
        // Set before the fade so Update starts counting toward sickTime at once.
        isGreen = true;
        float pointInTime = 0.0f;
        while (pointInTime <= shiftTime)
        {
            renderer.material.color = Color.Lerp(colorStart, colorEnd, pointInTime / shiftTime);
            pointInTime += Time.deltaTime;
            yield return 0;
        }
    }
	
	public void isPepper()
	{
		m_fMainFlashTime = 0;
		m_fPreviousTime = 0;
		// Clearing isGreen stops any pending sick timer, so the flash owns the color.
		isGreen = false;
		isPeppered = true;
		isFlashing = true;
		colorShiftUp = true;
	}
	
    public void Orange()
    {
        // After a pepper, a later sick period only clears the flags here and leaves the color to
        // the flash.
        if (isPeppered)
        {
            isPeppered = false;
            isGreen = false;
        }
        else
        {
            isGreen = false;
            restoreColor = colorEnd;
            renderer.material.color = colorStart;
        }
    }
	
    public IEnumerator Fart()
    {
        StinkyAnim AnimScript = (StinkyAnim)gameObject.GetComponent("StinkyAnim");
        AnimScript.onBurp();
        
        // The burp animation and sound fire on every call, but particles start only if not already
        // emitting. An overlapping call doesn't shorten a running burst.
        if(BurpParticles.particleEmitter.emit == false)//this is a fart
	    {
		    BurpParticles.particleEmitter.emit = true;
		    yield return new WaitForSeconds(fartlength);
		    BurpParticles.particleEmitter.emit = false;
	    }
	    
	}
	
	/// <summary>
	/// numSeconds becomes the shrink tween time. Nothing happens when scaleExperiment is off.
	/// </summary>
	public void FartForDuration(float numSeconds)
	{
		if(scaleExperiment)
			ScaleDownFromFart(numSeconds);
	}
	
	public void UpdateFartness(int m_iStinkyGroundPoundLevel)
	{
		m_iGPLevel = m_iStinkyGroundPoundLevel;
		if(scaleExperiment)
			UpdateScale();
	}
	
	public IEnumerator ScaleDownFromHit()
	{
		iTween.Stop(gameObject);
		iTween.Stop(StinkyParent);
		// The size moves from the parent, reset to base, onto this object at the level scale, so
		// the combined scale is kept before shrinking. Y stays 0.5, and a level outside 1–7,
		// including 0, leaves this object's scale unchanged.
		StinkyParent.transform.localScale = new Vector3(StinkyScale0, .5f, StinkyScale0);
		switch(m_iGPLevel)
		{
			case 1 :
				gameObject.transform.localScale = new Vector3(StinkyScale1, .5f, StinkyScale1);
				break;
			case 2 :
				gameObject.transform.localScale = new Vector3(StinkyScale2, .5f, StinkyScale2);
				break;
			case 3 :
				gameObject.transform.localScale = new Vector3(StinkyScale3, .5f, StinkyScale3);
				break;
			case 4 :
				gameObject.transform.localScale = new Vector3(StinkyScale4, .5f, StinkyScale4);
				break;
			case 5 :
				gameObject.transform.localScale = new Vector3(StinkyScale5, .5f, StinkyScale5);
				break;
			case 6 :
				gameObject.transform.localScale = new Vector3(StinkyScale6, .5f, StinkyScale6);
				break;
			case 7 :
				gameObject.transform.localScale = new Vector3(StinkyScale7, .5f, StinkyScale7);
				break;
		}
		// With defaults (sickTime 0.7 after Start, fartlength 1), this waits 0.95 s, then shrinks
		// over 1.25 s.
		yield return new WaitForSeconds(sickTime+.25f);
		
		iTween.ScaleTo(gameObject, iTween.Hash("x", StinkyScale0, "z", StinkyScale0, "time", fartlength+.25f));
		
		// Reset so later hits don't re-apply the old level until UpdateFartness sets a new one.
		m_iGPLevel = 0;
	}
	
	/// <summary>
	/// Same hand-off as ScaleDownFromHit but without a wait or a level reset; numSeconds goes
	/// straight into the tween hash.
	/// </summary>
	public void ScaleDownFromFart(object numSeconds)
	{
		iTween.Stop(gameObject);
		iTween.Stop(StinkyParent);
		StinkyParent.transform.localScale = new Vector3(StinkyScale0, .5f, StinkyScale0);
		switch(m_iGPLevel)
		{
			case 1 :
				gameObject.transform.localScale = new Vector3(StinkyScale1, .5f, StinkyScale1);
				break;
			case 2 :
				gameObject.transform.localScale = new Vector3(StinkyScale2, .5f, StinkyScale2);
				break;
			case 3 :
				gameObject.transform.localScale = new Vector3(StinkyScale3, .5f, StinkyScale3);
				break;
			case 4 :
				gameObject.transform.localScale = new Vector3(StinkyScale4, .5f, StinkyScale4);
				break;
			case 5 :
				gameObject.transform.localScale = new Vector3(StinkyScale5, .5f, StinkyScale5);
				break;
			case 6 :
				gameObject.transform.localScale = new Vector3(StinkyScale6, .5f, StinkyScale6);
				break;
			case 7 :
				gameObject.transform.localScale = new Vector3(StinkyScale7, .5f, StinkyScale7);
				break;
		}
		
		iTween.ScaleTo(gameObject, iTween.Hash("x", StinkyScale0, "z", StinkyScale0, "time", numSeconds));
	}
	
	public void UpdateScale()
	{
		// The parent takes the level scale and this object gets a punch of StinkyScale0 +
		// JiggleAdd on x and z. With defaults that is 1 − 0.8 = 0.2, plus 0.5 on y, over 0.5 s. A
		// level outside 0–7 does nothing.
		switch(m_iGPLevel)
		{
			case 0 :
				iTween.Stop(gameObject);
				StinkyParent.transform.localScale = new Vector3(StinkyScale0, .5f, StinkyScale0);
				iTween.PunchScale(gameObject, iTween.Hash("amount", new Vector3(StinkyScale0+JiggleAdd, .5f, StinkyScale0+JiggleAdd), "time", JiggleTime));
				break;
			case 1 :
				iTween.Stop(gameObject);
				StinkyParent.transform.localScale = new Vector3(StinkyScale1 ,.5f, StinkyScale1);
				iTween.PunchScale(gameObject, iTween.Hash("amount", new Vector3(StinkyScale0+JiggleAdd, .5f, StinkyScale0+JiggleAdd), "time", JiggleTime));
				break;
			case 2 :
				iTween.Stop(gameObject);
				StinkyParent.transform.localScale = new Vector3(StinkyScale2, .5f, StinkyScale2);
				iTween.PunchScale(gameObject, iTween.Hash("amount", new Vector3(StinkyScale0+JiggleAdd, .5f, StinkyScale0+JiggleAdd), "time", JiggleTime));
				break;
			case 3 :
				iTween.Stop(gameObject);
				StinkyParent.transform.localScale = new Vector3(StinkyScale3, .5f, StinkyScale3);
				iTween.PunchScale(gameObject, iTween.Hash("amount", new Vector3(StinkyScale0+JiggleAdd, .5f, StinkyScale0+JiggleAdd), "time", JiggleTime));
				break;
			case 4 :
				iTween.Stop(gameObject);
				StinkyParent.transform.localScale = new Vector3(StinkyScale4, .5f, StinkyScale4);
				iTween.PunchScale(gameObject, iTween.Hash("amount", new Vector3(StinkyScale0+JiggleAdd, .5f, StinkyScale0+JiggleAdd), "time", JiggleTime));
				break;
			case 5 :
				iTween.Stop(gameObject);
				StinkyParent.transform.localScale = new Vector3(StinkyScale5, .5f, StinkyScale5);
				iTween.PunchScale(gameObject, iTween.Hash("amount", new Vector3(StinkyScale0+JiggleAdd, .5f, StinkyScale0+JiggleAdd), "time", JiggleTime));
				break;
			case 6 :
				iTween.Stop(gameObject);
				StinkyParent.transform.localScale = new Vector3(StinkyScale6, .5f, StinkyScale6);
				iTween.PunchScale(gameObject, iTween.Hash("amount", new Vector3(StinkyScale0+JiggleAdd, .5f, StinkyScale0+JiggleAdd), "time", JiggleTime));
				break;
			case 7 :
				iTween.Stop(gameObject);
				StinkyParent.transform.localScale = new Vector3(StinkyScale7, .5f, StinkyScale7);
				iTween.PunchScale(gameObject, iTween.Hash("amount", new Vector3(StinkyScale0+JiggleAdd, .5f, StinkyScale0+JiggleAdd), "time", JiggleTime));
				break;
		}
	}
}
