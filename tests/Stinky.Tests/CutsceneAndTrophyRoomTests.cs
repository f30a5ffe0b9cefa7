/*
 * Drives the cutscene, the trophy room and the three loader components, and checks what each shows
 * and which scene it leads to. Each test starts from World.Fresh and sets PlayerPrefs before
 * Program.Start, so the scene starts with those values. World.Type then advances simulated time
 * and input with commands such as "wait 12", "click", "fire" or "tap <name>". Assertions look
 * objects up by name, read their audio, camera, GUI text and positions, and check
 * Application.loadedLevelName.
 */
using UnityEngine;
using Xunit;

public class CutsceneAndTrophyRoomTests
{
    /// <summary>
    /// Sound is switched on here so that the music checks can hold. A test that needs other
    /// settings changes PlayerPrefs and calls Program.Start again, as the skip test does.
    /// </summary>
    static void Scene(string name)
    {
        World.Fresh();
        PlayerPrefs.SetInt("SoundEnabled", 1);
        Program.Start(name);
    }

    [Fact]
    public void TheStoryPlaysThroughToTheGameTheFirstTime()
    {
        Scene("StinkyCutscene");
        Assert.True(World.Find("CutsceneMusicManager").audio.isPlaying);
        Camera camera = World.Find("Main Camera").camera;
        Assert.Equal(35f, camera.fieldOfView);
        // After 12 simulated seconds the camera has gone from 35 to 80 degrees, and StoryboardSkip
        // is already 1, so a later run may be skipped. Another 30 seconds bring the story to its
        // end in StinkyMain.
        World.Type("wait 12");
        Assert.Equal(80f, camera.fieldOfView);      // story5 shows wide
        Assert.Equal(1, PlayerPrefs.GetInt("StoryboardSkip"));
        World.Type("wait 30");
        Assert.Equal("StinkyMain", Application.loadedLevelName);
    }

    [Fact]
    public void ATapSkipsBackToTheMenuOnceHalfASecondHasPassed()
    {
        Scene("StinkyCutscene");
        // The scene is started a second time with sound off and StoryboardSkip set, and the
        // assertions test that run: no music plays and the story can be skipped.
        PlayerPrefs.SetInt("SoundEnabled", 0);
        PlayerPrefs.SetInt("StoryboardSkip", 1);
        Program.Start("StinkyCutscene");
        Assert.False(World.Find("CutsceneMusicManager").audio.isPlaying);
        // This click comes before half a second has passed, so the scene is unchanged one second
        // later.
        World.Type("click", "wait 1");
        Assert.Equal("StinkyCutscene", Application.loadedLevelName);
        // Neither Escape, the fire after it nor the QuitNoButton tap leaves the scene. Only the
        // later fire, well past half a second, reaches the main menu.
        World.Type("key Escape", "fire", "tap QuitNoButton", "wait 1");
        Assert.Equal("StinkyCutscene", Application.loadedLevelName);
        World.Type("fire", "wait 1");
        Assert.Equal("StinkyMainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void TrophiesShowTheirProgressAndTheMenuClearsTheNewOnes()
    {
        // TDC 40 puts the donut trophy 100 - 40 = 60 donuts short of bronze, which is the text
        // checked after the tap. SKYTrophy 1 makes the sky trophy pulse.
        World.Fresh();
        PlayerPrefs.SetInt("SoundEnabled", 1);
        PlayerPrefs.SetInt("HighScore", 1234);
        PlayerPrefs.SetInt("SKA", 2);
        PlayerPrefs.SetInt("SKYTrophy", 1);
        PlayerPrefs.SetInt("TDC", 40);
        Program.Start("StinkyTrophyRoom");
        Assert.True(World.Find("TrophyMusic").audio.isPlaying);
        World.Type("wait 4");
        TrophyMenuScript menu = (TrophyMenuScript)World.Find("TrophyScreenContainer").GetComponent("TrophyMenuScript");
        Assert.Equal(menu.color3, World.Find("SkyTrophy").guiTexture.color);
        Assert.Equal(menu.color1, World.Find("PieTrophy").guiTexture.color);
        Assert.NotNull(World.Find("SkyTrophy").GetComponent("iTween"));     // earned since the last visit: it pulses
        Assert.Null(World.Find("PieTrophy").GetComponent("iTween"));
        // A high score of 1234 is shown with a thousands separator.
        Assert.Equal("1,234", World.Find("HighScoreText").guiText.text);

        Vector3 home = World.Find("DonutTrophy").transform.position;
        World.Type("tap DonutTrophy", "wait 1");
        Assert.Equal("You need 60 more\ndonuts to get this\nBronze Trophy!", World.Find("TrophyText").guiText.text);
        // The tapped trophy moves to x = 0.5, checked to two decimal places. The back button
        // returns it to the x it had before the tap.
        Assert.Equal(0.5f, World.Find("DonutTrophy").transform.position.x, 2);
        World.Type("tap TrophyBackButton", "wait 1");
        Assert.Equal(home.x, World.Find("DonutTrophy").transform.position.x, 2);
        World.Type("tap TrophyMainMenuButton", "wait 1");
        // Leaving by the main-menu button resets SKYTrophy to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SKYTrophy"));
        Assert.Equal("StinkyMainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void TheLoadersLoadTheirScenes()
    {
        World.Fresh();
        Program.Start("Empty");
        // Each loader is added to a new GameObject in the scene that is current at that moment.
        // Within 0.1 s of simulated time it has loaded its target, so the next loader starts from
        // that scene.
        new GameObject("Loader").AddComponent<LoadGame>();
        World.Type("wait 0.1");
        Assert.Equal("StinkyMain", Application.loadedLevelName);
        new GameObject("Loader").AddComponent<LoadTrophyRoom>();
        World.Type("wait 0.1");
        Assert.Equal("StinkyTrophyRoom", Application.loadedLevelName);
        new GameObject("Loader").AddComponent<LoadMainMenu>();
        World.Type("wait 0.1");
        Assert.Equal("StinkyMainMenu", Application.loadedLevelName);
    }
}
