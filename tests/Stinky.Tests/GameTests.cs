/*
 * Drives the main game scene through the World helpers and checks what the scene shows after each
 * scripted run of commands. Load starts the scene on a fresh PlayerPrefs file. Play goes on past
 * the how-to and the countdown. Drop builds one entity from the Sky level's tables right on
 * Stinky, so a single call makes a collision happen. Each test starts its own world, so no state
 * carries over from one test to the next, and the waits in the commands set how far the game has
 * run before each assert.
 */
using UnityEngine;
using Xunit;

// StinkyMain, part 1: from the preloader to game over.
public class GameTests
{
    /// <summary>
    /// Both keys are written after Fresh has pointed STINKY_PREFS at a new temp file, so these two
    /// values and the scene's own defaults are the only prefs there are; played picks 1 or 0 for
    /// HowToPlaySkip.
    /// </summary>
    public static void Load(bool played = true)
    {
        World.Fresh();
        PlayerPrefs.SetInt("SoundEnabled", 1);
        PlayerPrefs.SetInt("HowToPlaySkip", played ? 1 : 0);
        // The half-second wait after Start lets the scene finish starting before any test command
        // reaches it.
        Program.Start("StinkyMain");
        World.Type("wait 0.5");
    }

    // a later game: skip the how-to, move into the silhouette, count down to EAT!
    public static void Play()
    {
        Load();
        // The click dismisses the how-to, as LaterGamesSkipHowToPlayWithAClick shows, and half a
        // second of up-axis moves Stinky into the silhouette. The five-second wait covers the
        // countdown, which the first test sees go from "3" to "EAT!" in about four seconds.
        World.Type("click", "axis 0 1", "wait 0.5", "axis 0 0", "wait 5");
    }

    /// <summary>
    /// Looks the component up by its type's name string; a missing object gives a
    /// NullReferenceException here, and a component of another type fails the cast.
    /// </summary>
    public static T Script<T>(string name) where T : Component { return (T)World.Find(name).GetComponent(typeof(T).Name); }

    // an entity of the Sky start level, made as LevelControllerScript makes it, where Stinky is
    public static GameObject Drop(int type)
    {
        // Index 41 of the Sky group's level types is the same entry that
        // LevelsSpawnEntitiesThatRiseAndLevelsChange later expects to be inactive.
        GroupControllerScript sky = Script<GroupControllerScript>("Sky");
        LevelControllerScript level = (LevelControllerScript)sky.m_gos_LevelTypes[41].GetComponent("LevelControllerScript");
        GameObject entity = (GameObject)Object.Instantiate(level.m_gos_EntityTypes[type], World.Find("Stinky").transform.position, Quaternion.identity);
        // The entity joins the active list before initEntity, so it is tracked like any spawned
        // entity.
        Script<ActiveEntityListManager>("GameController").AddToActiveList(entity);
        ((BaseEntityScript)entity.GetComponent("BaseEntityScript")).initEntity(level.m_asEffect[type], level.m_aiDamageVal[type], level.m_aiPointVal[type],
            level.m_afFrequency[type], level.m_afMoveSpeed[type], level.m_asType[type], level.m_abIsEventEntity[type], level.m_abIsAnimated[type], 1, level.m_aiReceiveDamageType[type]);
        // The entity starts on Stinky, so this short wait lets the contact and its effect happen
        // before the caller asserts.
        World.Type("wait 0.1");
        return entity;
    }

    /// <summary>
    /// Indices into the level's parallel per-entity arrays (m_gos_EntityTypes, m_asEffect,
    /// m_aiPointVal and the rest), for use with Drop.
    /// </summary>
    public const int Donut = 0, Pie = 1, Cake = 2, SparO = 3, Health = 4, Pepper = 5, ICloud = 6;

    /// <summary>
    /// Throws if the object is missing or has no guiText.
    /// </summary>
    static string Text(string name) { return World.Find(name).guiText.text; }

