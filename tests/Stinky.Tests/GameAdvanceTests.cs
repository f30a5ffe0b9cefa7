/*
 * Plays StinkyMain with the helpers Play, Load, Drop and Script from GameTests. Each test forces a
 * case by writing script fields directly, such as a huge level-advance value, zeroed spawn weights
 * or a set score. It then advances simulated time with World.Type and asserts on fields,
 * PlayerPrefs and named objects. The waits are timed traces: each assertion sits just before or
 * just after the point at which a timer or path should end.
 */
using UnityEngine;
using Xunit;
using System.Linq;
using static GameTests;

// StinkyMain, part 2: power-ups, ground pound, event levels, level advance and trophies.
public class GameAdvanceTests
{
    static string Text(string name) { return World.Find(name).guiText.text; }

    [Fact]
    public void ThePepperMakesStinkyInvulnerableAndPullsTheFoodForItsTime()
    {
        Play();
        Script<GroupManagerScript>("GameController").m_iLevelAdvanceValues[0] = 100000;   // the pulled food must not end the level
        GroupControllerScript sky = Script<GroupControllerScript>("Sky");
        // The first active food is kept to check that it is pulled toward Stinky. It may be eaten
        // on the way and destroyed, which the null check allows for.
        GameObject food = Script<ActiveEntityListManager>("GameController").activeObjectList[0];
        Drop(Pepper);
        PlayerMoveScript move = Script<PlayerMoveScript>("Stinky");
        Assert.True(move.GetIsInvuln());
        Assert.Equal(1, Script<TrophyTrackerScript>("TrophyStats").m_iTMC);   // counted for the pepper trophy
        Assert.True(World.Find("MagnetParticles1").particleEmitter.emit);
        Assert.True(sky.m_gos_LevelTypes[40].active);                        // the magnet bonus level
        World.Type("wait 0.3");
        Assert.True(food == null || (food.transform.position - World.Find("Stinky").transform.position).magnitude < 3);
        HealthControllerScript life = Script<HealthControllerScript>("StinkyLifeBar");
        // The same enemy hits twice: once while the pepper holds, leaving life at 9, and once
        // after it has worn off, taking life one lower to 8.
        Drop(SparO);
        Assert.Equal(9, life.m_iStinkyLife);

        World.Type("wait 9");                                                // the pepper lasts m_fPepperTime (10 s)
        Assert.True(move.GetIsInvuln());
        // Roughly 0.3 + 9 = 9.3 s after the pepper it still holds; 0.8 s later, at about 10.1 s,
        // it is over along with its particles and the bonus level.
        World.Type("wait 0.8");
        Assert.False(move.GetIsInvuln());
        Assert.False(World.Find("MagnetParticles1").particleEmitter.emit);
        Assert.False(sky.m_gos_LevelTypes[40].active);
        World.Type("wait 0.6");
        Drop(SparO);
        Assert.Equal(8, life.m_iStinkyLife);
    }

    [Fact]
    public void AFullFartBarLetsAClickGroundPoundForATimeSetByTheLevel()
    {
        Play();
        GroupManagerScript groups = Script<GroupManagerScript>("GameController");
        World.Type("click");
        Assert.False(groups.GetGroundPoundActive());                         // nothing to let out yet
        // Three donuts fill the bar, so the next click starts a pound.
        Drop(Donut); Drop(Donut); Drop(Donut);
        World.Type("click");
        Assert.True(groups.GetGroundPoundActive());
        // During the pound the fall speed goes from 1 to 10, and it drops back to 1 when the pound
        // ends.
        Assert.Equal(10f, groups.m_fFallSpeed);
        World.Type("wait 0.2");
        Assert.Contains(Script<PackedSprite>("StinkySprite").defaultAnim, new[] { 16, 19, 22 });   // the pound's own animation
        World.Type("wait 0.8");                                              // level 1: one second
        Assert.False(groups.GetGroundPoundActive());
        Assert.Equal(1f, groups.m_fFallSpeed);
        World.Type("click");
        Assert.False(groups.GetGroundPoundActive());                         // the level was spent

        // A score of 1050 moves the game on to the next group, as the threshold test shows.
        Script<ScoreControllerScript>("ScoreContainer").UpdateScore(1050);
        World.Type("wait 16");                                               // Cave1 has come in and Sky is gone
        // Three HandleMultiplier(true) calls refill the bar, as the three donuts did before.
        for (int i = 0; i < 3; i++) groups.HandleMultiplier(true);
        World.Type("click", "wait 1");
        Assert.False(groups.GetGroundPoundActive());                         // a pound ends after a transition too
        Assert.Equal(1f, groups.m_fFallSpeed);
        for (int i = 0; i < 3; i++) groups.HandleMultiplier(true);
        World.Type("click");
        Assert.True(groups.GetGroundPoundActive());                          // and the next one is possible
    }

