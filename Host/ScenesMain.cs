// StinkyMain, the game scene, built in code (see Scenes.cs). The inspector numbers here are plain
// ones that let each part of the game happen within a short run (levels change every few seconds,
// groups advance every thousand points); they are not the shipped game's tuning.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the whole game scene in code. It first makes the entity, projectile and effect
    /// prefabs, then the camera, the GameController, audio, HUD, Stinky, ten groups with their
    /// levels, and the game-over, start and how-to screens. Last it wires the GameController's
    /// GroupManagerScript to all of them. The helpers Entity, S and Level turn short spawn
    /// descriptions into LevelControllerScript's parallel arrays, and Level also appends a change
    /// time to a list the caller owns. Each group ends with three arrays (levels, spawn weights,
    /// change times) that stay the same length, because every level adds one entry to each.
    /// </summary>
    public static readonly string[] GroupNames = { "Sky", "Cave1", "Cave2", "Cave3", "City1", "City2", "City3", "Hell1", "Hell2", "Hell3" };
    /// <summary>
    /// MasterEventHandlerScript.ActivateEvent compares its spawnType against exactly these strings,
    /// so a changed spelling starts no routine. The index e of each entry also picks
    /// eventEntities[e], and for the groups after Sky it is the value that e == g % 5 selects.
    /// </summary>
    public static readonly string[] EventSpawnTypes = { "path", "mudman", "shooter", "rawk", "tracker" };

    // an entity prefab: BaseEntityScript and a collider tall enough to ignore depth
    static GameObject Entity(string name, params System.Type[] scripts)
    {
        GameObject go = Go(name);
        go.AddComponent<Renderer>();
        go.AddComponent<BoxCollider>().size = new Vector3(1, 100, 1);
        // ActivateEvent and Fire fetch BaseEntityScript with GetComponent and call initEntity on
        // it without a null check, so every entity, event entity and projectile prefab needs it.
        go.AddComponent<BaseEntityScript>();
        foreach (System.Type script in scripts) go.AddComponent(script);
        return Simulation.MakePrefab(go);
    }

    class Spawn
    {
        /// <summary>
        /// One row of a level's spawn table. The defaults give a non-event spawn with spawnType ""
        /// and speed 0, and only the event loop in Game changes those three fields.
        /// </summary>
        public GameObject prefab; public string type; public int damage, points, receive; public float frequency;
        public bool isEvent; public string spawnType = ""; public float speed;
    }

    /// <summary>
    /// Arguments come in the order prefab, type, frequency, then the optional points, damage and
    /// receive. For example, S(sparo, "enemy", 10, 0, 1) gives frequency 10, 0 points, damage 1 and
    /// receive 0.
    /// </summary>
    static Spawn S(GameObject prefab, string type, float frequency, int points = 0, int damage = 0, int receive = 0)
    {
        return new Spawn { prefab = prefab, type = type, frequency = frequency, points = points, damage = damage, receive = receive };
    }

    /// <summary>
    /// Turns n spawns into n-long parallel arrays on a new LevelControllerScript, where index i of
    /// every array describes spawns[i]. Effect is always "" and animation always off. As a side
    /// effect it appends changeTime to the caller's changeTimes, so that list gains exactly one
    /// entry for each level built.
    /// </summary>
    static GameObject Level(string name, GameObject group, string levName, float changeTime, List<float> changeTimes, params Spawn[] spawns)
    {
        GameObject go = Go(name, 0, 0, 0, group);
        LevelControllerScript level = go.AddComponent<LevelControllerScript>();
        level.levName = levName;
        int n = spawns.Length;
        level.m_gos_EntityTypes = new GameObject[n]; level.m_asEffect = new string[n]; level.m_aiDamageVal = new int[n];
        level.m_aiPointVal = new int[n]; level.m_afFrequency = new float[n]; level.m_afMoveSpeed = new float[n];
        level.m_asType = new string[n]; level.m_abIsEventEntity = new bool[n]; level.m_abIsAnimated = new bool[n];
        level.m_asSpawnEntityType = new string[n]; level.m_aiReceiveDamageType = new int[n];
        for (int i = 0; i < n; i++)
        {
            level.m_gos_EntityTypes[i] = spawns[i].prefab; level.m_asEffect[i] = ""; level.m_aiDamageVal[i] = spawns[i].damage;
            level.m_aiPointVal[i] = spawns[i].points; level.m_afFrequency[i] = spawns[i].frequency; level.m_afMoveSpeed[i] = spawns[i].speed;
            level.m_asType[i] = spawns[i].type; level.m_abIsEventEntity[i] = spawns[i].isEvent; level.m_abIsAnimated[i] = false;
            level.m_asSpawnEntityType[i] = spawns[i].spawnType; level.m_aiReceiveDamageType[i] = spawns[i].receive;
        }
        changeTimes.Add(changeTime);
        return go;
    }

    /// <summary>
    /// Prefabs are built before the scene because scene scripts and level tables store references
    /// to them.
    /// </summary>
    static void Game()
    {
        // ---- prefabs ----
        GameObject donut = Entity("Points1_DonutReal");
        GameObject pie = Entity("Points2_PieReal");
        GameObject cake = Entity("Points3_CakeToon");
        GameObject sparo = Entity("E_SparO_1_Selrelia", typeof(Rigidbody), typeof(PackedSprite), typeof(Bat1Anim));
        GameObject beatAll = Entity("E_BeatAll_1_Selrelia", typeof(Rigidbody), typeof(PackedSprite), typeof(Beat1Anim));
        GameObject chomper = Entity("Test_E_Clamp_Speed1", typeof(ChomperAnim), typeof(BaseEntityEventScript));
        GameObject iCloud = Entity("E_iCloud", typeof(BaseEntityEventScript));
        GameObject elphAnt = Entity("E_ElphAnt", typeof(Rigidbody), typeof(PackedSprite), typeof(ElphAnt1Anim), typeof(BaseEntityEventScript));
        GameObject magnetEnemy = Entity("Test_E_MagnetEnemy", typeof(MagnetAnim), typeof(BaseEntityEventScript));
        // The emitters are attached as children after Entity has already called MakePrefab, and
        // MakePrefab is called again once they hang under the magnet enemy.
        MagnetAnim magnetAnim = (MagnetAnim)magnetEnemy.GetComponent("MagnetAnim");
        magnetAnim.m_goEmitter1 = Go("Emitter1", 0, 0, 0, magnetEnemy);
        magnetAnim.m_goEmitter2 = Go("Emitter2", 0, 0, 0, magnetEnemy);
        Simulation.MakePrefab(magnetEnemy);
        GameObject health = Entity("Health", typeof(BasePowerupScript));
        BasePowerupScript healthPowerup = (BasePowerupScript)health.GetComponent("BasePowerupScript");
        healthPowerup.m_sPUType = "health";
        // The health powerup carries m_iHealth 2, set against the life bar's maximum of 9 further
        // down.
        healthPowerup.m_iHealth = 2;
        GameObject pepper = Entity("Magnet", typeof(BasePowerupScript));
        ((BasePowerupScript)pepper.GetComponent("BasePowerupScript")).m_sPUType = "magnet";
        // The death puff is no entity (it has no BaseEntityScript), and it is wired only to
        // SparO's particleDeath.
        GameObject deathPuff = Go("Part_DeathPuff");
        deathPuff.AddComponent<Renderer>();
        deathPuff.AddComponent<ParticleColorize>();
        deathPuff.AddComponent<DetritusScale>().m_caColorArray = new[] { Color.white, Color.gray };
        Simulation.MakePrefab(deathPuff);
        ((BaseEntityScript)sparo.GetComponent("BaseEntityScript")).particleDeath = deathPuff;

        // event entities, one for each of BaseEntityEventScript's routines
        GameObject pathFollower = Entity("E_SparO_Follower", typeof(PackedSprite), typeof(BaseEntityEventScript));
        GameObject mudman = Entity("E_Mudman_1", typeof(PackedSprite), typeof(BaseEntityEventScript));
        GameObject shooter = Entity("E_Shooter", typeof(PackedSprite), typeof(BaseEntityEventScript));
        GameObject nimBoss = Entity("E_NimBOSS", typeof(PackedSprite), typeof(BaseEntityEventScript));
        GameObject tracker = Entity("E_BeatAll_Follower", typeof(PackedSprite), typeof(BaseEntityEventScript));
        // Fire instantiates these at the shooting entity's position and calls initEntity and a
        // BaseEntityEventScript routine on them, so both components are required.
        GameObject fireball = Entity("Part_ShooterShots", typeof(BaseEntityEventScript));
        GameObject lightning = Entity("Part_Lightning2", typeof(BaseEntityEventScript));
        // Order must match EventSpawnTypes index for index: path follower, mudman, shooter,
        // NimBOSS for "rawk", and tracker.
        GameObject[] eventEntities = { pathFollower, mudman, shooter, nimBoss, tracker };
        GameObject pathLeader = Simulation.MakePrefab(Go("PathLeaderNode"));
        // The path leader node is also registered as a resource under its own name, apart from
        // being a prefab.
        Simulation.RegisterResource("PathLeaderNode", pathLeader);

        GameObject pointsMover = Go("PointsMover");
        pointsMover.AddComponent<GUIText>();
        PointsMoverScript mover = pointsMover.AddComponent<PointsMoverScript>();
        // The mover's text field points at its own GUIText, so the prefab carries its text
        // reference with it.
        mover.ptsTxt2 = pointsMover.guiText;
        mover.defaultColor = Color.white;
        mover.dmgColor = Color.green;
        Simulation.MakePrefab(pointsMover);

        GameObject midplanePrefab = Go("MidplaneObject");
        midplanePrefab.AddComponent<Renderer>();
        midplanePrefab.AddComponent<MidplaneObjectScript>();
        Simulation.MakePrefab(midplanePrefab);

        // ---- the scene ----
        GameObject camera = Go("Main Camera");
        camera.AddComponent<Camera>();
        GameMainController_OnCamera onCamera = camera.AddComponent<GameMainController_OnCamera>();
        onCamera.m_go_BlackBack = Tex("LoadingBlack", 0.5f, 0.5f, 1, 1);
        onCamera.m_go_SpritePump = Go("SpritePump");

        // MasterEventHandlerScript looks this object up by the name "GameController" and takes
        // GroupManagerScript and MasterSpritePreLoadContainer from it, so both must stay on this
        // one object under this name.
        GameObject controller = Go("GameController");
        GroupManagerScript groups = controller.AddComponent<GroupManagerScript>();
        ActiveEntityListManager entityList = controller.AddComponent<ActiveEntityListManager>();
        controller.AddComponent<ActiveMidplaneListManager>();
        MasterSpritePreLoadContainer preLoader = controller.AddComponent<MasterSpritePreLoadContainer>();
        // ActivateEvent first asks the preloader for an entity by prefab name and instantiates
        // only when nothing comes back. Only the path follower is listed here.
        preLoader.m_gos_PreLoadTypes = new[] { pathFollower };

        GameObject audioManager = Go("AudioManager");
        Audio(audioManager);
        AudioManager sounds = audioManager.AddComponent<AudioManager>();
        sounds.m_gameManager = controller;
        sounds.sfxSparO = Clips("SparO", 2); sounds.sfxTwirlyBat = Clips("Bat", 2); sounds.sfxBeatAll = Clips("BeatAll", 2);
        sounds.sfxNimBoss = Clips("NimBoss", 2); sounds.sfxElphAnt = Clips("ElphAnt", 2); sounds.sfxElphAntShoot = Clip("ElphAntShoot");
        sounds.sfxMudman = Clips("Mudman", 2); sounds.sfxMudmanJump = Clips("MudmanJump", 2); sounds.sfxMagnet = Clip("Magnet");
        sounds.sfxMagnetMove = Clips("MagnetMove", 2); sounds.sfxWater = Clips("Water", 2); sounds.sfxStalactite = Clips("Stalactite", 2);
        sounds.sfxStalactiteFall = Clips("StalactiteFall", 2); sounds.sfxChomper = Clips("Chomper", 2); sounds.sfxChomperChomp = Clips("Chomp", 2);
        sounds.sfxTrophy = Clip("Trophy"); sounds.sfxSwoosh = Clips("Swoosh", 2); sounds.sfxPoint = Clip("Point");
        sounds.sfxFireworks = Clip("Fireworks"); sounds.sfxEndGame = Clip("EndGame"); sounds.sfxChoir = Clip("Choir");
        sounds.sfxSnarl = Clip("Snarl"); sounds.sfxCountdown = Clip("Countdown"); sounds.sfxDings = Clips("Ding", 2);
        sounds.sfxEnemyHits = Clips("EnemyHit", 3); sounds.sfxEnemyBounce = Clip("Bounce"); sounds.sfxStartBounce = Clip("StartBounce");

        GameObject musicManager = Go("AudioMusicManager");
        Audio(musicManager);
        InGameMusicManager music = musicManager.AddComponent<InGameMusicManager>();
        // One song per group, in the same order as GroupNames, so there are ten clips.
        music.m_ac_GroupSongs = new AudioClip[GroupNames.Length];
        for (int i = 0; i < GroupNames.Length; i++) music.m_ac_GroupSongs[i] = Clip(GroupNames[i] + "Song", 60);

        // score, fart bar, life bar, trophies
        GameObject scoreContainer = Go("ScoreContainer", 0.8f, 0.95f);
        ScoreControllerScript score = scoreContainer.AddComponent<ScoreControllerScript>();
        score.m_go_ScoreTextField = Text("ScoreText", 0.8f, 0.95f, "0");
        score.m_go_ScoreModifierContainer = Go("ScoreModifierContainer", 0.8f, 0.88f);
        score.m_go_ScoreModifierContainer.AddComponent<PointsModifierManagerScript>();
        score.m_go_ScoreModifierTextField = Text("ScoreModifierText", 0, 0, "", score.m_go_ScoreModifierContainer);
        // The score controller gets the PointsMover prefab built above.
        score.m_gos_PointsMoverRef = pointsMover;

        // Stinky and his sprite
        GameObject stinky = Go("Stinky", 0.5f, 6.66f, -5);
        stinky.AddComponent<Rigidbody>();
        stinky.AddComponent<BoxCollider>().size = new Vector3(1, 100, 1);
        PlayerMoveScript move = stinky.AddComponent<PlayerMoveScript>();
        move.speedx = 10;
        move.speedy = 10;
        stinky.AddComponent<StinkyEnemyHitHandler>();
        // The powerup handler reports to the score container, which holds the
        // ScoreControllerScript.
        StinkyPowerupHitHandler powerups = stinky.AddComponent<StinkyPowerupHitHandler>();
        powerups.m_goScoreContainer = scoreContainer;
        GameObject sprite = Go("StinkySprite", 0, 0, 0, stinky);
        sprite.AddComponent<Renderer>();
        sprite.AddComponent<PackedSprite>();
        StinkyAnim anim = sprite.AddComponent<StinkyAnim>();
        anim.animupmidline = 3; anim.animmidlowline = -3;
        anim.magPart1 = Go("MagnetParticles1", 0, 0, 0, sprite); anim.magPart1.AddComponent<ParticleEmitter>();
        anim.magPart2 = Go("MagnetParticles2", 0, 0, 0, sprite); anim.magPart2.AddComponent<ParticleEmitter>();
        anim.sfxBurps = Clips("Burp", 2); anim.sfxChomps = Clips("Chomp", 2); anim.sfxHits = Clips("Hit", 2);
        anim.sfxGulps = Clips("Gulp", 2); anim.sfxPieChomps = Clips("PieChomp", 2); anim.sfxCakeChomps = Clips("CakeChomp", 2);
        anim.sfxHealth = Clip("Health"); anim.sfxPepper = Clip("Pepper"); anim.sfxMultiplierTick = Clip("Tick");
        Audio(sprite);
        StinkyColor color = sprite.AddComponent<StinkyColor>();
        color.BurpParticles = Go("BurpParticles", 0, 0, 0, sprite);
        color.BurpParticles.AddComponent<ParticleEmitter>();
        color.StinkyParent = stinky;
        // The entity list and the score controller track the Stinky root, while the fart
        // controller and TextureAssigner get the StinkySprite child.
        entityList.m_go_Stinky = stinky;
        score.m_gos_Stinky = stinky;

        GameObject fartContainer = Go("FartBarContainer", 0.5f, 0.05f);
        FartControllerScript fart = fartContainer.AddComponent<FartControllerScript>();
        // Seven bars named FartBar1 to FartBar7, each with its own FartBarWidthManager.
        fart.m_go_FartBarArray = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            fart.m_go_FartBarArray[i] = Tex("FartBar" + (i + 1), 0, 0, 0, 0, fartContainer);
            fart.m_go_FartBarArray[i].AddComponent<FartBarWidthManager>();
        }
        fart.m_go_Stinky = sprite;
        fart.gameController = controller;
        fart.tapText = Text("TapToFartText", 0.5f, 0.12f, "Tap to fart!").gameObject;
        fart.tapText.transform.localScale = Vector3.zero;      // hidden until a pound is there
        fart.tapText.AddComponent<FartTextManager>();

        GameObject lifeBarParent = Go("LifeBarWidth", 0.2f, 0.95f);
        lifeBarParent.transform.localScale = new Vector3(-1, 1, 1);       // a full bar, in updateLifeBar's widths
        GameObject lifeBar = Go("StinkyLifeBar", 0, 0, 0, lifeBarParent);
        HealthControllerScript life = lifeBar.AddComponent<HealthControllerScript>();
        // Life starts full at 9 of 9.
        life.m_iMaxStinkyLife = 9;
        life.m_iStinkyLife = 9;
        life.gameController = controller;
        life.m_go_Heart = Tex("Heart", 0.05f, 0.95f, 0.05f, 0.05f);

        GameObject trophyStats = Go("TrophyStats", 0, -3.5f);
        TrophyTrackerScript trophies = trophyStats.AddComponent<TrophyTrackerScript>();
        trophies.m_go_TrophyGUIText = Text("TrophyGUIText", 0.5f, 0.3f, "", trophyStats);
        trophies.m_go_TrophyGUITexture = Tex("TrophyGUITexture", 0.5f, 0.3f, 0.2f, 0.2f, trophyStats).guiTexture;

        // level end stats
        GameObject levelEnd = Go("LevelEndStats");
        LevelEndScript levelEndScript = levelEnd.AddComponent<LevelEndScript>();
        levelEndScript.m_go_TrophyStats = trophyStats;
        levelEndScript.m_go_LevelNameContainer = Go("LevelNameContainer", 0.5f, 1.12f, 0, levelEnd);
        levelEndScript.m_go_LevelNameText = Text("LevelNameText", 0, 0, "", levelEndScript.m_go_LevelNameContainer);
        levelEndScript.m_go_DonutScoreContainer = Go("DonutScoreContainer", -0.5f, 0.6f, 0, levelEnd);
        levelEndScript.m_go_DonutText = Text("DonutText", 0, 0, "", levelEndScript.m_go_DonutScoreContainer);
        levelEndScript.m_go_PieScoreContainer = Go("PieScoreContainer", -0.5f, 0.5f, 0, levelEnd);
        levelEndScript.m_go_PieText = Text("PieText", 0, 0, "", levelEndScript.m_go_PieScoreContainer);
        levelEndScript.m_go_CakeScoreContainer = Go("CakeScoreContainer", -0.5f, 0.4f, 0, levelEnd);
        levelEndScript.m_go_CakeText = Text("CakeText", 0, 0, "", levelEndScript.m_go_CakeScoreContainer);
        levelEndScript.m_go_TipContainer = Go("TipContainer", 0.5f, 0.2f, 0, levelEnd);
        levelEndScript.m_go_TipText = Text("TipText", 0, 0, "", levelEndScript.m_go_TipContainer);
        levelEndScript.m_go_TipTextColor = levelEndScript.m_go_TipText.gameObject;
        levelEndScript.LevelNameTime = 12;      // the screen stays until the cakes have been counted

        // the ten groups
        GameObject gameRoot = Go("GameRoot");
        TextureAssigner textures = gameRoot.AddComponent<TextureAssigner>();
        textures.stinkyMat = sprite;
        // Ten slots each, one per group, filled inside the loop and later handed to
        // TextureAssigner.
        GameObject[] backgrounds = new GameObject[10], transBacks = new GameObject[10], transFores = new GameObject[10];
        groups.m_gos_GroupTypes = new GameObject[GroupNames.Length];
        for (int g = 0; g < GroupNames.Length; g++)
        {
            GameObject group = Go(GroupNames[g], 0, 0, g == 0 ? 0 : -51.62f);
            GroupControllerScript groupScript = group.AddComponent<GroupControllerScript>();
            groupScript.groupName = GroupNames[g];
            groupScript.AudManager = audioManager;
            // Every group gets the same spawn rate and move speed.
            groupScript.m_fSpawnRate = 0.5f;
            groupScript.m_fCurrentMoveSpeed = 3;

            GameObject midplane = Go(GroupNames[g] + "Midplane", 0, 0, 0, group);
            MidplaneControlScript midplaneScript = midplane.AddComponent<MidplaneControlScript>();
            // The midplane arrays are parallel with two entries. Entry 0 uses _mid1, spawns at
            // -5/5 and takes its material from the left side; entry 1 uses _mid2 and the right
            // side.
            midplaneScript.m_tMidplaneTextures = new[] { GroupNames[g] + "_mid1", GroupNames[g] + "_mid2" };
            midplaneScript.m_tMidplaneObjectSpawnLeftLoc = new[] { -5f, -5f };
            midplaneScript.m_tMidplaneObjectSpawnRightLoc = new[] { 5f, 5f };
            midplaneScript.m_tMidplaneObjectMatBaseOnLeft = new[] { true, false };
            midplaneScript.m_tMidplaneObjectxScale = new[] { 1f, 1f };
            midplaneScript.m_tMidplaneObjectzScale = new[] { 1f, 1f };
            midplaneScript.m_fMidplaneObjectSpawnTimer = 2;
            midplaneScript.m_fObjectScrollSpeed = 3;
            midplaneScript.m_go_MidplanePrefabRef = midplanePrefab;
            groupScript.m_go_Midplane = midplane;

            GameObject container = Go(GroupNames[g] + "BackAndTrans", 0, 0, 0, group);
            BackAndTransContainerScript containerScript = container.AddComponent<BackAndTransContainerScript>();
            containerScript.m_go_GroupController = group;
            groupScript.m_go_BackAndTransContainter = container;
            groupScript.m_go_TransBack = transBacks[g] = Go(GroupNames[g] + "TransBack", 0, 0, 0, container);
            groupScript.m_go_TransFore = transFores[g] = Go(GroupNames[g] + "TransFore", 0, 0, 0, container);
            transBacks[g].AddComponent<Renderer>();
            transFores[g].AddComponent<Renderer>();
            groupScript.m_go_TransCol = Go(GroupNames[g] + "TransCol", 0, 0, 0, container);
            // The transition collider spans 20 units across and, like the entities, 100 in height.
            groupScript.m_go_TransCol.AddComponent<BoxCollider>().size = new Vector3(20, 100, 1);
            groupScript.m_go_TransCol.AddComponent<TransitionColliderScript>();
            // Sky (g 0) uses the group object itself as its background. Hell3 uses a background
            // with its own name, and the others use a child named after the group.
            GameObject background = g == 0 ? group : Go(GroupNames[g] == "Hell3" ? "Hell3_LevelUVanimBackground" : GroupNames[g] + "Background", 0, 0, 0, container);
            background.AddComponent<Renderer>();
            UVAnimForBK scroll = background.AddComponent<UVAnimForBK>();
            // Only the last group, Hell3, gets darkening with m_iBlack1 5.
            if (g == 9) { scroll.m_iBlack1 = 5; scroll.m_bWillDarken = true; }
            groupScript.m_go_GroupBackgroundMain = backgrounds[g] = background;
            containerScript.m_go_Backdrop = background;

            // the level types: food and enemies, a magnet bonus, and event levels
            List<GameObject> levels = new List<GameObject>();
            List<float> changeTimes = new List<float>();
            List<float> weights = new List<float>();
            // Even groups (Sky, Cave2, City1, City3, Hell2) get iCloud and BeatAll. Odd groups
            // (Cave1, Cave3, City2, Hell1, Hell3) get ElphAnt and the chomper. The iCloud/ElphAnt
            // row has receive 1, and the rest have receive 0.
            Spawn[] mixed =
            {
                S(donut, "collect", 40, 10), S(pie, "collect", 15, 20), S(cake, "collect", 8, 30),
                S(sparo, "enemy", 10, 0, 1), S(health, "powerup", 3), S(pepper, "powerup", 2),
                S(g % 2 == 0 ? iCloud : elphAnt, "enemy", 3, 0, 1, 1), S(g % 2 == 0 ? beatAll : chomper, "enemy", 3, 0, 1),
                S(magnetEnemy, "enemy", 2, 0, 1)
            };
            // Sky holds 35 copies of the food level; every other group holds one.
            int foodLevels = g == 0 ? 35 : 1;
            for (int i = 0; i < foodLevels; i++) { levels.Add(Level(GroupNames[g] + "Level" + (i + 1), group, "food", 5, changeTimes, mixed)); weights.Add(1); }
            for (int e = 0; e < EventSpawnTypes.Length; e++)
            {
                // Sky gets all five event types. Each other group gets one, with e = g % 5: Cave1
                // mudman, Cave2 shooter, Cave3 rawk, City1 tracker, City2 path, City3 mudman,
                // Hell1 shooter, Hell2 rawk, Hell3 tracker.
                if (g != 0 && e != g % EventSpawnTypes.Length) continue;
                // Each event level holds this single spawn, with frequency 100, damage 1 and
                // receive 2. That receive is the damage type ActivateEvent reads from the level's
                // m_aiReceiveDamageType.
                Spawn spawn = S(eventEntities[e], "enemy", 100, 0, 1, 2);
                spawn.isEvent = true;
                spawn.spawnType = EventSpawnTypes[e];
                spawn.speed = e == 0 ? 6 : -1;       // the path's travel time; else the sideways step toward Stinky (GoRight adds it)
                GameObject eventLevel = Level(GroupNames[g] + "Event_" + EventSpawnTypes[e], group, "event", 5, changeTimes, spawn);
                // ActivateEvent reads LevelControllerScript from its own GameObject, so the
                // handler must sit on the object that Level created.
                MasterEventHandlerScript events = eventLevel.AddComponent<MasterEventHandlerScript>();
                // Once every entity has left the pathed list, Update calls HandleEventComplete on
                // this group's GroupControllerScript.
                events.m_go_Group = group;
                events.m_fEventDuration = 6;
                // In Update the timer fires first at 3.5 s and then alternates 1 s and 3.5 s gaps
                // (shots at 3.5, 4.5, 8.0 s and so on). This happens only for "shooter" and "rawk"
                // while an entity is alive.
                events.m_afShotTimes = new[] { 3.5f, 1f };          // after the entry moves (the dropper's takes 3 s)
                // Only the rawk event (e 3) gets lightning, which Fire drops with RawksDrop.
                // Shooters send the fireball up at a random angle from -30, -20, 0, 20 or 30
                // degrees. Other types never call Fire, so their projectile goes unused.
                events.m_go_Projectile = e == 3 ? lightning : fireball;
                GameObject path = Go(GroupNames[g] + "PathNodes", 0, 0, 30, eventLevel);
                path.AddComponent<MovePathPoints>();
                // ActivateEvent passes these three nodes on only for the "path" type, through
                // startObjectOnPath. The other types never read them.
                events.m_trs_Path = new[] { Go("Node1", -4, 0.52f, -11, path).transform, Go("Node2", 4, 0.52f, 0, path).transform, Go("Node3", -4, 0.52f, 11, path).transform };
                levels.Add(eventLevel);
                // With weights drawn in proportion, as RandFuncs.Sample does, a Sky event has 0.5
                // of 37.5 total (about 1.3% each, 6.7% for all five). A later group's event has
                // 0.2 of 1.2 (about 16.7%).
                weights.Add(g == 0 ? 0.5f : 0.2f);
            }
            levels.Add(Level(GroupNames[g] + "MagnetBonus", group, "magnet_bonus", 5, changeTimes, S(donut, "collect", 60, 10), S(pie, "collect", 30, 20), S(cake, "collect", 15, 30)));
            // RandFuncs.Sample never returns a zero-weight index while any weight is positive, so
            // a weighted draw never picks the magnet bonus or SkyStartLevel.
            weights.Add(0);
            // Sky ends with 42 levels (35 food, 5 events, magnet bonus, start level). Every other
            // group ends with 3.
            if (g == 0) { levels.Add(Level("SkyStartLevel", group, "food", 5, changeTimes, mixed)); weights.Add(0); }
            groupScript.m_gos_LevelTypes = levels.ToArray();
            groupScript.m_gos_LevelSpawnWeight = weights.ToArray();
            // The three arrays are built from lists that gained one entry per level in the same
            // order, so index i of each describes the same level.
            groupScript.m_fLevelChangeTime = changeTimes.ToArray();
            groups.m_gos_GroupTypes[g] = group;
        }
        // Backgrounds go to TextureAssigner by group index, from Sky (0) to Hell3 (9).
        textures.backSky = backgrounds[0]; textures.backCave1 = backgrounds[1]; textures.backCave2 = backgrounds[2];
        textures.backCave3 = backgrounds[3]; textures.backCity1 = backgrounds[4]; textures.backCity2 = backgrounds[5];
        textures.backCity3 = backgrounds[6]; textures.backHell1 = backgrounds[7]; textures.backHell2 = backgrounds[8];
        textures.backHell3 = backgrounds[9];
        // The transition fields trans1 to trans9 and foreTrans1 to foreTrans9 take groups 1 to 9
        // (Cave1 to Hell3). Sky's transition objects are not passed on.
        textures.trans1 = transBacks[1]; textures.trans2 = transBacks[2]; textures.trans3 = transBacks[3]; textures.trans4 = transBacks[4];
        textures.trans5 = transBacks[5]; textures.trans6 = transBacks[6]; textures.trans7 = transBacks[7]; textures.trans8 = transBacks[8];
        textures.trans9 = transBacks[9];
        textures.foreTrans1 = transFores[1]; textures.foreTrans2 = transFores[2]; textures.foreTrans3 = transFores[3]; textures.foreTrans4 = transFores[4];
        textures.foreTrans5 = transFores[5]; textures.foreTrans6 = transFores[6]; textures.foreTrans7 = transFores[7]; textures.foreTrans8 = transFores[8];
        textures.foreTrans9 = transFores[9];

        GameObject spriteManager = Go("SpriteManagerEventsPreFab");
        spriteManager.AddComponent<Renderer>();
        spriteManager.AddComponent<SpriteManager>();
        spriteManager.AddComponent<SpriteManagedTextureAssigner>();

        // the pause button
        GameObject pause = Tex("PauseButtonStink", 0.9f, -0.05f, 0.1f, 0.08f);
        // The pause button reports to the GameController.
        pause.AddComponent<PauseBtnScript>().GameController = controller;

        // game over
        GameObject gameOver = Go("GameOverGUI", 0, 1.6f);
        GameOverUIMasterScript gameOverScript = gameOver.AddComponent<GameOverUIMasterScript>();
        gameOverScript.m_go_GameTroller = controller;
        gameOverScript.m_go_BlackBack = Tex("GameOverBlack", 0.5f, 0.5f, 1, 1);
        // The black back is switched off on its own; SetActiveRecursively below covers only the
        // gameOver object and its children.
        gameOverScript.m_go_BlackBack.active = false;
        gameOverScript.m_go_AgainBtnTex = Tex("PlayAgainButton", 0.3f, 0.3f, 0.2f, 0.1f, gameOver);
        gameOverScript.m_go_AgainBtnTex.AddComponent<GameOverPlayAgain>().GameOverGUIController = gameOver;
        gameOverScript.m_go_MainMenuBtnTex = Tex("GameOverMainMenuButton", 0.7f, 0.3f, 0.2f, 0.1f, gameOver);
        gameOverScript.m_go_MainMenuBtnTex.AddComponent<GameOverMainMenu>().GameOverGUIController = gameOver;
        gameOverScript.m_go_TrophyBtnTex = Tex("GameOverTrophyButton", 0.5f, 0.15f, 0.15f, 0.1f, gameOver).guiTexture;
        gameOverScript.m_go_TrophyBtnTex.gameObject.AddComponent<TrophyGoToFromEnd>().GameOverGUIController = gameOver;
        gameOverScript.m_go_TrophyShineTex = Tex("GameOverTrophyShine", 0.5f, 0.15f, 1.5f, 1.1f, gameOver);
        gameOverScript.m_go_TrophyTextHelper = Go("GameOverTrophyTextHelper", 1.2f, 0.15f, 0, gameOver);
        gameOverScript.m_go_SpriteAnimHelper = Go("StinkyEndSpriteHelper", 0, 1, 0, gameOver);
        gameOverScript.m_go_StinkyEndSprites = Tex("StinkyEndSprite", 0.5f, 0.6f, 0.3f, 0.3f, gameOverScript.m_go_SpriteAnimHelper).guiTexture;
        gameOverScript.m_aEndgameStinkyTextures = new Texture2D[9];
        // Nine end textures, named for Cave1 to Hell3 (GroupNames[1] to [9]), with none for Sky.
        for (int i = 0; i < 9; i++) gameOverScript.m_aEndgameStinkyTextures[i] = new Texture2D { name = "StinkyEnd" + GroupNames[i + 1] };
        gameOverScript.m_go_LastScoreText = Text("LastScoreText", 0.5f, 0.75f, "", gameOver);
        gameOverScript.m_go_BestScoreText = Text("HighScoreText", 0.5f, 0.7f, "", gameOver);
        gameOverScript.m_go_BeatHighScoreHolder = Go("BeatHighScoreHolder", 0.5f, 0.65f, 0, gameOver);
        gameOverScript.m_go_BeatHighScoreText = Text("BeatHighScoreText", 0, 0, "", gameOverScript.m_go_BeatHighScoreHolder);
        gameOverScript.m_go_PostingSpinner = Go("PostingSpinner", 0.5f, 0.5f, -5, gameOver);
        gameOverScript.m_go_PostingText = Text("PostingText", 0.5f, 0.45f, "", gameOver);
        // Everything under GameOverGUI starts inactive once it is fully wired.
        gameOver.SetActiveRecursively(false);

        // the start: calibration, countdown, silhouette
        GameObject calibration = Go("CalibrationManager", 0.5f, -0.2f);
        CalibrationMasterScript calibrationScript = calibration.AddComponent<CalibrationMasterScript>();
        calibrationScript.m_goCalibTextHelper = Go("CalibTextHelper", 0.5f, 1.2f);
        calibrationScript.m_goCalibText = Text("CalibText", 0, 0, "Keep your device\nstill", calibrationScript.m_goCalibTextHelper);
        calibrationScript.m_goCalibImageHelper = Go("CalibImageHelper", 0.5f, -0.75f);
        GUIText flipText = Text("FlipText", 0, 0, " ", calibrationScript.m_goCalibImageHelper);
        flipText.gameObject.AddComponent<TestFlipDetector>().selfText = flipText;
        calibrationScript.m_goStinky = stinky;

        GameObject countdown = Go("StartCountdown", 0.5f, 1.3f);
        StartGameCountdownScript countdownScript = countdown.AddComponent<StartGameCountdownScript>();
        countdownScript.countdownText = Text("CountdownText", 0, 0, "", countdown);
        // Both the working and the saved countdown value start at 3, matching GroupManagerScript's
        // m_fCountDownLength.
        countdownScript.m_fBaseCountdownVal = countdownScript.m_fBaseCountdownValSaved = 3;
        countdownScript.MainGameCtrlr = controller;
        countdownScript.BackgroundPlane = Go("CountdownBackground", 0.5f, 0.5f);
        countdownScript.BackgroundPlane.AddComponent<Renderer>();
        countdownScript.SilhouettePlane = Go("StinkySilhouette", 0.5f, 6.66f, 0);
        countdownScript.SilhouettePlane.AddComponent<Renderer>();
        countdownScript.SilhouettePlane.AddComponent<BoxCollider>().size = new Vector3(1.5f, 100, 1.5f);
        // The silhouette has a wider collider than Stinky's (1.5 against 1), and its
        // SilhouetteStartScript reports to the countdown object.
        countdownScript.SilhouettePlane.AddComponent<SilhouetteStartScript>().StartCounterObject = countdown;
        countdownScript.CalibrationManager = calibration;
        countdownScript.RecalibrateButton = Tex("CalibrateButton", 0.5f, -0.1f, 0.3f, 0.08f);
        countdownScript.RecalibrateButton.AddComponent<CalibrationButton>().m_goCalibrationManager = calibration;
        countdownScript.CalibTextContainer = calibrationScript.m_goCalibTextHelper;
        countdownScript.StartBackdrop = Tex("StartBackdrop", 0.5f, 0.5f, 1, 1);
        calibrationScript.m_goStartCountdown = countdown;

        // how to play
        GameObject howTo = Go("HowToPlayPrefab");
        HowToPlayScript howToScript = howTo.AddComponent<HowToPlayScript>();
        howToScript.m_goBaddies = Go("HowToBaddies", 0, -1, 0, howTo);
        howToScript.m_goGoodies = Go("HowToGoodies", 0, -1, 0, howTo);
        howToScript.m_goHowToTextContainer = Go("HowToTextContainer", 0.5f, -1.2f, 0, howTo);
        howToScript.m_goHowToTextObject = Text("HowToText", 0, 0, "", howToScript.m_goHowToTextContainer);
        howToScript.m_goGameController = controller;
        howToScript.m_goSkipContainer = Go("HowToSkipContainer", 0.5f, -1, 0, howTo);
        Text("SkipText", 0, 0, "Tap to skip", howToScript.m_goSkipContainer);
        howToScript.m_goAnimation = Go("HowToAnimation", 0, 0, 0, howTo);
        howToScript.m_goAnimation.AddComponent<Animation>().clip = new AnimationClip { length = 2 };
        // The 2-second clip is also added under the name "howto".
        howToScript.m_goAnimation.animation.AddClip(howToScript.m_goAnimation.animation.clip, "howto");

        groups.m_go_Points = scoreContainer;
        // One advance value per group, ten in all. The last, 100000, sits far above the 1000-point
        // steps before it.
        groups.m_iLevelAdvanceValues = new[] { 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 100000 };
        groups.m_iPointModifierValues = new[] { 3, 3, 3, 3, 3, 3, 3 };
        // Seven modifier thresholds of 3, paired index for index with multipliers 2 to 8.
        groups.m_iPointModifierAmounts = new[] { 2, 3, 4, 5, 6, 7, 8 };
        groups.m_fFallSpeed = 1;
        groups.GameOverUIController = gameOver;
        groups.GameStartCountdownController = countdown;
        groups.Stinky = stinky;
        groups.StinkySprite = sprite;
        groups.ScoreController = scoreContainer;
        groups.AudioManager = audioManager;
        groups.PauseButton = pause;
        groups.m_fCountDownLength = 3;
        groups.m_goHowToPlayRef = howTo;
        // The how-to object serves as both the reference and the spawned instance.
        groups.m_goActualSpawnedHowToOj = howTo;
        groups.m_go_MusicManager = musicManager;
        groups.m_iTotalCollectsSpawned = new int[3];

        // Android only: it makes its prefabs behind a black screen, then goes
        GameObject stupid = Go("StupidScriptForStupidnessTesting");
        StupidScriptForStupidnessTesting warmUp = stupid.AddComponent<StupidScriptForStupidnessTesting>();
        warmUp.Blackscreen = Tex("WarmUpBlackscreen", 0.5f, 0.5f, 1, 1, stupid);
        warmUp.ElphAnt = elphAnt; warmUp.NimBOSS = nimBoss; warmUp.Mudman = mudman; warmUp.Fireball = fireball;
        // Every warm-up slot is filled with prefabs already built here: all five planes use the
        // midplane prefab, PD1 to PD6 use SparO, and PD7 to PD11 use BeatAll.
        warmUp.LavaPlane = warmUp.SewagePlane = warmUp.SewagePlaneSlow = warmUp.WaterPlane = warmUp.WaterPlaneSlow = midplanePrefab;
        warmUp.Donut = donut; warmUp.Pie = pie; warmUp.Cake = cake; warmUp.Pipe = chomper;
        warmUp.PD1 = warmUp.PD2 = warmUp.PD3 = warmUp.PD4 = warmUp.PD5 = warmUp.PD6 = sparo;
        warmUp.PD7 = warmUp.PD8 = warmUp.PD9 = warmUp.PD10 = warmUp.PD11 = beatAll;
        Go("UIScalar").AddComponent<UIScalar>();
        QuitDialog();
    }
}
