/*
 * Drives a PackedSprite's animation from the object's z position and plays randomized sound clips
 * when game events are reported to it. Update sorts z into three bands (up, mid, down) split by
 * animupmidline and animmidlowline. It sets the matching looping default clip (0, 2 or 4) and
 * plays a transition clip when the band changes. The animup/animmid/animdown flags it keeps are
 * read by every event method to pick the band-specific eat, burp or ground-pound clip.
 * performGroundPound freezes the band logic until groundPoundEnded is called, and sounds play only
 * after SetAudioEnabled(true).
 */
using UnityEngine;


[System.Serializable]
public class StinkyAnim : MonoBehaviour{

    /// <summary>
    /// Sprite on the same object, fetched by type name in Start; every other method needs Start to
    /// have run first.
    /// </summary>
    private PackedSprite stinkyScript;
	
	private bool animup;
	private bool animmid = true;
	private bool animdown;
	
	public float animupmidline;
	public float animmidlowline;
	
	public GameObject magPart1;
    public GameObject magPart2;
    private bool gPound;
    private bool magnetized;
	
	public AudioClip[] sfxBurps;
	public AudioClip[] sfxChomps;     
	public AudioClip[] sfxHits;
	public AudioClip[] sfxGulps;
	public AudioClip[] sfxPieChomps;
	public AudioClip[] sfxCakeChomps;
	public AudioClip sfxHealth;
	public AudioClip sfxPepper;
	public AudioClip sfxMultiplierTick;
	
	private bool m_bAudioEnabled = false;
	
    private float m_fCurrentPitchMod = 1.0f;
    public float m_fMaxPitchMod =3;
    private int m_iCurrentPitchLevel = 0;
    public float[] m_faPitchAdvanceValsPerLevel;
	
	private bool isBurping;
	private bool isEating;
	
	public void SetAudioEnabled(bool isEnabled)
	{
		m_bAudioEnabled = isEnabled;
	}
	
	// Use this for initialization
    public void Start () 
	{		
		stinkyScript = (PackedSprite) gameObject.GetComponent("PackedSprite");
	}
	 
	// Update is called once per frame
    public void Update () {	
		// While a ground pound runs, the band logic is skipped so it can't overwrite the
		// ground-pound default clip.
		if(gPound) return;
		// Entering the down band; the defaultAnim check makes this fire once per crossing rather
		// than every frame.
		if(transform.position.z < animmidlowline && stinkyScript.defaultAnim != 4){
			animdown = true;
			animmid = false;
			stinkyScript.defaultAnim = 4;
			// Indices 5 through 13 cover the eat clips (5–7) and burp clips (8–10); while one of
			// those runs, the transition is skipped and the frame ends, though defaultAnim has
			// already changed.
			if(!(stinkyScript.CurAnimIndex > 4 && stinkyScript.CurAnimIndex < 14)){
				stinkyScript.PlayAnim(3);
			}else{
				return;
			}
		}
		if(transform.position.z > animmidlowline){
			// The mid band is z strictly between the two lines, so a z exactly on a line matches
			// no band. For example, with lines at -1 and 1, z = 0.5 gives default clip 2.
			if(transform.position.z < animupmidline && stinkyScript.defaultAnim != 2){
				stinkyScript.defaultAnim = 2;
				// Coming up from the down band reverses clip 3. Coming down from the up band plays
				// clip 1 forward.
				if(animdown){
					animmid = true;
					animdown = false;
					if(!(stinkyScript.CurAnimIndex > 4 && stinkyScript.CurAnimIndex < 14)){
						stinkyScript.PlayAnimInReverse(3);
					}else{
						return;
					}
				}
				
				if(animup){
					animmid = true;
					animup = false;
					if(!(stinkyScript.CurAnimIndex > 4 && stinkyScript.CurAnimIndex < 14)){
						stinkyScript.PlayAnim(1);
					}else{
						return;
					}
				}
			}
		}
		// Entering the up band reverses clip 1, the inverse of the up-to-mid transition.
		if(transform.position.z > animupmidline && stinkyScript.defaultAnim != 0){
			animup = true;
			animmid = false;
			stinkyScript.defaultAnim = 0;
			if(!(stinkyScript.CurAnimIndex > 4 && stinkyScript.CurAnimIndex < 14)){
				stinkyScript.PlayAnimInReverse(1);
			}else{
				return;
			}
		}	
	}
	