    [Theory]
    [InlineData(0, "E_SparO_Follower(Clone)", null)]
    [InlineData(1, "E_Mudman_1(Clone)", null)]
    [InlineData(2, "E_Shooter(Clone)", "Part_ShooterShots(Clone)")]
    [InlineData(3, "E_NimBOSS(Clone)", "Part_Lightning2(Clone)")]
    [InlineData(4, "E_BeatAll_Follower(Clone)", null)]
    public void EventLevelsRunTheirEntityAndThenLevelsChangeAgain(int eventType, string entity, string projectile)
    {
        Play();
        GroupControllerScript sky = Script<GroupControllerScript>("Sky");
        GroupManagerScript groups = Script<GroupManagerScript>("GameController");
        // Zeroing the weights of event levels 35 to 39 keeps the next random level from being
        // another event. SpawnNewLevel(35 + eventType) forces the event under test; for example,
        // eventType 2 gives level 37 with the shooter.
        for (int i = 35; i < 40; i++) sky.m_gos_LevelSpawnWeight[i] = 0;    // no other event after this one
        sky.SpawnNewLevel(35 + eventType);
        World.Type("wait 4");                                                // the first shot comes after the entry move
        Assert.Equal("event", sky.GetActiveLevelName());
        Assert.Contains(groups.activePathedObjectList, go => go.name == entity);
        if (projectile != null)
        {
            TrophyTrackerScript trophies = Script<TrophyTrackerScript>("TrophyStats");
            // The two hit counters are summed, so a single check covers both kinds of projectile.
            int hits = trophies.m_iTFC + trophies.m_iTLC;
            GameObject shot = World.Find(projectile);
            // The shot's tween is stopped and the shot is put on Stinky, so it hits within the
            // next 0.1 s.
            iTween.Stop(shot);
            shot.transform.position = World.Find("Stinky").transform.position;
            World.Type("wait 0.1");
            Assert.Equal(hits + 1, trophies.m_iTFC + trophies.m_iTLC);       // a shot's hit is counted once
        }
        // Ten seconds later the entity has left the pathed list, and after six more the levels can
        // change again.
        World.Type("wait 10");
        Assert.Empty(groups.activePathedObjectList);
        World.Type("wait 6");
        Assert.Equal("food", sky.GetActiveLevelName());                      // HandleEventComplete let the levels change
    }

    [Fact]
    public void APreloadedEventEntityIsGivenBackWhenItsPathEnds()
    {
        Play();
        GroupManagerScript groups = Script<GroupManagerScript>("GameController");
        Script<GroupControllerScript>("Sky").SpawnNewLevel(35);             // the path follower, preloaded
        World.Type("wait 0.2");
        GameObject follower = groups.activePathedObjectList[0];
        MasterSpritePreLoadContainer preLoader = Script<MasterSpritePreLoadContainer>("GameController");
        Assert.Null(preLoader.TakePreLoadEntity("E_SparO_Follower"));        // the only one is in use
        // 6.5 s is long enough for the follower's path to end and return it to the preloader.
        World.Type("wait 6.5");
        Assert.Empty(groups.activePathedObjectList);
        // The same object comes back, so the preloaded entity is reused instead of a new one being
        // made.
        Assert.Same(follower, preLoader.TakePreLoadEntity("E_SparO_Follower"));
    }

    [Fact]
    public void TheGameWaitsForALiveEventBeforeMovingOn()
    {
        Play();
        GroupManagerScript groups = Script<GroupManagerScript>("GameController");
        Script<GroupControllerScript>("Sky").SpawnNewLevel(39);             // the tracker
        World.Type("wait 0.2");
        // The score passes the threshold, yet one second later the group is still 0, because the
        // tracker is still alive and must inform first. Six seconds on, the group has moved to 1.
        Script<ScoreControllerScript>("ScoreContainer").UpdateScore(1050);
        World.Type("wait 1");
        Assert.Equal(0, groups.m_iActiveGroup);
        Assert.True(((BaseEntityScript)groups.activePathedObjectList[0].GetComponent("BaseEntityScript")).GetShouldInform());
        World.Type("wait 6");
        Assert.Equal(1, groups.m_iActiveGroup);
    }

    [Fact]
    public void AScorePastTheThresholdMovesOnToTheNextGroup()
    {
        Play();
        GroupManagerScript groups = Script<GroupManagerScript>("GameController");
        Script<ScoreControllerScript>("ScoreContainer").UpdateScore(1050);
        World.Type("wait 0.1");
        Assert.Equal(1, groups.m_iActiveGroup);
        // Just 0.1 s after the score, the next group's background texture is already in place.
        Assert.Equal("Backdrops/cave1_back2", World.Find("Cave1Background").renderer.material.mainTexture.name);
        World.Type("wait 1.5");
        Assert.Equal("Scary Skies", Text("LevelNameText"));
        Assert.NotEqual("", Text("TipText"));
        World.Type("wait 3");
        Assert.Equal("Cave1Song", World.Find("AudioMusicManager").audio.clip.name);
        // By about 16.6 s the old group has been removed, and the midplanes and one level of Cave1
        // are active.
        World.Type("wait 12");
        Assert.Null(World.Find("Sky"));                                      // KillPrevGroup
        Assert.Null(World.Find("Cave1BackAndTrans"));
        Assert.NotEmpty(Script<ActiveMidplaneListManager>("GameController").activeObjectList);
        Assert.Contains(Script<GroupControllerScript>("Cave1").m_gos_LevelTypes, level => level.active);
    }

