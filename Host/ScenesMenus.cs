// The cutscene and the trophy room, built in code (see Scenes.cs).
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The order sets each trophy's place in the trophy room: index i goes to column i % 4 and row
    /// i / 4. The 17 names fill rows 0 to 3 and leave the last name alone in row 4. Only five
    /// movers exist, so the list may hold at most 20 names.
    /// </summary>
    public static readonly string[] TrophyNames =
    {
        "SkyTrophy", "Cave1Trophy", "Cave2Trophy", "Cave3Trophy", "City1Trophy", "City2Trophy", "City3Trophy",
        "Hell1Trophy", "Hell2Trophy", "DonutTrophy", "PieTrophy", "CakeTrophy", "PepperTrophy", "HealthTrophy",
        "LightningTrophy", "FireballTrophy", "BellyTrophy"
    };

    // ---- StinkyCutscene: nine story clips ----
    static void Cutscene()
    {
        GameObject camera = Go("Main Camera");
        camera.AddComponent<Camera>();
        GameObject uiCamera = Go("UICamera");
        CutsceneCamController camController = uiCamera.AddComponent<CutsceneCamController>();
        // The controller and the UI camera share one object, and the controller is handed that
        // camera.
        camController.m_go_Camera = uiCamera.AddComponent<Camera>();

        GameObject story = Go("testscene");
        Animation animation = story.AddComponent<Animation>();
        // Counting down leaves animation.clip on the last clip made, the one added as "story1", so
        // that clip is the default.
        for (int i = 9; i >= 1; i--)
        {
            animation.clip = new AnimationClip { length = 4 };     // placeholder clips of 4 s
            animation.AddClip(animation.clip, "story" + i);
        }
        TestStoryboardScript storyboard = story.AddComponent<TestStoryboardScript>();
        storyboard.m_go_BlackBack = Tex("BlackBack", 0.5f, 0.5f, 1, 1);
        storyboard.m_go_Camera = camera;
        storyboard.m_go_CameraUI = uiCamera;

        GameObject music = Go("CutsceneMusicManager");
        Audio(music, Clip("CutsceneSong", 40));
        music.AddComponent<CutsceneMusicManager>();
        QuitDialog();
    }

    // ---- StinkyTrophyRoom ----
    static void TrophyRoom()
    {
        GameObject camera = Go("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<TrophyCamController>();

        GameObject container = Go("TrophyScreenContainer");
        Audio(container);
        container.AddComponent<TrophyTrackerScript>();
        TrophyMenuScript menu = container.AddComponent<TrophyMenuScript>();
        menu.sfxClicks = Clips("Click", 2);
        menu.sfxExits = Clips("Exit", 2);
        menu.m_go_BlackBack = Tex("BlackBack", 0.5f, 0.5f, 1, 1);
        menu.m_go_LoadScreen = Tex("LoadScreen", 0.5f, 0.5f, 1, 1);
        menu.m_go_TitleMover = Go("TitleMover", 0, 1);
        Tex("TrophyTitle", 0.5f, 0.9f, 0.6f, 0.15f, menu.m_go_TitleMover);
        menu.m_go_TrophyMovers = new GameObject[5];
        menu.m_go_Trophies = new GameObject[TrophyNames.Length];
        // Movers sit at (0, 1), and trophies under them are placed in local coordinates. With
        // translation-only parenting, trophy 0 at (0.12, 0.65) lands at (0.12, 1.65).
        for (int i = 0; i < 5; i++) menu.m_go_TrophyMovers[i] = Go("TrophyMover" + (i + 1), 0, 1);
        for (int i = 0; i < TrophyNames.Length; i++)
        {
            // four rows of trophies, each row on a mover that slides in
            float x = 0.12f + (i % 4) * 0.25f, y = 0.65f - (i / 4) * 0.14f;
            // For example, index 16 gives column 0 and row 4, so x = 0.12 and y = 0.65 - 4 × 0.14
            // = 0.09, on the fifth mover.
            menu.m_go_Trophies[i] = Tex(TrophyNames[i], x, y, 0.15f, 0.12f, menu.m_go_TrophyMovers[i / 4]);
            menu.m_go_Trophies[i].AddComponent<TrophiesOnTouch>();
        }
        menu.m_go_TrophyMainMenu = Tex("TrophyMainMenuButton", 0.85f, 1.2f, 0.2f, 0.1f);
        menu.m_go_TrophyMainMenu.AddComponent<TrophyMainMenuButton>();
        menu.m_go_BackButton = Tex("TrophyBackButton", 0.5f, -0.1f, 0.2f, 0.1f);
        menu.m_go_BackButton.AddComponent<TrophyBackButton>();
        menu.m_go_HSTextHelper = Go("HighScoreTextHelper", 0.15f, 0.88f);
        menu.m_go_HighScoreText = Text("HighScoreText", 0, 0, "", menu.m_go_HSTextHelper);
        // The colour field is given the text's own object, so both fields reach the same GUIText.
        menu.m_go_HighScoreTextColor = menu.m_go_HighScoreText.gameObject;
        menu.m_go_TrophyTextHelper = Go("TrophyTextHelper", 0.5f, -0.5f);
        menu.m_go_TrophyText = Text("TrophyText", 0, 0, "", menu.m_go_TrophyTextHelper);
        // The trophy shine starts with zero size.
        menu.m_go_TrophyShine = Tex("TrophyShine", 0.5f, 0.7f, 0, 0);

        GameObject music = Go("TrophyMusic");
        Audio(music, Clip("TrophySong", 60));
        music.AddComponent<TrophyMusicScript>();
        QuitDialog();
    }
}
