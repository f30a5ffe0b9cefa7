using UnityEngine;
using System;

[Serializable]
public class StinkyEnemyHitHandler : PlayerEnemyHitHandlerScript
{
	bool m_bInvuln;
	bool m_bGameOver;
	HealthControllerScript m_HealthScpt;
	StinkyColor m_StinkyColorScpt;

	public virtual void Start()
	{
		m_HealthScpt = GameObject.Find("StinkyLifeBar").GetComponent("HealthControllerScript") as HealthControllerScript;
		m_StinkyColorScpt = GameObject.Find("StinkySprite").GetComponent("StinkyColor") as StinkyColor;
	}

	// damage goes to the life bar and sickens Stinky; nothing while invulnerable or after game over
	public override void BasicEnemyHitStinky(int damage)
	{
		if (m_bInvuln || m_bGameOver)
			return;

		m_StinkyColorScpt.Sicken();
		m_HealthScpt.applyDamage(damage);
	}

	public virtual void BasicHealthHitStinky(int health)
	{
		if (m_bGameOver)
			return;

		m_HealthScpt.applyHealth(health);
	}

	public virtual void SetInvuln(bool isInvuln)
	{
		m_bInvuln = isInvuln;
	}

	public virtual void GameOver()
	{
		m_bGameOver = true;
	}

	public virtual void GameRestart()
	{
		m_bGameOver = false;
	}
}
