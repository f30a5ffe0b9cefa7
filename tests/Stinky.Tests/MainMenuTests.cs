/*
 * Exercises the boot and main-menu scenes through the World helpers: it taps named buttons, swipes
 * and presses keys, then checks scene names, PlayerPrefs and the y or x of GUI elements. Menu
 * boots on a fresh prefs file and waits until the main menu is up. One test points the news
 * request at a local server built from data.json. Other tests switch Application.platform to check
 * the iPhone and Android paths.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    static void Menu()
    {
        // Boot goes through to StinkyMainMenu within the three-second wait.
        World.Fresh();
        Program.Start("StinkyBoot");
        World.Type("wait 3");
    }

    /// <summary>
    /// Used with a precision of two decimal places to tell where a sliding menu has ended up.
    /// </summary>
    static float Y(string name) { return World.Find(name).transform.position.y; }

    [Fact]
    public void FirstRunSetsPrefsAndALaterRunKeepsThem()
    {
        Menu();
        Assert.Equal("StinkyMainMenu", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("HasPlayed"));
        Assert.Equal(1, PlayerPrefs.GetInt("SoundEnabled"));
        Assert.True(PlayerPrefs.HasKey("HighScore"));
        PlayerPrefs.SetInt("HighScore", 50);
        // Restarting boot without Fresh reuses the same prefs file, so the 50 written above must
        // survive a second boot.
        Program.Start("StinkyBoot");
        World.Type("wait 3");
        Assert.Equal(50, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void PlayGoesToTheCutsceneFirstThenToTheGame()
    {
        Menu();
        World.Type("tap PlayButton", "wait 1.2");
        Assert.Equal("StinkyCutscene", Application.loadedLevelName);
        // Once the storyboard is marked as skipped, Play goes straight to the game instead of the
        // cutscene.
        PlayerPrefs.SetInt("StoryboardSkip", 1);
        Program.Start("StinkyMainMenu");
        World.Type("wait 3", "tap PlayButton", "wait 1.2");
        Assert.Equal("StinkyMain", Application.loadedLevelName);
    }

    [Fact]
    public void OptionsSwitchTheSound()
    {
        Menu();
        AudioSource music = World.Find("MenuMusicManager").audio;
        World.Type("tap OptionsButton", "wait 1");
        GUIText sound = World.Find("SoundText").guiText;
        Assert.Equal("Sound On", sound.text);
        // Switching sound off saves 0 and stops the menu music, and switching it on restarts the
        // music.
        World.Type("tap SoundOnButton");
        Assert.Equal("Sound Off", sound.text);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundEnabled"));
        Assert.False(music.isPlaying);
        World.Type("tap SoundOffButton", "tap OptionsButton");
        Assert.Equal("Sound On", sound.text);
        Assert.True(music.isPlaying);
        World.Type("tap CloseButton", "wait 2");
        // After closing, the options button slides back to its menu position.
        Assert.Equal(0.39f, Y("OptionsButton"), 2);
    }

    [Fact]
    public void ResetAsksAndConfirmOrCancel()
    {
        Menu();
        PlayerPrefs.SetInt("DonutTrophy", 2);
        PlayerPrefs.SetInt("StoryboardSkip", 1);
        World.Type("tap OptionsButton", "wait 1", "tap ResetButton", "wait 1");
        // The confirm button slides in to be asked; cancelling keeps the trophy pref and brings
        // the sound buttons back.
        Assert.Equal(0.475f, Y("ResetConfirmButton"), 2);
        World.Type("tap ResetCancelButton", "wait 1");
        Assert.Equal(2, PlayerPrefs.GetInt("DonutTrophy"));
        Assert.Equal(0.6f, Y("SoundOnButton"), 2);
        World.Type("tap ResetButton", "wait 1", "tap ResetConfirmButton", "wait 1.5");
        // Confirming clears the trophy and the storyboard flag, so Story now plays the cutscene.
        Assert.Equal(0, PlayerPrefs.GetInt("DonutTrophy"));
        Assert.Equal(0, PlayerPrefs.GetInt("StoryboardSkip"));
        World.Type("tap OptionsButton", "wait 1", "tap StoryButton", "wait 1.2");
        Assert.Equal("StinkyCutscene", Application.loadedLevelName);
    }

    [Fact]
    public void HelpPagesTurnByButtonsAndSwipes()
    {
        Menu();
        World.Type("swipe left", "tap HelpButton", "wait 1.5");           // a swipe with help closed is let go
        Assert.Equal(0.5f, World.Find("HelpScreen1").transform.position.x, 2);
        // Two right taps leave the second help page centred; a swipe right goes back to the first.
        World.Type("tap HelpRightButton", "wait 1", "tap HelpRightButton", "wait 1");
        Assert.Equal(0.5f, World.Find("HelpScreen2").transform.position.x, 2);
        World.Type("swipe right", "wait 1");
        Assert.Equal(0.5f, World.Find("HelpScreen1").transform.position.x, 2);
        // A left swipe followed by a left tap ends on the first page again.
        World.Type("swipe left", "wait 1", "tap HelpLeftButton", "wait 1");
        Assert.Equal(0.5f, World.Find("HelpScreen1").transform.position.x, 2);
        World.Type("tap CloseButton", "wait 1");
        // Closing shrinks the help page to zero width.
        Assert.Equal(0f, World.Find("HelpScreen1").transform.localScale.x, 2);
    }

    [Fact]
    public void NewsShowsStepsAndOpensItsLink()
    {
        World.Fresh();
        string url;
        // Fresh aims the API variable at port 1, so it is replaced here with the local server's
        // URL before the menu starts; the using block disposes of the listener at the end.
        using (World.StartServer(out url))
        {
            System.Environment.SetEnvironmentVariable("ENDGAMES_API_URL", url);
            Program.Start("StinkyMainMenu");
            World.Type("wait 5");
            Assert.Equal("Down the Hatch is out now", World.Find("NewsSubject").guiText.text);
            World.Type("tap NewsButton", "wait 1");
            Assert.Equal("New trophies", World.Find("NewsSubject").guiText.text);
            // Going one page left, then following the link, must open that page's URL.
            World.Type("tap NewsLeftButton", "tap NewsLinkButton");
            Assert.Equal("Down the Hatch is out now", World.Find("NewsSubject").guiText.text);
            Assert.Contains("http://www.brightharbor.example/downthehatch", Simulation.OpenedUrls);
            World.Type("tap NewsCloseButton", "wait 1");
            Assert.False(World.Find("NewsMainScreen").guiTexture.enabled);
            // A round trip through the trophy room must still show the news, and must leave only
            // one EndGamesAPI object.
            World.Type("wait 1", "tap TrophyButton", "wait 5", "tap TrophyMainMenuButton", "wait 6", "tap NewsButton", "wait 1");
            Assert.Equal("StinkyMainMenu", Application.loadedLevelName);
            Assert.Equal("New trophies", World.Find("NewsSubject").guiText.text);    // a second visit shows the news again
            Assert.Single(Simulation.ActiveObjects(), go => go.name == "EndGamesAPI");
        }
    }

    [Fact]
    public void TrophyWebLinkAndGameCenterButtons()
    {
        Menu();
        World.Type("tap StudioLogo", "tap GameCenterButton");
        Assert.Contains("http://www.studio.example", Simulation.OpenedUrls);
        // Fresh sets the Windows player, so the panel stays off screen at 1.25 until the platform
        // is switched to the iPhone.
        Assert.Equal(1.25f, Y("GameCenterOverhead"), 2);            // off the screen but on the iPhone
        Application.platform = RuntimePlatform.IPhonePlayer;
        World.Type("tap OptionsButton", "wait 1.5", "tap GameCenterButton", "wait 1");
        Assert.Equal(0.85f, Y("GameCenterOverhead"), 2);
        World.Type("tap AchievementsButton", "tap LeaderboardButton");
        // The achievement and leaderboard buttons must not write a "[gamecenter]" line to the log.
        Assert.DoesNotContain("[gamecenter]", World.Log.ToString());
        World.Type("tap CloseButton", "wait 1");
        Assert.Equal(1.25f, Y("GameCenterOverhead"), 2);
        World.Type("tap CloseButton", "wait 2", "tap TrophyButton", "wait 1.2");
        Assert.Equal("StinkyTrophyRoom", Application.loadedLevelName);
    }

    [Fact]
    public void QuitDialogPausesBlocksAndQuits()
    {
        Menu();
        World.Type("key Escape");
        // Escape pauses the menu and shows the quit dialog; while it is up, the options button
        // does nothing.
        Assert.Equal(0, Time.timeScale);
        Assert.True(World.Find("QuitElements").active);
        World.Type("tap OptionsButton");
        Assert.NotEqual("Sound On", World.Find("SoundText").guiText.text);
        World.Type("tap QuitNoButton");
        Assert.Equal(1, Time.timeScale);
        World.Type("key Escape", "tap QuitYesButton");
        // Yes requests a quit through the simulation instead of ending the process.
        Assert.True(Simulation.QuitRequested);
    }

    [Fact]
    public void OnAndroidATouchPressesAButton()
    {
        Menu();
        Application.platform = RuntimePlatform.Android;
        World.Type("touch OptionsButton", "wait 1");
        Assert.Equal("Sound On", World.Find("SoundText").guiText.text);
        World.Type("touch CloseButton", "wait 2", "touch HelpButton", "wait 1.5", "swipe left", "wait 1", "touch HelpLeftButton", "wait 1", "swipe left", "wait 1");
        // If a touch stayed down into the next swipe, that swipe would not turn the page; ending
        // on the second page shows each touch ends first.
        Assert.Equal(0.5f, World.Find("HelpScreen2").transform.position.x, 2);     // a touch ends before the next swipe
    }
}
