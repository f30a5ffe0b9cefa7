/*
 * Runs a trophy room screen made of GUITexture and GUIText objects, reading saved progress from
 * PlayerPrefs and animating everything through iTween hashtables. Start loads counts and flags,
 * tints each trophy by its earned tier and plays a staggered intro. At the end of the intro,
 * DeactivateBlackdrop clears m_bIsSelectionActive so input is accepted. OnTrophyPress enlarges the
 * picked trophy, fills its text through TrophyText and sets the flag again, and OnTrophyBack
 * reverses that through the same DeactivateBlackdrop. Looping effects are chains of iTween
 * onComplete callbacks back into this object, and OnMainMenu clears the new-trophy flags before
 * fading out and loading the main menu scene.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class TrophyMenuScript : MonoBehaviour
{
	/// <summary>
	/// Dimming overlay behind a selected trophy. OnTrophyPress switches it on and fades it to alpha
	/// 0.25, OnTrophyBack fades it out, and DeactivateBlackdrop switches it off again.
	/// </summary>
	public GameObject m_go_BlackBack;
	/// <summary>
	/// Full-screen cover. The intro fades it from opaque to clear, and OnMainMenu fades it back to
	/// alpha 1 before the next scene is loaded.
	/// </summary>
	public GameObject m_go_LoadScreen;
	public GameObject m_go_TitleMover;
	public GameObject m_go_TrophyMainMenu;
	public GUIText m_go_TrophyText;
	public GUIText m_go_HighScoreText;
	/// <summary>
	/// Parent of the description text. It moves up to y 0.28 to show the text and down to y -0.5 to
	/// hide it.
	/// </summary>
	public GameObject m_go_TrophyTextHelper;
	public GameObject m_go_HighScoreTextColor;
	/// <summary>
	/// Scaled back and forth for as long as the object lives by ScorePulseUp and ScorePulseDn.
	/// </summary>
	public GameObject m_go_HSTextHelper;
	public GameObject m_go_BackButton;
	/// <summary>
	/// The index of each entry carries meaning in every method here: 0 sky, 1 to 3 caves, 4 to 6
	/// cities, 7 and 8 the two hell levels, 9 donut, 10 pie, 11 cake, 12 pepper, 13 heart, 14
	/// lightning, 15 fireball, 16 the H3A trophy. Reordering the array in the scene changes which
	/// pref drives which trophy.
	/// </summary>
	public GameObject[] m_go_Trophies;
	/// <summary>
	/// Start reads indices 0 to 4, so at least five entries are required. Each slides to y 0 with a
	/// 0.2 s stagger.
	/// </summary>
	public GameObject[] m_go_TrophyMovers;
	public GameObject m_go_TrophyShine;
	/// <summary>
	/// Tint for a trophy with no tier earned. Because it is pure black, its red channel is 0, and
	/// OnTrophyPress tests that channel to decide whether to show the shine.
	/// </summary>
	public Color color1;
	/// <summary>
	/// color2 to color5 tint tiers 1 to 4 in that order. Each has a nonzero red channel, so any
	/// earned tier gets the shine.
	/// </summary>
	public Color color2;
	public Color color3;
	public Color color4;
	public Color color5;
	/// <summary>
	/// Overlay start colour with alpha 0, so the fade to 0.25 begins from clear. colorBacking2 is
	/// the fully clear colour left on the overlay once it is hidden.
	/// </summary>
	public Color colorBacking1;
	public Color colorBacking2;
	/// <summary>
	/// Scratch value for how many more items the next tier needs. TrophyText overwrites it before
	/// each use.
	/// </summary>
	private int collectsToGo;
	/// <summary>
	/// Public strings are serialized by Unity, so values saved in the scene replace these
	/// constructor texts. The private ones, such as perfectSky1e, are not serialized and always
	/// keep the constructor text.
	/// </summary>
	public string perfectSky1a;
	public string perfectSky1b;
	public string perfectSky1c;
	public string perfectSky1d;
	private string perfectSky1e;
	public string perfectCave1a;
	public string perfectCave1b;
	public string perfectCave1c;
	public string perfectCave1d;
	private string perfectCave1e;
	public string perfectCave2a;
	public string perfectCave2b;
	public string perfectCave2c;
	public string perfectCave2d;
	private string perfectCave2e;
	public string perfectCave3a;
	public string perfectCave3b;
	public string perfectCave3c;
	public string perfectCave3d;
	private string perfectCave3e;
	public string perfectCity1a;
	public string perfectCity1b;
	public string perfectCity1c;
	public string perfectCity1d;
	private string perfectCity1e;
	public string perfectCity2a;
	public string perfectCity2b;
	public string perfectCity2c;
	public string perfectCity2d;
	private string perfectCity2e;
	public string perfectCity3a;
	public string perfectCity3b;
	public string perfectCity3c;
	public string perfectCity3d;
	private string perfectCity3e;
	public string perfectHell1a;
	public string perfectHell1b;
	public string perfectHell1c;
	public string perfectHell1d;
	private string perfectHell1e;
	public string perfectHell2a;
	public string perfectHell2b;
	public string perfectHell2c;
	public string perfectHell2d;
	private string perfectHell2e;
	public string donut1;
	public string donut2;
	public string donut3;
	public string donut4;
	public string donut5;
	public string pie1;
	public string pie2;
	public string pie3;
	public string pie4;
	public string pie5;
	public string cake1;
	public string cake2;
	public string cake3;
	public string cake4;
	public string cake5;
	public string magnet1;
	public string magnet2;
	public string magnet3;
	public string magnet4;
	public string magnet5;
	public string health1;
	public string health2;
	public string health3;
	public string health4;
	public string health5;
	public string lightning1;
	public string lightning2;
	public string lightning3;
	public string lightning4;
	public string lightning5;
	public string fireball1;
	public string fireball2;
	public string fireball3;
	public string fireball4;
	public string fireball5;
	private string perfectHell3a;
	private string perfectHell3b;
	private string perfectHell3c;
	private string perfectHell3d;
	private string perfectHell3e;
	/// <summary>
	/// Position and scale of the selected trophy, saved in OnTrophyPress so OnTrophyBack can tween
	/// it back to exactly where it was.
	/// </summary>
	private Vector3 TrophPos;
	private Vector3 TrophScale;
	/// <summary>
	/// Index into m_go_Trophies of the trophy being shown. TrophyText reads it to pick the message.
	/// </summary>
	private int TrophyNumber;
	private GameObject CurrentTrophySelect;
	/// <summary>
	/// True from construction until the intro ends, while a trophy is enlarged, and after leaving
	/// for the main menu. While it is set, OnTrophyPress and OnMainMenu return at once.
	/// </summary>
	private bool m_bIsSelectionActive;
	/// <summary>
	/// Source of the tier thresholds, DonutAchieve1 to FireBallAchieve4, that TrophyText subtracts
	/// the current counts from. Start looks it up on this same GameObject.
	/// </summary>
	private TrophyTrackerScript tScpt;
	/// <summary>
	/// Counts read in Start with a default of 0, in field order: donuts, pies, cakes, peppers,
	/// hearts, lightning hits and fireball hits. TrophyText shows them and compares them with tScpt
	/// thresholds.
	/// </summary>
	private int m_iTDC;
	private int m_iTPC;
	private int m_iTCC;
	private int m_iTMC;
	private int m_iTHC;
	private int m_iTLC;
	private int m_iTFC;
	/// <summary>
	/// Per-trophy flags read in Start. Only a value of exactly 1 makes StartTrophyPulse pulse that
	/// trophy, and OnMainMenu writes all of them back as 0.
	/// </summary>
	private int m_iDonutTrophy;
	private int m_iPieTrophy;
	private int m_iCakeTrophy;
	private int m_iHealthTrophy;
	private int m_iPepperTrophy;
	private int m_iLightningTrophy;
	private int m_iFireballTrophy;
	private int m_iHomeTrophy;
	private int m_iSkyTrophy;
	private int m_iCave1Trophy;
	private int m_iCave2Trophy;
	private int m_iCave3Trophy;
	private int m_iCity1Trophy;
	private int m_iCity2Trophy;
	private int m_iCity3Trophy;
	private int m_iHeck1Trophy;
	private int m_iHeck2Trophy;
	/// <summary>
	/// One clip is picked at random for each sound. Random.Range with int bounds excludes the upper
	/// bound, so every element can be chosen and none is out of range.
	/// </summary>
	public AudioClip[] sfxClicks;
	public AudioClip[] sfxExits;
	/// <summary>
	/// Loaded from the SoundEnabled pref. Any nonzero value turns sounds on, and a missing key
	/// counts as off.
	/// </summary>
	private bool m_bAudioEnabled;
	public TrophyCamController camScript;
	/// <summary>
	/// While true, OnTrophyPress, OnTrophyBack and OnMainMenu all return without doing anything.
	/// </summary>
	public bool quitSelected;
	/// <summary>
	/// Sets defaults before Unity deserializes the component. Serialized public fields can then be
	/// replaced by scene data, while private fields such as the e texts and m_bIsSelectionActive
	/// keep what is set here.
	/// </summary>
	public TrophyMenuScript()
	{
		color1 = Color.black;
		color2 = new Color(0.43f, 0.23f, 0.09f, 1f);
		color3 = new Color(0.35f, 0.35f, 0.35f, 1f);
		color4 = new Color(0.98f, 0.64f, 0f, 1f);
		color5 = new Color(0.7f, 0.7f, 0.7f, 1f);
		colorBacking1 = new Color(0.14f, 0.14f, 0.21f, 0f);
		colorBacking2 = new Color(0f, 0f, 0f, 0f);
		collectsToGo = 1;
		perfectSky1a = "Get all the food\nonce in the Scary Skies\nfor this Bronze Trophy!";
		perfectSky1b = "Get all the food\nagain in the Scary Skies\nto upgrade this Trophy!";
		perfectSky1c = "Get all the food\nagain in the Scary Skies\nto upgrade this Trophy!";
		perfectSky1d = "Get all the food\nagain in the Scary Skies\nto upgrade this Trophy!";
		// Each e text is the tier-4 message. TrophyText appends a newline and the stored total,
		// giving for example "...in Scary Skies\n3 times!".
		perfectSky1e = "Sky Scraper!\nYou ate everything\nin Scary Skies";
		perfectCave1a = "Get all the food\nonce in Sewer Central\nfor this Bronze Trophy!";
		perfectCave1b = "Get all the food\nagain in Sewer Central\nto upgrade this Trophy!";
		perfectCave1c = "Get all the food\nagain in Sewer Central\nto upgrade this Trophy!";
		perfectCave1d = "Get all the food\nagain in Sewer Central\nto upgrade this Trophy!";
		perfectCave1e = "Sewer-Cidal!\nYou ate everything\nin Sewer Central";
		perfectCave2a = "Get all the food\nonce in Shroom Town\nfor this Bronze Trophy!";
		perfectCave2b = "Get all the food\nagain in Shroom Town\nto upgrade this Trophy!";
		perfectCave2c = "Get all the food\nagain in Shroom Town\nto upgrade this Trophy!";
		perfectCave2d = "Get all the food\nagain in Shroom Town\nto upgrade this Trophy!";
		perfectCave2e = "Sultan of Spore!\nYou ate everything\nin Shroom Town";
		perfectCave3a = "Get all the food\nonce in Black Wood\nfor this Bronze Trophy!";
		perfectCave3b = "Get all the food\nagain in Black Wood\nto upgrade this Trophy!";
		perfectCave3c = "Get all the food\nagain in Black Wood\nto upgrade this Trophy!";
		perfectCave3d = "Get all the food\nagain in Black Wood\nto upgrade this Trophy!";
		perfectCave3e = "The Woodsman!\nYou ate everything\nin Black Wood";
		perfectCity1a = "Get all the food\nonce in Cave City\nfor this Bronze Trophy!";
		perfectCity1b = "Get all the food\nagain in Cave City\nto upgrade this Trophy!";
		perfectCity1c = "Get all the food\nagain in Cave City\nto upgrade this Trophy!";
		perfectCity1d = "Get all the food\nagain in Cave City\nto upgrade this Trophy!";
		perfectCity1e = "The Mayor!\nYou ate everything\nin Cave City";
		perfectCity2a = "Get all the food\nonce in Mole Town\nfor this Bronze Trophy!";
		perfectCity2b = "Get all the food\nagain in Mole Town\nto upgrade this Trophy!";
		perfectCity2c = "Get all the food\nagain in Mole Town\nto upgrade this Trophy!";
		perfectCity2d = "Get all the food\nagain in Mole Town\nto upgrade this Trophy!";
		perfectCity2e = "The Exterminator!\nYou ate everything\nin Mole Town";
		perfectCity3a = "Get all the food\nonce in BeetleVille\nfor this Bronze Trophy!";
		perfectCity3b = "Get all the food\nagain in BeetleVille\nto upgrade this Trophy!";
		perfectCity3c = "Get all the food\nagain in BeetleVille\nto upgrade this Trophy!";
		perfectCity3d = "Get all the food\nagain in BeetleVille\nto upgrade this Trophy!";
		perfectCity3e = "Beetle Baron!\nYou ate everything\nin BeetleVille";
		perfectHell1a = "Survive once in\nthe Burning River\nfor this Bronze Trophy!";
		perfectHell1b = "Survive again in\nthe Burning River\nto upgrade this Trophy!";
		perfectHell1c = "Survive again in\nthe Burning River\nto upgrade this Trophy!";
		perfectHell1d = "Survive again in\nthe Burning River\nto upgrade this Trophy!";
		perfectHell1e = "Lord of Lava!\nYou survived\nin Burning River";
		perfectHell2a = "Survive once in\nthe Gated Community for\nthis Bronze Trophy!";
		perfectHell2b = "Survive again in\nthe Gated Community to\nupgrade this Trophy!";
		perfectHell2c = "Survive again in\nthe Gated Community to\nupgrade this Trophy!";
		perfectHell2d = "Survive again in\nthe Gated Community to\nupgrade this Trophy!";
		perfectHell2e = "Wonder Down Under!\nYou survived\nin Gated Community";
		donut1 = "You need x more\ndonuts to get this\nBronze Trophy!";
		donut2 = "You need x more\ndonuts to upgrade\nthis Trophy!";
		donut3 = "You need x more\ndonuts to upgrade\nthis Trophy!";
		donut4 = "You need x more\ndonuts to upgrade\nthis Trophy!";
		donut5 = "Donut Dominator\nYou finished this trophy!";
		pie1 = "Eat 50 pies\nto get this\nBronze Trophy!";
		pie2 = "Eat 100 pies\nto upgrade\nthis Trophy!";
		pie3 = "Eat 400 pies\nto upgrade\nthis Trophy!";
		pie4 = "Eat 10000 pies\nto upgrade\nthis Trophy!";
		pie5 = "Pie-oneer\nYou finished this trophy!";
		cake1 = "Eat 5 cakes\nto get this\nBronze Trophy!";
		cake2 = "Eat 25 cakes\nto upgrade\nthis Trophy!";
		cake3 = "Eat 125 cakes\nto upgrade\nthis Trophy!";
		cake4 = "Eat 500 cakes\nto upgrade\nthis Trophy!";
		cake5 = "Frosted Fame\nYou finished this trophy!";
		magnet1 = "Eat 3 peppers\nto get this\nBronze Trophy!";
		magnet2 = "Eat 10 peppers\nto upgrade\nthis Trophy!";
		magnet3 = "Eat 25 peppers\nto upgrade\nthis Trophy!";
		magnet4 = "Eat 100 peppers\nto upgrade\nthis Trophy!";
		magnet5 = "Unkissable\nYou finished this trophy!";
		health1 = "Eat 200 hearts\nto get this\nBronze Trophy!";
		health2 = "Eat 500 hearts\nto upgrade\nthis Trophy!";
		health3 = "Eat 1000 hearts\nto upgrade\nthis Trophy!";
		health4 = "Eat 10000 hearts\nto upgrade\nthis Trophy!";
		health5 = "A Lot of Heart\nYou finished this trophy!";
		lightning1 = "Get zapped by\n5 lightning bolts\nto get this\nBronze Trophy!";
		lightning2 = "Get zapped by\n15 lightning bolts\nto upgrade\nthis Trophy!";
		lightning3 = "Get zapped by\n30 lightning bolts\nto upgrade\nthis Trophy!";
		lightning4 = "Get zapped by\n100 lightning bolts\nto upgrade\nthis Trophy!";
		lightning5 = "Charged\nYou finished this trophy!";
		fireball1 = "Get burned by\n5 fireballs\nto get this\nBronze Trophy!";
		fireball2 = "Get burned by\n15 fireballs\nto upgrade\nthis Trophy!";
		fireball3 = "Get burned by\n30 fireballs\nto upgrade\nthis Trophy!";
		fireball4 = "Get burned by\n100 fireballs\nto upgrade\nthis Trophy!";
		fireball5 = "Smokin'\nYou finished this trophy!";
		// The Belly texts begin with a newline, which pushes them one line lower in the GUIText
		// than the other messages.
		perfectHell3a = "\nSurvive for 30 seconds\nin The Belly to\nget this Bronze Trophy!";
		perfectHell3b = "\nSurvive for 1 minute\nin The Belly to\nget this Silver Trophy!";
		perfectHell3c = "\nSurvive for 2 minutes\nin The Belly to\nget this Gold Trophy!";
		perfectHell3d = "\nSurvive for 3 minutes\nin The Belly to\nget this Platinum Trophy!";
		perfectHell3e = "\nYou are the Head Imp!\nYou got through the Belly";
		// Starts true so that no trophy or menu press is accepted until DeactivateBlackdrop runs
		// at the end of the intro.
		m_bIsSelectionActive = true;
	}

	public virtual void Start()
	{
		// On phones this hands the screen-dim timeout back to the device setting, so the screen
		// may sleep while the trophy room is open.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		camScript = (TrophyCamController)Camera.main.GetComponent("TrophyCamController");
		m_bAudioEnabled = PlayerPrefs.GetInt("SoundEnabled", 0) != 0;
		// Opening the trophy room marks any new-trophy notice as seen.
		if (PlayerPrefs.GetInt("NewTrophy") == 1)
			PlayerPrefs.SetInt("NewTrophy", 0);
		m_bAudioEnabled = PlayerPrefs.GetInt("SoundEnabled", 0) != 0;
		// Read with a default of 0, so a player who has never collected anything gets 0 rather
		// than an error value.
		m_iTDC = PlayerPrefs.GetInt("TDC", 0);
		m_iTPC = PlayerPrefs.GetInt("TPC", 0);
		m_iTCC = PlayerPrefs.GetInt("TCC", 0);
		m_iTMC = PlayerPrefs.GetInt("TMC", 0);
		m_iTHC = PlayerPrefs.GetInt("THC", 0);
		m_iTLC = PlayerPrefs.GetInt("TLC", 0);
		m_iTFC = PlayerPrefs.GetInt("TFC", 0);
		// GetInt without a default returns 0 for a missing key, so a trophy with no saved flag
		// does not pulse.
		m_iDonutTrophy = PlayerPrefs.GetInt("DonutTrophy");
		m_iPieTrophy = PlayerPrefs.GetInt("PieTrophy");
		m_iCakeTrophy = PlayerPrefs.GetInt("CakeTrophy");
		m_iHealthTrophy = PlayerPrefs.GetInt("HealthTrophy");
		m_iPepperTrophy = PlayerPrefs.GetInt("PepperTrophy");
		m_iLightningTrophy = PlayerPrefs.GetInt("LightningTrophy");
		m_iFireballTrophy = PlayerPrefs.GetInt("FireballTrophy");
		m_iHomeTrophy = PlayerPrefs.GetInt("HOMETrophy");
		m_iSkyTrophy = PlayerPrefs.GetInt("SKYTrophy");
		m_iCave1Trophy = PlayerPrefs.GetInt("CAVE1Trophy");
		m_iCave2Trophy = PlayerPrefs.GetInt("CAVE2Trophy");
		m_iCave3Trophy = PlayerPrefs.GetInt("CAVE3Trophy");
		m_iCity1Trophy = PlayerPrefs.GetInt("CITY1Trophy");
		m_iCity2Trophy = PlayerPrefs.GetInt("CITY2Trophy");
		m_iCity3Trophy = PlayerPrefs.GetInt("CITY3Trophy");
		m_iHeck1Trophy = PlayerPrefs.GetInt("HECK1Trophy");
		m_iHeck2Trophy = PlayerPrefs.GetInt("HECK2Trophy");
		// Tints are applied before any tween starts. The first mover only begins sliding after its
		// 1 s delay, so the trophies arrive already coloured.
		TrophyColors();
		// The coroutine spaces pulse starts by 0.2 s. It runs alongside the intro rather than
		// waiting for it.
		StartCoroutine(StartTrophyPulse());
		m_go_LoadScreen.SetActiveRecursively(true);
		// The cover fades over 1 s, so it is clear just as the first trophy row starts moving at
		// the 1 s delay.
		iTween.FadeTo(m_go_LoadScreen, new Hashtable(){{"alpha", 0}, {"time", 1f}});
		iTween.MoveTo(m_go_TrophyMovers[0], new Hashtable(){{"y", 0f}, {"delay", 1}, {"time", 1}});
		iTween.MoveTo(m_go_TrophyMovers[1], new Hashtable(){{"y", 0f}, {"delay", 1.2f}, {"time", 1}});
		iTween.MoveTo(m_go_TrophyMovers[2], new Hashtable(){{"y", 0f}, {"delay", 1.4f}, {"time", 1}});
		iTween.MoveTo(m_go_TrophyMovers[3], new Hashtable(){{"y", 0f}, {"delay", 1.6f}, {"time", 1}});
		// The last row finishes at 1.8 + 1 = 2.8 s. Its onComplete calls DeactivateBlackdrop,
		// which clears the selection flag after a further 0.1 s, so taps work from roughly 2.9 s.
		iTween.MoveTo(m_go_TrophyMovers[4], new Hashtable(){{"y", 0f}, {"delay", 1.8f}, {"time", 1}, {"onComplete", "DeactivateBlackdrop"}, {"onCompleteTarget", gameObject}});
		iTween.MoveTo(m_go_TitleMover, new Hashtable(){{"y", 0f}, {"delay", 2}, {"time", 1}});
		// The menu bar ends at y 0.883 rather than 0, unlike the other movers. It finishes last,
		// at 3.2 s.
		iTween.MoveTo(m_go_TrophyMainMenu, new Hashtable(){{"y", 0.883f}, {"delay", 2.2f}, {"time", 1}});
		tScpt = (TrophyTrackerScript)gameObject.GetComponent("TrophyTrackerScript");
		int iHighScore = PlayerPrefs.GetInt("HighScore");
		// The "n0" format gives thousands separators and no decimals. For example, 12345 shows as
		// 12,345 under an English culture.
		m_go_HighScoreText.text = iHighScore.ToString("n0");
		// Starts the endless score pulse. Each step schedules the next, so this single call keeps
		// it going.
		ScorePulseUp();
	}

	/// <summary>
	/// ScorePulseUp and ScorePulseDn call each other through onComplete. The score grows to 0.28 ×
	/// 0.2 in 0.5 s with a bounce, then shrinks to 0.25 × 0.17 in 0.4 s, a 0.9 s cycle with no end.
	/// </summary>
	public virtual void ScorePulseUp()
	{
		iTween.ScaleTo(m_go_HSTextHelper, new Hashtable(){{"x", 0.28f}, {"y", 0.2f}, {"time", 0.5f}, {"onComplete", "ScorePulseDn"}, {"onCompleteTarget", gameObject}, {"easetype", "bounce"}});
	}

	public virtual void ScorePulseDn()
	{
		iTween.ScaleTo(m_go_HSTextHelper, new Hashtable(){{"x", 0.25f}, {"y", 0.17f}, {"time", 0.4f}, {"onComplete", "ScorePulseUp"}, {"onCompleteTarget", gameObject}, {"easetype", "easeInQuad"}});
	}

	/// <summary>
	/// Walks m_go_Trophies and starts a looping PunchScale on every trophy whose new flag is
	/// exactly 1. It waits 0.2 s before each flagged trophy after index 0, so with flags set on 0,
	/// 3 and 9 the pulses start at 0 s, 0.2 s and 0.4 s. Unflagged trophies cost no wait, and
	/// indices above 16 are ignored.
	/// </summary>
	public virtual IEnumerator StartTrophyPulse()
	{
		for (int i = 0; i < m_go_Trophies.Length; i++) {
			// Index 0 starts at once with no wait, because nothing precedes it to stagger against.
			if (i == 0) {
				if (m_iSkyTrophy == 1)
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
			} else if (i == 1) {
				if (m_iCave1Trophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 2) {
				if (m_iCave2Trophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 3) {
				if (m_iCave3Trophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 4) {
				if (m_iCity1Trophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 5) {
				if (m_iCity2Trophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 6) {
				if (m_iCity3Trophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 7) {
				if (m_iHeck1Trophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 8) {
				if (m_iHeck2Trophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 9) {
				if (m_iDonutTrophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 10) {
				if (m_iPieTrophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 11) {
				if (m_iCakeTrophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 12) {
				if (m_iPepperTrophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 13) {
				if (m_iHealthTrophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 14) {
				if (m_iLightningTrophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 15) {
				if (m_iFireballTrophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			} else if (i == 16) {
				if (m_iHomeTrophy == 1) {
					yield return new WaitForSeconds(0.2f);
					iTween.PunchScale(m_go_Trophies[i], new Hashtable(){{"x", 0.075f}, {"y", 0.075f}, {"time", 1.5f}, {"easetype", "easeInQuad"}, {"looptype", "loop"}});
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// Handles a tap on a trophy named TrophyName. It plays a click, restores the trophy's resting
	/// scale, saves its place and then enlarges it to the centre with its text and, if earned, the
	/// shine. It does nothing while quitting, during the intro, or while another trophy is already
	/// shown.
	/// </summary>
	public virtual void OnTrophyPress(String TrophyName)
	{
		if (quitSelected)
			return;
		if (m_bIsSelectionActive == true)
			return;
		if (m_bAudioEnabled == true) {
			int iIndex = UnityEngine.Random.Range(0, sfxClicks.Length);
			audio.volume = 1f;
			audio.pitch = 1f;
			audio.PlayOneShot(sfxClicks[iIndex]);
		}
		// A linear scan by GameObject name. If no name matches, nothing happens and the selection
		// flag stays clear. With duplicate names, the first match is used.
		for(int i = 0;; i += 1) {
			if (i >= m_go_Trophies.Length)
				break;
			if (m_go_Trophies[i].name == TrophyName) {
				m_bIsSelectionActive = true;
				// Stopping the trophy's tweens ends its looping pulse, which may have left it part
				// way through a punch. The next lines therefore set its resting scale by hand.
				iTween.Stop(m_go_Trophies[i]);
				// Resting scale per index, written out because the trophy art differs in size. For
				// example, index 7 falls in the 6 to 7 range and gets 0.2 × 0.13, and any index
				// from 16 up takes the last branch at 0.43 × 0.29.
				if (i <= 5)
					m_go_Trophies[i].transform.localScale = new Vector3(0.2f, 0.135f, 1f);
				else
					if (i > 5 && i < 8)
						m_go_Trophies[i].transform.localScale = new Vector3(0.2f, 0.13f, 1f);
					else
						if (i == 8)
							m_go_Trophies[i].transform.localScale = new Vector3(0.25f, 0.135f, 1f);
						else
							if (i == 9)
								m_go_Trophies[i].transform.localScale = new Vector3(0.14f, 0.12f, 1f);
							else
								if (i > 9 && i < 12)
									m_go_Trophies[i].transform.localScale = new Vector3(0.17f, 0.12f, 1f);
								else
									if (i == 12)
										m_go_Trophies[i].transform.localScale = new Vector3(0.19f, 0.14f, 1f);
									else
										if (i == 13)
											m_go_Trophies[i].transform.localScale = new Vector3(0.178f, 0.12f, 1f);
										else
											if (i == 14)
												m_go_Trophies[i].transform.localScale = new Vector3(0.14f, 0.13f, 1f);
											else
												if (i == 15)
													m_go_Trophies[i].transform.localScale = new Vector3(0.17f, 0.135f, 1f);
												else
													m_go_Trophies[i].transform.localScale = new Vector3(0.43f, 0.29f, 1f);
				// The overlay is given the clear colour first, so the fade to 0.25 starts from
				// nothing even if a previous fade left a different alpha.
				m_go_BlackBack.SetActiveRecursively(true);
				m_go_BlackBack.guiTexture.color = colorBacking1;
				iTween.FadeTo(m_go_BlackBack, new Hashtable(){{"alpha", 0.25f}, {"time", 0.2f}});
				// The back button waits 0.2 s, the length of the overlay fade, before sliding in.
				iTween.MoveTo(m_go_BackButton, new Hashtable(){{"y", 0.1f}, {"delay", 0.2f}, {"time", 0.2f}, {"easetype", "easeInOutQuad"}});
				CurrentTrophySelect = m_go_Trophies[i];
				TrophyNumber = i;
				// The position is copied before the MoveTo below changes it. OnTrophyBack needs
				// this value to return the trophy.
				TrophPos = new Vector3(CurrentTrophySelect.transform.position.x, CurrentTrophySelect.transform.position.y, CurrentTrophySelect.transform.position.z);
				// Moves the trophy to the viewport point (0.5, 0.7) and raises z to 30, so it
				// sorts in front of the other GUI elements.
				iTween.MoveTo(CurrentTrophySelect, new Hashtable(){{"x", 0.5f}, {"y", 0.7f}, {"z", 30}, {"time", 1f}});
				// The text is filled before its helper slides up, so the old message never shows
				// during the move.
				TrophyText();
				iTween.MoveTo(m_go_TrophyTextHelper, new Hashtable(){{"y", 0.28f}, {"time", 0.75f}});
				// The scale is captured after the resting scale was set above. OnTrophyBack
				// therefore restores the clean size rather than a mid-punch one.
				TrophScale = new Vector3(CurrentTrophySelect.transform.localScale.x, CurrentTrophySelect.transform.localScale.y, CurrentTrophySelect.transform.localScale.z);
				// Doubles each axis over 1 s. A 0.2 × 0.13 trophy grows to 0.4 × 0.26.
				iTween.ScaleTo(CurrentTrophySelect, new Hashtable(){{"x", TrophScale.x * 2}, {"y", TrophScale.y * 2}, {"z", TrophScale.z * 2}, {"time", 1f}});
				// Only color1 has a red channel of 0, so the shine appears for any earned tier and
				// is skipped for an unearned, black trophy.
				if (m_go_Trophies[i].guiTexture.color.r != 0f)
					iTween.ScaleTo(m_go_TrophyShine, new Hashtable(){{"x", 0.8f}, {"y", 0.5f}, {"z", 0}, {"delay", 0.2f}, {"time", 0.75f}, {"easetype", "linear"}, {"onComplete", "ScaleShineDn"}, {"onCompleteTarget", gameObject}});
				// Stops the scan once the match is handled.
				break;
			}
		}
	}

	/// <summary>
	/// ScaleShineDn and ScaleShineUp call each other through onComplete, moving the shine between
	/// 0.7 × 0.45 and 0.8 × 0.5 every 0.5 s until OnTrophyBack stops it.
	/// </summary>
	public virtual void ScaleShineDn()
	{
		iTween.ScaleTo(m_go_TrophyShine, new Hashtable(){{"x", 0.7f}, {"y", 0.45f}, {"z", 0}, {"time", 0.5f}, {"easetype", "easeInOutQuad"}, {"onComplete", "ScaleShineUp"}, {"onCompleteTarget", gameObject}});
	}

	public virtual void ScaleShineUp()
	{
		iTween.ScaleTo(m_go_TrophyShine, new Hashtable(){{"x", 0.8f}, {"y", 0.5f}, {"z", 0}, {"time", 0.5f}, {"easetype", "easeInOutQuad"}, {"onComplete", "ScaleShineDn"}, {"onCompleteTarget", gameObject}});
	}

	/// <summary>
	/// Undoes OnTrophyPress over 0.5 s. It returns the trophy to TrophPos and TrophScale, hides the
	/// overlay, the back button and the text, and collapses the shine. It relies on OnTrophyPress
	/// having set CurrentTrophySelect.
	/// </summary>
	public virtual void OnTrophyBack()
	{
		// Unlike OnTrophyPress, there is no selection-flag check here, so back is accepted while a
		// trophy is shown.
		if (quitSelected)
			return;
		if (m_bAudioEnabled == true) {
			int iIndex = UnityEngine.Random.Range(0, sfxExits.Length);
			audio.volume = 1f;
			audio.pitch = 1f;
			audio.PlayOneShot(sfxExits[iIndex]);
		}
		// When the overlay fade ends, DeactivateBlackdrop runs and clears the selection flag,
		// re-enabling trophy taps about 0.6 s after back is pressed.
		iTween.FadeTo(m_go_BlackBack, new Hashtable(){{"alpha", 0}, {"time", 0.5f}, {"onComplete", "DeactivateBlackdrop"}, {"onCompleteTarget", gameObject}});
		iTween.MoveTo(m_go_BackButton, new Hashtable(){{"y", -0.1f}, {"time", 0.5f}});
		iTween.MoveTo(CurrentTrophySelect, new Hashtable(){{"x", TrophPos.x}, {"y", TrophPos.y}, {"z", TrophPos.z}, {"time", 0.5f}});
		iTween.ScaleTo(CurrentTrophySelect, new Hashtable(){{"x", TrophScale.x}, {"y", TrophScale.y}, {"z", TrophScale.z}, {"time", 0.5f}});
		// The shine loop must be stopped first. Otherwise its onComplete chain would keep
		// rescaling it after the collapse to zero below.
		iTween.Stop(m_go_TrophyShine);
		iTween.ScaleTo(m_go_TrophyShine, new Hashtable(){{"x", 0f}, {"y", 0f}, {"z", 0}, {"time", 0.1f}});
		iTween.MoveTo(m_go_TrophyTextHelper, new Hashtable(){{"y", -0.5f}, {"time", 0.25f}, {"easetype", "easeInOutQuad"}});
	}

	/// <summary>
	/// Shared end step for the intro and for OnTrophyBack. It hides the load screen and overlay,
	/// leaves the overlay fully clear, then waits 0.1 s before clearing m_bIsSelectionActive so a
	/// tap in the same moment is not taken as a new selection.
	/// </summary>
	public virtual IEnumerator DeactivateBlackdrop()
	{
		// The fade is started, but the object is switched off on the next line. After the intro
		// the cover is already at alpha 0, so the visible result is the same.
		iTween.FadeTo(m_go_LoadScreen, new Hashtable(){{"alpha", 0}, {"time", 0.5f}});
		m_go_LoadScreen.SetActiveRecursively(false);
		m_go_BlackBack.guiTexture.color = colorBacking2;
		m_go_BlackBack.SetActiveRecursively(false);
		yield return new WaitForSeconds(0.1f);
		m_bIsSelectionActive = false;
	}

	/// <summary>
	/// Leaves for the main menu. It blocks further input, plays a click, resets every new-trophy
	/// flag that Start read, then fades the cover in and loads the scene when the fade ends.
	/// </summary>
	public virtual void OnMainMenu()
	{
		if (quitSelected)
			return;
		if (m_bIsSelectionActive == true)
			return;
		// Set before anything else, so a second tap during the 0.3 s fade cannot start another
		// scene load.
		m_bIsSelectionActive = true;
		if (m_bAudioEnabled == true) {
			int iIndex = UnityEngine.Random.Range(0, sfxClicks.Length);
			audio.volume = 1f;
			audio.pitch = 1f;
			audio.PlayOneShot(sfxClicks[iIndex]);
		}
		// Zeroing these flags means trophies pulse only on the first visit after they were
		// flagged. The next visit shows them still.
		PlayerPrefs.SetInt("DonutTrophy", 0);
		PlayerPrefs.SetInt("PieTrophy", 0);
		PlayerPrefs.SetInt("CakeTrophy", 0);
		PlayerPrefs.SetInt("PepperTrophy", 0);
		PlayerPrefs.SetInt("HealthTrophy", 0);
		PlayerPrefs.SetInt("LightningTrophy", 0);
		PlayerPrefs.SetInt("FireballTrophy", 0);
		PlayerPrefs.SetInt("HOMETrophy", 0);
		PlayerPrefs.SetInt("SKYTrophy", 0);
		PlayerPrefs.SetInt("CAVE1Trophy", 0);
		PlayerPrefs.SetInt("CAVE2Trophy", 0);
		PlayerPrefs.SetInt("CAVE3Trophy", 0);
		PlayerPrefs.SetInt("CITY1Trophy", 0);
		PlayerPrefs.SetInt("CITY2Trophy", 0);
		PlayerPrefs.SetInt("CITY3Trophy", 0);
		PlayerPrefs.SetInt("HECK1Trophy", 0);
		PlayerPrefs.SetInt("HECK2Trophy", 0);
		m_go_LoadScreen.SetActiveRecursively(true);
		// The scene load waits for the fade to reach full black, 0.3 s later.
		iTween.FadeTo(m_go_LoadScreen, new Hashtable(){{"alpha", 1}, {"time", 0.3f}, {"onComplete", "LoadMainMenu"}, {"onCompleteTarget", gameObject}});
	}

	public virtual void LoadMainMenu()
	{
		// Loads the scene by name. The name must match a scene in the build.
		Application.LoadLevel("StinkyMainMenu");
	}

	/// <summary>
	/// Tints every trophy by its saved tier. Each one is first reset to color1, then overwritten
	/// only when a matching pref is found, so an unknown or missing value leaves it black.
	/// </summary>
	public virtual void TrophyColors()
	{
		for(int i = 0;; i += 1) {
			if (i >= m_go_Trophies.Length)
				break;
			// Resetting first means a trophy whose pref holds an unexpected value, such as 5 or
			// -1, still shows as unearned.
			m_go_Trophies[i].guiTexture.color = color1;
			// 0 is sky
			if (i == 0) {
				// Level trophies 0 to 8 store the tier as one number from 0 to 4. For example, SKA
				// = 3 gives color4 and SKA = 0 leaves black.
				if (PlayerPrefs.GetInt("SKA") == 4)
					m_go_Trophies[i].guiTexture.color = color5;
				else
					if (PlayerPrefs.GetInt("SKA") == 3)
						m_go_Trophies[i].guiTexture.color = color4;
					else
						if (PlayerPrefs.GetInt("SKA") == 2)
							m_go_Trophies[i].guiTexture.color = color3;
						else
							if (PlayerPrefs.GetInt("SKA") == 1)
								m_go_Trophies[i].guiTexture.color = color2;
			} else {
				// 1, 2, 3 are caves
				if (i == 1) {
					if (PlayerPrefs.GetInt("CA1A") == 4)
						m_go_Trophies[i].guiTexture.color = color5;
					else
						if (PlayerPrefs.GetInt("CA1A") == 3)
							m_go_Trophies[i].guiTexture.color = color4;
						else
							if (PlayerPrefs.GetInt("CA1A") == 2)
								m_go_Trophies[i].guiTexture.color = color3;
							else
								if (PlayerPrefs.GetInt("CA1A") == 1)
									m_go_Trophies[i].guiTexture.color = color2;
				} else {
					if (i == 2) {
						if (PlayerPrefs.GetInt("CA2A") == 4)
							m_go_Trophies[i].guiTexture.color = color5;
						else
							if (PlayerPrefs.GetInt("CA2A") == 3)
								m_go_Trophies[i].guiTexture.color = color4;
							else
								if (PlayerPrefs.GetInt("CA2A") == 2)
									m_go_Trophies[i].guiTexture.color = color3;
								else
									if (PlayerPrefs.GetInt("CA2A") == 1)
										m_go_Trophies[i].guiTexture.color = color2;
					} else {
						if (i == 3) {
							if (PlayerPrefs.GetInt("CA3A") == 4)
								m_go_Trophies[i].guiTexture.color = color5;
							else
								if (PlayerPrefs.GetInt("CA3A") == 3)
									m_go_Trophies[i].guiTexture.color = color4;
								else
									if (PlayerPrefs.GetInt("CA3A") == 2)
										m_go_Trophies[i].guiTexture.color = color3;
									else
										if (PlayerPrefs.GetInt("CA3A") == 1)
											m_go_Trophies[i].guiTexture.color = color2;
						} else {
							// 4, 5, 6 are cities
							if (i == 4) {
								if (PlayerPrefs.GetInt("CI1A") == 4)
									m_go_Trophies[i].guiTexture.color = color5;
								else
									if (PlayerPrefs.GetInt("CI1A") == 3)
										m_go_Trophies[i].guiTexture.color = color4;
									else
										if (PlayerPrefs.GetInt("CI1A") == 2)
											m_go_Trophies[i].guiTexture.color = color3;
										else
											if (PlayerPrefs.GetInt("CI1A") == 1)
												m_go_Trophies[i].guiTexture.color = color2;
							} else {
								if (i == 5) {
									if (PlayerPrefs.GetInt("CI2A") == 4)
										m_go_Trophies[i].guiTexture.color = color5;
									else
										if (PlayerPrefs.GetInt("CI2A") == 3)
											m_go_Trophies[i].guiTexture.color = color4;
										else
											if (PlayerPrefs.GetInt("CI2A") == 2)
												m_go_Trophies[i].guiTexture.color = color3;
											else
												if (PlayerPrefs.GetInt("CI2A") == 1)
													m_go_Trophies[i].guiTexture.color = color2;
								} else {
									if (i == 6) {
										if (PlayerPrefs.GetInt("CI3A") == 4)
											m_go_Trophies[i].guiTexture.color = color5;
										else
											if (PlayerPrefs.GetInt("CI3A") == 3)
												m_go_Trophies[i].guiTexture.color = color4;
											else
												if (PlayerPrefs.GetInt("CI3A") == 2)
													m_go_Trophies[i].guiTexture.color = color3;
												else
													if (PlayerPrefs.GetInt("CI3A") == 1)
														m_go_Trophies[i].guiTexture.color = color2;
									} else {
										if (i == 7) {
											if (PlayerPrefs.GetInt("H1A") == 4)
												m_go_Trophies[i].guiTexture.color = color5;
											else
												if (PlayerPrefs.GetInt("H1A") == 3)
													m_go_Trophies[i].guiTexture.color = color4;
												else
													if (PlayerPrefs.GetInt("H1A") == 2)
														m_go_Trophies[i].guiTexture.color = color3;
													else
														if (PlayerPrefs.GetInt("H1A") == 1)
															m_go_Trophies[i].guiTexture.color = color2;
										} else {
											if (i == 8) {
												if (PlayerPrefs.GetInt("H2A") == 4)
													m_go_Trophies[i].guiTexture.color = color5;
												else
													if (PlayerPrefs.GetInt("H2A") == 3)
														m_go_Trophies[i].guiTexture.color = color4;
													else
														if (PlayerPrefs.GetInt("H2A") == 2)
															m_go_Trophies[i].guiTexture.color = color3;
														else
															if (PlayerPrefs.GetInt("H2A") == 1)
																m_go_Trophies[i].guiTexture.color = color2;
											} else {
												if (i == 9) {
													// Item trophies 9 to 15 use one flag per tier (DA1
													// to DA4 here), tested from the highest down. The
													// highest set flag wins even if lower ones are
													// missing: DA3 = 1 with DA4 = 0 gives color4.
													if (PlayerPrefs.GetInt("DA4") == 1)
														m_go_Trophies[i].guiTexture.color = color5;
													else
														if (PlayerPrefs.GetInt("DA3") == 1)
															m_go_Trophies[i].guiTexture.color = color4;
														else
															if (PlayerPrefs.GetInt("DA2") == 1)
																m_go_Trophies[i].guiTexture.color = color3;
															else
																if (PlayerPrefs.GetInt("DA1") == 1)
																	m_go_Trophies[i].guiTexture.color = color2;
												} else {
													if (i == 10) {
														if (PlayerPrefs.GetInt("PA4") == 1)
															m_go_Trophies[i].guiTexture.color = color5;
														else
															if (PlayerPrefs.GetInt("PA3") == 1)
																m_go_Trophies[i].guiTexture.color = color4;
															else
																if (PlayerPrefs.GetInt("PA2") == 1)
																	m_go_Trophies[i].guiTexture.color = color3;
																else
																	if (PlayerPrefs.GetInt("PA1") == 1)
																		m_go_Trophies[i].guiTexture.color = color2;
													} else {
														if (i == 11) {
															if (PlayerPrefs.GetInt("CA4") == 1)
																m_go_Trophies[i].guiTexture.color = color5;
															else
																if (PlayerPrefs.GetInt("CA3") == 1)
																	m_go_Trophies[i].guiTexture.color = color4;
																else
																	if (PlayerPrefs.GetInt("CA2") == 1)
																		m_go_Trophies[i].guiTexture.color = color3;
																	else
																		if (PlayerPrefs.GetInt("CA1") == 1)
																			m_go_Trophies[i].guiTexture.color = color2;
														} else {
															if (i == 12) {
																if (PlayerPrefs.GetInt("MA4") == 1)
																	m_go_Trophies[i].guiTexture.color = color5;
																else
																	if (PlayerPrefs.GetInt("MA3") == 1)
																		m_go_Trophies[i].guiTexture.color = color4;
																	else
																		if (PlayerPrefs.GetInt("MA2") == 1)
																			m_go_Trophies[i].guiTexture.color = color3;
																		else
																			if (PlayerPrefs.GetInt("MA1") == 1)
																				m_go_Trophies[i].guiTexture.color = color2;
															} else {
																if (i == 13) {
																	if (PlayerPrefs.GetInt("HA4") == 1)
																		m_go_Trophies[i].guiTexture.color = color5;
																	else
																		if (PlayerPrefs.GetInt("HA3") == 1)
																			m_go_Trophies[i].guiTexture.color = color4;
																		else
																			if (PlayerPrefs.GetInt("HA2") == 1)
																				m_go_Trophies[i].guiTexture.color = color3;
																			else
																				if (PlayerPrefs.GetInt("HA1") == 1)
																					m_go_Trophies[i].guiTexture.color = color2;
																} else {
																	if (i == 14) {
																		if (PlayerPrefs.GetInt("LA4") == 1)
																			m_go_Trophies[i].guiTexture.color = color5;
																		else
																			if (PlayerPrefs.GetInt("LA3") == 1)
																				m_go_Trophies[i].guiTexture.color = color4;
																			else
																				if (PlayerPrefs.GetInt("LA2") == 1)
																					m_go_Trophies[i].guiTexture.color = color3;
																				else
																					if (PlayerPrefs.GetInt("LA1") == 1)
																						m_go_Trophies[i].guiTexture.color = color2;
																	} else {
																		if (i == 15) {
																			if (PlayerPrefs.GetInt("FA4") == 1)
																				m_go_Trophies[i].guiTexture.color = color5;
																			else
																				if (PlayerPrefs.GetInt("FA3") == 1)
																					m_go_Trophies[i].guiTexture.color = color4;
																				else
																					if (PlayerPrefs.GetInt("FA2") == 1)
																						m_go_Trophies[i].guiTexture.color = color3;
																					else
																						if (PlayerPrefs.GetInt("FA1") == 1)
																							m_go_Trophies[i].guiTexture.color = color2;
																		} else {
																			// Index 16 follows the same per-tier flag scheme
																			// with the H3A1 to H3A4 keys.
																			if (i == 16)
																				if (PlayerPrefs.GetInt("H3A4") == 1)
																					m_go_Trophies[i].guiTexture.color = color5;
																				else
																					if (PlayerPrefs.GetInt("H3A3") == 1)
																						m_go_Trophies[i].guiTexture.color = color4;
																					else
																						if (PlayerPrefs.GetInt("H3A2") == 1)
																							m_go_Trophies[i].guiTexture.color = color3;
																						else
																							if (PlayerPrefs.GetInt("H3A1") == 1)
																								m_go_Trophies[i].guiTexture.color = color2;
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
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes the description for trophy TrophyNumber into m_go_TrophyText. Level trophies 0 to 8
	/// map a stored tier of 4, 3, 2, 1 or 0 to the e, d, c, b or a text. Item trophies 9 to 15 show
	/// how many more items the next tier needs, or the total once finished. Index 16 uses its fixed
	/// texts and prints "1 time!" when Hell3Total is 1 or less.
	/// </summary>
	public virtual void TrophyText()
	{
		int iTotalE;
		int iTrophy = TrophyNumber;
		// Each level block returns once it matches. A tier outside 0 to 4 falls through, because
		// iTrophy is set to the next index and the next block runs: SKA = 5 shows the Sewer
		// Central message. A bad tier at index 8 falls into the donut block.
		if (iTrophy == 0) {
			if (PlayerPrefs.GetInt("SKA") == 4) {
				// The int is concatenated straight into the string. With SkyTotal 3, the last line
				// reads "3 times!".
				m_go_TrophyText.text = perfectSky1e + "\n" + PlayerPrefs.GetInt("SkyTotal") + " times!";
				return;
			}
			if (PlayerPrefs.GetInt("SKA") == 3) {
				m_go_TrophyText.text = perfectSky1d;
				return;
			}
			if (PlayerPrefs.GetInt("SKA") == 2) {
				m_go_TrophyText.text = perfectSky1c;
				return;
			}
			if (PlayerPrefs.GetInt("SKA") == 1) {
				m_go_TrophyText.text = perfectSky1b;
				return;
			}
			if (PlayerPrefs.GetInt("SKA") == 0) {
				m_go_TrophyText.text = perfectSky1a;
				return;
			}
			iTrophy = 1;
		}
		if (iTrophy == 1) {
			if (PlayerPrefs.GetInt("CA1A") == 4) {
				m_go_TrophyText.text = perfectCave1e + "\n" + PlayerPrefs.GetInt("Cave1Total") + " times!";
				return;
			}
			if (PlayerPrefs.GetInt("CA1A") == 3) {
				m_go_TrophyText.text = perfectCave1d;
				return;
			}
			if (PlayerPrefs.GetInt("CA1A") == 2) {
				m_go_TrophyText.text = perfectCave1c;
				return;
			}
			if (PlayerPrefs.GetInt("CA1A") == 1) {
				m_go_TrophyText.text = perfectCave1b;
				return;
			}
			if (PlayerPrefs.GetInt("CA1A") == 0) {
				m_go_TrophyText.text = perfectCave1a;
				return;
			}
			iTrophy = 2;
		}
		if (iTrophy == 2) {
			if (PlayerPrefs.GetInt("CA2A") == 4) {
				m_go_TrophyText.text = perfectCave2e + "\n" + PlayerPrefs.GetInt("Cave2Total") + " times!";
				return;
			}
			if (PlayerPrefs.GetInt("CA2A") == 3) {
				m_go_TrophyText.text = perfectCave2d;
				return;
			}
			if (PlayerPrefs.GetInt("CA2A") == 2) {
				m_go_TrophyText.text = perfectCave2c;
				return;
			}
			if (PlayerPrefs.GetInt("CA2A") == 1) {
				m_go_TrophyText.text = perfectCave2b;
				return;
			}
			if (PlayerPrefs.GetInt("CA2A") == 0) {
				m_go_TrophyText.text = perfectCave2a;
				return;
			}
			iTrophy = 3;
		}
		if (iTrophy == 3) {
			if (PlayerPrefs.GetInt("CA3A") == 4) {
				m_go_TrophyText.text = perfectCave3e + "\n" + PlayerPrefs.GetInt("Cave3Total") + " times!";
				return;
			}
			if (PlayerPrefs.GetInt("CA3A") == 3) {
				m_go_TrophyText.text = perfectCave3d;
				return;
			}
			if (PlayerPrefs.GetInt("CA3A") == 2) {
				m_go_TrophyText.text = perfectCave3c;
				return;
			}
			if (PlayerPrefs.GetInt("CA3A") == 1) {
				m_go_TrophyText.text = perfectCave3b;
				return;
			}
			if (PlayerPrefs.GetInt("CA3A") == 0) {
				m_go_TrophyText.text = perfectCave3a;
				return;
			}
			iTrophy = 4;
		}
		if (iTrophy == 4) {
			if (PlayerPrefs.GetInt("CI1A") == 4) {
				m_go_TrophyText.text = perfectCity1e + "\n" + PlayerPrefs.GetInt("City1Total") + " times!";
				return;
			}
			if (PlayerPrefs.GetInt("CI1A") == 3) {
				m_go_TrophyText.text = perfectCity1d;
				return;
			}
			if (PlayerPrefs.GetInt("CI1A") == 2) {
				m_go_TrophyText.text = perfectCity1c;
				return;
			}
			if (PlayerPrefs.GetInt("CI1A") == 1) {
				m_go_TrophyText.text = perfectCity1b;
				return;
			}
			if (PlayerPrefs.GetInt("CI1A") == 0) {
				m_go_TrophyText.text = perfectCity1a;
				return;
			}
			iTrophy = 5;
		}
		if (iTrophy == 5) {
			if (PlayerPrefs.GetInt("CI2A") == 4) {
				m_go_TrophyText.text = perfectCity2e + "\n" + PlayerPrefs.GetInt("City2Total") + " times!";
				return;
			}
			if (PlayerPrefs.GetInt("CI2A") == 3) {
				m_go_TrophyText.text = perfectCity2d;
				return;
			}
			if (PlayerPrefs.GetInt("CI2A") == 2) {
				m_go_TrophyText.text = perfectCity2c;
				return;
			}
			if (PlayerPrefs.GetInt("CI2A") == 1) {
				m_go_TrophyText.text = perfectCity2b;
				return;
			}
			if (PlayerPrefs.GetInt("CI2A") == 0) {
				m_go_TrophyText.text = perfectCity2a;
				return;
			}
			iTrophy = 6;
		}
		if (iTrophy == 6) {
			if (PlayerPrefs.GetInt("CI3A") == 4) {
				m_go_TrophyText.text = perfectCity3e + "\n" + PlayerPrefs.GetInt("City3Total") + " times!";
				return;
			}
			if (PlayerPrefs.GetInt("CI3A") == 3) {
				m_go_TrophyText.text = perfectCity3d;
				return;
			}
			if (PlayerPrefs.GetInt("CI3A") == 2) {
				m_go_TrophyText.text = perfectCity3c;
				return;
			}
			if (PlayerPrefs.GetInt("CI3A") == 1) {
				m_go_TrophyText.text = perfectCity3b;
				return;
			}
			if (PlayerPrefs.GetInt("CI3A") == 0) {
				m_go_TrophyText.text = perfectCity3a;
				return;
			}
			iTrophy = 7;
		}
		if (iTrophy == 7) {
			if (PlayerPrefs.GetInt("H1A") == 4) {
				m_go_TrophyText.text = perfectHell1e + "\n" + PlayerPrefs.GetInt("Hell1Total") + " times!";
				return;
			}
			if (PlayerPrefs.GetInt("H1A") == 3) {
				m_go_TrophyText.text = perfectHell1d;
				return;
			}
			if (PlayerPrefs.GetInt("H1A") == 2) {
				m_go_TrophyText.text = perfectHell1c;
				return;
			}
			if (PlayerPrefs.GetInt("H1A") == 1) {
				m_go_TrophyText.text = perfectHell1b;
				return;
			}
			if (PlayerPrefs.GetInt("H1A") == 0) {
				m_go_TrophyText.text = perfectHell1a;
				return;
			}
			iTrophy = 8;
		}
		if (iTrophy == 8) {
			if (PlayerPrefs.GetInt("H2A") == 4) {
				m_go_TrophyText.text = perfectHell2e + "\n" + PlayerPrefs.GetInt("Hell2Total") + " times!";
				return;
			}
			if (PlayerPrefs.GetInt("H2A") == 3) {
				m_go_TrophyText.text = perfectHell2d;
				return;
			}
			if (PlayerPrefs.GetInt("H2A") == 2) {
				m_go_TrophyText.text = perfectHell2c;
				return;
			}
			if (PlayerPrefs.GetInt("H2A") == 1) {
				m_go_TrophyText.text = perfectHell2b;
				return;
			}
			if (PlayerPrefs.GetInt("H2A") == 0) {
				m_go_TrophyText.text = perfectHell2a;
				return;
			}
			iTrophy = 9;
		}
		// Item blocks form one else-if chain keyed on iTrophy, so only one of indices 9 to 16 can
		// run and no fall-through happens among them.
		if (iTrophy == 9) {
			if (PlayerPrefs.GetInt("DA4") == 1) {
				iTotalE = m_iTDC;
				m_go_TrophyText.text = "Donut Dominator\nYou finished this trophy!\nYou've eaten " + iTotalE.ToString() + " donuts!";
				return;
			} else
				if (PlayerPrefs.GetInt("DA3") == 1) {
					// Remaining count is the next threshold minus the current count. With a
					// threshold of 100 and 73 donuts eaten, the text shows "You need 27 more". If
					// the count has already passed the threshold while the flag is still unset,
					// the result is 0 or negative and is shown as is.
					collectsToGo = tScpt.DonutAchieve4 - m_iTDC;
					m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\ndonuts to upgrade\nthis Trophy!";
				} else
					if (PlayerPrefs.GetInt("DA2") == 1) {
						collectsToGo = tScpt.DonutAchieve3 - m_iTDC;
						m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\ndonuts to upgrade\nthis Trophy!";
					} else
						if (PlayerPrefs.GetInt("DA1") == 1) {
							collectsToGo = tScpt.DonutAchieve2 - m_iTDC;
							m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\ndonuts to upgrade\nthis Trophy!";
						} else {
							// With no tier flag set, the distance is measured to the first
							// threshold, and the wording asks for the Bronze trophy instead of an
							// upgrade.
							collectsToGo = tScpt.DonutAchieve1 - m_iTDC;
							m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\ndonuts to get this\nBronze Trophy!";
							return;
						}
		} else
			if (iTrophy == 10)
				if (PlayerPrefs.GetInt("PA4") == 1) {
					// Once the top tier is set, the running total is shown instead of a remaining
					// count.
					iTotalE = m_iTPC;
					m_go_TrophyText.text = "Pie-oneer\nYou finished this trophy!\nYou've eaten " + iTotalE.ToString() + " pies!";
				} else
					if (PlayerPrefs.GetInt("PA3") == 1) {
						collectsToGo = tScpt.PieAchieve4 - m_iTPC;
						m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\npies to upgrade\nthis Trophy!";
					} else
						if (PlayerPrefs.GetInt("PA2") == 1) {
							collectsToGo = tScpt.PieAchieve3 - m_iTPC;
							m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\npies to upgrade\nthis Trophy!";
						} else
							if (PlayerPrefs.GetInt("PA1") == 1) {
								collectsToGo = tScpt.PieAchieve2 - m_iTPC;
								m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\npies to upgrade\nthis Trophy!";
							} else {
								collectsToGo = tScpt.PieAchieve1 - m_iTPC;
								m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\npies to get this\nBronze Trophy!";
							}
			else
				if (iTrophy == 11)
					if (PlayerPrefs.GetInt("CA4") == 1) {
						iTotalE = m_iTCC;
						m_go_TrophyText.text = "Frosted Fame\nYou finished this trophy!\nYou've eaten " + iTotalE.ToString() + " cakes!";
					} else
						if (PlayerPrefs.GetInt("CA3") == 1) {
							collectsToGo = tScpt.CakeAchieve4 - m_iTCC;
							m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\ncakes to upgrade\nthis Trophy!";
						} else
							if (PlayerPrefs.GetInt("CA2") == 1) {
								collectsToGo = tScpt.CakeAchieve3 - m_iTCC;
								m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\ncakes to upgrade\nthis Trophy!";
							} else
								if (PlayerPrefs.GetInt("CA1") == 1) {
									collectsToGo = tScpt.CakeAchieve2 - m_iTCC;
									m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\ncakes to upgrade\nthis Trophy!";
								} else {
									collectsToGo = tScpt.CakeAchieve1 - m_iTCC;
									m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\ncakes to get this\nBronze Trophy!";
								}
				else
					if (iTrophy == 12)
						if (PlayerPrefs.GetInt("MA4") == 1) {
							iTotalE = m_iTMC;
							m_go_TrophyText.text = "Unkissable\nYou finished this trophy!\nYou've eaten " + iTotalE.ToString() + " peppers!";
						} else
							if (PlayerPrefs.GetInt("MA3") == 1) {
								collectsToGo = tScpt.MagnetAchieve4 - m_iTMC;
								m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\npeppers to upgrade\nthis Trophy!";
							} else
								if (PlayerPrefs.GetInt("MA2") == 1) {
									collectsToGo = tScpt.MagnetAchieve3 - m_iTMC;
									m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\npeppers to upgrade\nthis Trophy!";
								} else
									if (PlayerPrefs.GetInt("MA1") == 1) {
										collectsToGo = tScpt.MagnetAchieve2 - m_iTMC;
										m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\npeppers to upgrade\nthis Trophy!";
									} else {
										collectsToGo = tScpt.MagnetAchieve1 - m_iTMC;
										m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\npeppers to get this\nBronze Trophy!";
									}
					else
						if (iTrophy == 13)
							if (PlayerPrefs.GetInt("HA4") == 1) {
								iTotalE = m_iTHC;
								m_go_TrophyText.text = "A Lot of Heart\nYou finished this trophy!\nYou've eaten " + iTotalE.ToString() + " hearts!";
							} else
								if (PlayerPrefs.GetInt("HA3") == 1) {
									collectsToGo = tScpt.HealthAchieve4 - m_iTHC;
									m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\nhearts to upgrade\nthis Trophy!";
								} else
									if (PlayerPrefs.GetInt("HA2") == 1) {
										collectsToGo = tScpt.HealthAchieve3 - m_iTHC;
										m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\nhearts to upgrade\nthis Trophy!";
									} else
										if (PlayerPrefs.GetInt("HA1") == 1) {
											collectsToGo = tScpt.HealthAchieve2 - m_iTHC;
											m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\nhearts to upgrade\nthis Trophy!";
										} else {
											collectsToGo = tScpt.HealthAchieve1 - m_iTHC;
											m_go_TrophyText.text = "You need " + collectsToGo.ToString() + " more\nhearts to get this\nBronze Trophy!";
										}
						else
							if (iTrophy == 14)
								if (PlayerPrefs.GetInt("LA4") == 1) {
									iTotalE = m_iTLC;
									// Lightning and fireball count hits taken rather than items
									// eaten, so their messages say "Get hit by" and "gotten hit
									// by".
									m_go_TrophyText.text = "Charged\nYou finished this trophy!\nYou've gotten hit by\n" + iTotalE.ToString() + " lightning bolts!";
								} else
									if (PlayerPrefs.GetInt("LA3") == 1) {
										collectsToGo = tScpt.LightningAchieve4 - m_iTLC;
										m_go_TrophyText.text = "Get hit by " + collectsToGo.ToString() + " more lightning\nbolts to upgrade\nthis Trophy!";
									} else
										if (PlayerPrefs.GetInt("LA2") == 1) {
											collectsToGo = tScpt.LightningAchieve3 - m_iTLC;
											m_go_TrophyText.text = "Get hit by " + collectsToGo.ToString() + " more lightning\nbolts to upgrade\nthis Trophy!";
										} else
											if (PlayerPrefs.GetInt("LA1") == 1) {
												collectsToGo = tScpt.LightningAchieve2 - m_iTLC;
												m_go_TrophyText.text = "Get hit by " + collectsToGo.ToString() + " more lightning\nbolts to upgrade\nthis Trophy!";
											} else {
												collectsToGo = tScpt.LightningAchieve1 - m_iTLC;
												m_go_TrophyText.text = "Get hit by " + collectsToGo.ToString() + " more lightning\nbolts to get this\nBronze Trophy!";
											}
							else
								if (iTrophy == 15)
									if (PlayerPrefs.GetInt("FA4") == 1) {
										iTotalE = m_iTFC;
										m_go_TrophyText.text = "Smokin'\nYou finished this trophy!\nYou've gotten hit by\n" + iTotalE.ToString() + " fireballs!";
									} else
										if (PlayerPrefs.GetInt("FA3") == 1) {
											collectsToGo = tScpt.FireBallAchieve4 - m_iTFC;
											m_go_TrophyText.text = "Get hit by " + collectsToGo.ToString() + " more fire\nballs to upgrade\nthis Trophy!";
										} else
											if (PlayerPrefs.GetInt("FA2") == 1) {
												collectsToGo = tScpt.FireBallAchieve3 - m_iTFC;
												m_go_TrophyText.text = "Get hit by " + collectsToGo.ToString() + " more fire\nballs to upgrade\nthis Trophy!";
											} else
												if (PlayerPrefs.GetInt("FA1") == 1) {
													collectsToGo = tScpt.FireBallAchieve2 - m_iTFC;
													m_go_TrophyText.text = "Get hit by " + collectsToGo.ToString() + " more fire\nballs to upgrade\nthis Trophy!";
												} else {
													collectsToGo = tScpt.FireBallAchieve1 - m_iTFC;
													m_go_TrophyText.text = "Get hit by " + collectsToGo.ToString() + " more fire\nballs to get this\nBronze Trophy!";
												}
								else
									if (iTrophy == 16)
										if (PlayerPrefs.GetInt("H3A4") == 1)
											if (PlayerPrefs.GetInt("Hell3Total") > 1)
												m_go_TrophyText.text = perfectHell3e + "\n" + PlayerPrefs.GetInt("Hell3Total") + " times!";
											else
												m_go_TrophyText.text = perfectHell3e + "\n" + "1 time!";
										else
											if (PlayerPrefs.GetInt("H3A3") == 1)
												m_go_TrophyText.text = perfectHell3d;
											else
												if (PlayerPrefs.GetInt("H3A2") == 1)
													m_go_TrophyText.text = perfectHell3c;
												else
													if (PlayerPrefs.GetInt("H3A1") == 1)
														m_go_TrophyText.text = perfectHell3b;
													else
														m_go_TrophyText.text = perfectHell3a;
	}

	public virtual void Main()
	{
	}
}
