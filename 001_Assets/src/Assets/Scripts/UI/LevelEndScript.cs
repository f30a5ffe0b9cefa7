/*
 * Runs the end-of-level summary screen: it shows the level name and a random tip, slides in donut,
 * pie and cake panels, and counts each collected total up from zero against the number spawned.
 * StartScreenage drives the timeline. It launches StartLevelScreenMoving and the three per-food
 * movers as coroutines, and their iTween slides call StartDonutCountdown, StartPieCountdown and
 * StartCakeCountdown by name when they finish. Those callbacks raise flags that Update polls to
 * animate the counters. When the cake count ends, Update checks whether all three foods were
 * perfect and may record a perfect level. EndLevelScreen, called when the name panel slides back
 * out, resets the counters and hides the panels.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelEndScript : MonoBehaviour
{
    /// <summary>
    /// Collected totals used as the targets the counters climb towards. Each is first read from the
    /// tracker's fields in StartScreenage, then re-read through the tracker's getters when that
    /// food's countdown begins.
    /// </summary>
    private int m_iDonutScore;

    private int m_iPieScore;

    private int m_iCakeScore;

    /// <summary>
    /// Group number passed to StartScreenage. Update compares it with 8 to decide whether a perfect
    /// result is saved.
    /// </summary>
    private int m_iStoredActiveGroup;

    /// <summary>
    /// Final counts from the last finished count-up, shown as the opening text in StartScreenage.
    /// EndLevelScreen sets them back to zero.
    /// </summary>
    private int m_iDonutStored;

    private int m_iPieStored;

    private int m_iCakeStored;

    /// <summary>
    /// Fractional counters that Update grows each frame. They are cleared in EndLevelScreen so the
    /// next screen starts from zero.
    /// </summary>
    private float m_fDonutDial;

    private float m_fPieDial;

    private float m_fCakeDial;

    /// <summary>
    /// Ceiling of the matching dial, which is the whole number shown on screen.
    /// </summary>
    private int DonutRounded;

    private int PieRounded;

    private int CakeRounded;

    public GameObject m_go_TrophyStats;

    private TrophyTrackerScript trophyScrpt;

    public GameObject m_go_LevelNameContainer;

    public GUIText m_go_LevelNameText;

    public GameObject m_go_DonutScoreContainer;

    public GUIText m_go_DonutText;

    public GameObject m_go_PieScoreContainer;

    public GUIText m_go_PieText;

    public GameObject m_go_CakeScoreContainer;

    public GUIText m_go_CakeText;

    public GameObject m_go_TipContainer;

    public GUIText m_go_TipText;

    public GameObject m_go_TipTextColor;

    private bool m_bGameActive = true;

    private bool m_bDonutIncrease;

    private bool m_bPieIncrease;

    private bool m_bCakeIncrease;

    /// <summary>
    /// Last whole number that played a point sound. Starting at 0.99 makes the first value of 1
    /// count as higher and play a sound. StartLevelScreenMoving restores 0.99 for the next screen.
    /// </summary>
    private float previousDonutRounded = 0.99f;

    private float previousPieRounded = 0.99f;

    private float previousCakeRounded = 0.99f;

    /// <summary>
    /// Display names chosen by group number in StartScreenage. The shown name is also the key
    /// passed to SavePerfectLevel, so editing one changes what gets saved.
    /// </summary>
    public string Level1Name = "Scary Skies";

    public string Level2Name = "Sewer Central";

    public string Level3Name = "Shroom Town";

    public string Level4Name = "Black Wood";

    public string Level5Name = "Cave City";

    public string Level6Name = "Mole Town";

    public string Level7Name = "BeetleVille";

    public string Level8Name = "Burning River";

    public string Level9Name = "Gated Community";

    public string Level10Name = "Home";

    public string Level11Name = "Sweet Home";

    /// <summary>
    /// Time in seconds a counter takes to reach its target, whatever the target is. A target of 10
    /// with the default of 2 gains 10 * dt / 2 per frame, which is 5 per second, so it finishes
    /// after 2 seconds.
    /// </summary>
    public float scoreIncreaseSpeed = 2f;

    /// <summary>
    /// Seconds StartScreenage waits before it fills any text.
    /// </summary>
    public float LevelStatsDelay = 1f;

    /// <summary>
    /// Seconds the name panel stays in place before sliding out. Its exit triggers EndLevelScreen.
    /// </summary>
    public float LevelNameTime = 9f;

    /// <summary>
    /// Each pair gives the delay before a panel slides in and how long it stays before sliding to y
    /// -0.5. Both are counted from when the three movers start, 3 seconds after the level screen
    /// begins. For donuts that means in at 2 s and out at 2 + 0.5 + 6.5 = 9 s.
    /// </summary>
    public float DonutStatStart = 2f;

    public float DonutStatTime = 6.5f;

    public float PieStatStart = 4f;

    public float PieStatTime = 4.75f;

    public float CakeStatStart = 6f;

    public float CakeStatTime = 3f;

    public bool testSpawn;

    /// <summary>
    /// The perfect flags record whether each food's count reached its spawn total. m_bGetPerfect
    /// tells Update to check all three on the next frame. The toggle flags make Update read fresh
    /// totals once at the start of each countdown.
    /// </summary>
    public bool m_bDnutPerfect;

    public bool m_bDnutScoreToggle;

    public bool m_bPiePerfect;

    public bool m_bPieScoreToggle;

    public bool m_bCakeScoreToggle;

    public bool m_bCakePerfect;

    public bool m_bGetPerfect;

    /// <summary>
    /// Spawned totals shown after the backslash. They are raised to the collected count when that
    /// count is at least as large.
    /// </summary>
    public int ttld;

    public int ttlp;

    public int ttlc;

    public GameObject AudManager;

    public AudioManager AudioScpt;

    /// <summary>
    /// Pool of tip strings. A drawn tip is removed, and group-specific tips are appended on top of
    /// the shared list.
    /// </summary>
    private UnityScript.Lang.Array tipsArr;

    private int currentLevel;

    /// <summary>
    /// Builds the tip pool and caches the audio and trophy components. AudManager and
    /// m_go_TrophyStats must already be set here, or the casts fail.
    /// </summary>
    public virtual void Start()
    {
        tipsArr = new UnityScript.Lang.Array();
        CreateTipArray();
        AudioScpt = (AudioManager) AudManager.GetComponent(typeof(AudioManager));
        trophyScrpt = (TrophyTrackerScript) m_go_TrophyStats.GetComponent(typeof(TrophyTrackerScript));
        // Starts the tip text fully transparent so the fade-in in StartLevelScreenMoving begins
        // from invisible.
        m_go_TipText.material.color = new Color(0.9f, 1f, 0.9f, 0f);
    }

    /// <summary>
    /// Fills the pool with general tips. It runs once in Start, so tips drawn on earlier screens
    /// stay gone for the rest of this object's life.
    /// </summary>
    public virtual void CreateTipArray()
    {
        tipsArr.Push("You can earn trophies by eating\nall the food in a level!");
        tipsArr.Push("Flashing enemies cannot be\neaten, but they still hurt\nif you bite them.");
        tipsArr.Push("Some enemies will follow you!\nDon't let them trap you\nin a corner.");
        tipsArr.Push("Water, Lava, and Sewer Geysers\ncome in threes.");
        tipsArr.Push("The Bi-Puller magnet twins will\nalways pull each other up.");
        tipsArr.Push("Stalactites only fall down,\nand they'll shake\nbefore they do.");
        tipsArr.Push("Those red-hot pipes are tricky.\nDon't worry about the smoke,\nit can't hurt you.");
        tipsArr.Push("Levels get harder the further\ndown the pit you fall.");
        tipsArr.Push("Eating everything in a level\nisn't necessary to progress,\nbut it helps!");
        tipsArr.Push("Even taking damage can help\nyou earn trophies!");
        tipsArr.Push("The more you eat, the more\nyour score will multiply.\nGet up to &8!");
        tipsArr.Push("The bigger Stinky gets,\nthe higher your multiplier.");
        tipsArr.Push("Stinky burps when he eats\nsomething bad.");
        tipsArr.Push("Keep an eye out for hearts,\nthey'll fill up your health.");
        tipsArr.Push("Stinky can eat bad things up\nto 9 times, unless you\nfind hearts!");
        tipsArr.Push("Enemies can come from any\ndirection - keep to the center!");
        tipsArr.Push("Stinky will try to eat every-\nthing he touches; even sewer\nwater and burning pipes!");
        tipsArr.Push("When Stinky eats a pepper he\ncan eat anything for a\nshort time.");
        tipsArr.Push("Each trophy has 4 tiers:\nbronze, silver, gold,\nand platinum.");
        tipsArr.Push("It takes over 2,000 points to\npass Friendly Skies.");
        tipsArr.Push("It takes over 5,000 points to\npass Sewer Central.");
        tipsArr.Push("It takes over 8,000 points to\npass Shroomtown.");
        tipsArr.Push("It takes over 12,000 points to\npass Blackwood.");
        tipsArr.Push("It takes over 16,000 points to\npass Cave City.");
        tipsArr.Push("It takes over 20,000 points to\npass Mole Town.");
        tipsArr.Push("It takes over 24,000 points to\npass Beetleville.");
        tipsArr.Push("It takes over 28,000 points to\npass Burning River.");
        tipsArr.Push("It takes over 32,000 points to\npass Gated Community.");
        tipsArr.Push("Cakes and pies are more\nvaluable than donuts. Eat\nthem first if you can.");
        tipsArr.Push("You need a certain\namount of points to\nbeat a level.");
        tipsArr.Push("When Stinky eats something\nbad, he won't eat anything\nelse bad for a full second.");
        tipsArr.Push("What sound does Stinky\nmake when he eats?\nWhat else? NOM NOM NOM!");
        tipsArr.Push("Stinky 'was' the runt\nof the litter.");
        tipsArr.Push("Stinky doesn't like gerbils;\nthey can hide food in\ntheir cheeks.");
        tipsArr.Push("Stinky is afraid of heights\nbut his appetite is stronger\nthan his fear.");
        tipsArr.Push("Stinky used over 3,000,000\nnails in his ladder\nto the Sky.");
        tipsArr.Push("Stinky's favorite color is pink.\nHe's very secure.");
        tipsArr.Push("Stinky is afraid of\ncockroaches. They always\neat his food.");
        tipsArr.Push("At home, Stinky has a pet\ninchworm named 'Metric.'");
        tipsArr.Push("Stinky is going to be in sooo\nmuch trouble when he\ngets home!");
        tipsArr.Push("The Great Refrigerator in the\nSky belongs to a giant\nwith a sweet tooth.");
        tipsArr.Push("Stinky wants to be a Ninja-\nPirate-Robot-Zombie-Dinosaur\nwhen he grows up.");
        tipsArr.Push("Stinky really can't read the\nnewspaper. He just likes to\npretend.");
        tipsArr.Push("Stinky lost a fang in a fight\nwith his oldest sister over\na last bite of pie.");
        tipsArr.Push("The cake is not a lie in\nDown the Hatch!");
        tipsArr.Push("Stinky's favorite cake is\nDevil's Food. His second?\nAngel's Food, of course");
        tipsArr.Push("Stinky was the first 'stuffed'\nanimal. But that didn't stop\nhim from eating.");
        tipsArr.Push("Stinky's favorite song is\n'Highway to Heck.'");
        tipsArr.Push("Not all pies go to heaven.");
        tipsArr.Push("Stinky is not particularly\naerodynamic.");
        tipsArr.Push("Stinky's saving up for a\nparachute someday.");
        tipsArr.Push("Stinky's allergic to\neverything but sugar.");
        tipsArr.Push("Stinky's stomach, like his\nplummet, is a bottomless pit.\nIt never ends!");
        tipsArr.Push("Stinky used to play bass for\n'Not Only Meat.'");
        tipsArr.Push("Stinky's cousin used to play\ndrums for the Beat-Alls.\nHis name was Stingo Rawr.");
        tipsArr.Push("Stinky's father once decreed,\n'Eat all the things!'");
        tipsArr.Push("Stinky's mother once decreed,\n'Beans, beans, the musical\nfruit... ladylike!'");
        tipsArr.Push("Stinky's favorite donut is\nstrawberry glazed.");
        tipsArr.Push("Stinky is in the Impish Book\nof World Records. 1,000 pies\nin 1 minute.");
        tipsArr.Push("Stinky has always lived beneath\nthe Big City. He likes\ntheir food.");
        tipsArr.Push("If Stinky sees an apple pie,\nhe'll eat it, pan and all!");
        tipsArr.Push("'The Great Refrigerator in the\nSky' was always Stinky's\nfavorite bedtime story.");
        tipsArr.Push("Stinky thinks cakes are for\nevery occasion.");
        tipsArr.Push("It took Stinky two years to\nbuild his ladder to the Sky.\nHe used his dad's boat for wood.");
        tipsArr.Push("Stinky ate a vegetable once.\nOnce.");
        tipsArr.Push("Stinky has over a 100 siblings.\nThat's how he got addicted\nto birthday cake.");
        tipsArr.Push("Stinky got his name by eating\nnothing but beans for two years.");
        tipsArr.Push("Stinky knows it takes two\nto Tango, but roses\ndon't taste good.");
        tipsArr.Push("Stinky has never been to a\nSugarholics Anonymous meeting.");
        tipsArr.Push("Stinky doesn't always fall\nfrom the sky, but when he does,\nhe prefers it full of pie.");
        tipsArr.Push("Stinky doesn't eat vegetables\nall the time, but when he\ndoes, they're donuts.");
        tipsArr.Push("When Stinky burps, the Earth\nshakes.");
        tipsArr.Push("Stinky didn't eat all of the\ndonuts, you just didn't\nmake enough.");
        tipsArr.Push("Stinky doesn't always eat\ndonuts, but when he does,\nhe prefers Donut-equis.");
        tipsArr.Push("Donuts have holes because\nStinky scared the jelly out\nof them.");
        tipsArr.Push("The skies are always\nblue in Friendly Skies.\nIt's the methane.");
        tipsArr.Push("Not all clouds in the Friendly\nSkies are bad, but none\nof them taste good.");
        tipsArr.Push("Stinky's fall through the\nFriendly Skies inspired the\nsaying 'Pie in the Sky.'");
        tipsArr.Push("The Friendly Skies aren't\nso friendly since the\nSpar-OWs arrived.");
        tipsArr.Push("Spar-Ows can pack quite a\npunch! Watch out for\ntheir wing-hands!");
        tipsArr.Push("Twirly Bats wear a permanent\nbeanie... of death.");
        tipsArr.Push("The Beat-ALL didn't earn his\nname because his wings\nbeat quickly.");
        tipsArr.Push("There are thousands of Bi\nand Puller magnet twins. They\ndon't like being apart.");
        tipsArr.Push("The NimBOSS cloud sneezes\nlightning. He's got a cold.");
        tipsArr.Push("The Eleph-Ant-Eater is tough.\nShe spits fire ants - on fire.");
        tipsArr.Push("Chomper's bark is definitely\nNOT worse than his bite.");
        tipsArr.Push("You definitely don't want to\ntake a bath with the\nMud Man.");
        tipsArr.Push("Chomper got his name\nbecause of his teeth.\nHe's got a great smile.");
        tipsArr.Push("Mud Man likes to\nfight dirty.");
        tipsArr.Push("The NimBOSS cloud has a\nrainy-day disposition.");
        tipsArr.Push("The Eleph-Ant-Eater is a\nchampion watermelon\nseed spitter.");
        tipsArr.Push("Bi and Puller, the\nmagnet twins, often see\ndouble.");
        tipsArr.Push("Beat-ALL is a drum player\nin his spare time.");
        tipsArr.Push("Only one of the magnets\nis a chick magnet.");
        tipsArr.Push("Spar-OWs like to fly the\nFriendly Skies, but they don't\nlike to share.");
        tipsArr.Push("Twirly Bats aren't blind.\nBut they are dumb.");
        tipsArr.Push("Beat-Alls patrol the depths.\nThey're like mosquitos.\nWith fists.");
        tipsArr.Push("Chompers hide in cave walls\nwaiting to chomp anything that\ncomes between them.");
        tipsArr.Push("Bi and Puller, the\nmagnet twins, have always\nbeen drawn to each other.");
        tipsArr.Push("The Eleph-Ant-Eater ate too\nmany jalapenos. So watch\nout! She's packing heat!");
        tipsArr.Push("The Mudmen are sick of being\ntreated like dirt. Be careful\nnot to step in them!");
        tipsArr.Push("The NimBoss Cloud is shockingly\nmad at everyone. He's a grump.");
        tipsArr.Push("The Bi-Puller magnet twins\ntaste like chicken.\nSmelly garbage chicken.");
        tipsArr.Push("Handy Hawks taste like peas\nand old socks.");
        tipsArr.Push("Twirly-Bats have all the\nflavor of spoiled milk, and\nthey tickle your tummy.");
        tipsArr.Push("Beat-Alls smell like old\nboots wrapped in liquorice,\nand taste even worse.");
        tipsArr.Push("Trying to eat a Chomper is\nlike trying to chew a car\nthat tastes like tuna-feet.");
        tipsArr.Push("That sewage water tastes\nlike... sewage water.");
        tipsArr.Push("Stinky thinks drinking lava will\ngive you heartburn, but that\ndoesn't always stop him.");
        tipsArr.Push("The Mudman is surprisingly\neasy to eat, but eww!");
        tipsArr.Push("If you find an Eleph-Ant,\nkeep your distance.\nThey're really spicy.");
        tipsArr.Push("The NimBoss Cloud is like an\nangry pillow of moldy cotton.\nAnd he tastes bad, too.");
    }

    /// <summary>
    /// Picks a uniformly random tip into the tip text and removes it from the pool. The same tip
    /// cannot come up twice until the pool is rebuilt. Random.Range with int arguments excludes the
    /// upper bound, so r is always a valid index when the pool is not empty.
    /// </summary>
    public virtual void GetRandomTipText()
    {
        int r = UnityEngine.Random.Range(0, tipsArr.length);
        m_go_TipText.text = (string) tipsArr[r];
        tipsArr.RemoveAt(r);
    }

    /// <summary>
    /// Entry point for the summary screen. It must be started as a coroutine. After LevelStatsDelay
    /// it sets the level name and may add tips for that group, draws a tip and shows the stored
    /// counts. It then starts the name and tip animation, and 3 seconds later starts all three food
    /// panels.
    /// </summary>
    public virtual System.Collections.IEnumerator StartScreenage(int m_iActiveGroup)
    {
        // Saved before the first wait so Update can still read the group after this coroutine has
        // moved on.
        this.m_iStoredActiveGroup = m_iActiveGroup;
        yield return new WaitForSeconds(LevelStatsDelay);
        // Groups 2 to 9 add their own tips before a tip is drawn, so those tips can be picked on
        // this very screen. They are appended every time that group's screen runs. A group outside
        // 1 to 11 leaves the previous name text in place.
        switch (m_iActiveGroup)
        {
            case 1:
                m_go_LevelNameText.text = Level1Name;
                break;
            case 2:
                tipsArr.Push("Don't flush your money\naway - vacation in\nSewer Central!");
                tipsArr.Push("Sewer Central is the Big\nCity's smelly secret. At least\nthere aren't alligators.");
                tipsArr.Push("Sewer Central has really\ngone down the drain.");
                tipsArr.Push("Something doesn't smell right\nin Sewer Central. Probably\nall of it.");
                m_go_LevelNameText.text = Level2Name;
                break;
            case 3:
                tipsArr.Push("The mushrooms in Shroomtown\nare quite yummy, but turn\nyour mouth purple.");
                tipsArr.Push("Shroomtown got its start in\nan old shower in Floogerville,\nTX, over 58 years ago.");
                tipsArr.Push("Shroomtown mushrooms aren't\nmagic. They can't hold wands.");
                tipsArr.Push("Eating those mushrooms in\nShroomtown will not make\nyou bigger.");
                m_go_LevelNameText.text = Level3Name;
                break;
            case 4:
                tipsArr.Push("Rock-oons run wild in the\ncrystal meadows of\nBlack Wood.");
                tipsArr.Push("On a half moon, Black Wood is\nfilled with the howls of the\ndreaded were-gerbil.");
                tipsArr.Push("Black Wood has lions, tigers,\nand bears, but they're all\npetrified.");
                tipsArr.Push("In Black Wood, you can't see\nthe forest for the trees;\nbecause it's dark.");
                m_go_LevelNameText.text = Level4Name;
                break;
            case 5:
                tipsArr.Push("Cave City is the oldest\napartment complex in the\nworld. And the dirtiest.");
                tipsArr.Push("There's little need to pack\nsunscreen if you're visiting\nCave City.");
                tipsArr.Push("Homes in Cave City are a bit\ncavernous, but you can't beat\nthe prices. Dirt cheap.");
                tipsArr.Push("You're only welcome in Cave\nCity if the naked mole rats\nare hungry.");
                m_go_LevelNameText.text = Level5Name;
                break;
            case 6:
                tipsArr.Push("Mole Town was once Badger\nTown. Until the\nbattle of '46.");
                tipsArr.Push("Mole Town's battlecry of '46:\n'Badgers?! We don't need no\nstinkin' badgers!'");
                tipsArr.Push("In Mole Town, the citizens are\nalways sticking their noses\nwhere they don't belong.");
                tipsArr.Push("Moles dig Mole Town!");
                m_go_LevelNameText.text = Level6Name;
                break;
            case 7:
                tipsArr.Push("A proper Ladybug would never\nbe seen in BeetleVille. ");
                tipsArr.Push("Bumperstickers in BeetleVille\nread 'You should see my\nother carapace!'");
                tipsArr.Push("BeetleVille is full of stink\nbugs and dung beetles.\nDon't pick the flowers.");
                tipsArr.Push("Beetle Juice! Beetle Juice!\nBeetle Juice! BeetleVille's\nfavorite beverage.");
                tipsArr.Push("You just have to survive in\nthe Burning River to get\na trophy.");
                m_go_LevelNameText.text = Level7Name;
                break;
            case 8:
                tipsArr.Push("Kayaking is not a very\npopular sport in\nBurning River.");
                tipsArr.Push("Up the river without a paddle...\nin sunny Burning River!");
                tipsArr.Push("It's a hunk-a hunk-a\nburnin' river!");
                tipsArr.Push("You don't want to drink\nthe water in Burning River.");
                tipsArr.Push("You just have to survive\nin the Gated Community to\nget a trophy.");
                m_go_LevelNameText.text = Level8Name;
                break;
            case 9:
                tipsArr.Push("If you're in the Gated Community,\nyou probably took a wrong\nturn at Albuquerque.");
                tipsArr.Push("Abandon all hope, ye who\nenter the Gated Community.");
                tipsArr.Push("The Gated Community is\nfamous for its delicious\nhot sauce.");
                tipsArr.Push("The Gated Community is Stinky's\nbirthplace. He wants to\nmove up in the world.");
                m_go_LevelNameText.text = Level9Name;
                break;
            case 10:
                m_go_LevelNameText.text = Level10Name;
                break;
            case 11:
                m_go_LevelNameText.text = Level11Name;
                break;
        }
        // Drawn after the switch so any tips just pushed for this group are in the pool.
        GetRandomTipText();
        // Reads the tracker's public counts. Update overwrites these with the getter values once
        // each countdown starts.
        m_iDonutScore = trophyScrpt.donutCount;
        m_iPieScore = trophyScrpt.pieCount;
        m_iCakeScore = trophyScrpt.cakeCount;
        // Shows the stored values from the last completed count. After EndLevelScreen these are 0.
        m_go_DonutText.text = "Donuts: \t" + m_iDonutStored.ToString();
        m_go_PieText.text = "Pies:\t\t" + m_iPieStored.ToString();
        m_go_CakeText.text = "Cakes: \t" + m_iCakeStored.ToString();
        StartCoroutine(StartLevelScreenMoving());
        yield return new WaitForSeconds(3f);
        // Each mover waits its own start delay, so the panels arrive one after another even though
        // all three start together.
        StartCoroutine(StartDonutScoreMoving());
        StartCoroutine(StartPieScoreMoving());
        StartCoroutine(StartCakeScoreMoving());
    }

    /// <summary>
    /// Shows all five panels. It slides the name panel to y 0.72 and fades the tip panel in, which
    /// chains into FadeTipsDown. After LevelNameTime it slides the name panel to y 1.12, and that
    /// slide's completion calls EndLevelScreen.
    /// </summary>
    public virtual System.Collections.IEnumerator StartLevelScreenMoving()
    {
        // SetActiveRecursively also turns on the children, so the text objects inside each
        // container appear with it.
        m_go_LevelNameContainer.SetActiveRecursively(true);
        m_go_DonutScoreContainer.SetActiveRecursively(true);
        m_go_PieScoreContainer.SetActiveRecursively(true);
        m_go_CakeScoreContainer.SetActiveRecursively(true);
        m_go_TipContainer.SetActiveRecursively(true);
        Boo.Lang.Hash hash = new Boo.Lang.Hash();
        hash.Add("y", 0.72f);
        hash.Add("time", 0.5f);
        hash.Add("easetype", "easeInOutQuad");
        iTween.MoveTo(m_go_LevelNameContainer, hash);
        Boo.Lang.Hash hash2 = new Boo.Lang.Hash();
        hash2.Add("color", new Color(0.9f, 1f, 0.9f, 1f));
        hash2.Add("delay", 1f);
        hash2.Add("time", 2f);
        // iTween calls back by method name on onCompleteTarget. Renaming FadeTipsDown, or any of
        // the other callbacks named in these hashes, silently breaks the chain.
        hash2.Add("onComplete", "FadeTipsDown");
        hash2.Add("onCompleteTarget", gameObject);
        hash2.Add("easetype", "linear");
        iTween.ColorTo(m_go_TipContainer, hash2);
        // Measured from when this coroutine starts. With the default of 9, the name leaves 9 s
        // after it entered and EndLevelScreen runs about 0.5 s later.
        yield return new WaitForSeconds(LevelNameTime);
        Boo.Lang.Hash hash3 = new Boo.Lang.Hash();
        hash3.Add("y", 1.12f);
        hash3.Add("time", 0.5f);
        hash3.Add("onComplete", "EndLevelScreen");
        hash3.Add("onCompleteTarget", gameObject);
        hash3.Add("easetype", "easeInOutQuad");
        iTween.MoveTo(m_go_LevelNameContainer, hash3);
        // Restored here so the next screen's counters play a sound again from 1 upward.
        previousDonutRounded = 0.99f;
        previousPieRounded = 0.99f;
        previousCakeRounded = 0.99f;
    }

    /// <summary>
    /// Fades the tip panel back to alpha 0 after a 3 second hold. It is invoked when the fade-in
    /// ends.
    /// </summary>
    public virtual void FadeTipsDown()
    {
        Boo.Lang.Hash hash = new Boo.Lang.Hash();
        hash.Add("color", new Color(0.9f, 1f, 0.9f, 0f));
        hash.Add("delay", 3f);
        hash.Add("time", 2f);
        hash.Add("easetype", "linear");
        iTween.ColorTo(m_go_TipContainer, hash);
    }

    /// <summary>
    /// Resets the round after the name panel leaves. It clears the collectible totals in both the
    /// trophy tracker and the group manager, zeroes the dials and stored counts, and hides every
    /// panel. Both scene objects are found by name here, so they must exist with those exact names.
    /// </summary>
    public virtual void EndLevelScreen()
    {
        GameObject tStats = GameObject.Find("TrophyStats");
        TrophyTrackerScript trScrpt = (TrophyTrackerScript) tStats.GetComponent(typeof(TrophyTrackerScript));
        trScrpt.ResetTotalCollectibles();
        GameObject gameController = GameObject.Find("GameController");
        GroupManagerScript gmScrpt = (GroupManagerScript) gameController.GetComponent(typeof(GroupManagerScript));
        gmScrpt.ResetTotalCollectsSpawned();
        // Without these, the next count-up would start from the old dial values and finish at
        // once.
        m_fDonutDial = 0;
        m_fPieDial = 0;
        m_fCakeDial = 0;
        m_iDonutStored = 0;
        m_iPieStored = 0;
        m_iCakeStored = 0;
        m_go_LevelNameContainer.SetActiveRecursively(false);
        m_go_DonutScoreContainer.SetActiveRecursively(false);
        m_go_PieScoreContainer.SetActiveRecursively(false);
        m_go_CakeScoreContainer.SetActiveRecursively(false);
        m_go_TipContainer.SetActiveRecursively(false);
        // Resets the three text fields to zero-count strings.
        m_go_DonutText.text = "Donuts: \t" + "0";
        m_go_PieText.text = "Donuts: \t" + "0";
        m_go_CakeText.text = "Donuts: \t" + "0";
    }

    /// <summary>
    /// Slides the donut panel to y 0 after DonutStatStart and starts the donut count when it
    /// arrives. After DonutStatTime it slides the panel down to y -0.5.
    /// </summary>
    public virtual System.Collections.IEnumerator StartDonutScoreMoving()
    {
        yield return new WaitForSeconds(DonutStatStart);
        Boo.Lang.Hash hash = new Boo.Lang.Hash();
        hash.Add("y", 0);
        hash.Add("time", 0.5f);
        hash.Add("onComplete", "StartDonutCountdown");
        hash.Add("onCompleteTarget", gameObject);
        hash.Add("easetype", "easeInOutQuad");
        iTween.MoveTo(m_go_DonutScoreContainer, hash);
        yield return new WaitForSeconds(DonutStatTime);
        Boo.Lang.Hash hash2 = new Boo.Lang.Hash();
        hash2.Add("y", -0.5f);
        hash2.Add("time", 0.5f);
        hash2.Add("easetype", "easeInOutQuad");
        iTween.MoveTo(m_go_DonutScoreContainer, hash2);
    }

    /// <summary>
    /// Called by iTween when the donut panel lands. The toggle makes Update read the totals on its
    /// next frame, and the increase flag keeps the counter running.
    /// </summary>
    public virtual void StartDonutCountdown()
    {
        m_bDnutScoreToggle = true;
        m_bDonutIncrease = true;
    }

    /// <summary>
    /// Same timeline as the donut mover, using the pie timings and callback.
    /// </summary>
    public virtual System.Collections.IEnumerator StartPieScoreMoving()
    {
        yield return new WaitForSeconds(PieStatStart);
        Boo.Lang.Hash hash = new Boo.Lang.Hash();
        hash.Add("y", 0);
        hash.Add("time", 0.5f);
        hash.Add("onComplete", "StartPieCountdown");
        hash.Add("onCompleteTarget", gameObject);
        hash.Add("easetype", "easeInOutQuad");
        iTween.MoveTo(m_go_PieScoreContainer, hash);
        yield return new WaitForSeconds(PieStatTime);
        Boo.Lang.Hash hash2 = new Boo.Lang.Hash();
        hash2.Add("y", -0.5f);
        hash2.Add("time", 0.5f);
        hash2.Add("easetype", "easeInOutQuad");
        iTween.MoveTo(m_go_PieScoreContainer, hash2);
    }

    /// <summary>
    /// Callback for the pie panel's arrival. It arms the pie count in Update.
    /// </summary>
    public virtual void StartPieCountdown()
    {
        m_bPieScoreToggle = true;
        m_bPieIncrease = true;
    }

    /// <summary>
    /// Same timeline as the donut mover, using the cake timings and callback.
    /// </summary>
    public virtual System.Collections.IEnumerator StartCakeScoreMoving()
    {
        yield return new WaitForSeconds(CakeStatStart);
        Boo.Lang.Hash hash = new Boo.Lang.Hash();
        hash.Add("y", 0);
        hash.Add("time", 0.5f);
        hash.Add("onComplete", "StartCakeCountdown");
        hash.Add("onCompleteTarget", gameObject);
        hash.Add("easetype", "easeInOutQuad");
        iTween.MoveTo(m_go_CakeScoreContainer, hash);
        yield return new WaitForSeconds(CakeStatTime);
        Boo.Lang.Hash hash2 = new Boo.Lang.Hash();
        hash2.Add("y", -0.5f);
        hash2.Add("time", 0.5f);
        hash2.Add("easetype", "easeInOutQuad");
        iTween.MoveTo(m_go_CakeScoreContainer, hash2);
    }

    /// <summary>
    /// Callback for the cake panel's arrival. It arms the cake count, whose end triggers the
    /// perfect check.
    /// </summary>
    public virtual void StartCakeCountdown()
    {
        m_bCakeScoreToggle = true;
        m_bCakeIncrease = true;
    }

    /// <summary>
    /// Advances at most one food counter per frame, in the order donut, pie, cake. The else-if
    /// chain means a pie or cake countdown that is already armed waits while an earlier counter is
    /// still running. Each counter reads fresh totals once, grows its dial until it reaches the
    /// target, and then stores the final value and sets its perfect flag.
    /// </summary>
    public virtual void Update()
    {
        if (m_bDonutIncrease)
        {
            if (m_bDnutScoreToggle)
            {
                m_bDnutScoreToggle = false;
                // Looked up by name on the first frame of the count, not through the cached
                // trophyScrpt.
                GameObject tStats = GameObject.Find("TrophyStats");
                TrophyTrackerScript trScrpt = (TrophyTrackerScript) tStats.GetComponent(typeof(TrophyTrackerScript));
                m_iDonutScore = trScrpt.GetDoughnutsCollected();
                GameObject gameController = GameObject.Find("GameController");
                GroupManagerScript gmScrpt = (GroupManagerScript) gameController.GetComponent(typeof(GroupManagerScript));
                ttld = gmScrpt.GetTotalDoughnutsSpawned();
                // Keeps the shown total at least as large as the collected count. If 7 were
                // collected and the manager reports 5 spawned, the display reads 7 \ 7. A negative
                // spawn total is shown as 0.
                if (m_iDonutScore >= ttld)
                    ttld = m_iDonutScore;
                else if (ttld < 0) ttld = 0;
            }
            // Grows by a fixed share of the target each frame, so a target of 0 adds nothing. In
            // that case the check below passes on the first frame and the count ends at 0.
            m_fDonutDial += m_iDonutScore * (Time.deltaTime / scoreIncreaseSpeed);
            if (m_fDonutDial >= m_iDonutScore)
            {
                // Clamped so the final number never overshoots the target, even after a long
                // frame.
                m_fDonutDial = m_iDonutScore * 1.0f;
                DonutRounded = (int) Mathf.Ceil(m_fDonutDial);
                m_iDonutStored = DonutRounded;
                m_go_DonutText.text = "Donuts: \t" + DonutRounded + " \\ " + ttld;
                m_bDonutIncrease = false;
                // With ttld clamped up to the collected count, this holds whenever collected
                // reached or passed the spawned total.
                if (DonutRounded >= ttld) m_bDnutPerfect = true;
                // Returning skips the perfect check for this frame. The pie and cake branches are
                // also skipped because of the else-if chain.
                return;
            }
            else 
            {
                if (ttld == 0) m_bDnutPerfect = true;
                // Ceil makes the display jump to 1 as soon as the dial is above 0, and reach the
                // target only on the final frame's clamp.
                DonutRounded = (int) Mathf.Ceil(m_fDonutDial);
                // Plays one point sound for each new whole number. If a frame skips from 3 to 5,
                // it plays only once.
                if (DonutRounded > previousDonutRounded) 
                {
                    previousDonutRounded = DonutRounded;
                    AudioScpt.PlayPoint();
                }
                m_go_DonutText.text = "Donuts: \t" + DonutRounded + " \\ " + ttld;
            }
        }
        else if (m_bPieIncrease)
        {
            if (m_bPieScoreToggle)
            {
                m_bPieScoreToggle = false;
                GameObject tStats = GameObject.Find("TrophyStats");
                TrophyTrackerScript trScrpt = (TrophyTrackerScript) tStats.GetComponent(typeof(TrophyTrackerScript));
                m_iPieScore = trScrpt.GetPiesCollected();
                GameObject gameController = GameObject.Find("GameController");
                GroupManagerScript gmScrpt = (GroupManagerScript) gameController.GetComponent(typeof(GroupManagerScript));
                ttlp = gmScrpt.GetTotalPiesSpawned();
                // Same clamping as the donut branch: a collected count of at least the spawned
                // total replaces that total, and a negative total becomes 0.
                if (m_iPieScore >= ttlp)
                    ttlp = m_iPieScore;
                else if (ttlp < 0) ttlp = 0;
            }
            m_fPieDial += m_iPieScore * (Time.deltaTime / scoreIncreaseSpeed);
            if (m_fPieDial >= m_iPieScore)
            {
                m_fPieDial = m_iPieScore * 1.0f;
                PieRounded = (int) Mathf.Ceil(m_fPieDial);
                m_iPieStored = PieRounded;
                m_go_PieText.text = "Pies:\t\t" + PieRounded + " \\ " + ttlp;
                m_bPieIncrease = false;
                // Unlike the donut branch this needs an exact match. After clamping, that match
                // happens when collected is at least the spawned total.
                if (PieRounded == ttlp) m_bPiePerfect = true;
                return;
            }
            else 
            {
                if (ttlp == 0) m_bPiePerfect = true;
                PieRounded = (int) Mathf.Ceil(m_fPieDial);
                if (PieRounded > previousPieRounded) 
                {
                    previousPieRounded = PieRounded;
                    AudioScpt.PlayPoint();
                }
                m_go_PieText.text = "Pies:\t\t" + PieRounded + " \\ " + ttlp;
            }
        }
        else if (m_bCakeIncrease)
        {
            if (m_bCakeScoreToggle)
            {
                m_bCakeScoreToggle = false;
                GameObject tStats = GameObject.Find("TrophyStats");
                TrophyTrackerScript trScrpt = (TrophyTrackerScript) tStats.GetComponent(typeof(TrophyTrackerScript));
                m_iCakeScore = trScrpt.GetCakesCollected();
                GameObject gameController = GameObject.Find("GameController");
                GroupManagerScript gmScrpt = (GroupManagerScript) gameController.GetComponent(typeof(GroupManagerScript));
                ttlc = gmScrpt.GetTotalCakesSpawned();
                if (m_iCakeScore >= ttlc)
                    ttlc = m_iCakeScore;
                else if (ttlc < 0) ttlc = 0;
            }
            // Same rate rule as the donut dial: the cake count finishes after scoreIncreaseSpeed
            // seconds.
            m_fCakeDial += m_iCakeScore * (Time.deltaTime / scoreIncreaseSpeed);
            if (m_fCakeDial >= m_iCakeScore)
            {
                m_fCakeDial = m_iCakeScore * 1.0f;
                CakeRounded = (int) Mathf.Ceil(m_fCakeDial);
                m_iCakeStored = CakeRounded;
                m_go_CakeText.text = "Cakes: \t" + CakeRounded + " \\ " + ttlc;
                m_bCakeIncrease = false;
                if (CakeRounded == ttlc) m_bCakePerfect = true;
                // Only the end of the cake count requests the perfect check, so cakes must be
                // counted last. The return below delays the check to the next frame.
                m_bGetPerfect = true;
                return;
            }
            else 
            {
                if (ttlc == 0) m_bCakePerfect = true;
                CakeRounded = (int) Mathf.Ceil(m_fCakeDial);
                if (CakeRounded > previousCakeRounded) 
                {
                    previousCakeRounded = CakeRounded;
                    AudioScpt.PlayPoint();                
                }
                m_go_CakeText.text = "Cakes: \t" + CakeRounded + " \\ " + ttlc;
            }
        }
        // Consumes the request once. Either branch clears all three perfect flags, so a later
        // screen has to earn them again.
        if (m_bGetPerfect)
        {
            if (m_bDnutPerfect && m_bPiePerfect && m_bCakePerfect)
            {
                m_bDnutPerfect = false;
                m_bPiePerfect = false;
                m_bCakePerfect = false;
                GameObject tStats = GameObject.Find("TrophyStats");
                // Saves a perfect result only for groups below 8. The key passed is the level name
                // currently on screen.
                if (m_iStoredActiveGroup < 8)
                {
                    TrophyTrackerScript trScrpt = (TrophyTrackerScript) tStats.GetComponent(typeof(TrophyTrackerScript));
                    // Run on the tracker's own object, so the save coroutine keeps its own
                    // lifetime separate from this screen's.
                    trScrpt.StartCoroutine(trScrpt.SavePerfectLevel(m_go_LevelNameText.text));
                }
            }
            else 
            {
                m_bDnutPerfect = false;
                m_bPiePerfect = false;
                m_bCakePerfect = false;
            }
            m_bGetPerfect = false;
        }
    }

    /// <summary>
    /// Sets AudManager by finding the scene object named AudioManager. Start reads the AudioManager
    /// component from whatever AudManager holds, so it must be set before Start runs.
    /// </summary>
    public virtual void Main()
    {
        AudManager = GameObject.Find("AudioManager");
    }
}
