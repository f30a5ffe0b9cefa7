/*
 * Tracks collectible pickups and level results, turns them into tiered trophies stored in
 * PlayerPrefs, reports each tier to Game Center on iPhone builds, and shows a sliding, tinted
 * banner for each award. Start loads the lifetime counters from PlayerPrefs. GetNameForStats
 * raises the per-run and lifetime counters for the name of the object hit and checks the tier
 * thresholds. SaveCollectVals writes the lifetime counters back, so pickups are kept only if it
 * runs after them. SavePerfectLevel and SaveTimeInBelly advance level-based tiers directly in
 * PlayerPrefs. Every award goes through RunGUI, which raises the banner, chains GoBackDown and
 * TurnErOff through iTween to lower and hide it, and sets gotTrophy for the next save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MonoBehaviour that keeps every trophy threshold, banner string and tier tint in public fields,
/// next to the counters the award methods share. Every award path writes to m_go_TrophyGUIText and
/// m_go_TrophyGUITexture, and RunGUI toggles their GameObjects, so both must be assigned before any
/// pickup or level result is reported.
/// </summary>
[Serializable]
public class TrophyTrackerScript : MonoBehaviour
{
    /// <summary>
    /// Pickup count for the current run. GetNameForStats raises it together with m_iTDC,
    /// GetDoughnutsCollected returns it and ResetTotalCollectibles zeroes it. Nothing in this class
    /// writes it to PlayerPrefs.
    /// </summary>
    public int donutCount;

    /// <summary>
    /// Per-run pie count, kept the same way as donutCount and read through GetPiesCollected.
    /// </summary>
    public int pieCount;

    /// <summary>
    /// Per-run cake count, read through GetCakesCollected and cleared by ResetTotalCollectibles.
    /// </summary>
    public int cakeCount;

    /// <summary>
    /// Raised on each health pickup but, unlike the three counts above, left untouched by
    /// ResetTotalCollectibles; the magnet, lightning and fireball counts below behave the same way.
    /// </summary>
    public int healthCount;

    public int magnetCount;

    public int lightningCount;

    public int fireballCount;

    /// <summary>
    /// Banner label. Start sets it to the placeholder "Nothing", each award overwrites it with the
    /// tier string, and RunGUI and TurnErOff switch its GameObject on and off.
    /// </summary>
    public GUIText m_go_TrophyGUIText;

    /// <summary>
    /// Banner backdrop, tinted with color1 to color4 to mark which of the four tiers was reached.
    /// </summary>
    public GUITexture m_go_TrophyGUITexture;

    /// <summary>
    /// Donut lifetime thresholds, set in the constructor to 100, 500, 2500 and 12500, each five
    /// times the last. GetNameForStats tests them with exact equality in an else-if chain, so they
    /// must stay distinct and ascending: with two equal values, only the earlier tier could ever
    /// fire.
    /// </summary>
    public int DonutAchieve1;

    public int DonutAchieve2;

    public int DonutAchieve3;

    public int DonutAchieve4;

    /// <summary>
    /// Pie thresholds 10, 50, 250 and 1250, compared against m_iTPC with the same exact-match rule.
    /// </summary>
    public int PieAchieve1;

    public int PieAchieve2;

    public int PieAchieve3;

    public int PieAchieve4;

    /// <summary>
    /// Cake thresholds 5, 25, 125 and 625, again five times apart, compared against m_iTCC.
    /// </summary>
    public int CakeAchieve1;

    public int CakeAchieve2;

    public int CakeAchieve3;

    public int CakeAchieve4;

    /// <summary>
    /// Magnet thresholds 3, 10, 25 and 100, compared against m_iTMC. These tiers set the
    /// PepperTrophy flag rather than one named after magnets.
    /// </summary>
    public int MagnetAchieve1;

    public int MagnetAchieve2;

    public int MagnetAchieve3;

    public int MagnetAchieve4;

    /// <summary>
    /// Health thresholds 10, 25, 50 and 100, compared against m_iTHC.
    /// </summary>
    public int HealthAchieve1;

    public int HealthAchieve2;

    public int HealthAchieve3;

    public int HealthAchieve4;

    /// <summary>
    /// Lightning thresholds 5, 15, 30 and 100, compared against m_iTLC.
    /// </summary>
    public int LightningAchieve1;

    public int LightningAchieve2;

    public int LightningAchieve3;

    public int LightningAchieve4;

    /// <summary>
    /// Fireball thresholds, the same 5, 15, 30 and 100 as lightning, compared against m_iTFC.
    /// </summary>
    public int FireBallAchieve1;

    public int FireBallAchieve2;

    public int FireBallAchieve3;

    public int FireBallAchieve4;

    /// <summary>
    /// Banner strings for the four donut tiers. The suffix number matches the threshold field with
    /// the same number, and the other collectible text groups below use the same pairing.
    /// </summary>
    public string DonutAchieveText1;

    public string DonutAchieveText2;

    public string DonutAchieveText3;

    public string DonutAchieveText4;

    public string PieAchieveText1;

    public string PieAchieveText2;

    public string PieAchieveText3;

    public string PieAchieveText4;

    public string CakeAchieveText1;

    public string CakeAchieveText2;

    public string CakeAchieveText3;

    public string CakeAchieveText4;

    public string MagnetAchieveText1;

    public string MagnetAchieveText2;

    public string MagnetAchieveText3;

    public string MagnetAchieveText4;

    public string HealthAchieveText1;

    public string HealthAchieveText2;

    public string HealthAchieveText3;

    public string HealthAchieveText4;

    public string LightningAchieveText1;

    public string LightningAchieveText2;

    public string LightningAchieveText3;

    public string LightningAchieveText4;

    public string FireBallAchieveText1;

    public string FireBallAchieveText2;

    public string FireBallAchieveText3;

    public string FireBallAchieveText4;

    /// <summary>
    /// Level-perfect banner strings in nine groups, one for each level name SavePerfectLevel
    /// handles, in the order it tests them. Within a group, the unsuffixed string is tier 1 and the
    /// b, c and d strings are tiers 2, 3 and 4.
    /// </summary>
    public string PerfectAchieveText1;

    public string PerfectAchieveText1b;

    public string PerfectAchieveText1c;

    public string PerfectAchieveText1d;

    public string PerfectAchieveText2;

    public string PerfectAchieveText2b;

    public string PerfectAchieveText2c;

    public string PerfectAchieveText2d;

    public string PerfectAchieveText3;

    public string PerfectAchieveText3b;

    public string PerfectAchieveText3c;

    public string PerfectAchieveText3d;

    public string PerfectAchieveText4;

    public string PerfectAchieveText4b;

    public string PerfectAchieveText4c;

    public string PerfectAchieveText4d;

    public string PerfectAchieveText5;

    public string PerfectAchieveText5b;

    public string PerfectAchieveText5c;

    public string PerfectAchieveText5d;

    public string PerfectAchieveText6;

    public string PerfectAchieveText6b;

    public string PerfectAchieveText6c;

    public string PerfectAchieveText6d;

    public string PerfectAchieveText7;

    public string PerfectAchieveText7b;

    public string PerfectAchieveText7c;

    public string PerfectAchieveText7d;

    public string PerfectAchieveText8;

    public string PerfectAchieveText8b;

    public string PerfectAchieveText8c;

    public string PerfectAchieveText8d;

    public string PerfectAchieveText9;

    public string PerfectAchieveText9b;

    public string PerfectAchieveText9c;

    public string PerfectAchieveText9d;

    /// <summary>
    /// Banner strings for SaveTimeInBelly, picked by its timeUnder argument from 1 to 4.
    /// </summary>
    public string TimeInHell1;

    public string TimeInHell2;

    public string TimeInHell3;

    public string TimeInHell4;

    /// <summary>
    /// Lifetime pickup counters that GetNameForStats tests against the thresholds. Start loads each
    /// from the PlayerPrefs key spelled like its name without the m_i prefix, defaulting to 0, and
    /// SaveCollectVals writes them back under the same keys. Between those calls they live only in
    /// memory.
    /// </summary>
    public int m_iTDC;

    public int m_iTPC;

    public int m_iTCC;

    /// <summary>
    /// Paired with Magnet(Clone) pickups and the TMC key.
    /// </summary>
    public int m_iTMC;

    /// <summary>
    /// Paired with Health(Clone) pickups and the THC key.
    /// </summary>
    public int m_iTHC;

    public int m_iTLC;

    public int m_iTFC;

    public bool testSpawn;

    /// <summary>
    /// Set by RunGUI whenever a banner is shown, and nothing in this class sets it back to false.
    /// SaveCollectVals reads it to decide whether to raise the NewTrophy flag.
    /// </summary>
    public bool gotTrophy;

    /// <summary>
    /// Looked up by name in Start; AudioScpt is filled in only when it is found.
    /// </summary>
    public GameObject AudManager;

    /// <summary>
    /// AudioManager component that RunGUI calls PlayTrophy on one second into each banner, so Start
    /// must have found the AudioManager object before any award.
    /// </summary>
    public AudioManager AudioScpt;

    /// <summary>
    /// Tier tints for the banner backdrop: color1 for tier 1 through color4 for tier 4. All four
    /// share alpha 0.45 and differ only in RGB.
    /// </summary>
    private Color color1;

    private Color color2;

    private Color color3;

    private Color color4;

    /// <summary>
    /// Fills in the default thresholds, banner strings and tints. The fields are public on a
    /// serialized MonoBehaviour, so values saved with the component in a scene or prefab replace
    /// these defaults after construction. An edit here may therefore not show up in an existing
    /// scene.
    /// </summary>
    public TrophyTrackerScript()
    {
        this.DonutAchieve1 = 100;
        this.DonutAchieve2 = 500;
        this.DonutAchieve3 = 2500;
        this.DonutAchieve4 = 12500;
        this.PieAchieve1 = 10;
        this.PieAchieve2 = 50;
        this.PieAchieve3 = 250;
        this.PieAchieve4 = 1250;
        this.CakeAchieve1 = 5;
        this.CakeAchieve2 = 25;
        this.CakeAchieve3 = 125;
        this.CakeAchieve4 = 625;
        this.MagnetAchieve1 = 3;
        this.MagnetAchieve2 = 10;
        this.MagnetAchieve3 = 25;
        this.MagnetAchieve4 = 100;
        this.HealthAchieve1 = 10;
        this.HealthAchieve2 = 25;
        this.HealthAchieve3 = 50;
        this.HealthAchieve4 = 100;
        this.LightningAchieve1 = 5;
        this.LightningAchieve2 = 15;
        this.LightningAchieve3 = 30;
        this.LightningAchieve4 = 100;
        this.FireBallAchieve1 = 5;
        this.FireBallAchieve2 = 15;
        this.FireBallAchieve3 = 30;
        this.FireBallAchieve4 = 100;
        this.DonutAchieveText1 = "Dough-NUT!";
        this.DonutAchieveText2 = "Dos and Donuts!";
        this.DonutAchieveText3 = "Donut Hole in one!";
        this.DonutAchieveText4 = "Donut DOMINATOR!";
        this.PieAchieveText1 = "Pie in the Sky!";
        this.PieAchieveText2 = "Pie in your Eye!";
        this.PieAchieveText3 = "Pie-Ill Driver!";
        this.PieAchieveText4 = "PIE MEI!";
        this.CakeAchieveText1 = "Piece of Cake!";
        this.CakeAchieveText2 = "Let them Eat!";
        this.CakeAchieveText3 = "Caked in Awesome!";
        this.CakeAchieveText4 = "A Slice of Perfection!";
        this.MagnetAchieveText1 = "Tongue Tingler!";
        this.MagnetAchieveText2 = "Yearnin\' for Burnin\'!";
        this.MagnetAchieveText3 = "Flamin\' Maw!";
        this.MagnetAchieveText4 = "Spice of Life!";
        this.HealthAchieveText1 = "Have a heart!";
        this.HealthAchieveText2 = "Heartening!";
        this.HealthAchieveText3 = "What Life is Like";
        this.HealthAchieveText4 = "Immortal!";
        this.LightningAchieveText1 = "ZAP!";
        this.LightningAchieveText2 = "Shocking!";
        this.LightningAchieveText3 = "Where there\'s thunder";
        this.LightningAchieveText4 = "Charged!";
        this.FireBallAchieveText1 = "Flame on!";
        this.FireBallAchieveText2 = "Goodness Gracious!";
        this.FireBallAchieveText3 = "Burnin\' Love";
        this.FireBallAchieveText4 = "You\'re Fired!";
        this.PerfectAchieveText1 = "Sky High";
        this.PerfectAchieveText1b = "Sky\'s The Limit";
        this.PerfectAchieveText1c = "Freefallin\'";
        this.PerfectAchieveText1d = "Sky Scraper!";
        this.PerfectAchieveText2 = "Pipin\' Hot";
        this.PerfectAchieveText2b = "Sewer Central";
        this.PerfectAchieveText2c = "Pipe Dreams";
        this.PerfectAchieveText2d = "Sewer-Cidal!";
        this.PerfectAchieveText3 = "Mushroom Madness";
        this.PerfectAchieveText3b = "Fungal Forest";
        this.PerfectAchieveText3c = "The Mush Room";
        this.PerfectAchieveText3d = "Sultan of Spore!";
        this.PerfectAchieveText4 = "Forest Fury";
        this.PerfectAchieveText4b = "Shreddin\' Shrubbery";
        this.PerfectAchieveText4c = "Lumber Jacked";
        this.PerfectAchieveText4d = "The Woodsman";
        this.PerfectAchieveText5 = "City Slicker";
        this.PerfectAchieveText5b = "Ore-banite";
        this.PerfectAchieveText5c = "We Built This City";
        this.PerfectAchieveText5d = "The Mayor";
        this.PerfectAchieveText6 = "Mole Master";
        this.PerfectAchieveText6b = "Holy Moley";
        this.PerfectAchieveText6c = "M-Ole\'";
        this.PerfectAchieveText6d = "The Exterminator";
        this.PerfectAchieveText7 = "Beetle Buster";
        this.PerfectAchieveText7b = "Carapice Cracker";
        this.PerfectAchieveText7c = "Beetle Juiced";
        this.PerfectAchieveText7d = "Beetle Baron";
        this.PerfectAchieveText8 = "Fire Starter";
        this.PerfectAchieveText8b = "Bueno Volcano";
        this.PerfectAchieveText8c = "Magma-nificent";
        this.PerfectAchieveText8d = "Lord of Lava!";
        this.PerfectAchieveText9 = "Wonder Down Under";
        this.PerfectAchieveText9b = "Out of the Frying Pan";
        this.PerfectAchieveText9c = "Going Down";
        this.PerfectAchieveText9d = "Underground King!";
        this.TimeInHell1 = "Down the Hatch!";
        this.TimeInHell2 = "Existential!";
        this.TimeInHell3 = "You\'re so deep!";
        this.TimeInHell4 = "Head Imp!";
        this.color1 = new Color(0.48f, 0.23f, 0.05f, 0.45f);
        this.color2 = new Color(0.31f, 0.29f, 0.29f, 0.45f);
        this.color3 = new Color(0.68f, 0.42f, 0f, 0.45f);
        this.color4 = new Color(0.50f, 0.57f, 0.57f, 0.45f);
    }

    /// <summary>
    /// Loads the lifetime counters and resolves the audio component. In the StinkyTrophyRoom scene
    /// it returns at once, leaving the counters, AudioScpt and the banner text as they were.
    /// </summary>
    public virtual void Start()
    {
        if (Application.loadedLevelName == "StinkyTrophyRoom")
        {
            return;
        }
        // GameObject.Find returns null when no active object has that name, and Unity's bool
        // conversion treats a missing object as false, so AudioScpt then stays unset.
        this.AudManager = GameObject.Find("AudioManager");
        if (this.AudManager)
        {
            // String-based GetComponent returns a plain Component, hence the cast to AudioManager.
            this.AudioScpt = (AudioManager)this.AudManager.GetComponent("AudioManager");
        }
        this.m_go_TrophyGUIText.text = "Nothing";
        // GetInt with default 0 gives a fresh profile zero counts, so each first-tier threshold is
        // reached by counting up from zero.
        this.m_iTDC = PlayerPrefs.GetInt("TDC", 0);
        this.m_iTPC = PlayerPrefs.GetInt("TPC", 0);
        this.m_iTCC = PlayerPrefs.GetInt("TCC", 0);
        this.m_iTMC = PlayerPrefs.GetInt("TMC", 0);
        this.m_iTHC = PlayerPrefs.GetInt("THC", 0);
        this.m_iTLC = PlayerPrefs.GetInt("TLC", 0);
        this.m_iTFC = PlayerPrefs.GetInt("TFC", 0);
    }

    public virtual void GoingToMain()
    {
    }

    /// <summary>
    /// Writes the seven lifetime counters back under the keys Start read them from. Pickups counted
    /// after the last call are not stored. Tier flags set in GetNameForStats, by contrast, went
    /// into PlayerPrefs when they were earned. This method does not call PlayerPrefs.Save.
    /// </summary>
    public virtual void SaveCollectVals()
    {
        PlayerPrefs.SetInt("TDC", this.m_iTDC);
        PlayerPrefs.SetInt("TPC", this.m_iTPC);
        PlayerPrefs.SetInt("TCC", this.m_iTCC);
        PlayerPrefs.SetInt("TMC", this.m_iTMC);
        PlayerPrefs.SetInt("THC", this.m_iTHC);
        PlayerPrefs.SetInt("TLC", this.m_iTLC);
        PlayerPrefs.SetInt("TFC", this.m_iTFC);
        // Raises NewTrophy only when a banner has been shown since this component was created and
        // the flag still reads 0. Any nonzero value is left alone, and a missing key reads as 0.
        if (this.gotTrophy && PlayerPrefs.GetInt("NewTrophy") == 0)
        {
            PlayerPrefs.SetInt("NewTrophy", 1);
        }
    }

    /// <summary>
    /// Returns the per-run count, not the lifetime m_iTDC, so it reads 0 after
    /// ResetTotalCollectibles.
    /// </summary>
    public virtual int GetDoughnutsCollected()
    {
        return this.donutCount;
    }

    /// <summary>
    /// Per-run pie count; like the donut getter, it ignores the lifetime counter.
    /// </summary>
    public virtual int GetPiesCollected()
    {
        return this.pieCount;
    }

    /// <summary>
    /// Per-run cake count; it reads 0 after ResetTotalCollectibles.
    /// </summary>
    public virtual int GetCakesCollected()
    {
        return this.cakeCount;
    }

    /// <summary>
    /// Coroutine that records a perfect finish of the named level. It adds one to the level's total
    /// key, advances the level's tier key by one up to 4, reports the matching Game Center
    /// achievement on iPhone, shows the tier banner and sets the level's trophy flag. A name
    /// matching none of the nine branches does nothing. Being an iterator, its body runs only when
    /// the returned enumerator is stepped, normally through StartCoroutine.
    /// </summary>
    public virtual IEnumerator SavePerfectLevel(string levelName)
    {
        // The tier key holds how many tiers this level has given and reads as 0 when absent. A
        // stored 0, 1 or 2 passes the < 4 test and is bumped: a stored 1 becomes 2, reports
        // AllSkyL2 and shows color2 with PerfectAchieveText1b. A stored 3 fails the test, so the
        // else branch writes 4 and shows tier 4. A stored 4 also fails it, so every later perfect
        // run shows and reports tier 4 again.
        if (levelName == "Scary Skies")
        {
            int skyLevelSaved = PlayerPrefs.GetInt("SKA");
            int SkyTotal = PlayerPrefs.GetInt("SkyTotal");
            // SkyTotal counts every perfect run of this level, whatever the tier, and is written
            // before the tier check.
            PlayerPrefs.SetInt("SkyTotal", SkyTotal + 1);
            if (skyLevelSaved + 1 < 4)
            {
                PlayerPrefs.SetInt("SKA", skyLevelSaved + 1);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // The id is built from the new tier, so a stored 0 gives AllSkyL1. Reports are
                    // made only on iPhone builds, each passing 100 to GameCenterBinding.
                    GameCenterBinding.reportAchievement("AllSkyL" + (skyLevelSaved + 1), 100f);
                }
                // Only 0, 1 and 2 are matched here, because the < 4 test above already sends 3 and
                // higher to the else branch.
                if (skyLevelSaved == 0)
                {
                    this.m_go_TrophyGUITexture.color = this.color1;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText1;
                }
                else if (skyLevelSaved == 1)
                {
                    this.m_go_TrophyGUITexture.color = this.color2;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText1b;
                }
                else if (skyLevelSaved == 2)
                {
                    this.m_go_TrophyGUITexture.color = this.color3;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText1c;
                }
                // StartCoroutine runs RunGUI up to its first yield straight away, so the banner
                // objects switch on and the rise begins in this frame, with the tint and text
                // already set above.
                this.StartCoroutine(this.RunGUI());
            }
            else
            {
                PlayerPrefs.SetInt("SKA", 4);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllSkyL4", 100f);
                }
                // Here RunGUI starts before the tint and text are assigned. Both assignments still
                // happen in the same frame, before anything is drawn, so the banner shows tier 4
                // content.
                this.StartCoroutine(this.RunGUI());
                this.m_go_TrophyGUITexture.color = this.color4;
                this.m_go_TrophyGUIText.text = this.PerfectAchieveText1d;
            }
            // The level's trophy flag is set on every perfect run of this level, at any tier.
            PlayerPrefs.SetInt("SKYTrophy", 1);
        }
        else if (levelName == "Sewer Central")
        {
            // Same tier scheme as the sky branch, keyed by CA1A with total Cave1Total, ids
            // AllCave1L1 to AllCave1L4, the PerfectAchieveText2 group and the CAVE1Trophy flag.
            // For example, a stored CA1A of 2 becomes 3, reports AllCave1L3 and shows color3 with
            // PerfectAchieveText2c.
            int cave1LevelSaved = PlayerPrefs.GetInt("CA1A");
            int Cave1Total = PlayerPrefs.GetInt("Cave1Total");
            PlayerPrefs.SetInt("Cave1Total", Cave1Total + 1);
            if (cave1LevelSaved + 1 < 4)
            {
                PlayerPrefs.SetInt("CA1A", cave1LevelSaved + 1);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCave1L" + (cave1LevelSaved + 1), 100f);
                }
                if (cave1LevelSaved == 0)
                {
                    this.m_go_TrophyGUITexture.color = this.color1;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText2;
                }
                else if (cave1LevelSaved == 1)
                {
                    this.m_go_TrophyGUITexture.color = this.color2;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText2b;
                }
                else if (cave1LevelSaved == 2)
                {
                    this.m_go_TrophyGUITexture.color = this.color3;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText2c;
                }
                this.StartCoroutine(this.RunGUI());
            }
            else
            {
                // A stored CA1A of 3 or more lands here and is pinned at 4.
                PlayerPrefs.SetInt("CA1A", 4);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCave1L4", 100f);
                }
                this.StartCoroutine(this.RunGUI());
                this.m_go_TrophyGUITexture.color = this.color4;
                this.m_go_TrophyGUIText.text = this.PerfectAchieveText2d;
            }
            PlayerPrefs.SetInt("CAVE1Trophy", 1);
        }
        else if (levelName == "Shroom Town")
        {
            // Keyed by CA2A and Cave2Total, reporting AllCave2L ids and showing the
            // PerfectAchieveText3 group. A stored 0 becomes 1 with color1 and PerfectAchieveText3,
            // and the flag set is CAVE2Trophy.
            int cave2LevelSaved = PlayerPrefs.GetInt("CA2A");
            int Cave2Total = PlayerPrefs.GetInt("Cave2Total");
            PlayerPrefs.SetInt("Cave2Total", Cave2Total + 1);
            if (cave2LevelSaved + 1 < 4)
            {
                PlayerPrefs.SetInt("CA2A", cave2LevelSaved + 1);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCave2L" + (cave2LevelSaved + 1), 100f);
                }
                if (cave2LevelSaved == 0)
                {
                    this.m_go_TrophyGUITexture.color = this.color1;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText3;
                }
                else if (cave2LevelSaved == 1)
                {
                    this.m_go_TrophyGUITexture.color = this.color2;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText3b;
                }
                else if (cave2LevelSaved == 2)
                {
                    this.m_go_TrophyGUITexture.color = this.color3;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText3c;
                }
                this.StartCoroutine(this.RunGUI());
            }
            else
            {
                PlayerPrefs.SetInt("CA2A", 4);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCave2L4", 100f);
                }
                this.StartCoroutine(this.RunGUI());
                this.m_go_TrophyGUITexture.color = this.color4;
                this.m_go_TrophyGUIText.text = this.PerfectAchieveText3d;
            }
            PlayerPrefs.SetInt("CAVE2Trophy", 1);
        }
        else if (levelName == "Black Wood")
        {
            // Keyed by CA3A and Cave3Total, with AllCave3L ids and the PerfectAchieveText4 group.
            // CA1A to CA3A are tier keys for these levels, separate from the CA1 to CA4 flags that
            // GetNameForStats uses for cake tiers.
            int cave3LevelSaved = PlayerPrefs.GetInt("CA3A");
            int Cave3Total = PlayerPrefs.GetInt("Cave3Total");
            PlayerPrefs.SetInt("Cave3Total", Cave3Total + 1);
            if (cave3LevelSaved + 1 < 4)
            {
                PlayerPrefs.SetInt("CA3A", cave3LevelSaved + 1);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCave3L" + (cave3LevelSaved + 1), 100f);
                }
                if (cave3LevelSaved == 0)
                {
                    this.m_go_TrophyGUITexture.color = this.color1;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText4;
                }
                else if (cave3LevelSaved == 1)
                {
                    this.m_go_TrophyGUITexture.color = this.color2;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText4b;
                }
                else if (cave3LevelSaved == 2)
                {
                    this.m_go_TrophyGUITexture.color = this.color3;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText4c;
                }
                this.StartCoroutine(this.RunGUI());
            }
            else
            {
                PlayerPrefs.SetInt("CA3A", 4);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCave3L4", 100f);
                }
                this.StartCoroutine(this.RunGUI());
                this.m_go_TrophyGUITexture.color = this.color4;
                this.m_go_TrophyGUIText.text = this.PerfectAchieveText4d;
            }
            PlayerPrefs.SetInt("CAVE3Trophy", 1);
        }
        else if (levelName == "Cave City")
        {
            // This branch and the next two bump the total before reading the tier key. The two
            // reads touch different keys, so the order makes no difference. Keys are CI1A and
            // City1Total, ids AllCity1L1 to AllCity1L4, strings PerfectAchieveText5 to 5d.
            int City1Total = PlayerPrefs.GetInt("City1Total");
            PlayerPrefs.SetInt("City1Total", City1Total + 1);
            int city1LevelSaved = PlayerPrefs.GetInt("CI1A");
            if (city1LevelSaved + 1 < 4)
            {
                PlayerPrefs.SetInt("CI1A", city1LevelSaved + 1);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCity1L" + (city1LevelSaved + 1), 100f);
                }
                if (city1LevelSaved == 0)
                {
                    this.m_go_TrophyGUITexture.color = this.color1;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText5;
                }
                else if (city1LevelSaved == 1)
                {
                    this.m_go_TrophyGUITexture.color = this.color2;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText5b;
                }
                else if (city1LevelSaved == 2)
                {
                    this.m_go_TrophyGUITexture.color = this.color3;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText5c;
                }
                this.StartCoroutine(this.RunGUI());
            }
            else
            {
                PlayerPrefs.SetInt("CI1A", 4);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCity1L4", 100f);
                }
                this.StartCoroutine(this.RunGUI());
                this.m_go_TrophyGUITexture.color = this.color4;
                this.m_go_TrophyGUIText.text = this.PerfectAchieveText5d;
            }
            PlayerPrefs.SetInt("CITY1Trophy", 1);
        }
        else if (levelName == "Mole Town")
        {
            // Keys CI2A and City2Total, ids AllCity2L, strings from the PerfectAchieveText6 group.
            // A stored CI2A of 1 becomes 2 and shows color2 with PerfectAchieveText6b.
            int City2Total = PlayerPrefs.GetInt("City2Total");
            PlayerPrefs.SetInt("City2Total", City2Total + 1);
            int city2LevelSaved = PlayerPrefs.GetInt("CI2A");
            if (city2LevelSaved + 1 < 4)
            {
                PlayerPrefs.SetInt("CI2A", city2LevelSaved + 1);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCity2L" + (city2LevelSaved + 1), 100f);
                }
                if (city2LevelSaved == 0)
                {
                    this.m_go_TrophyGUITexture.color = this.color1;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText6;
                }
                else if (city2LevelSaved == 1)
                {
                    this.m_go_TrophyGUITexture.color = this.color2;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText6b;
                }
                else if (city2LevelSaved == 2)
                {
                    this.m_go_TrophyGUITexture.color = this.color3;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText6c;
                }
                this.StartCoroutine(this.RunGUI());
            }
            else
            {
                PlayerPrefs.SetInt("CI2A", 4);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCity2L4", 100f);
                }
                this.StartCoroutine(this.RunGUI());
                this.m_go_TrophyGUITexture.color = this.color4;
                this.m_go_TrophyGUIText.text = this.PerfectAchieveText6d;
            }
            PlayerPrefs.SetInt("CITY2Trophy", 1);
        }
        else if (levelName == "BeetleVille")
        {
            // Keys CI3A and City3Total, ids AllCity3L, strings PerfectAchieveText7 to 7d, and the
            // CITY3Trophy flag.
            int City3Total = PlayerPrefs.GetInt("City3Total");
            PlayerPrefs.SetInt("City3Total", City3Total + 1);
            int city3LevelSaved = PlayerPrefs.GetInt("CI3A");
            if (city3LevelSaved + 1 < 4)
            {
                PlayerPrefs.SetInt("CI3A", city3LevelSaved + 1);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCity3L" + (city3LevelSaved + 1), 100f);
                }
                if (city3LevelSaved == 0)
                {
                    this.m_go_TrophyGUITexture.color = this.color1;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText7;
                }
                else if (city3LevelSaved == 1)
                {
                    this.m_go_TrophyGUITexture.color = this.color2;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText7b;
                }
                else if (city3LevelSaved == 2)
                {
                    this.m_go_TrophyGUITexture.color = this.color3;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText7c;
                }
                this.StartCoroutine(this.RunGUI());
            }
            else
            {
                PlayerPrefs.SetInt("CI3A", 4);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllCity3L4", 100f);
                }
                this.StartCoroutine(this.RunGUI());
                this.m_go_TrophyGUITexture.color = this.color4;
                this.m_go_TrophyGUIText.text = this.PerfectAchieveText7d;
            }
            PlayerPrefs.SetInt("CITY3Trophy", 1);
        }
        else if (levelName == "Burning River")
        {
            // For this level and Gated Community, the coroutine waits eight seconds before
            // touching PlayerPrefs or the banner, so nothing about this finish is stored or shown
            // until then. If the coroutine is stopped, or this object is disabled or destroyed
            // during the wait, the rest of the branch does not run.
            yield return new WaitForSeconds(8f);
            int Hell1Total = PlayerPrefs.GetInt("Hell1Total");
            PlayerPrefs.SetInt("Hell1Total", Hell1Total + 1);
            // Keys H1A and Hell1Total, ids AllHell1L, strings PerfectAchieveText8 to 8d, and the
            // HECK1Trophy flag.
            int hell1LevelSaved = PlayerPrefs.GetInt("H1A");
            if (hell1LevelSaved + 1 < 4)
            {
                PlayerPrefs.SetInt("H1A", hell1LevelSaved + 1);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllHell1L" + (hell1LevelSaved + 1), 100f);
                }
                if (hell1LevelSaved == 0)
                {
                    this.m_go_TrophyGUITexture.color = this.color1;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText8;
                }
                else if (hell1LevelSaved == 1)
                {
                    this.m_go_TrophyGUITexture.color = this.color2;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText8b;
                }
                else if (hell1LevelSaved == 2)
                {
                    this.m_go_TrophyGUITexture.color = this.color3;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText8c;
                }
                this.StartCoroutine(this.RunGUI());
            }
            else
            {
                PlayerPrefs.SetInt("H1A", 4);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllHell1L4", 100f);
                }
                this.StartCoroutine(this.RunGUI());
                this.m_go_TrophyGUITexture.color = this.color4;
                this.m_go_TrophyGUIText.text = this.PerfectAchieveText8d;
            }
            PlayerPrefs.SetInt("HECK1Trophy", 1);
        }
        else if (levelName == "Gated Community")
        {
            // Same eight-second wait as Burning River, then keys H2A and Hell2Total, ids
            // AllHell2L, strings PerfectAchieveText9 to 9d, and the HECK2Trophy flag.
            yield return new WaitForSeconds(8f);
            int Hell2Total = PlayerPrefs.GetInt("Hell2Total");
            PlayerPrefs.SetInt("Hell2Total", Hell2Total + 1);
            int hell2LevelSaved = PlayerPrefs.GetInt("H2A");
            if (hell2LevelSaved + 1 < 4)
            {
                PlayerPrefs.SetInt("H2A", hell2LevelSaved + 1);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllHell2L" + (hell2LevelSaved + 1), 100f);
                }
                if (hell2LevelSaved == 0)
                {
                    this.m_go_TrophyGUITexture.color = this.color1;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText9;
                }
                else if (hell2LevelSaved == 1)
                {
                    this.m_go_TrophyGUITexture.color = this.color2;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText9b;
                }
                else if (hell2LevelSaved == 2)
                {
                    this.m_go_TrophyGUITexture.color = this.color3;
                    this.m_go_TrophyGUIText.text = this.PerfectAchieveText9c;
                }
                this.StartCoroutine(this.RunGUI());
            }
            else
            {
                PlayerPrefs.SetInt("H2A", 4);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameCenterBinding.reportAchievement("AllHell2L4", 100f);
                }
                this.StartCoroutine(this.RunGUI());
                this.m_go_TrophyGUITexture.color = this.color4;
                this.m_go_TrophyGUIText.text = this.PerfectAchieveText9d;
            }
            PlayerPrefs.SetInt("HECK2Trophy", 1);
        }
        // Ends the coroutine. For the first seven level names this is reached in the same frame as
        // the call.
        yield break;
    }

    /// <summary>
    /// Awards the time tier given by timeUnder, from 1 to 4. Each tier sets its own H3A flag,
    /// reports its TimeHell3L id on iPhone and shows the matching TimeInHell string and tint.
    /// Unlike the level tiers, there is no stored count and no guard, so calling again with the
    /// same value re-reports and re-shows it. Any other value, including 0, shows nothing but still
    /// sets HOMETrophy.
    /// </summary>
    public virtual void SaveTimeInBelly(int timeUnder)
    {
        if (timeUnder == 1)
        {
            PlayerPrefs.SetInt("H3A1", 1);
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                GameCenterBinding.reportAchievement("TimeHell3L1", 100f);
            }
            this.StartCoroutine(this.RunGUI());
            this.m_go_TrophyGUITexture.color = this.color1;
            this.m_go_TrophyGUIText.text = this.TimeInHell1;
        }
        else if (timeUnder == 2)
        {
            PlayerPrefs.SetInt("H3A2", 1);
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                GameCenterBinding.reportAchievement("TimeHell3L2", 100f);
            }
            this.StartCoroutine(this.RunGUI());
            this.m_go_TrophyGUITexture.color = this.color2;
            this.m_go_TrophyGUIText.text = this.TimeInHell2;
        }
        else if (timeUnder == 3)
        {
            PlayerPrefs.SetInt("H3A3", 1);
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                GameCenterBinding.reportAchievement("TimeHell3L3", 100f);
            }
            this.StartCoroutine(this.RunGUI());
            this.m_go_TrophyGUITexture.color = this.color3;
            this.m_go_TrophyGUIText.text = this.TimeInHell3;
        }
        else if (timeUnder == 4)
        {
            // Only tier 4 adds to Hell3Total; tiers 1 to 3 leave it alone.
            int Hell3Total = PlayerPrefs.GetInt("Hell3Total");
            PlayerPrefs.SetInt("Hell3Total", Hell3Total + 1);
            PlayerPrefs.SetInt("H3A4", 1);
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                GameCenterBinding.reportAchievement("TimeHell3L4", 100f);
            }
            this.StartCoroutine(this.RunGUI());
            this.m_go_TrophyGUITexture.color = this.color4;
            this.m_go_TrophyGUIText.text = this.TimeInHell4;
        }
        // Set on every call, whatever timeUnder was.
        PlayerPrefs.SetInt("HOMETrophy", 1);
    }

    /// <summary>
    /// Counts one pickup from the name of the object hit, and awards a collectible tier when the
    /// lifetime counter lands on a threshold. Names are compared exactly, including the (Clone)
    /// suffix Unity gives instantiated objects, and names that match no block change nothing. Each
    /// of the seven blocks raises the per-run and lifetime counters together, then walks four
    /// thresholds. An award needs both an exact hit and a PlayerPrefs flag still at 0.
    /// </summary>
    public virtual void GetNameForStats(string hitname)
    {
        if (hitname == "Points1_DonutReal(Clone)")
        {
            this.donutCount++;
            this.m_iTDC++;
            // Because of exact equality, a tier fires only on the pickup that brings m_iTDC to its
            // threshold. For example, a saved TDC of 99 loads into m_iTDC, the next donut makes it
            // 100, and if DA1 reads 0 the tier-1 banner shows. The DA flags are checked as well,
            // so a tier already recorded in PlayerPrefs is not granted again.
            if (this.m_iTDC == this.DonutAchieve1)
            {
                if (PlayerPrefs.GetInt("DA1", 0) == 0)
                {
                    // The tier flag and the category's DonutTrophy flag are written at once,
                    // independent of SaveCollectVals.
                    PlayerPrefs.SetInt("DA1", 1);
                    PlayerPrefs.SetInt("DonutTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color1;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("100Donuts", 100f);
                    }
                    // The tint is set before RunGUI starts and the text right after, all within
                    // this call, so both are in place before the banner is drawn.
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.DonutAchieveText1;
                }
            }
            else if (this.m_iTDC == this.DonutAchieve2)
            {
                // m_iTDC climbs by one from its loaded value, so it can reach 500 only after
                // passing 100, and tier 1 has already been offered on the way.
                if (PlayerPrefs.GetInt("DA2", 0) == 0)
                {
                    PlayerPrefs.SetInt("DA2", 1);
                    PlayerPrefs.SetInt("DonutTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color2;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("500Donuts", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.DonutAchieveText2;
                }
            }
            else if (this.m_iTDC == this.DonutAchieve3)
            {
                if (PlayerPrefs.GetInt("DA3", 0) == 0)
                {
                    PlayerPrefs.SetInt("DA3", 1);
                    PlayerPrefs.SetInt("DonutTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color3;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("2500Donuts", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.DonutAchieveText3;
                }
            }
            else if (this.m_iTDC == this.DonutAchieve4)
            {
                // Tier 4 at 12500 uses color4 and the 12500Donuts id.
                if (PlayerPrefs.GetInt("DA4", 0) == 0)
                {
                    PlayerPrefs.SetInt("DA4", 1);
                    PlayerPrefs.SetInt("DonutTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color4;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("12500Donuts", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.DonutAchieveText4;
                }
            }
        }
        // This is a separate if rather than an else-if, but every name differs, so at most one
        // block matches per call. Pies compare m_iTPC against 10, 50, 250 and 1250, with flags PA1
        // to PA4 and PieTrophy.
        if (hitname == "Points2_PieReal(Clone)")
        {
            this.pieCount++;
            this.m_iTPC++;
            if (this.m_iTPC == this.PieAchieve1)
            {
                // For example, an m_iTPC of 49 plus one pie gives 50, matching PieAchieve2. With
                // PA2 at 0, it records PA2, reports 50Pies and shows PieAchieveText2 on color2.
                if (PlayerPrefs.GetInt("PA1", 0) == 0)
                {
                    PlayerPrefs.SetInt("PA1", 1);
                    PlayerPrefs.SetInt("PieTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color1;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("10Pies", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.PieAchieveText1;
                }
            }
            else if (this.m_iTPC == this.PieAchieve2)
            {
                if (PlayerPrefs.GetInt("PA2", 0) == 0)
                {
                    PlayerPrefs.SetInt("PA2", 1);
                    PlayerPrefs.SetInt("PieTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color2;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("50Pies", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.PieAchieveText2;
                }
            }
            else if (this.m_iTPC == this.PieAchieve3)
            {
                if (PlayerPrefs.GetInt("PA3", 0) == 0)
                {
                    PlayerPrefs.SetInt("PA3", 1);
                    PlayerPrefs.SetInt("PieTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color3;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("250Pies", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.PieAchieveText3;
                }
            }
            else if (this.m_iTPC == this.PieAchieve4)
            {
                if (PlayerPrefs.GetInt("PA4", 0) == 0)
                {
                    PlayerPrefs.SetInt("PA4", 1);
                    PlayerPrefs.SetInt("PieTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color4;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("1250Pies", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.PieAchieveText4;
                }
            }
        }
        // Cakes compare m_iTCC against 5, 25, 125 and 625, with flags CA1 to CA4 and CakeTrophy.
        if (hitname == "Points3_CakeToon(Clone)")
        {
            this.cakeCount++;
            this.m_iTCC++;
            if (this.m_iTCC == this.CakeAchieve1)
            {
                if (PlayerPrefs.GetInt("CA1", 0) == 0)
                {
                    PlayerPrefs.SetInt("CA1", 1);
                    PlayerPrefs.SetInt("CakeTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color1;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("5Cakes", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.CakeAchieveText1;
                }
            }
            else if (this.m_iTCC == this.CakeAchieve2)
            {
                if (PlayerPrefs.GetInt("CA2", 0) == 0)
                {
                    PlayerPrefs.SetInt("CA2", 1);
                    PlayerPrefs.SetInt("CakeTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color2;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("25Cakes", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.CakeAchieveText2;
                }
            }
            else if (this.m_iTCC == this.CakeAchieve3)
            {
                if (PlayerPrefs.GetInt("CA3", 0) == 0)
                {
                    PlayerPrefs.SetInt("CA3", 1);
                    PlayerPrefs.SetInt("CakeTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color3;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("125Cakes", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.CakeAchieveText3;
                }
            }
            else if (this.m_iTCC == this.CakeAchieve4)
            {
                if (PlayerPrefs.GetInt("CA4", 0) == 0)
                {
                    PlayerPrefs.SetInt("CA4", 1);
                    PlayerPrefs.SetInt("CakeTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color4;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("500Cakes", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.CakeAchieveText4;
                }
            }
        }
        // Health pickups compare m_iTHC against 10, 25, 50 and 100, with flags HA1 to HA4 and
        // HealthTrophy.
        if (hitname == "Health(Clone)")
        {
            this.healthCount++;
            this.m_iTHC++;
            if (this.m_iTHC == this.HealthAchieve1)
            {
                if (PlayerPrefs.GetInt("HA1", 0) == 0)
                {
                    PlayerPrefs.SetInt("HA1", 1);
                    PlayerPrefs.SetInt("HealthTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color1;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("50Hearts", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.HealthAchieveText1;
                }
            }
            else if (this.m_iTHC == this.HealthAchieve2)
            {
                if (PlayerPrefs.GetInt("HA2", 0) == 0)
                {
                    PlayerPrefs.SetInt("HA2", 1);
                    PlayerPrefs.SetInt("HealthTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color2;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("100Hearts", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.HealthAchieveText2;
                }
            }
            else if (this.m_iTHC == this.HealthAchieve3)
            {
                if (PlayerPrefs.GetInt("HA3", 0) == 0)
                {
                    PlayerPrefs.SetInt("HA3", 1);
                    PlayerPrefs.SetInt("HealthTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color3;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("200Hearts", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.HealthAchieveText3;
                }
            }
            else if (this.m_iTHC == this.HealthAchieve4)
            {
                if (PlayerPrefs.GetInt("HA4", 0) == 0)
                {
                    PlayerPrefs.SetInt("HA4", 1);
                    PlayerPrefs.SetInt("HealthTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color4;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("500Hearts", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.HealthAchieveText4;
                }
            }
        }
        // Magnets compare m_iTMC against 3, 10, 25 and 100, with flags MA1 to MA4; each tier sets
        // PepperTrophy.
        if (hitname == "Magnet(Clone)")
        {
            this.magnetCount++;
            this.m_iTMC++;
            if (this.m_iTMC == this.MagnetAchieve1)
            {
                if (PlayerPrefs.GetInt("MA1", 0) == 0)
                {
                    PlayerPrefs.SetInt("MA1", 1);
                    PlayerPrefs.SetInt("PepperTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color1;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("3Magnets", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.MagnetAchieveText1;
                }
            }
            else if (this.m_iTMC == this.MagnetAchieve2)
            {
                if (PlayerPrefs.GetInt("MA2", 0) == 0)
                {
                    PlayerPrefs.SetInt("MA2", 1);
                    PlayerPrefs.SetInt("PepperTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color2;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("10Magnets", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.MagnetAchieveText2;
                }
            }
            else if (this.m_iTMC == this.MagnetAchieve3)
            {
                if (PlayerPrefs.GetInt("MA3", 0) == 0)
                {
                    PlayerPrefs.SetInt("MA3", 1);
                    PlayerPrefs.SetInt("PepperTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color3;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("25Magnets", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.MagnetAchieveText3;
                }
            }
            else if (this.m_iTMC == this.MagnetAchieve4)
            {
                if (PlayerPrefs.GetInt("MA4", 0) == 0)
                {
                    PlayerPrefs.SetInt("MA4", 1);
                    PlayerPrefs.SetInt("PepperTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color4;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("100Magnets", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.MagnetAchieveText4;
                }
            }
        }
        // Lightning pickups compare m_iTLC against 5, 15, 30 and 100, with flags LA1 to LA4 and
        // LightningTrophy.
        if (hitname == "Part_Lightning2(Clone)")
        {
            this.lightningCount++;
            this.m_iTLC++;
            if (this.m_iTLC == this.LightningAchieve1)
            {
                if (PlayerPrefs.GetInt("LA1", 0) == 0)
                {
                    PlayerPrefs.SetInt("LA1", 1);
                    PlayerPrefs.SetInt("LightningTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color1;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("5Lightning", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.LightningAchieveText1;
                }
            }
            else if (this.m_iTLC == this.LightningAchieve2)
            {
                if (PlayerPrefs.GetInt("LA2", 0) == 0)
                {
                    PlayerPrefs.SetInt("LA2", 1);
                    PlayerPrefs.SetInt("LightningTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color2;
                    GameCenterBinding.reportAchievement("15Lightning", 100f);
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.LightningAchieveText2;
                }
            }
            else if (this.m_iTLC == this.LightningAchieve3)
            {
                if (PlayerPrefs.GetInt("LA3", 0) == 0)
                {
                    PlayerPrefs.SetInt("LA3", 1);
                    PlayerPrefs.SetInt("LightningTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color3;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("30Lightning", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.LightningAchieveText3;
                }
            }
            else if (this.m_iTLC == this.LightningAchieve4)
            {
                if (PlayerPrefs.GetInt("LA4", 0) == 0)
                {
                    PlayerPrefs.SetInt("LA4", 1);
                    PlayerPrefs.SetInt("LightningTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color4;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("100Lightning", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.LightningAchieveText4;
                }
            }
        }
        // Fireball shots compare m_iTFC against 5, 15, 30 and 100, with flags FA1 to FA4 and
        // FireballTrophy.
        if (hitname == "Part_ShooterShots(Clone)")
        {
            this.fireballCount++;
            this.m_iTFC++;
            // For example, an m_iTFC of 14 plus one gives 15. That fails the first test and
            // matches FireBallAchieve2, so with FA2 at 0 the 15Fireballs id is reported and
            // FireBallAchieveText2 shows on color2.
            if (this.m_iTFC == this.FireBallAchieve1)
            {
                if (PlayerPrefs.GetInt("FA1", 0) == 0)
                {
                    PlayerPrefs.SetInt("FA1", 1);
                    PlayerPrefs.SetInt("FireballTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color1;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("5Fireballs", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.FireBallAchieveText1;
                }
            }
            else if (this.m_iTFC == this.FireBallAchieve2)
            {
                if (PlayerPrefs.GetInt("FA2", 0) == 0)
                {
                    PlayerPrefs.SetInt("FA2", 1);
                    PlayerPrefs.SetInt("FireballTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color2;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("15Fireballs", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.FireBallAchieveText2;
                }
            }
            else if (this.m_iTFC == this.FireBallAchieve3)
            {
                if (PlayerPrefs.GetInt("FA3", 0) == 0)
                {
                    PlayerPrefs.SetInt("FA3", 1);
                    PlayerPrefs.SetInt("FireballTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color3;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("30Fireballs", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.FireBallAchieveText3;
                }
            }
            else if (this.m_iTFC == this.FireBallAchieve4)
            {
                if (PlayerPrefs.GetInt("FA4", 0) == 0)
                {
                    PlayerPrefs.SetInt("FA4", 1);
                    PlayerPrefs.SetInt("FireballTrophy", 1);
                    this.m_go_TrophyGUITexture.color = this.color4;
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameCenterBinding.reportAchievement("100Fireballs", 100f);
                    }
                    this.StartCoroutine(this.RunGUI());
                    this.m_go_TrophyGUIText.text = this.FireBallAchieveText4;
                }
            }
        }
    }

    /// <summary>
    /// Shows the banner and plays its sound. The sequence spans three methods chained through
    /// iTween callbacks: a one-second rise from y -3.5 to -3 here, then GoBackDown holds two
    /// seconds and lowers it over one more, then TurnErOff hides it, about four seconds in all.
    /// </summary>
    public virtual IEnumerator RunGUI()
    {
        this.m_go_TrophyGUIText.gameObject.active = true;
        this.m_go_TrophyGUITexture.gameObject.active = true;
        // Stops any tween still running on this object, so a second award during an earlier banner
        // restarts the sequence from the bottom instead of running two moves at once.
        iTween.Stop(this.gameObject);
        // This script's own GameObject is moved, not the text or texture objects. Its y is snapped
        // to -3.5 first, so every rise starts from the same place.
        Vector3 position = this.gameObject.transform.position;
        position.y = -3.5f;
        this.gameObject.transform.position = position;
        // iTween reads its options from this Hashtable. onComplete names a method that iTween
        // calls by message on this GameObject when the move ends, so renaming GoBackDown breaks
        // the chain without a compile error.
        Hashtable moveArgs = new Hashtable();
        moveArgs.Add("y", -3);
        moveArgs.Add("time", 1);
        moveArgs.Add("onComplete", "GoBackDown");
        moveArgs.Add("easetype", "easeInOutQuad");
        iTween.MoveTo(this.gameObject, moveArgs);
        // Marked as soon as a banner starts, for SaveCollectVals to pick up on its next run.
        this.gotTrophy = true;
        // Waits one second, the length of the rise, so the sound plays as the banner arrives.
        // AudioScpt must be set by then.
        yield return new WaitForSeconds(1f);
        this.AudioScpt.PlayTrophy();
        yield break;
    }

    /// <summary>
    /// iTween callback from RunGUI's rise. After a two-second delay it moves the object back to y
    /// -3.5 over one second with the same easing, then names TurnErOff as the next callback.
    /// </summary>
    public virtual void GoBackDown()
    {
        Hashtable moveArgs = new Hashtable();
        moveArgs.Add("y", -3.5f);
        moveArgs.Add("time", 1);
        moveArgs.Add("delay", 2);
        moveArgs.Add("easetype", "easeInOutQuad");
        moveArgs.Add("onComplete", "TurnErOff");
        iTween.MoveTo(this.gameObject, moveArgs);
    }

    /// <summary>
    /// Final callback of the chain; it hides both banner objects until RunGUI switches them on
    /// again. Like GoBackDown, it is called by name, so its name must match the onComplete string.
    /// </summary>
    public virtual void TurnErOff()
    {
        this.m_go_TrophyGUIText.gameObject.active = false;
        this.m_go_TrophyGUITexture.gameObject.active = false;
    }

    /// <summary>
    /// Clears only the three per-run food counts that the getters read. The lifetime counters,
    /// PlayerPrefs, and the health, magnet, lightning and fireball counts keep their values.
    /// </summary>
    public virtual void ResetTotalCollectibles()
    {
        this.donutCount = 0;
        this.pieCount = 0;
        this.cakeCount = 0;
    }

    public virtual void Main()
    {
    }
}