    public void AdvancePitchLevel()
    {
       
        // Plays a random gulp and the multiplier tick together as overlapping one-shots.
        if (m_bAudioEnabled)
        {
            int number = Random.Range(0, sfxGulps.Length);
            audio.PlayOneShot(sfxGulps[number]);
            
            audio.PlayOneShot(sfxMultiplierTick);
        }
           
    }
				
	public void onBurp(){
		
		if(m_bAudioEnabled)
		{
			int number = Random.Range(0, sfxBurps.Length);
			audio.PlayOneShot(sfxBurps[number]);
		}
		
		// Burps use DoAnim rather than PlayAnim, with clips 8/9/10 chosen by the current band.
		if(animup)
			stinkyScript.DoAnim(8);
		else if(animmid)
			stinkyScript.DoAnim(9);
		else
			stinkyScript.DoAnim(10);
	}
	
	/// <summary>
	/// foodType 10, 20 and 30 select the chomp set; any other value plays no sound but still runs
	/// the eat clip.
	/// </summary>
	public void onEat(int foodType){
		if(m_bAudioEnabled)
		{
			if(foodType == 10){	//Burger
				int number = Random.Range(0, sfxChomps.Length);
				audio.PlayOneShot(sfxChomps[number]);
			}else if(foodType == 20){ //Pie
				int number = Random.Range(0, sfxPieChomps.Length);
				audio.PlayOneShot(sfxPieChomps[number]);
			}else if(foodType == 30){ //Cake
				int number = Random.Range(0, sfxCakeChomps.Length);
				audio.PlayOneShot(sfxCakeChomps[number]);
			}
				
		}
		if(animup)
			stinkyScript.PlayAnim(5);
		else if(animmid)
			stinkyScript.PlayAnim(6);
		else
			stinkyScript.PlayAnim(7);
	}
	
	public void onEatEnemy(){
		if(m_bAudioEnabled)
		{
			int number = Random.Range(0, sfxHits.Length);
			audio.PlayOneShot(sfxHits[number]);
		}
		if(animup)
			stinkyScript.PlayAnim(5);
		else if(animmid)
			stinkyScript.PlayAnim(6);
		else
			stinkyScript.PlayAnim(7);
	}
    //--PowerUp types: 1 = health, 2 = magnet, 3 = pepper
	public void onEatPU(int PUtype){
		// Any type other than 1 falls through to the pepper branch.
		if(m_bAudioEnabled)
		{
			if(PUtype == 1){//health
                int number = Random.Range(0, sfxChomps.Length); //--This is the burger
				audio.PlayOneShot(sfxChomps[number]);
                audio.PlayOneShot(sfxHealth);
			}else{
                audio.PlayOneShot(sfxPepper); //--only plays the pepper sound
            }
		}
		if(animup)
			stinkyScript.PlayAnim(5);
		else if(animmid)
			stinkyScript.PlayAnim(6);
		else
			stinkyScript.PlayAnim(7);
	}
	
	/// <summary>
	/// Only "health" and "magnet" are handled; the magnet emitters turn on once and stay on until
	/// magnetEnded clears the flag.
	/// </summary>
	public void onPowerup(string putype){
		if(putype == "health"){
            onEatPU(1);
        }
        else if (putype == "magnet"){
            onEatPU(2);
            if (magnetized == false){
                magnetized = true;
                magPart1.particleEmitter.emit = true;
                magPart2.particleEmitter.emit = true;
            }
        }
	}
    //---This is for using the ground pound
	public void performGroundPound(){
        // The enter clip plays once, then the band's loop clip (16, 19 or 22) becomes the default.
        gPound = true;
		if(animup){
            stinkyScript.PlayAnim(15);
            stinkyScript.defaultAnim = 16;
        }
		else if(animmid){
            stinkyScript.PlayAnim(18);
            stinkyScript.defaultAnim = 19;
        }
		else{
            stinkyScript.PlayAnim(21);
            stinkyScript.defaultAnim = 22;
        }
	}
	
	public void groundPoundEnded(){
        // Clears the freeze so Update resumes. The enter clip plays in reverse, and the band's
        // normal default clip is restored.
        gPound = false;
		if(animup){
            stinkyScript.PlayAnimInReverse(15);
            stinkyScript.defaultAnim = 0;
        }
		else if(animmid){
            stinkyScript.PlayAnimInReverse(18);
            stinkyScript.defaultAnim = 2;
        }
		else{
            stinkyScript.PlayAnimInReverse(21);
            stinkyScript.defaultAnim = 4;
        }
	}
    
    public void magnetEnded(){
        magnetized = false;
        magPart1.particleEmitter.emit = false;
        magPart2.particleEmitter.emit = false;
    }
}
