/*
 * Applies powerups the player picks up: health adds the pickup's amount through the enemy hit
 * handler and shows a score tween, while magnet turns on invulnerability and a pepper colour and
 * starts a timer. Update advances that timer each frame and, when it runs out, ends movement
 * invulnerability at once, ends hit invulnerability half a second later, and restores the orange
 * colour. Start needs StinkySprite, which only Main assigns, so Main must run first.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class StinkyPowerupHitHandler : MonoBehaviour
{
    public GameObject m_goScoreContainer;
    GameObject StinkySprite;
    StinkyAnim spriteAnimScrpt;
    StinkyColor spriteColorScrpt;

    bool m_bPowerupCountdownActive;

    /// <summary>
    /// Countdown length in seconds, copied from m_fPepperTime when a magnet starts; m_fPreviousTime
    /// counts up towards it.
    /// </summary>
    float m_fTimeTillPUComplete;
    float m_fPreviousTime = 0;
    string m_sActivePU;
    public float m_fPepperTime = 10;
	
	public virtual void Start()
	{
		spriteAnimScrpt = StinkySprite.GetComponent("StinkyAnim") as StinkyAnim;
		spriteColorScrpt = StinkySprite.GetComponent ("StinkyColor") as StinkyColor;
	}
	
	public virtual void Update ()
	{
		if (m_bPowerupCountdownActive == true) 
		{
			m_fPreviousTime += Time.deltaTime;

			// With the default m_fPepperTime of 10, the magnet ends on the first frame where the
			// summed deltaTime reaches 10 seconds.
			if(m_fPreviousTime >= m_fTimeTillPUComplete)
			{
				m_fPreviousTime = 0;
						
				if(m_sActivePU == "magnet")
				{
					m_sActivePU = string.Empty;
					PlayerMoveScript pms_self = gameObject.GetComponent("PlayerMoveScript") as PlayerMoveScript;

					StartCoroutine(DelayInvulnerable());
					pms_self.toggleInvulnerability(false);
					spriteAnimScrpt.magnetEnded();

					spriteColorScrpt.Orange();

					m_bPowerupCountdownActive = false;

					
				}
			}
		}
	}
	
	public virtual void PowerUpHitHandler(string putype, GameObject puRef)
	{
		spriteAnimScrpt.onPowerup (putype);

		//if it's health powerup
		if (putype == "health") 
		{
			ScoreControllerScript myScript = m_goScoreContainer.GetComponent ("ScoreControllerScript") as ScoreControllerScript;
			StinkyEnemyHitHandler sEHHscript = gameObject.GetComponent("StinkyEnemyHitHandler") as StinkyEnemyHitHandler;
			BasePowerupScript bpScript = puRef.GetComponent("BasePowerupScript") as BasePowerupScript;

			sEHHscript.BasicHealthHitStinky(bpScript.m_iHealth);

			myScript.CreateHealthPlusTween(this.transform.position.x, this.transform.position.z, bpScript.m_iHealth);
			
		}

		// A magnet picked up while one is already active is ignored, so its timer is not restarted
		// or extended.
		if(putype == "magnet" && m_bPowerupCountdownActive == false)
		{
			PlayerMoveScript pms_self = gameObject.GetComponent("PlayerMoveScript") as PlayerMoveScript;
			pms_self.toggleInvulnerability(true);
			spriteColorScrpt.isPepper();

			m_bPowerupCountdownActive = true;

			m_fPreviousTime = 0;
			//declare the countdown time
			m_fTimeTillPUComplete = m_fPepperTime;

			m_sActivePU = "magnet";

			StinkyEnemyHitHandler sbhHndlr_self = gameObject.GetComponent("StinkyEnemyHitHandler") as StinkyEnemyHitHandler;
			sbhHndlr_self.SetInvuln(true);
		

		}
		
	}

    public virtual string GetActivePU()
    {
        return m_sActivePU;
    }

    public virtual void magnetPreMoveComplete() { }

    /// <summary>
    /// Keeps hit invulnerability for half a second after movement invulnerability has ended.
    /// </summary>
    public virtual IEnumerator DelayInvulnerable()
    {
        StinkyEnemyHitHandler hitHdlr = gameObject.GetComponent("StinkyEnemyHitHandler") as StinkyEnemyHitHandler;

        yield return new WaitForSeconds(.5f);
        hitHdlr.SetInvuln(false);
    }
	public virtual void Main() { StinkySprite = GameObject.Find ("StinkySprite"); }
}
