/*
 * Holds a powerup's health value and type string as serialized fields.
 */
using UnityEngine;

[System.Serializable]
public class BasePowerupScript : MonoBehaviour
{

	public int m_iHealth;
	public string m_sPUType;
}