    [Fact]
    public void TheFirstGameShowsHowToPlayThenTheCountdownStartsTheGame()
    {
        Load(played: false);
        // The flag already reads 1 even though Load wrote 0, so the first how-to marks itself as
        // seen while it loads.
        Assert.Equal(1, PlayerPrefs.GetInt("HowToPlaySkip"));
        World.Type("click", "wait 1");
        Assert.NotNull(World.Find("HowToPlayPrefab"));          // the first time it can't be skipped
        // With no skip allowed, the how-to only goes away once it has run its course inside these
        // 21 seconds.
        World.Type("wait 21");
        Assert.Null(World.Find("HowToPlayPrefab"));
        // The music source is taken before the countdown so its volume can be compared later.
        AudioSource music = World.Find("AudioMusicManager").audio;
        World.Type("axis 0 1", "wait 0.5", "axis 0 0", "wait 0.1");
        Assert.Equal("3", Text("CountdownText"));
        World.Type("wait 1");
        Assert.Equal(0, music.volume, 2);                        // silenced for the countdown
        World.Type("wait 3");
        Assert.Equal("EAT!", Text("CountdownText"));
        World.Type("wait 3");
        Assert.True(music.volume > 0.3f);
        Assert.Equal("food", Script<GroupControllerScript>("Sky").GetActiveLevelName());
        Assert.NotEmpty(Script<ActiveEntityListManager>("GameController").activeObjectList);
    }

    [Fact]
    public void LaterGamesSkipHowToPlayWithAClick()
    {
        Load();
        World.Type("click");
        Assert.Null(World.Find("HowToPlayPrefab"));
    }

    [Fact]
    public void CalibrationTakesTheRestTiltAndAsksForFaceUp()
    {
        Load();
        World.Type("click", "axis 0 1", "wait 0.5", "axis 0 0", "wait 0.5", "tilt 0.3 -0.2 -0.9", "tap CalibrateButton", "axis 1 0", "wait 0.5", "axis 0 0");
        // The last argument is a precision in decimal places, so 0.5 here means "still at his
        // start x" even after half a second of right-axis input.
        Assert.Equal(0.5f, World.Find("Stinky").transform.position.x, 1);      // frozen: the keys don't move him
        World.Type("wait 1.6");
        // The messages step at roughly one-second intervals, beginning about 1.6 s after the
        // calibrate tap.
        Assert.Equal("Steady!", Text("CalibText"));
        World.Type("wait 1");
        Assert.Equal("Almost done!", Text("CalibText"));
        World.Type("wait 1");
        Assert.Equal("Calibrated!", Text("CalibText"));
        World.Type("wait 2");
        Assert.Equal(0.5f, World.Find("Stinky").transform.position.x, 1);      // at the rest tilt he stays put

        // A positive z tilt is outside the accepted rest range, so a fresh calibration asks for a
        // more face-up device.
        World.Type("tap CalibrateButton", "tilt 0 0 1", "wait 0.2");
        Assert.Equal("Keep your device\nmore face up", Text("CalibText"));
    }

    [Fact]
    public void KeysAndTiltMoveStinkyWithinThePlayArea()
    {
        Play();
        Transform stinky = World.Find("Stinky").transform;
        float height = stinky.position.y;
        World.Type("axis 1 0", "wait 2");
        // Two seconds of right-axis input is more than enough to reach the edge, so x reads as the
        // clamp value.
        Assert.Equal(5.6f, stinky.position.x, 1);                 // clamped at the right edge
        World.Type("axis 0 0", "wait 6");
        // eulerAngles.y is reported in 0 to 360, so a yaw near zero can show as, say, 357; both
        // ends count as facing forward.
        Assert.True(stinky.eulerAngles.y < 5 || stinky.eulerAngles.y > 355);   // turned back from the right tilt
        World.Type("axis 0 0", "tilt -0.5 0 -1", "wait 0.3");
        Assert.True(stinky.position.x < 4f);
        World.Type("tilt 0 0 -1");
        PlayerMoveScript move = Script<PlayerMoveScript>("Stinky");
        // While frozen, half a second of left-axis input must leave x unchanged to two decimal
        // places.
        move.FreezePlayer(true);
        float x = stinky.position.x;
        World.Type("axis -1 0", "wait 0.5");
        Assert.Equal(x, stinky.position.x, 2);
        move.FreezePlayer(false);
        move.StartCoroutine(move.Bounce());
        // The forward velocity is set by hand after the bounce starts; it must still be positive
        // at 0.2 s and damped to zero by 0.7 s.
        stinky.gameObject.rigidbody.velocity = new Vector3(0, 0, 10);
        World.Type("axis 0 0", "wait 0.2");
        Assert.True(stinky.gameObject.rigidbody.velocity.z > 0);  // the bounce acts for a moment
        World.Type("wait 0.5");
        Assert.Equal(0, stinky.gameObject.rigidbody.velocity.z, 2);
        Assert.Equal(height, stinky.position.y, 2);              // kept at his height
        // After the lock, right-axis input must not move him either.
        move.ForceVelocityToZeroAndLock();
        x = stinky.position.x;
        World.Type("axis 1 0", "wait 0.5");
        Assert.Equal(x, stinky.position.x, 2);
    }

