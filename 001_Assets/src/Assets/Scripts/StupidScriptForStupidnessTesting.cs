/*
 * On Android, turns on the Blackscreen object and waits two seconds. It then spawns one copy of
 * each of the 24 assigned prefabs at the same point, parented to this object. After one more
 * second it destroys this object, and Unity removes those child copies with it. On other platforms
 * the object destroys itself at once, so nothing is spawned.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class StupidScriptForStupidnessTesting : MonoBehaviour
{
	/// <summary>
	/// Must be assigned in the inspector, or the activation call in Start throws before anything
	/// spawns.
	/// </summary>
	public GameObject Blackscreen;
	
	/// <summary>
	/// Every prefab field needs an assignment: Instantiate throws on a null original, which ends
	/// the coroutine early, so later prefabs never spawn and this object is never destroyed.
	/// </summary>
	public GameObject ElphAnt;
	public GameObject NimBOSS;
	public GameObject Mudman;
	public GameObject Fireball;
	public GameObject LavaPlane;
	public GameObject SewagePlane;
	public GameObject SewagePlaneSlow;
	public GameObject WaterPlane;
	public GameObject WaterPlaneSlow;
	public GameObject Donut;
	public GameObject Pie;
	public GameObject Cake;
	public GameObject Pipe;
	public GameObject PD1;
	public GameObject PD2;
	public GameObject PD3;
	public GameObject PD4;
	public GameObject PD5;
	public GameObject PD6;
	public GameObject PD7;
	public GameObject PD8;
	public GameObject PD9;
	public GameObject PD10;
	public GameObject PD11;
	
	public StupidScriptForStupidnessTesting () {}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run Start as a coroutine, which is what lets the
	/// WaitForSeconds pauses work.
	/// </summary>
	public virtual IEnumerator Start () {

		
		// Destroy takes effect at the end of the frame, so on other platforms the next line still
		// runs once. The coroutine then stops with the object, before any spawning.
		if(Application.platform != RuntimePlatform.Android) {
			Destroy (this.gameObject);
		}
		
		Blackscreen.SetActiveRecursively(true);
		
		// The two-second wait runs in scaled time, so a time scale of zero would hold spawning
		// back indefinitely.
		yield return new WaitForSeconds(2);
		// Every copy uses the same world position (0.5, 1, 10) and no rotation. Setting the parent
		// afterwards keeps that world position.
		GameObject elphHack = Instantiate(ElphAnt, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		// Parenting ties each copy's lifetime to this object, so the final Destroy also removes
		// it.
		elphHack.transform.parent = transform;
		
		GameObject nimHack = Instantiate(NimBOSS, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		nimHack.transform.parent = transform;
		
		GameObject mudHack = Instantiate(Mudman, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		mudHack.transform.parent = transform;
		
		GameObject fireHack = Instantiate(Fireball, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		fireHack.transform.parent = transform;
		
		GameObject lavaHack = Instantiate(LavaPlane, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		lavaHack.transform.parent = transform;
		
		GameObject sewHack = Instantiate(SewagePlane, new Vector3(0.5f,1,10), Quaternion.identity)as GameObject;
		sewHack.transform.parent = transform;
		
		GameObject sewSlowHack = Instantiate(SewagePlaneSlow, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		sewSlowHack.transform.parent = transform;
		
		GameObject watHack = Instantiate(WaterPlane, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		watHack.transform.parent = transform;
		
		GameObject watSlowHack = Instantiate(WaterPlaneSlow, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		watSlowHack.transform.parent = transform;
		
		GameObject donutHack = Instantiate(Donut, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		donutHack.transform.parent = transform;
		
		GameObject pieHack = Instantiate(Pie, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pieHack.transform.parent = transform;
		
		GameObject cakeHack = Instantiate(Cake, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		cakeHack.transform.parent = transform;
		
		GameObject pipeHack = Instantiate(Pipe, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pipeHack.transform.parent = transform;
		
		// PD1 through PD11 follow the same spawn-and-parent pattern as the named prefabs above.
		GameObject pd1Hack = Instantiate(PD1, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pd1Hack.transform.parent = transform;
		
		GameObject pd2Hack = Instantiate(PD2, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pd2Hack.transform.parent = transform;
		
		GameObject pd3Hack = Instantiate(PD3, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pd3Hack.transform.parent = transform;
		
		GameObject pd4Hack = Instantiate(PD4, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pd4Hack.transform.parent = transform;
		
		GameObject pd5Hack = Instantiate(PD5, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pd5Hack.transform.parent = transform;
		
		GameObject pd6Hack = Instantiate(PD6, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pd6Hack.transform.parent = transform;
		
		GameObject pd7Hack = Instantiate(PD7, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pd7Hack.transform.parent = transform;
		
		GameObject pd8Hack = Instantiate(PD8, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pd8Hack.transform.parent = transform;
		
		GameObject pd9Hack = Instantiate(PD9, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pd9Hack.transform.parent = transform;
		
		GameObject pd10Hack = Instantiate(PD10, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pd10Hack.transform.parent = transform;
		
		GameObject pd11Hack = Instantiate(PD11, new Vector3(0.5f,1,10),Quaternion.identity)as GameObject;
		pd11Hack.transform.parent = transform;
		
		// Leaves all 24 copies live in the scene for one second before they are removed.
		yield return new WaitForSeconds(1);
		// Removes this object together with every parented copy spawned above.
		Destroy (this.gameObject);
	}
	
	public virtual void Main () {}
}
