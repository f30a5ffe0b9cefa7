/*
 * Moves the player from the Horizontal and Vertical input axes, keeps it inside a fixed x and z
 * box, and yaws it toward a tilt limit while sideways velocity is above 0.1. At a limit,
 * notturning is set and the RotateBack coroutine turns the yaw slowly back toward zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerMoveScriptAndroidWASD : MonoBehaviour
{

	public float speedx;
	public float speedy;
	private float m_fSpeedX = 0.3f;
	private float m_fSpeedY = 0.25f;
	
	/// <summary>
	/// Yaw limits in Unity's 0 to 360 euler range, so 20 is 20 degrees right and 340 is 20 degrees
	/// left.
	/// </summary>
	private float maxtiltright = 20;
	private float maxtiltleft = 340;
	public float deviceTilt = 0.7f;
	public float tiltCompensation = 2.8f; 
	public bool notturning = true;
	public float horizRotate;
	
	
	public virtual void Update()
	{
		Vector3 position = Vector3.zero ;
		Vector3 pos = transform.position;
		Vector3 clampedPos = transform.position;
		clampedPos.x = Mathf.Clamp(pos.x, -4.7f, 5.6f);
		transform.position = clampedPos;
		clampedPos = transform.position;
		clampedPos.z = Mathf.Clamp(pos.z, -8.13f, 8.05f);
		transform.position = clampedPos;
		position *= Time.deltaTime;
		transform.Translate(position.x * speedx * m_fSpeedX,0,position.z * speedy * m_fSpeedY);//To move main player.
		// Velocity is replaced each frame, y included, so releasing the keys stops the body.
		rigidbody.velocity =new Vector3(Input.GetAxis("Horizontal") * speedx, 0f, Input.GetAxis("Vertical") * speedy);
		float direction = rigidbody.velocity.x;
		if(direction > 0.1f)
		{
			notturning = false;
			RotateRight();
		}
		
		else if (direction < -0.1f)
		{
			notturning = false;
			RotateLeft();
		}
		
	}
		
	public virtual void RotateLeft()
	{
		if(transform.eulerAngles.y > maxtiltleft)
		{
			transform.Rotate(-Vector3.up * Time.deltaTime*100, Space.World);
		}
		
		else
		{
		notturning = true;
		StartCoroutine(RotateBack());
		}
	}
	
	
	public virtual void RotateRight()
	{
		if(transform.eulerAngles.y < maxtiltright)
		{
			transform.Rotate(Vector3.up * Time.deltaTime*100, Space.World);	
		}
		
		else
		{
		notturning = true;
		StartCoroutine(RotateBack());
		}
	}
			
	public virtual IEnumerator RotateBack()
	{
		// Right tilt (yaw up to 30) turns back at 4 degrees per second until yaw wraps past 0 to
		// above 355. Left tilt (yaw from 320) turns forward until it wraps below 5.
		if(transform.eulerAngles.y <= 30)
		{
			if(notturning)
			{
				while(transform.eulerAngles.y <= 355)
				{
					yield return null;
					transform.Rotate(-Vector3.up * Time.deltaTime*4, Space.World);
				}
			}
		}
		
		else if (transform.eulerAngles.y >= (maxtiltleft - 20))
		{
			if (notturning)
			{	
				while(transform.eulerAngles.y >= 5 )
				{
					yield return null;
					transform.Rotate(Vector3.up * Time.deltaTime*4, Space.World);
				}
			}
		}
	}
}