    /// <summary>
    /// Sets the counts that the end screen reads and runs its sequence for level 1. Index 0 of the
    /// spawn totals is donuts (2), followed by pie (1) and cake (1). Pie and cake are both eaten,
    /// so donutsEaten 2 means all food was eaten and 1 leaves a donut. The 13 s wait covers the
    /// whole sequence, and the donut line then reads, for example, "Donuts: \t1 \ 2".
    /// </summary>
    static void LevelEnd(int donutsEaten)
    {
        Load();
        TrophyTrackerScript trophies = Script<TrophyTrackerScript>("TrophyStats");
        GroupManagerScript groups = Script<GroupManagerScript>("GameController");
        trophies.donutCount = donutsEaten; trophies.pieCount = 1; trophies.cakeCount = 1;
        groups.m_iTotalCollectsSpawned = new[] { 2, 1, 1 };
        LevelEndScript levelEnd = Script<LevelEndScript>("LevelEndStats");
        levelEnd.StartCoroutine(levelEnd.StartScreenage(1));
        World.Type("wait 13");
        Assert.Equal("Scary Skies", levelEnd.m_go_LevelNameText.text);
        Assert.Equal("Donuts: \t" + donutsEaten + " \\ 2", levelEnd.m_go_DonutText.text);
    }

    [Fact]
    public void AllTheFoodOfALevelGivesItsPerfectLevelTrophy()
    {
        LevelEnd(2);
        // A perfect Scary Skies sets SKA and SkyTotal to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("SKA"));
        Assert.Equal(1, PlayerPrefs.GetInt("SkyTotal"));
    }

    [Fact]
    public void FoodLeftOverGivesNoPerfectLevelTrophy()
    {
        LevelEnd(1);
        Assert.Equal(0, PlayerPrefs.GetInt("SKA"));
    }

    [Fact]
    public void TheBellyDarkensAndSavesTheTimeTrophies()
    {
        Load();
        GameObject belly = World.Find("Hell3_LevelUVanimBackground");
        // Moving the belly background to the origin makes it darken within 2.5 s. About three
        // seconds later H3A1 and HOMETrophy are saved and the trophy text is shown.
        belly.transform.position = new Vector3(0, 0, 0);
        World.Type("wait 2.5");
        Assert.True(belly.renderer.material.color.r < 1f);
        World.Type("wait 3");
        Assert.Equal(1, PlayerPrefs.GetInt("H3A1"));
        Assert.Equal(1, PlayerPrefs.GetInt("HOMETrophy"));
        Assert.Equal("Down the Hatch!", Text("TrophyGUIText"));
    }

    [Fact]
    public void TheHundredthDonutWinsItsTrophyAndMarksItNewAtGameOver()
    {
        World.Fresh();
        // With TDC at 98, the first donut makes 99 and no trophy. The second makes 100, which sets
        // DA1 and DonutTrophy.
        PlayerPrefs.SetInt("TDC", 98);
        PlayerPrefs.SetInt("HowToPlaySkip", 1);
        Program.Start("StinkyMain");
        World.Type("wait 0.5");
        Drop(Donut);
        Assert.Equal(0, PlayerPrefs.GetInt("DA1"));
        Drop(Donut);
        Assert.Equal(1, PlayerPrefs.GetInt("DA1"));
        Assert.Equal(1, PlayerPrefs.GetInt("DonutTrophy"));
        Assert.Equal("Dough-NUT!", Text("TrophyGUIText"));
        // With life at 1, the next SparO ends the game, which writes TDC 100 and sets NewTrophy.
        Script<HealthControllerScript>("StinkyLifeBar").m_iStinkyLife = 1;
        Drop(SparO);
        Assert.Equal(100, PlayerPrefs.GetInt("TDC"));
        Assert.Equal(1, PlayerPrefs.GetInt("NewTrophy"));
    }

    [Fact]
    public void TheHelperScriptsRunOnAndroidWithoutErrors()
    {
        World.Fresh();
        // Setting the platform to Android makes the scripts take their Android paths for the rest
        // of the test.
        Application.platform = RuntimePlatform.Android;
        PlayerPrefs.SetInt("HowToPlaySkip", 1);
        Program.Start("StinkyMain");
        Assert.True(World.Find("WarmUpBlackscreen").active);
        World.Type("wait 2.5");
        Assert.NotNull(World.Find("E_ElphAnt(Clone)"));                     // made behind the black screen
        // A touch on the how-to-play prefab, a short upward axis and 20 s of play follow. After
        // that, StupidScriptForStupidnessTesting must be gone and the log must hold no "Error".
        World.Type("touch HowToPlayPrefab", "axis 0 1", "wait 0.5", "axis 0 0", "wait 20");
        Assert.Null(World.Find("StupidScriptForStupidnessTesting"));
        Assert.DoesNotContain("Error", World.Log.ToString());
    }
}
