/*
 * Spawns background midplane objects at randomized intervals while active. Update adds frame time
 * and, each time the randomized interval elapses, calls ChooseRandomMidplaneObject. That method
 * instantiates the prefab, registers it with the GameController's ActiveMidplaneListManager and
 * initializes it from one index picked across the parallel config arrays. ActivateMidplane spawns
 * one object at once; UpdateFallSpeed sets the modifier passed to later spawns.
 */
using UnityEngine;

[System.Serializable]
public class MidplaneControlScript : MonoBehaviour{
	bool m_bMidplaneActive;
	bool isRandomized = false;
	
	//MAGIC NUMBERS BE HERE BITCHES
	public string[] m_tMidplaneTextures; //arrays are being used in order to support unlimited assets.
	/// <summary>
	/// These arrays are read with the index chosen over m_tMidplaneTextures, so each must be at
	/// least that long or the lookup throws.
	/// </summary>
	public float[] m_tMidplaneObjectSpawnLeftLoc;
	public float[] m_tMidplaneObjectSpawnRightLoc;
	public bool[] m_tMidplaneObjectMatBaseOnLeft;
	public float[] m_tMidplaneObjectxScale;
	public float[] m_tMidplaneObjectzScale;
	public float m_fMidplaneObjectSpawnTimer;
	public float m_fMidplaneObjectSpawnRand = 1f;
	public float m_fObjectScrollSpeed;
	
	float m_fPreviousTime;
	float m_fMidplaneObjectSpawner;
	public GameObject m_go_MidplanePrefabRef;
	float m_fFallSpeedModifier = 0f;
	
	virtual public void Start() {
		// Keeps the inspector base interval, because Update overwrites m_fMidplaneObjectSpawnTimer
		// with that base plus a random extra.
		m_fMidplaneObjectSpawner = m_fMidplaneObjectSpawnTimer;
	}
	
	virtual public void Update () {
		if (m_bMidplaneActive)
		{
			if (!isRandomized) {
				isRandomized = true;
				// E.g. base 3 and rand 1 gives an interval between 3 and 4 seconds, drawn once per
				// spawn cycle.
				m_fMidplaneObjectSpawnTimer = m_fMidplaneObjectSpawner + Random.Range(0f,m_fMidplaneObjectSpawnRand);
			}
		
			m_fPreviousTime+=Time.deltaTime;
		
			if(m_fPreviousTime >= m_fMidplaneObjectSpawnTimer)
			{
				m_fPreviousTime = 0;
				isRandomized = false;
				ChooseRandomMidplaneObject();
			}
		}
	}
	
	public virtual void ActivateMidplane()
	{
		m_bMidplaneActive = true;
		ChooseRandomMidplaneObject();
		m_fPreviousTime = 0.0f;
	}
	
	public virtual void DeactivateMidplane()
	{
		m_bMidplaneActive = false;
		m_fPreviousTime = 0.0f;
	}
	
	public virtual void UpdateFallSpeed(float newFallSpeed) {
		m_fFallSpeedModifier = newFallSpeed;
	}
	
	virtual public void ChooseRandomMidplaneObject() {
		int selectedNum = Random.Range(0, m_tMidplaneTextures.Length);
		int selectedNumFlip = Random.Range(0, 2);		//Midplane objects can randomly flip horizontally.
		
		GameObject midplaneObject = (GameObject) Instantiate(this.m_go_MidplanePrefabRef, new Vector3(-10f,.55f,-15f), Quaternion.identity);
		
		// add to actively tracked midplanes.
		GameObject gameController = GameObject.Find("GameController");
		ActiveMidplaneListManager amlmScpt = (ActiveMidplaneListManager)gameController.GetComponent("ActiveMidplaneListManager");
		
		amlmScpt.AddToActiveList(midplaneObject);
		
		MidplaneObjectScript objectScript = (MidplaneObjectScript) midplaneObject.GetComponent("MidplaneObjectScript");
		objectScript.InitMidplaneObject(m_tMidplaneTextures[selectedNum], selectedNumFlip, m_fObjectScrollSpeed, m_tMidplaneObjectSpawnLeftLoc[selectedNum], m_tMidplaneObjectSpawnRightLoc[selectedNum], m_tMidplaneObjectMatBaseOnLeft[selectedNum], m_tMidplaneObjectxScale[selectedNum], m_tMidplaneObjectzScale[selectedNum], m_fFallSpeedModifier);
	}
}
