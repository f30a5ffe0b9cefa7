// The scenes, built in code as the Unity editor's scene files would hold them: the objects that the
// scripts find by name or reach through their public fields, with the inspector values they need.
// Art is not shipped: textures are blank placeholders, clips are silent.
using System;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Each scene name is paired with the method that builds its objects. The builders are private,
    /// so other classes reach them through these names.
    /// </summary>
    public static void Register()
    {
        Simulation.RegisterScene("StinkyBoot", Boot);
        Simulation.RegisterScene("StinkyMainMenu", MainMenu);
        Simulation.RegisterScene("StinkyCutscene", Cutscene);
        Simulation.RegisterScene("StinkyTrophyRoom", TrophyRoom);
        Simulation.RegisterScene("StinkyMain", Game);
    }

    // ---- helpers ----
    public static GameObject Go(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        // A passed parent makes x, y and z local to that parent; with no parent they are world
        // coordinates.
        GameObject go = new GameObject(name);
        // The parent is set before the position because assigning a parent keeps the world
        // position. Setting the position first would leave the object shifted by the parent's
        // offset.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    // a GUITexture in screen fractions, sized by its scale
    public static GameObject Tex(string name, float x, float y, float width = 0.2f, float height = 0.1f, GameObject parent = null)
    {
        // For GUI textures, x and y are screen fractions, and the scale holds the size in
        // fractions too. Width 1 and height 1 fill the screen; the default 0.2 by 0.1 is a fifth
        // of the width and a tenth of the height.
        GameObject go = Go(name, x, y, 0, parent);
        go.transform.localScale = new Vector3(width, height, 1);
        // Each texture is a blank one named after its object, so the placeholders can be told
        // apart by name.
        go.AddComponent<GUITexture>().texture = new Texture2D { name = name };
        return go;
    }

    public static GUIText Text(string name, float x, float y, string text = "", GameObject parent = null)
    {
        GUIText guiText = Go(name, x, y, 0, parent).AddComponent<GUIText>();
        guiText.text = text;
        return guiText;
    }

    public static AudioClip Clip(string name, float length = 1)
    {
        // Without a length the clip counts as one second long.
        return new AudioClip { name = name, length = length };
    }

    public static AudioClip[] Clips(string name, int count)
    {
        AudioClip[] clips = new AudioClip[count];
        // Names are numbered from 1, so Clips("Swoosh", 3) gives Swoosh1, Swoosh2 and Swoosh3. A
        // count of 0 gives an empty array, and a negative count throws.
        for (int i = 0; i < count; i++) clips[i] = Clip(name + (i + 1));
        return clips;
    }

    public static AudioSource Audio(GameObject go, AudioClip clip = null)
    {
        // The clip may be null, which leaves the source with nothing assigned, as the menu and the
        // trophy container get.
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        return source;
    }

    static GameObject MenuButton(string name, float x, float y, GameObject menu, string message)
    {
        // Buttons take Tex's default size of 0.2 by 0.1, and each is tied to the menu object and
        // the message name it carries.
        GameObject go = Tex(name, x, y);
        MenuButtonScript button = go.AddComponent<MenuButtonScript>();
        button.MenuGUIController = menu;
        button.ButtonMessage = message;
        return go;
    }

    // the quit dialog that every scene has (Escape)
    public static void QuitDialog()
    {
        GameObject dialog = Go("QuitDialog");
        // The panel sits at the screen's centre under the root, and the Yes and No buttons sit
        // under the panel. With translation-only parenting, Yes lands at (0.35, 0.4) and No at
        // (0.65, 0.4).
        GameObject elements = Tex("QuitElements", 0.5f, 0.5f, 0.6f, 0.4f, dialog);
        GameObject yes = Tex("QuitYesButton", -0.15f, -0.1f, 0.15f, 0.1f, elements);
        yes.AddComponent<QuitYesButton>().QuitGUIController = dialog;
        GameObject no = Tex("QuitNoButton", 0.15f, -0.1f, 0.15f, 0.1f, elements);
        no.AddComponent<QuitNoButton>().QuitGUIController = dialog;
        // The quit handler sits on the root, which stays active, while the panel and its buttons
        // are switched off next, so the dialog starts hidden.
        dialog.AddComponent<HandleQuitting>().QuitElements = elements;
        elements.SetActiveRecursively(false);
    }

    // ---- StinkyBoot: the game's first scene ----
    static void Boot()
    {
        // The first scene is one object that carries both startup components.
        GameObject boot = Go("Boot");
        boot.AddComponent<QualityCheck>();
        boot.AddComponent<LoadMainMenu>();
    }

    // ---- StinkyMainMenu ----
    static void MainMenu()
    {
        // The object must keep the name "Main Camera" because Camera.main looks the camera up by
        // that name.
        GameObject camera = Go("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<MainMenuCamController>();

        GameObject menu = Go("MainMenuGUI");
        // This source gets no clip of its own; the audio manager on the same object is given its
        // clips below.
        AudioSource menuAudio = Audio(menu);
        MainMenuAudioManager audio = menu.AddComponent<MainMenuAudioManager>();
        audio.sfxButtonPress = Clip("ButtonPress");
        audio.sfxButtonExit = Clip("ButtonExit");
        audio.sfxPageFlip = Clip("PageFlip");
        audio.sfxTrophyPush = Clip("TrophyPush");
        audio.sfxSwoosh = Clips("Swoosh", 3);

        GameObject music = Go("MenuMusicManager");
        Audio(music, Clip("MenuSong", 60));
        music.AddComponent<MainMenuMusicManager>();

        MainMenuScript script = menu.AddComponent<MainMenuScript>();
        script.m_go_self = menu;
        script.m_go_MusicManager = music;
        // These four cover the whole screen: each is centred at (0.5, 0.5) with a scale of 1 by 1.
        script.m_go_LoadingScreen = Tex("LoadingScreen", 0.5f, 0.5f, 1, 1);
        script.m_go_ResetBack = Tex("ResetBack", 0.5f, 0.5f, 1, 1);
        script.m_go_Black = Tex("Black", 0.5f, 0.5f, 1, 1);
        script.m_go_SplashScreen = Tex("SplashScreen", 0.5f, 0.5f, 1, 1);
        script.m_go_SpashLogoForWebLink = Tex("StudioLogo", 0.5f, 0.5f, 0.5f, 0.3f);
        script.m_go_SpashLogoForWebLink.AddComponent<WebLinkHandler>().MenuGUIController = menu;
        script.m_go_TitleOverhead = Tex("TitleOverhead", 0.5f, 0.805f, 0.8f, 0.2f);

        // Screen fractions run from 0 to 1, so y 1.5 puts these three buttons above the top edge,
        // all at one spot, and y -0.15 puts the news button below the bottom.
        script.m_go_PlayBtnTex = MenuButton("PlayButton", 0.5f, 1.5f, menu, "PlayPressed");
        script.m_go_OptionBtnTex = MenuButton("OptionsButton", 0.5f, 1.5f, menu, "OptionsPressed");
        script.m_go_HelpBtnTex = MenuButton("HelpButton", 0.5f, 1.5f, menu, "HelpPressed");
        script.m_go_NewsBtnTex = MenuButton("NewsButton", 0.2f, -0.15f, menu, "NewsPressed");
        script.m_go_Trophy = Tex("TrophyButton", 0.66f, 1.5f, 0.1f, 0.1f);      // clear of the buttons' column and the shrunk logo
        script.m_go_Trophy.AddComponent<TrophyGoToFromMain>().MenuGUIController = menu;
        // This texture's scale is larger than the screen in both directions.
        script.m_go_TrophyShine = Tex("TrophyShine", 0.66f, 0.0965f, 1.5f, 1.1f);

        // A scale of 0 by 0 gives this texture no area, so without a pixel inset it cannot be hit.
        // HelpScreen2 starts at x 1.5, right of the screen.
        script.m_go_HelpScreen1 = Tex("HelpScreen1", 0.5f, 0.2f, 0, 0);
        script.m_go_HelpScreen2 = Tex("HelpScreen2", 1.5f, 0.5f, 1, 1);
        // At x -0.14 and 1.1 the arrows sit just past the left and right edges.
        script.m_go_HelpLeftBtnTex = MenuButton("HelpLeftButton", -0.14f, 0.5f, menu, "HelpLeftPressed");
        script.m_go_HelpRightTex = MenuButton("HelpRightButton", 1.1f, 0.5f, menu, "HelpRightPressed");
        script.m_go_HelpCloseTex = MenuButton("CloseButton", 0.5f, 1.07f, menu, "HelpClosePressed");

        script.m_go_OptionsOverheadLogo = Tex("OptionsOverhead", 0.5f, 1.5f, 0.6f, 0.15f);
        script.m_go_AudioOn = Tex("SoundOnButton", 0.7f, 1.13f, 0.15f, 0.1f);
        script.m_go_AudioOn.AddComponent<AudioOnScript>().MenuGUIController = menu;
        // The sound on and off buttons share one spot.
        script.m_go_AudioOff = Tex("SoundOffButton", 0.7f, 1.13f, 0.15f, 0.1f);
        script.m_go_AudioOff.AddComponent<AudioOffScript>().MenuGUIController = menu;
        script.m_go_SpeakerImage = Tex("SpeakerImage", 0.3f, 1.13f, 0.1f, 0.1f);
        script.m_go_OptionsText = Go("OptionsText", 0.5f, 0.9f);
        // The text's position is local to OptionsText at (0.5, 0.9), so with translation-only
        // parenting it lands at (0.5, 1.5).
        script.m_go_AudioOnOffText = Text("SoundText", 0, 0.6f, "", script.m_go_OptionsText);
        script.m_go_ResetButton = MenuButton("ResetButton", 0.5f, 1.12f, menu, "ResetValuesConfirm");
        // The confirm and cancel buttons share one spot below the bottom edge.
        script.m_go_ResetButtonConfirm = MenuButton("ResetConfirmButton", 0.5f, -0.1f, menu, "ResetValues");
        script.m_go_ResetButtonConfirmCancel = MenuButton("ResetCancelButton", 0.5f, -0.1f, menu, "CancelReset");
        script.m_go_PlayStory = MenuButton("StoryButton", 0.5f, 1.12f, menu, "PlayStoryboard");

        script.m_go_GameCenterMenu = Tex("GameCenterButton", 0.2f, 1.3f, 0.1f, 0.1f);
        script.m_go_GameCenterMenu.AddComponent<GameCenterMenuScript>().MenuGUIController = menu;
        script.m_go_GameCenterOverhead = Tex("GameCenterOverhead", 0.5f, 1.25f, 0.6f, 0.15f);
        script.m_go_GameCenterLeaderboard = Tex("LeaderboardButton", 0.5f, 1.25f, 0.4f, 0.1f);
        script.m_go_GameCenterLeaderboard.AddComponent<GameCenterLBBtnScript>().MenuGUIController = menu;
        script.m_go_GameCenterTrophies = Tex("AchievementsButton", 0.5f, 1.25f, 0.4f, 0.1f);
        script.m_go_GameCenterTrophies.AddComponent<GameCenterBtnScript>().MenuGUIController = menu;

        // The news screen has zero height. Its two texts, at local y 0.25 and 0.05, land at world
        // y 0.075 and -0.125.
        GameObject newsScreen = Tex("NewsMainScreen", 0.5f, -0.175f, 0.3f, 0);
        NewsLoader news = Go("NewEndNewsLoader").AddComponent<NewsLoader>();
        news.m_NewsSubject = Text("NewsSubject", 0, 0.25f, "", newsScreen);
        news.m_NewsText = Text("NewsText", 0, 0.05f, "", newsScreen);
        script.m_go_NewsLeftBtnTex = MenuButton("NewsLeftButton", -0.14f, 0.5f, menu, "NewsLeftPressed");
        script.m_go_NewsRightBtnTex = MenuButton("NewsRightButton", 1.1f, 0.5f, menu, "NewsRightPressed");
        script.m_go_NewsCloseTex = MenuButton("NewsCloseButton", 0.8f, 1.07f, menu, "NewsClosePressed");
        // A zero scale gives the link button no area until it is resized.
        script.m_go_NewsENDButton = Tex("NewsLinkButton", 0.5f, -0.2f, 0, 0);
        script.m_go_NewsENDButton.AddComponent<WebLinkEndStore>().MenuGUIController = menu;

        EndGamesAPI api = Go("EndGamesAPI").AddComponent<EndGamesAPI>();
        // When this environment variable is set and not empty, it replaces both the live and the
        // development address. Otherwise the component keeps its own values.
        string url = Environment.GetEnvironmentVariable("ENDGAMES_API_URL");
        if (!string.IsNullOrEmpty(url)) api.m_ApiUrl = api.m_DevApiUrl = url;
        api.m_NewsLoading = EndGamesAPI.LoadStyle.PRELOAD;
        api.m_CacheNews = true;
        // Every scene builds its own quit dialog, after its other objects.
        QuitDialog();
    }
}
