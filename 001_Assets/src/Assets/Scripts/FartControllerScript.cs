/*
 * Drives a stacked fart meter: each collection grows the active bar, and a full bar advances the
 * ground-pound level and lights the next bar. The number of collections that fills a bar comes
 * from GroupManagerScript.m_iPointModifierValues on the object named "GameController".
 * updateFartBar starts an iTween value tween on this object, which calls changeFartWidth every
 * frame to resize the bar for the current level and then markAsComplete. markAsComplete is where
 * the level actually rises, so m_bShouldAdvance carries the "bar is full" state from updateFartBar
 * to the end of the tween. ResetFartBar drains the bars and returns the counters to level zero.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class FartControllerScript : MonoBehaviour
{
    public GameObject[] m_go_FartBarArray;
    public GameObject m_go_Stinky;
    public float m_iMaxStinkyFart;
    public float m_iStinkyFart;
    public GameObject gameController;
    public GameObject tapText;
    /// <summary>
    /// Index into m_go_FartBarArray of the bar currently being filled; it also selects which bar
    /// changeFartWidth resizes.
    /// </summary>
    private int m_iStinkyGroundPoundLevel;
    private int m_iNumCollectionRequiredToDing = 10;
    /// <summary>
    /// Set by updateFartBar when the count reaches the requirement and cleared by markAsComplete,
    /// so the level changes only after the fill tween finishes.
    /// </summary>
    private bool m_bShouldAdvance;
    private int m_iIndexToDrain;
    /// <summary>
    /// Once true, updateFartBar stops animating and the level stays where it is.
    /// </summary>
    private bool m_bAtMaxGp;
    private StinkyColor farticleScript;
    public virtual void Start()
    {
        GameObject controller = GameObject.Find("GameController");
        GroupManagerScript groupManager = (GroupManagerScript)controller.GetComponent("GroupManagerScript");
        farticleScript = (StinkyColor)m_go_Stinky.GetComponent("StinkyColor");
        // The first entry is the requirement for level zero; SetGroundPoundLevel can replace it
        // later.
        m_iNumCollectionRequiredToDing = groupManager.m_iPointModifierValues[0];
        if (m_go_FartBarArray.Length > 0)
        {
            m_iStinkyFart = 0;
            updateFartBar();
            // Only the first bar starts active; the others are turned on one at a time as levels
            // are reached.
            for(int i = 0; i < m_go_FartBarArray.Length; i++) {
                if (i > 0)
                {
                    m_go_FartBarArray[i].active = false;
                }
            }
        }
    }
    /// <summary>
    /// Bars up to and including the current level tween from their present width to zero over
    /// barDrainTime, calling resetBarWidth on each bar. Bars above the current level are zeroed at
    /// once. Each drained bar also shrinks tapText to zero over half a second.
    /// </summary>
    public virtual void ResetFartBar(float barDrainTime)
    {
        m_iIndexToDrain = m_iStinkyGroundPoundLevel;
        if (m_go_FartBarArray.Length > 0)
        {
            for(int i = 0; i < m_go_FartBarArray.Length; i++) {
                if (i < m_iIndexToDrain)
                {
                    float fromWidth = m_go_FartBarArray[i].transform.localScale.x;
                    Hashtable drainArgs = iTween.Hash("from", fromWidth, "to", 0, "time", barDrainTime, "onupdate", "resetBarWidth", "easetype", "linear");
                    iTween.ValueTo(m_go_FartBarArray[i], drainArgs);
                    Boo.Lang.Hash scaleArgs = new Boo.Lang.Hash();
                    scaleArgs.Add("x", 0);
                    scaleArgs.Add("y", 0);
                    scaleArgs.Add("time", 0.5f);
                    iTween.ScaleTo(tapText, scaleArgs);
                }
                else
                {
                    if (i == m_iIndexToDrain)
                    {
                        float fromWidth = m_go_FartBarArray[i].transform.localScale.x;
                        Hashtable drainArgs = iTween.Hash("from", fromWidth, "to", 0, "time", barDrainTime, "onupdate", "resetBarWidth", "easetype", "linear");
                        iTween.ValueTo(m_go_FartBarArray[i], drainArgs);
                        Boo.Lang.Hash scaleArgs = new Boo.Lang.Hash();
                        scaleArgs.Add("x", 0);
                        scaleArgs.Add("y", 0);
                        scaleArgs.Add("time", 0.5f);
                        iTween.ScaleTo(tapText, scaleArgs);
                    }
                    else
                    {
                        Vector3 widthScale = m_go_FartBarArray[i].transform.localScale;
                        widthScale.x = 0;
                        m_go_FartBarArray[i].transform.localScale = widthScale;
                        Vector3 heightScale = m_go_FartBarArray[i].transform.localScale;
                        heightScale.y = 0;
                        m_go_FartBarArray[i].transform.localScale = heightScale;
                    }
                }
            }
        }
        // The counters are reset after the tweens start, so the loop above uses the old level to
        // decide which bars to drain.
        m_iStinkyFart = 0;
        m_iStinkyGroundPoundLevel = 0;
        GameObject controller = GameObject.Find("GameController");
        GroupManagerScript groupManager = (GroupManagerScript)controller.GetComponent("GroupManagerScript");
        m_iNumCollectionRequiredToDing = groupManager.m_iPointModifierValues[0];
        m_bAtMaxGp = false;
        m_go_FartBarArray[0].active = true;
    }
    public virtual void incrementFartBarByOne()
    {
        m_iStinkyFart += 1;
        updateFartBar();
    }
    /// <summary>
    /// Clamps newLevel to the last index of m_iPointModifierValues, so with four entries a level of
    /// 6 reads entry 3. It changes the requirement and clears the count but leaves
    /// m_iStinkyGroundPoundLevel unchanged.
    /// </summary>
    public virtual void SetGroundPoundLevel(int newLevel, int numCollectsReq)
    {
        GameObject controller = GameObject.Find("GameController");
        GroupManagerScript groupManager = (GroupManagerScript)controller.GetComponent("GroupManagerScript");
        int level = newLevel;
        if (level >= groupManager.m_iPointModifierValues.Length)
        {
            level = groupManager.m_iPointModifierValues.Length - 1;
        }
        m_iNumCollectionRequiredToDing = groupManager.m_iPointModifierValues[level];
        m_iStinkyFart = 0;
    }
    public virtual void updateFartBar()
    {
        if (m_go_FartBarArray.Length > 0)
        {
            // A zero count collapses every bar to zero width and height without animating.
            if (m_iStinkyFart == 0)
            {
                for(int i = 0; i < m_go_FartBarArray.Length; i++) {
                    Vector3 widthScale = m_go_FartBarArray[i].transform.localScale;
                    widthScale.x = 0;
                    m_go_FartBarArray[i].transform.localScale = widthScale;
                    Vector3 heightScale = m_go_FartBarArray[i].transform.localScale;
                    heightScale.y = 0;
                    m_go_FartBarArray[i].transform.localScale = heightScale;
                }
            }
            else
            {
                if (!(m_iStinkyFart > m_iNumCollectionRequiredToDing))
                {
                    if (!m_bAtMaxGp)
                    {
                        // m_iStinkyFart is a float, so this divides as floats: with a requirement
                        // of 10 and a count of 3, the tween runs from 0.2 to 0.3.
                        float toWidth = m_iStinkyFart / m_iNumCollectionRequiredToDing;
                        float fromWidth = (m_iStinkyFart - 1) / m_iNumCollectionRequiredToDing;
                        Boo.Lang.Hash shakeArgs = new Boo.Lang.Hash();
                        shakeArgs.Add("x", 0.01f);
                        shakeArgs.Add("y", 0.01f);
                        shakeArgs.Add("time", 0.3f);
                        iTween.ShakePosition(m_go_FartBarArray[m_iStinkyGroundPoundLevel], shakeArgs);
                        // Reaching the requirement turns on the next bar and turns off the one two
                        // below it, so the filled bar stays visible below the new one. The level
                        // index itself changes later, in markAsComplete.
                        if (m_iStinkyFart == m_iNumCollectionRequiredToDing)
                        {
                            m_bShouldAdvance = true;
                            if (m_iStinkyGroundPoundLevel + 1 < m_go_FartBarArray.Length)
                            {
                                m_go_FartBarArray[m_iStinkyGroundPoundLevel + 1].active = true;
                                if (m_iStinkyGroundPoundLevel > 0)
                                {
                                    m_go_FartBarArray[m_iStinkyGroundPoundLevel - 1].active = false;
                                }
                            }
                        }
                        if (m_iStinkyGroundPoundLevel <= m_go_FartBarArray.Length)
                        {
                            // The tween runs on this object, so changeFartWidth and markAsComplete
                            // are called here, not on the bar.
                            Hashtable widthArgs = iTween.Hash("from", fromWidth, "to", toWidth, "time", 0.15f, "onupdate", "changeFartWidth", "oncomplete", "markAsComplete");
                            iTween.ValueTo(gameObject, widthArgs);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs at the end of every fill tween but acts only when the bar was full. At level 6 (level +
    /// 1 equal to 7) it reports 7 to StinkyColor and sets m_bAtMaxGp instead of advancing.
    /// Otherwise it raises the level and reports the new value.
    /// </summary>
    public virtual void markAsComplete()
    {
        if (m_bShouldAdvance)
        {
            m_bShouldAdvance = false;
            m_iStinkyFart = 0;
            if (m_iStinkyGroundPoundLevel + 1 == 7)
            {
                farticleScript.UpdateFartness(m_iStinkyGroundPoundLevel + 1);
                m_bAtMaxGp = true;
            }
            else
            {
                m_iStinkyGroundPoundLevel++;
                farticleScript.UpdateFartness(m_iStinkyGroundPoundLevel);
            }
        }
    }
    /// <summary>
    /// Maps the tween's 0 to 1 fill fraction onto the bar's scale: a value of 1 gives an x scale of
    /// 0.16 and a y scale of 0.12, and 0.5 gives 0.08 and 0.06.
    /// </summary>
    public virtual void changeFartWidth(float newValue)
    {
        if (m_go_FartBarArray.Length > 0)
        {
            float newWidth = newValue * 0.16f;
            Vector3 widthScale = m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale;
            widthScale.x = newWidth;
            m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale = widthScale;
            float newHeight = newValue * 0.12f;
            Vector3 heightScale = m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale;
            heightScale.y = newHeight;
            m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale = heightScale;
        }
    }
}