    [Fact]
    public void LevelsSpawnEntitiesThatRiseAndLevelsChange()
    {
        Play();
        ActiveEntityListManager entities = Script<ActiveEntityListManager>("GameController");
        GameObject first = entities.activeObjectList[0];
        float z = first.transform.position.z;
        World.Type("wait 0.5");
        // A destroyed GameObject compares equal to null in Unity, so the entity passes either by
        // having already died or by having risen in z.
        Assert.True(first == null || first.transform.position.z > z);
        Assert.NotEmpty(Script<ActiveMidplaneListManager>("GameController").activeObjectList);
        World.Type("wait 4");
        Assert.Contains(Script<ActiveMidplaneListManager>("GameController").activeObjectList, m => m.transform.position.x == 5);   // a right-side spawn
        // After about 4.5 s the first entity has reached the top and been destroyed, and the list
        // has dropped it.
        Assert.True(first == null);                                  // died at the top
        Assert.DoesNotContain(first, entities.activeObjectList);
        GroupControllerScript sky = Script<GroupControllerScript>("Sky");
        Assert.False(sky.m_gos_LevelTypes[41].active);               // changed after its change time (weight 0: never back)
        Assert.Contains(sky.m_gos_LevelTypes, level => level.active);
    }

    [Fact]
    public void EatingScoresGrowsTheFartBarAndRaisesTheMultiplier()
    {
        Load();
        Drop(Donut);
        // At a multiplier of 1 one donut is worth 10.
        Assert.Equal("10", Text("ScoreText"));
        Assert.Equal(1, Script<TrophyTrackerScript>("TrophyStats").donutCount);
        Assert.True(World.Find("FartBar1").transform.localScale.x > 0);
        Drop(Pie);
        // The consecutive count now reaches three, which changes the modifier text before the next
        // donut is eaten.
        Drop(Cake);                                                  // the third in a row: ×2 from here
        Assert.Equal("&2", Text("ScoreModifierText"));
        Drop(Donut);
        Assert.Equal("80", Text("ScoreText"));
        Assert.Equal(1, Script<TrophyTrackerScript>("TrophyStats").cakeCount);
    }

    [Fact]
    public void EnemiesHurtUnlessInvulnerableAndCloudsBounce()
    {
        Load();
        HealthControllerScript life = Script<HealthControllerScript>("StinkyLifeBar");
        // Three donuts first build a streak, so the enemy hit can be seen to reset both the
        // modifier text and m_NumConsecutiveCollections to 0.
        Drop(Donut); Drop(Donut); Drop(Donut);
        Drop(SparO);
        Assert.Equal(8, life.m_iStinkyLife);
        Assert.Equal("\u00D70", Text("ScoreModifierText"));
        Assert.Equal(0, Script<GroupManagerScript>("GameController").m_NumConsecutiveCollections);
        World.Type("wait 0.2");
        Assert.NotEqual(Color.gray, World.Find("StinkySprite").renderer.material.color);    // sick
        // While invulnerable, a second enemy leaves life at 8.
        Script<StinkyEnemyHitHandler>("Stinky").SetInvuln(true);
        Drop(SparO);
        Assert.Equal(8, life.m_iStinkyLife);
        Script<StinkyEnemyHitHandler>("Stinky").SetInvuln(false);
        // This cloud does no damage but gives Stinky a non-zero z velocity.
        Drop(ICloud);
        Assert.Equal(8, life.m_iStinkyLife);
        Assert.NotEqual(0, World.Find("Stinky").rigidbody.velocity.z);
    }

