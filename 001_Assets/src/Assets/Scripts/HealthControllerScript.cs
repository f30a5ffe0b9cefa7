/*
 * Keeps an integer life count capped at m_iMaxStinkyLife and shows it as the x scale of the parent
 * transform. Every change tweens the bar and punches the heart object. Reaching zero or less calls
 * GameOver on the GroupManagerScript of gameController.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class HealthControllerScript : MonoBehaviour
{
    public float m_iMaxStinkyLife;
    public int m_iStinkyLife;
    public GameObject gameController;
    public GameObject m_go_Heart;
    public virtual void Start()
    {
        // Caps the Inspector-set starting life at the maximum; the float maximum is truncated to
        // an int.
        m_iStinkyLife = m_iStinkyLife >= m_iMaxStinkyLife ? (int)m_iMaxStinkyLife : m_iStinkyLife;
    }
    public virtual void applyDamage(int damageToDeal)
    {
        m_iStinkyLife -= damageToDeal;
        // The bar is updated before GameOver, so it still animates down when the game ends.
        if (m_iStinkyLife <= 0)
        {
            updateLifeBar();
            GroupManagerScript groupManager = (GroupManagerScript)gameController.GetComponent("GroupManagerScript");
            groupManager.GameOver();
        }
        else
        {
            updateLifeBar();
        }
    }
    /// <summary>
    /// Does nothing when life is already at or above the maximum. Otherwise a gain that would pass
    /// the maximum is cut to it: with 8 of 10 life, a gain of 5 gives 10.
    /// </summary>
    public virtual void applyHealth(int healthToGive)
    {
        if (!(m_iStinkyLife >= m_iMaxStinkyLife))
        {
            if (!(m_iStinkyLife + healthToGive <= m_iMaxStinkyLife))
            {
                m_iStinkyLife = (int)m_iMaxStinkyLife;
                updateLifeBar();
            }
            else
            {
                m_iStinkyLife += healthToGive;
                updateLifeBar();
            }
        }
    }
    public virtual void updateLifeBar()
    {
        // The result is negative, so the bar's parent is scaled with a negative x: 5 of 10 life
        // gives -0.5.
        float toWidth = m_iStinkyLife / m_iMaxStinkyLife * -1;
        float fromWidth = transform.parent.localScale.x;
        Hashtable widthArgs = iTween.Hash("from", fromWidth, "to", toWidth, "time", 0.25f, "onupdate", "changeHealthWidth");
        iTween.ValueTo(gameObject, widthArgs);
        Boo.Lang.Hash punchArgs = new Boo.Lang.Hash();
        punchArgs.Add("amount", new Vector3(0.15f, 0.12f, 0));
        punchArgs.Add("time", 1);
        // Names ScaleDown as the method iTween calls on m_go_Heart when the punch finishes.
        punchArgs.Add("onComplete", "ScaleDown");
        iTween.PunchScale(m_go_Heart, punchArgs);
    }
    public virtual void changeHealthWidth(float newValue)
    {
        Vector3 parentScale = transform.parent.localScale;
        parentScale.x = newValue;
        transform.parent.localScale = parentScale;
    }
}
