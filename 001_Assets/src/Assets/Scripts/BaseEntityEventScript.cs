/*
 * Drives the scripted movement, sounds and tint of spawned enemy and hazard objects in a Unity
 * scene, mostly through iTween tweens whose completion callbacks name the next method to run.
 * Start chooses a sound and sprite sheet from the instance name, and a spawner then starts one
 * behaviour: following a path, a rawk dropper or shooter that shadows the player on x, a mudman
 * that hunts the player on z and lunges, a homing tracker, or a straight bullet. Update runs at
 * most one timed mode per frame, in the priority rawk, shooter, mudman, tracking, using the shared
 * m_fPreviousTime as that mode's elapsed time. Every exit path removes the object from the
 * GameController's GroupManagerScript list and then either destroys it or returns it to the sprite
 * pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class BaseEntityEventScript : MonoBehaviour
{
    /// <summary>
    /// Time for a whole path in startObjectOnPath when no speed is passed; the rawk and shooter
    /// start methods overwrite it with the sideways step that GoRight and GoLeft move per hop.
    /// </summary>
    public float m_fTimeToTravelPath = 0f;
    /// <summary>
    /// Start reads this without a null check, so it must be set before Start runs, either in the
    /// inspector or by calling Main.
    /// </summary>
    public GameObject AudEventManager;
    public AudioManager AudioScpt;
    public GameObject stink;
    /// <summary>
    /// Pool slot from SetIndexAndType; -1 means the object was not taken from the pool, so complete
    /// destroys it instead of parking it.
    /// </summary>
    private int m_iIndex = -1;
    private string m_sTypeID;
    private float m_bPreviousTime = 0f;
    private bool m_bisRawkCarrier = false;
    private bool m_bisRawk = false;
    private bool m_bDoRawkTimeHandler = false;
    /// <summary>
    /// Elapsed time of whichever timed mode is active in Update; each start method resets it to
    /// zero.
    /// </summary>
    private float m_fPreviousTime = 0f;
    private float m_fRawkDropTime = 0f;
    private bool m_bMoveDirectionRight = false;
    private float m_fCarrierGoUpTime = 0f;
    /// <summary>
    /// Gap between shots or drops; the index wraps to zero after the last entry, and it must hold
    /// at least one entry because Update indexes it as soon as a rawk or shooter mode starts.
    /// </summary>
    private float m_fRawkFallTimeRate = 0f;
    private bool m_bDoShooterTimeHandler = false;
    /// <summary>
    /// Keeps the warm-up tint to a single start per shot interval. It is cleared when the tint
    /// starts and set again after the shot fires.
    /// </summary>
    private bool m_bCanColor = true;
    private float[] m_faShooterTimeManager;
    /// <summary>
    /// Seconds since the last drop or shot, compared against the current entry of
    /// m_faShooterTimeManager.
    /// </summary>
    private int m_iCurrentShootTimerIndex = 0;
    private float m_fPreviousShotTime = 0f;
    private float m_fbaseScaleX = 0f;
    private float m_fbaseScaleZ = 0f;
    private bool m_bDoMudManTimeHandler = false;
    private float m_fMudManCompleteTime = 0f;
    private bool m_bMudManOnLeft = false;
    /// <summary>
    /// Set once the mudman is within one second of its end time, after which MudmanStop only waits
    /// instead of lunging.
    /// </summary>
    private bool m_bMudmanCantAttackAnymore = false;
    private bool m_bRunMMAttackAnimTimer = false;
    private float m_fMudManAttackAnimTimer = 0f;
    private bool m_bIsShooting = false;
    private bool m_bShouldTrackPlayer = false;
    private float m_fTrackingTravelTime = 0f;
    private float m_fTrackingEventTotalTime = 0f;
    private float m_fPreviousTrackingTime = 0f;
    private GameObject m_go_MudStink;
    private float m_fMudPlayerPos = 0f;
    private float m_fStinkyPos = 0f;
    private float m_fShooterPos = 0f;
    /// <summary>
    /// One-shot request set by StartTracking, usually from an iTween onComplete. Update takes it on
    /// the next frame and clears it, so each movement step is followed by exactly one new decision.
    /// </summary>
    private bool m_bMudManTracking = false;
    private GameObject m_go_ParentDropper;
    /// <summary>
    /// Helper node spawned by startObjectOnPath for three follower prefabs, destroyed by
    /// particleFollowerDone.
    /// </summary>
    private GameObject partLeader;
    
    public virtual void Start()
    {
        // Names are matched with the "(Clone)" suffix that Unity adds to instantiated copies, so
        // only spawned instances take a branch. The first matching name wins, and any other name
        // gets neither a sound nor a texture.
        AudioScpt = (AudioManager) AudEventManager.GetComponent("AudioManager");
        if (this.gameObject.name == "E_Mudman_1(Clone)")
        {
            // Only the mudman caches the player object here. Its Update tracking reads
            // m_go_MudStink every step, so this must succeed before startMudMan is called.
            m_go_MudStink = GameObject.Find("Stinky");
            AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("Mudman", 1));
            AssignTexture();
        }
        else
        {
            if (this.gameObject.name == "Part_SewagePlane_Thin(Clone)" || this.gameObject.name == "Test_Part_WaterPlane_Thin(Clone)" || this.gameObject.name == "Test_Part_LavaPlane_Thin(Clone)")
            {
                AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("Water", 1));
            }
            else
            {
                if (this.gameObject.name == "Test_E_Stalactite_Speed1(Clone)" || this.gameObject.name == "Test_E_Stalactite_Speed3(Clone)")
                {
                    AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("Stalactite", 1));
                }
                else
                {
                    if (this.gameObject.name == "Test_E_Clamp_Speed1(Clone)" || this.gameObject.name == "Test_E_Clamp_Speed2(Clone)" || this.gameObject.name == "Test_E_Clamp_Speed3(Clone)")
                    {
                        AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("Chomper", 1));
                    }
                    else
                    {
                        if (this.gameObject.name == "E_SparO_Follower(Clone)")
                        {
                            AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("Bird", 1));
                            AssignTexture();
                        }
                        else
                        {
                            if (this.gameObject.name == "E_TwirlyBat_Follower(Clone)")
                            {
                                AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("Bat", 1));
                                AssignTexture();
                            }
                            else
                            {
                                if (this.gameObject.name == "E_BeatAll_Follower(Clone)")
                                {
                                    AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("Beetle", 1));
                                    AssignTexture();
                                }
                                else
                                {
                                    if (this.gameObject.name == "Test_E_MagnetEnemy_Speed2(Clone)" || this.gameObject.name == "Test_E_MagnetEnemy(Clone)")
                                    {
                                        AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("Magnet", 1));
                                    }
                                    else
                                    {
                                        if (this.gameObject.name == "E_ElphAnt(Clone)")
                                        {
                                            AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("ElphAnt", 1));
                                            AssignTexture();
                                        }
                                        else
                                        {
                                            // These three follower prefabs get the sprite sheet
                                            // but no start sound, because startObjectOnPath plays
                                            // their sound by name.
                                            if (this.gameObject.name == "E_BeatAll_1_Selrelia(Clone)" || this.gameObject.name == "E_SparO_1_Selrelia(Clone)" || this.gameObject.name == "E_TwirlyBat_1_Selrelia(Clone)")
                                            {
                                                AssignTexture();
                                            }
                                            else
                                            {
                                                if (this.gameObject.name == "E_iCloud(Clone)")
                                                {
                                                    AssignTexture();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    public virtual void AssignTexture()
    {
        // Chooses between two sprite sheets by screen height, so a 768-pixel-high screen gets
        // "events2" and a 1080-pixel one gets "events1". If the resource is missing,
        // Resources.Load returns null and the cast leaves the material with no texture.
        if (Screen.height < 1000)
        {
            renderer.material.mainTexture = (Texture2D) Resources.Load("Sprites/events2", typeof(Texture2D));
        }
        else
        {
            renderer.material.mainTexture = (Texture2D) Resources.Load("Sprites/events1", typeof(Texture2D));
        }
    }
    
    public virtual void Update()
    {
        // The else-if chain makes the four modes exclusive, so if two flags were ever set
        // together, only the higher one would run.
        if (m_bDoRawkTimeHandler)
        {
            m_fPreviousShotTime += Time.deltaTime;
            m_fPreviousTime += Time.deltaTime;
            // The tint starts one second before each drop. With intervals {2, 3}, it starts at 1s
            // and the drop comes at 2s. After the reset it starts 2s later and the drop comes 3s
            // later, and the index then wraps to 0.
            if (m_bCanColor && m_fPreviousShotTime >= m_faShooterTimeManager[m_iCurrentShootTimerIndex] - 1f)
            {
                m_bCanColor = false;
                StartCoroutine(AttackColorShift(0, true));
            }
            // Only the carrier drops. For a non-carrier, the shot timer keeps growing and nothing
            // else happens here until the phase timer below ends the mode.
            if (m_fPreviousShotTime >= m_faShooterTimeManager[m_iCurrentShootTimerIndex] && m_bisRawkCarrier)
            {
                PackedSprite sp = (PackedSprite) gameObject.GetComponent("PackedSprite");
                AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("Nimboss", 1));
                sp.PlayAnim(1);
                // The current chase tween is stopped so DropperDelay can hold the carrier still
                // for 0.25s. That delay's onComplete calls ShooterMover, which resumes the chase.
                iTween.Stop(gameObject);
                DropperDelay();
                int nextIndex = m_iCurrentShootTimerIndex + 1;
                m_iCurrentShootTimerIndex = nextIndex < m_faShooterTimeManager.Length ? nextIndex : 0;
                StartCoroutine(AttackColorShift(0, false));
                m_bCanColor = true;
                m_fPreviousShotTime = 0;
            }
            // The phase length comes from shooterDoneTime and is counted from the call to
            // startRawkDroppingEnemy, so it includes the 3-second entry move.
            if (m_fPreviousTime >= m_fCarrierGoUpTime)
            {
                m_bDoRawkTimeHandler = false;
                m_fPreviousShotTime = 0;
                m_fPreviousTime = 0;
                CarrierGoUp();
            }
        }
        else
        {
            if (m_bDoShooterTimeHandler)
            {
                m_fPreviousShotTime += Time.deltaTime;
                m_fPreviousTime += Time.deltaTime;
                // Same cycle as the rawk mode but with tint type 1. The warning starts 0.45s
                // before each shot, and ShooterDelay's pause is also 0.45s.
                if (m_bCanColor && m_fPreviousShotTime >= m_faShooterTimeManager[m_iCurrentShootTimerIndex] - 0.45f)
                {
                    m_bCanColor = false;
                    StartCoroutine(AttackColorShift(1, true));
                }
                if (m_fPreviousShotTime >= m_faShooterTimeManager[m_iCurrentShootTimerIndex] && m_bisRawkCarrier)
                {
                    PackedSprite sp = (PackedSprite) gameObject.GetComponent("PackedSprite");
                    AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("ElphAntShoot", 1));
                    sp.PlayAnim(3);
                    iTween.Stop(gameObject);
                    ShooterDelay();
                    int nextIndex = m_iCurrentShootTimerIndex + 1;
                    m_iCurrentShootTimerIndex = nextIndex < m_faShooterTimeManager.Length ? nextIndex : 0;
                    StartCoroutine(AttackColorShift(1, false));
                    m_bCanColor = true;
                    m_fPreviousShotTime = 0;
                }
                // At the end of the phase the shooter leaves downward to z = -11 and is destroyed,
                // whereas the rawk carrier leaves upward.
                if (m_fPreviousTime >= m_fCarrierGoUpTime)
                {
                    m_bDoShooterTimeHandler = false;
                    m_fPreviousShotTime = 0;
                    m_fPreviousTime = 0;
                    ShooterGoDown();
                }
            }
            else
            {
                if (m_bDoMudManTimeHandler)
                {
                    m_fPreviousTime += Time.deltaTime;
                    // For a complete time of 10s, attacks are disabled from 9s onward, and
                    // MudManComplete runs once 10s have passed.
                    if (m_fPreviousTime + 1f >= m_fMudManCompleteTime)
                    {
                        m_bMudmanCantAttackAnymore = true;
                    }
                    if (m_fPreviousTime >= m_fMudManCompleteTime)
                    {
                        m_fPreviousTime = 0;
                        MudManComplete();
                    }
                    else
                    {
                        if (m_bMudManTracking)
                        {
                            // The player's z is sampled only when a step finishes. The ±1 band
                            // stops the mudman when it is level with the player. Outside the band
                            // it moves 1.25 toward the player, and the side flag decides which
                            // comparison calls GoUp.
                            m_fMudPlayerPos = m_go_MudStink.transform.position.z;
                            m_bMudManTracking = false;
                            if (m_bMudManOnLeft == true)
                            {
                                if (this.gameObject.transform.position.z >= m_fMudPlayerPos - 1 && this.gameObject.transform.position.z <= m_fMudPlayerPos + 1)
                                {
                                    MudmanStop();
                                }
                                else
                                {
                                    if (this.gameObject.transform.position.z < m_fMudPlayerPos)
                                    {
                                        GoUp();
                                    }
                                    else
                                    {
                                        GoDown();
                                    }
                                }
                            }
                            else
                            {
                                if (this.gameObject.transform.position.z >= m_fMudPlayerPos - 1 && this.gameObject.transform.position.z <= m_fMudPlayerPos + 1)
                                {
                                    MudmanStop();
                                }
                                else
                                {
                                    if (this.gameObject.transform.position.z > m_fMudPlayerPos)
                                    {
                                        GoUp();
                                    }
                                    else
                                    {
                                        GoDown();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The 0.9s window follows MudManAttack's 0.88s collider tweens. When
                            // it ends, the mudman turns to the other side, clears the special hit
                            // state and resumes tracking 0.5s later.
                            if (m_bRunMMAttackAnimTimer)
                            {
                                m_fMudManAttackAnimTimer += Time.deltaTime;
                                if (m_fMudManAttackAnimTimer >= 0.9f)
                                {
                                    m_fMudManAttackAnimTimer = 0;
                                    m_bRunMMAttackAnimTimer = false;
                                    StartCoroutine(MudManMoveAgainDelay());
                                    BaseEntityScript scr_bes = (BaseEntityScript) gameObject.GetComponent("BaseEntityScript");
                                    scr_bes.SetSpecialHitHandler(false);
                                    if (m_bMudManOnLeft)
                                    {
                                        // Both branches put the collider centre back at x = -1.53,
                                        // the same value MudManColBoxMoveComplete sets. Only the
                                        // side flag and the rotation differ between the branches.
                                        BoxCollider colBy = (BoxCollider) gameObject.GetComponent("BoxCollider");
                                        Vector3 vec3 = colBy.center;
                                        vec3.x = -1.53f;
                                        colBy.center = vec3;
                                        m_bMudManOnLeft = false;
                                        gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
                                    }
                                    else
                                    {
                                        BoxCollider colBy = (BoxCollider) gameObject.GetComponent("BoxCollider");
                                        Vector3 vec3 = colBy.center;
                                        vec3.x = -1.53f;
                                        colBy.center = vec3;
                                        m_bMudManOnLeft = true;
                                        gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                                    }
                                    PackedSprite sp = (PackedSprite) gameObject.GetComponent("PackedSprite");
                                    sp.PlayAnim(0);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (m_bShouldTrackPlayer)
                    {
                        m_fPreviousTime += Time.deltaTime;
                        if (m_fPreviousTime >= m_fTrackingEventTotalTime)
                        {
                            TrackingEventComplete();
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Only stores the reference; nothing in this class reads it.
    /// </summary>
    public virtual void SetParentDropper(GameObject parentObj)
    {
        m_go_ParentDropper = parentObj;
    }
    
    /// <summary>
    /// Resumes the mudman's hunt after the post-attack pause by raising the one-shot tracking
    /// request.
    /// </summary>
    public virtual IEnumerator MudManMoveAgainDelay()
    {
        yield return new WaitForSeconds(0.5f);
        StartTracking();
    }
    
    /// <summary>
    /// Fades the material colour between neutral grey and an attack colour. Type 0 is a yellowish
    /// tint over 0.5s in and 0.25s out; any other type is orange over 0.35s in and 0.15s out. The
    /// loop stops as soon as the elapsed time passes the duration, so the last lerp factor is at
    /// most 1 and the colour ends at or just short of its target. yield return 0 waits one frame
    /// per step.
    /// </summary>
    public virtual IEnumerator AttackColorShift(int enemyType, bool getMad)
    {
        float pointInTime = 0f;
        Color startColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        if (enemyType == 0)
        {
            Color attackColor = new Color(0.67f, 0.59f, 0.2f, 1f);
            if (getMad)
            {
                while (pointInTime <= 0.5f)
                {
                    renderer.material.color = Color.Lerp(startColor, attackColor, pointInTime / 0.5f);
                    pointInTime += Time.deltaTime;
                    yield return 0;
                }
            }
            else
            {
                while (pointInTime <= 0.25f)
                {
                    renderer.material.color = Color.Lerp(attackColor, startColor, pointInTime / 0.25f);
                    pointInTime += Time.deltaTime;
                    yield return 0;
                }
            }
        }
        else
        {
            Color attackColor2 = new Color(1f, 0.35f, 0f, 1f);
            if (getMad)
            {
                while (pointInTime <= 0.35f)
                {
                    renderer.material.color = Color.Lerp(startColor, attackColor2, pointInTime / 0.35f);
                    pointInTime += Time.deltaTime;
                    yield return 0;
                }
            }
            else
            {
                while (pointInTime <= 0.15f)
                {
                    renderer.material.color = Color.Lerp(attackColor2, startColor, pointInTime / 0.15f);
                    pointInTime += Time.deltaTime;
                    yield return 0;
                }
            }
        }
    }
    
    public virtual void GoDown()
    {
        // A random 0.1 to 0.2s step makes repeated moves uneven. Its onComplete calls
        // StartTracking, so each step triggers the next decision in Update.
        float randt = UnityEngine.Random.Range(0.1f, 0.2f);
        Hash hash = new Hash();
        hash.Add("z", -1.25f);
        hash.Add("time", randt);
        hash.Add("onComplete", "StartTracking");
        hash.Add("easetype", "linear");
        iTween.MoveBy(gameObject, hash);
    }
    
    public virtual void GoUp()
    {
        float randt = UnityEngine.Random.Range(0.1f, 0.2f);
        Hash hash = new Hash();
        hash.Add("z", 1.25f);
        hash.Add("time", randt);
        hash.Add("onComplete", "StartTracking");
        hash.Add("easetype", "linear");
        iTween.MoveBy(gameObject, hash);
    }
    
    /// <summary>
    /// When attacks are disabled, a zero-distance MoveBy serves as a 0.5s wait before the next
    /// tracking step. Otherwise a 0.01s punch is used only for its onComplete, which starts
    /// MudManAttack almost at once.
    /// </summary>
    public virtual void MudmanStop()
    {
        if (m_bMudmanCantAttackAnymore)
        {
            Hash hash = new Hash();
            hash.Add("z", 0);
            hash.Add("time", 0.5f);
            hash.Add("onComplete", "StartTracking");
            hash.Add("easetype", "easeInQuad");
            iTween.MoveBy(gameObject, hash);
        }
        else
        {
            iTween.Stop(gameObject);
            Hash hash = new Hash();
            hash.Add("z", 3);
            hash.Add("time", 0.01f);
            hash.Add("onComplete", "MudManAttack");
            iTween.PunchScale(gameObject, hash);
        }
    }
    
    public virtual void StartTracking()
    {
        m_bMudManTracking = true;
    }
    
    /// <summary>
    /// Clearing the flag skips the post-attack branch in Update. The side flip, the hit-state reset
    /// and the delayed StartTracking it schedules then do not happen.
    /// </summary>
    public virtual void StopAttacking()
    {
        m_bRunMMAttackAnimTimer = false;
    }
    
    /// <summary>
    /// Turns off the shooter mode and turns on the mudman mode. The mudman glides to z = 6 or z =
    /// -6 over 2s and then starts tracking; the side flag ends up equal to startLeft in every
    /// branch.
    /// </summary>
    public virtual void startMudMan(float mudManCompleteTime, bool startTop, bool startLeft)
    {
        m_bDoShooterTimeHandler = false;
        m_bDoMudManTimeHandler = true;
        m_fMudManCompleteTime = mudManCompleteTime;
        m_bMudManOnLeft = startLeft;
        if (startTop)
        {
            if (!startLeft)
            {
                Hash hash = new Hash();
                hash.Add("z", 6f);
                hash.Add("time", 2f);
                hash.Add("onComplete", "StartTracking");
                hash.Add("easetype", "easeOutQuad");
                iTween.MoveTo(gameObject, hash);
                m_bMudManOnLeft = false;
            }
            else
            {
                Hash hash = new Hash();
                hash.Add("z", 6f);
                hash.Add("time", 2f);
                hash.Add("onComplete", "StartTracking");
                hash.Add("easetype", "easeOutQuad");
                iTween.MoveTo(gameObject, hash);
                m_bMudManOnLeft = true;
            }
        }
        else
        {
            if (!startLeft)
            {
                Hash hash = new Hash();
                hash.Add("z", -6f);
                hash.Add("time", 2f);
                hash.Add("onComplete", "StartTracking");
                hash.Add("easetype", "easeOutQuad");
                iTween.MoveTo(gameObject, hash);
                m_bMudManOnLeft = false;
            }
            else
            {
                Hash hash = new Hash();
                hash.Add("z", -6f);
                hash.Add("time", 2f);
                hash.Add("onComplete", "StartTracking");
                hash.Add("easetype", "easeOutQuad");
                iTween.MoveTo(gameObject, hash);
                m_bMudManOnLeft = true;
            }
        }
    }
    
    /// <summary>
    /// Ends the mudman: it leaves the group list, its mudman timers are cleared so Update stops
    /// driving it, and it slides to z = -11 over 1s before die destroys it.
    /// </summary>
    public virtual void MudManComplete()
    {
        GameObject gos = GameObject.Find("GameController");
        GroupManagerScript gms = (GroupManagerScript) gos.GetComponent("GroupManagerScript");
        gms.RemFromPathedObjList(this.gameObject);
        m_bDoShooterTimeHandler = false;
        m_bDoMudManTimeHandler = false;
        m_bRunMMAttackAnimTimer = false;
        m_fMudManCompleteTime = 0;
        Hash hash = new Hash();
        hash.Add("z", -11);
        hash.Add("time", 1);
        hash.Add("easetype", "easeInOutQuad");
        hash.Add("oncomplete", "die");
        iTween.MoveTo(gameObject, hash);
    }
    
    /// <summary>
    /// The lunge stops all tweens, including the punch that called this method. It then sweeps the
    /// collider centre x from its current value to 1.53 over 0.88s, and shrinks its z size from 0.5
    /// to 0.2 and back over two 0.44s halves. Together these move the hit box forward for the
    /// length of the attack, and Update's 0.9s timer ends it.
    /// </summary>
    public virtual void MudManAttack()
    {
        AudioScpt.StartCoroutine(AudioScpt.PlayEnemy("MudmanJump", 1));
        BaseEntityScript scr_bes = (BaseEntityScript) gameObject.GetComponent("BaseEntityScript");
        scr_bes.SetSpecialHitHandler(true);
        iTween.Stop(gameObject);
        PackedSprite sp = (PackedSprite) gameObject.GetComponent("PackedSprite");
        sp.PlayAnim(1);
        m_bRunMMAttackAnimTimer = true;
        BoxCollider col = (BoxCollider) gameObject.GetComponent("BoxCollider");
        Hashtable colBoxXArgs = iTween.Hash(
            "from", col.center.x,
            "to", 1.53f,
            "time", 0.88f,
            "onupdate", "moveMudManColBox",
            "onComplete", "MudManColBoxMoveComplete",
            "easetype", "easeInOutQuad");
        Hashtable colBoxZArgs = iTween.Hash(
            "from", 0.5f,
            "to", 0.2f,
            "time", 0.44f,
            "onupdate", "moveMudManColBoxZ",
            "onComplete", "MudManColBoxMoveCompleteZ");
        iTween.ValueTo(gameObject, colBoxXArgs);
        iTween.ValueTo(gameObject, colBoxZArgs);
    }
    
    public virtual void moveMudManColBoxZ(float newValue)
    {
        BoxCollider boxCol = (BoxCollider) gameObject.GetComponent("BoxCollider");
        Vector3 vec = boxCol.size;
        vec.z = newValue;
        boxCol.size = vec;
    }
    
    /// <summary>
    /// Second half of the collider-depth pulse; it has no onComplete, so the size stays at 0.5
    /// afterwards.
    /// </summary>
    public virtual void MudManColBoxMoveCompleteZ()
    {
        Hashtable colBoxZArgs = iTween.Hash(
            "from", 0.2f,
            "to", 0.5f,
            "time", 0.44f,
            "onupdate", "moveMudManColBoxZ");
        iTween.ValueTo(gameObject, colBoxZArgs);
    }
    
    public virtual void moveMudManColBox(float newValue)
    {
        BoxCollider boxCol = (BoxCollider) gameObject.GetComponent("BoxCollider");
        Vector3 vec = boxCol.center;
        vec.x = newValue;
        boxCol.center = vec;
    }
    
    /// <summary>
    /// Snaps the collider centre back once the 0.88s forward sweep ends.
    /// </summary>
    public virtual void MudManColBoxMoveComplete()
    {
        BoxCollider boxCol = (BoxCollider) gameObject.GetComponent("BoxCollider");
        Vector3 vec = boxCol.center;
        vec.x = -1.53f;
        boxCol.center = vec;
    }
    
    /// <summary>
    /// Only stores the values; nothing in this class reads them.
    /// </summary>
    public virtual void SetBaseScale(float inscalex, float inscaley)
    {
        m_fbaseScaleX = inscalex;
        m_fbaseScaleZ = inscaley;
    }
    
    public virtual void startObjectOnPath(Transform[] pathToFollow, float m_fEntitySpeed)
    {
        // Unity's object truth test skips the sound when no AudioManager was found. The sound is
        // chosen by the full instance name.
        if (AudioScpt)
        {
            AudioScpt.StartCoroutine(AudioScpt.PlayEnemy(this.gameObject.name, 1));
        }
        if (m_fEntitySpeed == 0)
        {
            // A speed of zero means "use the inspector's path time"; any other value is taken as
            // the path's duration in seconds.
            m_fEntitySpeed = m_fTimeToTravelPath;
        }
        // Placing the object at 0 percent of the path first keeps it from jumping there when the
        // 0.3s-delayed, linear MoveTo begins. Reaching the end calls complete.
        iTween.PutOnPath(this.gameObject, pathToFollow, 0);
        Hash hash = new Hash();
        hash.Add("path", pathToFollow);
        hash.Add("delay", 0.3f);
        hash.Add("time", m_fEntitySpeed);
        hash.Add("easetype", "linear");
        hash.Add("oncomplete", "complete");
        iTween.MoveTo(gameObject, hash);
        if (this.gameObject.name == "E_SparO_1_Selrelia(Clone)" || this.gameObject.name == "E_TwirlyBat_1_Selrelia(Clone)" || this.gameObject.name == "E_BeatAll_1_Selrelia(Clone)")
        {
            // The leader node travels the same path in the same time but without the delay and
            // with ease-out, so it runs ahead of the follower. Its completion is sent to this
            // object, which destroys it.
            partLeader = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("PathLeaderNode"));
            iTween.PutOnPath(partLeader, pathToFollow, 0);
            Hash hash2 = new Hash();
            hash2.Add("path", pathToFollow);
            hash2.Add("time", m_fEntitySpeed);
            hash2.Add("easetype", "EaseOutQuad");
            hash2.Add("onCompleteTarget", this.gameObject);
            hash2.Add("oncomplete", "particleFollowerDone");
            iTween.MoveTo(partLeader, hash2);
        }
    }
    
    public virtual void particleFollowerDone()
    {
        // Unity's null check also covers a leader that has already been destroyed.
        if (partLeader)
        {
            UnityEngine.Object.Destroy(partLeader);
        }
    }
    
    public virtual void complete()
    {
        // A pooled object is parked off to the side at (0, 0.52, -10) and its slot handed back by
        // index and type. The tweens are stopped first so a running path cannot move it after it
        // is parked. An object that was not pooled is destroyed instead.
        if (m_iIndex != -1)
        {
            GameObject gos = GameObject.Find("GameController");
            GroupManagerScript gms = (GroupManagerScript) gos.GetComponent("GroupManagerScript");
            AudioScpt.StopTheMusic(2);
            gms.RemFromPathedObjList(this.gameObject);
            MasterSpritePreLoadContainer msplcontnr = (MasterSpritePreLoadContainer) gos.GetComponent("MasterSpritePreLoadContainer");
            iTween.Stop(gameObject);
            gameObject.transform.position = new Vector3(0, 0.52f, -10);
            msplcontnr.ReleaseInUse(m_iIndex, m_sTypeID);
        }
        else
        {
            GameObject gos = GameObject.Find("GameController");
            GroupManagerScript gms = (GroupManagerScript) gos.GetComponent("GroupManagerScript");
            gms.RemFromPathedObjList(this.gameObject);
            AudioScpt.StopTheMusic(2);
            die();
        }
    }
    
    public virtual void die()
    {
        UnityEngine.Object.Destroy(this.gameObject);
    }
    
    /// <summary>
    /// Marks the object as pooled; complete uses these values to release the slot.
    /// </summary>
    public virtual void SetIndexAndType(int idx, string typeID)
    {
        m_iIndex = idx;
        m_sTypeID = typeID;
    }
    
    /// <summary>
    /// Sets up a rawk carrier, or a plain rawk when isCarrier is false. Here speed is the sideways
    /// step per hop, not a duration. After an eased entry move of (-2.25, +4.75) over 3s, the
    /// ShooterMover chase loop starts while Update counts both timers from zero.
    /// </summary>
    public virtual void startRawkDroppingEnemy(bool isCarrier, float shooterDoneTime, float[] ShooterTimeManager, float speed)
    {
        m_fPreviousTime = 0;
        m_fPreviousShotTime = 0;
        m_bisRawk = !isCarrier;
        m_bisRawkCarrier = isCarrier;
        m_fCarrierGoUpTime = shooterDoneTime;
        m_bDoRawkTimeHandler = true;
        m_fTimeToTravelPath = speed;
        m_faShooterTimeManager = ShooterTimeManager;
        m_iCurrentShootTimerIndex = 0;
        Hash hash = new Hash();
        hash.Add("z", 4.75f);
        hash.Add("x", -2.25f);
        hash.Add("time", 3.0f);
        hash.Add("onComplete", "ShooterMover");
        hash.Add("easetype", "easeInOutQuad");
        iTween.MoveBy(gameObject, hash);
    }
    
    /// <summary>
    /// Each hop moves by m_fTimeToTravelPath on x in 0.2s and then hands control back to
    /// ShooterMover, which keeps the chase going.
    /// </summary>
    public virtual void GoRight()
    {
        Hash hash = new Hash();
        hash.Add("x", m_fTimeToTravelPath);
        hash.Add("time", 0.2f);
        hash.Add("onComplete", "ShooterMover");
        hash.Add("easetype", "linear");
        iTween.MoveBy(gameObject, hash);
    }
    
    public virtual void GoLeft()
    {
        Hash hash = new Hash();
        hash.Add("x", -m_fTimeToTravelPath);
        hash.Add("time", 0.2f);
        hash.Add("onComplete", "ShooterMover");
        hash.Add("easetype", "linear");
        iTween.MoveBy(gameObject, hash);
    }
    
    /// <summary>
    /// A zero-distance move of 0.3 to 0.4s acts as a random pause while the enemy is lined up with
    /// the player.
    /// </summary>
    public virtual void MoveStop()
    {
        float randt = UnityEngine.Random.Range(0.3f, 0.4f);
        Hash hash = new Hash();
        hash.Add("x", 0);
        hash.Add("time", randt);
        hash.Add("onComplete", "ShooterMover");
        hash.Add("easetype", "linear");
        iTween.MoveBy(gameObject, hash);
    }
    
    /// <summary>
    /// Pauses 0.45s after a shot, through a zero-distance move, and then resumes the chase.
    /// </summary>
    public virtual void ShooterDelay()
    {
        m_bIsShooting = false;
        Hash hash = new Hash();
        hash.Add("x", 0);
        hash.Add("time", 0.45f);
        hash.Add("onComplete", "ShooterMover");
        hash.Add("easetype", "linear");
        iTween.MoveBy(gameObject, hash);
    }
    
    public virtual void DropperDelay()
    {
        m_bIsShooting = false;
        Hash hash = new Hash();
        hash.Add("x", 0);
        hash.Add("time", 0.25f);
        hash.Add("onComplete", "ShooterMover");
        hash.Add("easetype", "linear");
        iTween.MoveBy(gameObject, hash);
    }
    
    /// <summary>
    /// Each call reads the player's x once and picks one move, whose onComplete calls this again.
    /// For example, with the shooter at x = 3 and the player at 1.5, the 1.5 gap is outside the ±1
    /// band and the shooter's x is larger, so GoRight runs. The loop ends only when iTween.Stop is
    /// called or an exit tween takes over.
    /// </summary>
    public virtual void ShooterMover()
    {
        m_fShooterPos = this.gameObject.transform.position.x;
        stink = GameObject.Find("Stinky");
        m_fStinkyPos = stink.transform.position.x;
        if (m_fShooterPos >= m_fStinkyPos - 1f && m_fShooterPos <= m_fStinkyPos + 1f)
        {
            MoveStop();
        }
        else
        {
            if (m_fShooterPos > m_fStinkyPos)
            {
                GoRight();
            }
            else
            {
                GoLeft();
            }
        }
    }
    
    /// <summary>
    /// Mirrors startRawkDroppingEnemy for the shooting enemy: its entry move is (-2.25, -4) over
    /// 1s, and Update's shooter branch handles the timing.
    /// </summary>
    public virtual void startShootingEnemy(bool isShooter, float shooterDoneTime, float[] ShooterTimeManager, float speed)
    {
        m_fPreviousTime = 0;
        m_fPreviousShotTime = 0;
        m_bisRawk = !isShooter;
        m_bisRawkCarrier = isShooter;
        m_fCarrierGoUpTime = shooterDoneTime;
        m_bDoShooterTimeHandler = true;
        m_fTimeToTravelPath = speed;
        m_faShooterTimeManager = ShooterTimeManager;
        m_iCurrentShootTimerIndex = 0;
        Hash hash = new Hash();
        hash.Add("z", -4f);
        hash.Add("x", -2.25f);
        hash.Add("time", 1.0f);
        hash.Add("onComplete", "ShooterMover");
        hash.Add("easetype", "easeInOutQuad");
        iTween.MoveBy(gameObject, hash);
    }
    
    /// <summary>
    /// Sets the flag that ShooterDelay and DropperDelay clear; nothing else in this class reads it.
    /// </summary>
    public virtual void ShootToggle()
    {
        m_bIsShooting = true;
    }
    
    /// <summary>
    /// Stops the chase loop before the carrier leaves to z = 11 over 1.5s and is destroyed.
    /// </summary>
    public virtual void CarrierGoUp()
    {
        iTween.Stop(gameObject);
        GameObject gos = GameObject.Find("GameController");
        GroupManagerScript gms = (GroupManagerScript) gos.GetComponent("GroupManagerScript");
        gms.RemFromPathedObjList(this.gameObject);
        Hash hash = new Hash();
        hash.Add("z", 11);
        hash.Add("time", 1.5f);
        hash.Add("easetype", "linear");
        hash.Add("oncomplete", "die");
        iTween.MoveTo(gameObject, hash);
    }
    
    public virtual void ShooterGoDown()
    {
        GameObject gos = GameObject.Find("GameController");
        GroupManagerScript gms = (GroupManagerScript) gos.GetComponent("GroupManagerScript");
        gms.RemFromPathedObjList(this.gameObject);
        Hash hash = new Hash();
        hash.Add("z", -11);
        hash.Add("time", 1.5f);
        hash.Add("easetype", "linear");
        hash.Add("oncomplete", "die");
        iTween.MoveTo(gameObject, hash);
    }
    
    /// <summary>
    /// Waits 0.25s, then falls 20 units down z over travelTime and destroys itself.
    /// </summary>
    public virtual void RawksDrop(float travelTime)
    {
        Hash hash = new Hash();
        hash.Add("z", -20);
        hash.Add("time", travelTime);
        hash.Add("delay", 0.25f);
        hash.Add("onComplete", "die");
        hash.Add("easetype", "linear");
        iTween.MoveBy(gameObject, hash);
    }
    
    /// <summary>
    /// Called from Update once eventDuration has passed. It removes the object from the group list,
    /// clears the tracking state so Update stops counting, and moves the object to z = -11 over 3s
    /// before destroying it.
    /// </summary>
    public virtual void TrackingEventComplete()
    {
        GameObject gos = GameObject.Find("GameController");
        GroupManagerScript gms = (GroupManagerScript) gos.GetComponent("GroupManagerScript");
        gms.RemFromPathedObjList(this.gameObject);
        m_bDoShooterTimeHandler = false;
        m_bDoMudManTimeHandler = false;
        m_bShouldTrackPlayer = false;
        m_fTrackingTravelTime = 0;
        m_bPreviousTime = 0;
        Hash hash = new Hash();
        hash.Add("z", -11);
        hash.Add("time", 3);
        hash.Add("easetype", "easeInOutQuad");
        hash.Add("oncomplete", "die");
        iTween.MoveTo(gameObject, hash);
    }
    
    /// <summary>
    /// Each leg re-reads the player's position and ends by calling this method again, so the object
    /// keeps homing toward wherever the player is when each leg starts.
    /// </summary>
    public virtual void TravelToStinkyCoordsEventMover()
    {
        iTween.Stop(gameObject);
        stink = GameObject.Find("Stinky");
        Vector3 sv = stink.transform.position;
        Hash hash = new Hash();
        hash.Add("z", sv.z);
        hash.Add("x", sv.x);
        hash.Add("time", m_fTrackingTravelTime);
        hash.Add("onComplete", "TravelToStinkyCoordsEventMover");
        hash.Add("easetype", "easeInOutQuad");
        iTween.MoveTo(gameObject, hash);
    }
    
    /// <summary>
    /// The first leg takes twice the travel time. With a travelTime of 0.5, the first leg takes 1s
    /// and each later leg 0.5s.
    /// </summary>
    public virtual void TrackingPlayerStart()
    {
        iTween.Stop(gameObject);
        stink = GameObject.Find("Stinky");
        Vector3 sv = stink.transform.position;
        Hash hash = new Hash();
        hash.Add("z", sv.z);
        hash.Add("x", sv.x);
        hash.Add("time", m_fTrackingTravelTime * 2);
        hash.Add("onComplete", "TravelToStinkyCoordsEventMover");
        hash.Add("easetype", "easeInOutQuad");
        iTween.MoveTo(gameObject, hash);
    }
    
    /// <summary>
    /// The tracking flag makes Update count toward eventDuration, and travelTime sets the length of
    /// each homing leg.
    /// </summary>
    public virtual void SetTrackingPlayer(float eventDuration, float travelTime)
    {
        m_bShouldTrackPlayer = true;
        m_fTrackingTravelTime = travelTime;
        m_fTrackingEventTotalTime = eventDuration;
        m_fPreviousTime = 0;
        TrackingPlayerStart();
    }
    
    /// <summary>
    /// Only the exact angles -30, -20, 0, 20 and 30 are handled; each moves the bullet 22 along z
    /// with the listed x offset, for example 20 gives (+2, +22). Any other value, such as 10,
    /// starts no tween, so the bullet neither moves nor destroys itself.
    /// </summary>
    public virtual void startShootingBullet(float travelTime, float angleOfTravel)
    {
        if (angleOfTravel == -30)
        {
            Hash hash = new Hash();
            hash.Add("z", 22);
            hash.Add("x", -5.25f);
            hash.Add("time", travelTime);
            hash.Add("onComplete", "die");
            hash.Add("easetype", "linear");
            iTween.MoveBy(gameObject, hash);
        }
        else
        {
            if (angleOfTravel == -20)
            {
                Hash hash = new Hash();
                hash.Add("z", 22);
                hash.Add("x", -2f);
                hash.Add("time", travelTime);
                hash.Add("onComplete", "die");
                hash.Add("easetype", "linear");
                iTween.MoveBy(gameObject, hash);
            }
            else
            {
                if (angleOfTravel == 0)
                {
                    Hash hash = new Hash();
                    hash.Add("z", 22);
                    hash.Add("x", 0);
                    hash.Add("time", travelTime);
                    hash.Add("onComplete", "die");
                    hash.Add("easetype", "linear");
                    iTween.MoveBy(gameObject, hash);
                }
                else
                {
                    if (angleOfTravel == 20)
                    {
                        Hash hash = new Hash();
                        hash.Add("z", 22);
                        hash.Add("x", 2);
                        hash.Add("time", travelTime);
                        hash.Add("onComplete", "die");
                        hash.Add("easetype", "linear");
                        iTween.MoveBy(gameObject, hash);
                    }
                    else
                    {
                        if (angleOfTravel == 30)
                        {
                            Hash hash = new Hash();
                            hash.Add("z", 22);
                            hash.Add("x", 5.25f);
                            hash.Add("time", travelTime);
                            hash.Add("onComplete", "die");
                            hash.Add("easetype", "linear");
                            iTween.MoveBy(gameObject, hash);
                        }
                    }
                }
            }
        }
    }
    
    public virtual int GetIndex()
    {
        return m_iIndex;
    }
    
    public virtual string GetTypeID()
    {
        return m_sTypeID;
    }
    
    /// <summary>
    /// Looks the AudioManager object up by name, which is one way to provide the AudEventManager
    /// reference that Start needs.
    /// </summary>
    public virtual void Main()
    {
        AudEventManager = GameObject.Find("AudioManager");
    }
}