    [Fact]
    public void ThePauseButtonPausesAndEscapeStaysOff()
    {
        Play();
        World.Type("tap PauseButtonStink");
        // The button toggles timeScale between 0 and 1. Escape then changes nothing during play
        // and brings up no quit dialog.
        Assert.Equal(0, Time.timeScale);
        World.Type("tap PauseButtonStink");
        Assert.Equal(1, Time.timeScale);
        World.Type("key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(World.Find("QuitElements"));
    }

    [Fact]
    public void ARandomEnemySoundStartedWhileAudioIsNotReadyWaitsItsTurn()
    {
        Load();
        AudioManager sounds = Script<AudioManager>("AudioManager");
        sounds.StartCoroutine(sounds.PlayEnemy("Beetle", 1));
        World.Type("wait 1.1");                                      // played, and the random sounds begin
        // audioReady is turned off by hand and lastOneShot cleared, so any sound that BeetleRandom
        // plays at once would show up in the next assert.
        sounds.audioReady = false;                                   // as inside SoundCanStartAgain's 0.1 s
        sounds.audio.lastOneShot = null;
        sounds.StartCoroutine("BeetleRandom");
        Assert.Null(sounds.audio.lastOneShot);                       // after its wait, not at once and again and again
        // Five more seconds must pass without the coroutine retrying at once in a loop.
        World.Type("wait 5");                                        // and the game goes on
    }

    static void GameOverWith(int score, int highScore)
    {
        // Play begins with Fresh, so the high score has to be written after it or it would land in
        // the old prefs file. With life at 1, one enemy ends the game, and four seconds let the
        // game-over GUI come up.
        Play();
        PlayerPrefs.SetInt("HighScore", highScore);
        Script<ScoreControllerScript>("ScoreContainer").UpdateScore(score);
        Script<HealthControllerScript>("StinkyLifeBar").m_iStinkyLife = 1;
        Drop(SparO);
        World.Type("wait 4");
    }

    [Fact]
    public void GameOverShowsTheScoresAndItsButtonsLeave()
    {
        // A score of 10 against a stored 5 becomes the new high score and is saved.
        GameOverWith(10, 5);
        Assert.True(World.Find("GameOverGUI").active);
        Assert.Equal("Last Score: 10", Text("LastScoreText"));
        Assert.Equal("High Score: 10", Text("HighScoreText"));
        Assert.Equal("New High Score!", Text("BeatHighScoreText"));
        Assert.Equal(10, PlayerPrefs.GetInt("HighScore"));
        World.Type("tap PlayAgainButton", "wait 1");
        Assert.Equal("StinkyMain", Application.loadedLevelName);

        // Each call starts a fresh world, so here a score of 10 against 50 leaves 50 in place and
        // an empty "new high score" line.
        GameOverWith(10, 50);
        Assert.Equal("High Score: 50", Text("HighScoreText"));
        Assert.Equal("", Text("BeatHighScoreText"));
        Assert.Equal(50, PlayerPrefs.GetInt("HighScore"));
        World.Type("tap GameOverMainMenuButton", "wait 1");
        Assert.Equal("StinkyMainMenu", Application.loadedLevelName);

        GameOverWith(10, 50);
        World.Type("tap GameOverTrophyButton", "wait 1");
        Assert.Equal("StinkyTrophyRoom", Application.loadedLevelName);
    }

    [Fact]
    public void TheMultiplierStepsEveryThreeInARowUpToEight()
    {
        Load();
        GroupManagerScript groups = Script<GroupManagerScript>("GameController");
        string[] expected = { "&2", "&3", "&4", "&5", "&6", "&7", "&8" };
        for (int step = 0; step < expected.Length; step++)
        {
            // Three successful calls raise the text by one step: 21 calls reach "&8", and the
            // three further calls below still show "&8".
            for (int i = 0; i < 3; i++) groups.HandleMultiplier(true);
            Assert.Equal(expected[step], Text("ScoreModifierText"));
        }
        for (int i = 0; i < 3; i++) groups.HandleMultiplier(true);
        Assert.Equal("&8", Text("ScoreModifierText"));
    }

    [Fact]
    public void HealthIsCappedAtTheMaximum()
    {
        Load();
        HealthControllerScript life = Script<HealthControllerScript>("StinkyLifeBar");
        life.m_iStinkyLife = 8;
        // At a life of 8, the heart must leave 9, which is the maximum the test's name refers to.
        Drop(Health);
        Assert.Equal(9, life.m_iStinkyLife);
        Assert.Equal(1, Script<TrophyTrackerScript>("TrophyStats").m_iTHC);   // counted for the heart trophy
        // The spawned text object that shows "+N" must exist and read "+2".
        Assert.NotNull(World.Find("PointsMover(Clone)"));       // the "+N" mover
        Assert.Equal("+2", World.Find("PointsMover(Clone)").guiText.text);
    }
}
