/*
 * Passes hits on Stinky to the life bar and to the sprite's animation and color, which Start looks
 * up by object name, so Start must have run before the first hit. Damage plays the bite and the
 * sickening before the life bar takes it. The invulnerable and game-over flags are set only from
 * outside, through SetInvuln, GameOver and GameRestart.
 */
using UnityEngine;
using System;

[Serializable]
public class StinkyEnemyHitHandler : PlayerEnemyHitHandlerScript
{
	bool m_bInvuln;
	bool m_bGameOver;
	HealthControllerScript m_HealthScpt;
	StinkyColor m_StinkyColorScpt;
	StinkyAnim m_StinkyAnimScpt;

	public virtual void Start()
	{
		m_HealthScpt = GameObject.Find("StinkyLifeBar").GetComponent("HealthControllerScript") as HealthControllerScript;
		GameObject sprite = GameObject.Find("StinkySprite");
		m_StinkyColorScpt = sprite.GetComponent("StinkyColor") as StinkyColor;
		m_StinkyAnimScpt = sprite.GetComponent("StinkyAnim") as StinkyAnim;
	}

	// damage goes to the life bar, with the hit sound and bite, and sickens Stinky; nothing while invulnerable or after game over
	public override void BasicEnemyHitStinky(int damage)
	{
		if (m_bInvuln || m_bGameOver)
			return;

		m_StinkyAnimScpt.onEatEnemy();
		m_StinkyColorScpt.Sicken();
		m_HealthScpt.applyDamage(damage);
	}

	/// <summary>
	/// Healing ignores invulnerability; only game over blocks it.
	/// </summary>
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
