/*
 * Builds the GamePlay scene in order: camera, sound and coin objects, then the HUD and the
 * UIController with its panels. Next come one radar asset and one missile asset that all three
 * vehicles share, then the GameController with eight levels. Level hands back each level's start
 * point and first war machine through out parameters, which fill GameController's PlayerPositions
 * and Targets at the same index as Levels and Kills. Vehicles, levels and the cut-scene camera are
 * all built inactive. Non-public fields are set by name through Host.SetField.
 */
using customWaypoint;
using GenaricAISystem;
using HeliAI;
using UGameManager;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Water;
using static Build;

/// <summary>
/// The GamePlay scene: three vehicles, each with its follow camera, eight levels, the cut-scene
/// camera, the play UI and the managers. Each level holds two war machines, a zombie, a patrol
/// zombie, a helicopter, a spawner, a checkpoint that reveals the finish, a game-over zone, a crash
/// wall, a target pointer and water.
/// </summary>
public static class GamePlayScene
{
    /// <summary>
    /// Required kills per level, indexed like GameController.Levels. All eight levels ask for 3.
    /// </summary>
    public static readonly int[] Kills = { 3, 3, 3, 3, 3, 3, 3, 3 };

    public static void Build()
    {
        var main = Go("Main Camera", null, 0, 2, -15);
        // Camera.main finds a camera by the MainCamera tag.
        main.tag = "MainCamera";
        main.AddComponent<Camera>();
        Sound();
        var canvas = Go("Canvas").transform;
        var coins = CoinLabel(canvas);
        Go("EnemyHolder").AddComponent<EnemyHolder>();
        var map = Go("Minimap").AddComponent<MapCanvasController>();
        // One DebugConsole asset is shared by the radar, every missile controller and every level.
        var debug = Asset<DebugConsole>("debugLog");
        debug.EnableLog = true;
        var ground = Go("Ground", null, 0, -1, 0);
        // The ground sits on GroundLayer so that the helicopter's ray mask (1 << GroundLayer) hits
        // it. Its 400 by 400 box sits one unit below the origin.
        ground.layer = GroundLayer;
        Box(ground, 400, 1, 400);

        var hud = Go("HUD", canvas);
        var remaining = Label("txtRemainingEnemy", hud.transform, "", 100, 600);
        Btn("btnPause", hud.transform, 1200, 600);
        Btn("btnFire", hud.transform, 1150, 100);
        var timer = Go("Timer").AddComponent<TimeScript>();
        // One starting time per level, eight entries that line up with the eight levels.
        timer.starting_time = new[] { 180, 180, 200, 200, 220, 220, 240, 240 };
        timer.timeText = Label("txtTime", hud.transform, "", 640, 690);

        var ui = Go("UIController").AddComponent<UIController>();
        ui.remainingEnemy = remaining;
        // The same HUD object is also listed in GameController.uiElement and in the cut-scene
        // camera's uiElements.
        ui.HideMe = new[] { hud };
        ui.pnlPlayerControle = Go("pnlPlayerControle", canvas);
        ui.HideGUIElement = new[] { ui.pnlPlayerControle };
        ui.sceneTime = Float(1);
        ui._FadeAnimator = Go("Fade", canvas).AddComponent<Animator>();
        ui.LevelDetails = MainMenuScene.LevelInfo;
        ui.txtLvlInfo = Label("txtLvlInfo", canvas, "", 640, 500);
        // Only the tutorial panel is active at scale 1 at start. The game-over, pause and
        // level-complete panels are built at scale 1 but inactive.
        ui.tutorialPnl = Panel("pnlTutorial", canvas, 1);
        Label("txtTutorial", ui.tutorialPnl.transform, "Drag to move, tap Fire to launch at a locked target.");
        Btn("btnHideTutorial", ui.tutorialPnl.transform, 0, -100);
        ui.pnlGameOver = Panel("pnlGameOver", canvas, 1, false);
        Label("txtGameOver", ui.pnlGameOver.transform, "Mission failed");
        Btn("btnRestart", ui.pnlGameOver.transform, -100, -100);
        var pause = Panel("pnlPause", canvas, 1, false);
        Btn("btnResume", pause.transform, 0, 0);
        Btn("btnHome", pause.transform, 0, -100);
        ui.pnlLevelComplete = Panel("pnlLevelComplete", canvas, 1, false);
        Label("txtLevelComplete", ui.pnlLevelComplete.transform, "Mission complete");
        ui._btnNext = Btn("btnNext", ui.pnlLevelComplete.transform, 100, -100);
        ui.stars = new GameObject[3];
        // The three stars use Panel's default scale of 0, so they have no size until scaled up.
        // Show prints them as "scale 0.00".
        for (int i = 0; i < 3; i++) ui.stars[i] = Panel("Star" + (i + 1), ui.pnlLevelComplete.transform);
        ui.ad = Go("AdmobBanner").AddComponent<AdmobBanner>();

        var radar = Asset<Raidar>("Raidar");
        // 1 << 8 is 256, so the radar only picks up objects on EnemyLayer, which WarMachine sets.
        radar.TargetLayer = 1 << EnemyLayer;
        Host.SetField(radar, "debug", debug);
        Host.SetField(radar, "viewAngle", Float(30));
        var explosion = Host.Prefab(Go("Explosion"));
        var missilePrefab = Host.Prefab(Go("Missile"));
        missilePrefab.AddComponent<Rigidbody>();
        // The missile prefab gets a trigger capsule (radius 0.25, height 1) and a Rigidbody.
        var capsule = missilePrefab.AddComponent<CapsuleCollider>();
        capsule.radius = 0.25f;
        capsule.height = 1;
        capsule.isTrigger = true;
        var missileController = missilePrefab.AddComponent<MissileController>();
        missileController.expolisionFX = explosion;
        // Each of the four tuning values gets its own FloatVariable through Float, e.g. Speed 40
        // and selfDistruction 5.
        foreach (var (field, value) in new[] { ("Speed", 40f), ("damage", 1f), ("waitTime", 0.2f), ("selfDistruction", 5f) })
            Host.SetField(missileController, field, Float(value));
        Host.SetField(missileController, "debug", debug);
        var missile = Asset<Missile>("Missile");
        // The Missile system gets a one-element array holding the single missile prefab.
        Host.SetField(missile, "_Missile", new[] { missilePrefab });

        var players = new PlayerController[3];
        // The same radar and missile asset objects go into all three vehicles' systems arrays, so
        // whatever state those assets hold is shared among the vehicles.
        for (int v = 0; v < 3; v++) players[v] = Vehicle(v, new Systems[] { radar, missile });

        var game = Go("GameController").AddComponent<GameController>();
        game._player = players;
        game.mapCanvasController = map;
        game.totleKill = Kills;
        game.showCutSecene = true;
        game.uiElement = new[] { hud };
        game.Levels = new GameObject[8];
        game.PlayerPositions = new Transform[8];
        game.Targets = new Transform[8];
        // Level i writes PlayerPositions[i] and Targets[i] directly through the out arguments.
        // Index i is the same index used by Kills and the timer's starting times.
        for (int i = 0; i < 8; i++) game.Levels[i] = Level(i, debug, out game.PlayerPositions[i], out game.Targets[i]);

        // The cut-scene camera starts inactive at the origin.
        var cut = Go("CutScene Camera", null, 0, 0, 0, false);
        cut.AddComponent<Camera>();
        game._Acame = cut.AddComponent<AnimationCamera>();
        Host.SetField(game._Acame, "RotationSpeed", 20f);
        Host.SetField(game._Acame, "uiElements", new[] { hud });
    }

    /// <summary>
    /// Builds vehicle v inactive at (0, 1, -20) on PlayerLayer with a 2 by 1 by 4 box. It has a
    /// model child for the driver, passengers and wheels, a joystick that moves the car, the shared
    /// shooting systems and a child follow camera.
    /// </summary>
    static PlayerController Vehicle(int v, Systems[] systems)
    {
        var car = Go("Vehicle" + v, null, 0, 1, -20, false);
        car.tag = "bikeBody";
        car.layer = PlayerLayer;
        car.AddComponent<Rigidbody>();
        Box(car, 2, 1, 4);
        var model = Go("Model", car.transform);
        var player = car.AddComponent<PlayerController>();
        player.Driver = new[] { Go("Driver", model.transform) };
        player.Passengers = new GameObject[3];
        // All three passengers sit one unit back and start inactive.
        for (int i = 0; i < 3; i++) player.Passengers[i] = Go("Passenger" + i, model.transform, 0, 0, -1, false);
        player.PlayerHealth = Float(100);
        player._audioSource = car.AddComponent<AudioSource>();
        player.enemyList = Asset<EnemyList>("enemy");
        player.isAlive = true;
        var joystick = car.AddComponent<JoyStick>();
        joystick._Object = car;
        joystick._model = model;
        joystick.speed = 10;
        var wheels = car.AddComponent<WheelRotation>();
        wheels.wheels = new Transform[4];
        // The wheel offsets come from integer math: i % 2 * 2 - 1 gives x of -1 or 1, and i / 2 *
        // 3 - 1.5 gives z of -1.5 or 1.5. So wheel 0 sits at (-1, -0.5, -1.5) and wheel 3 at (1,
        // -0.5, 1.5).
        for (int i = 0; i < 4; i++) wheels.wheels[i] = Go("Wheel" + i, model.transform, i % 2 * 2 - 1, -0.5f, i / 2 * 3 - 1.5f).transform;
        var shooting = car.AddComponent<ShootingSystem>();
        shooting.systems = systems;
        // The launcher is 2.5 units forward. The 4-long box ends at 2, so btnFire places new
        // missiles just past the vehicle's own collider.
        shooting.Origion = Go("Launcher", car.transform, 0, 0.5f, 2.5f).transform;
        // The radius is its own FloatVariable set to 60.
        shooting.raduis = Float(60);
        // The follow camera is a child of the car, 5 up and 10 back, and its target is the car
        // itself.
        var follow = Go("Follow Camera", car.transform, 0, 5, -10).AddComponent<SmoothFollow>();
        Host.SetField(follow, "target", car.transform);
        Host.SetField(follow, "rotationDamping", 2f);
        Host.SetField(follow, "heightDamping", 2f);
        return player;
    }

    /// <summary>
    /// Builds level n inactive at the origin. The start point comes back through start, and
    /// WarMachine A through target, which is also what the target pointer aims at.
    /// </summary>
    static GameObject Level(int n, DebugConsole debug, out Transform start, out Transform target)
    {
        var level = Go("Level" + n, null, 0, 0, 0, false);
        var t = level.transform;
        start = Go("Start", t, 0, 1, 0).transform;
        target = WarMachine("WarMachine A", t, 0, 40).transform;
        // A second war machine stands at (40, 10). It is tagged and layered like the first, so the
        // radar can find it too.
        WarMachine("WarMachine B", t, 40, 10);

        var zombie = Go("Zombie", t, -10, 1, 20);
        zombie.AddComponent<Animator>();
        zombie.AddComponent<NavMeshAgent>();
        zombie.AddComponent<CapsuleCollider>();
        zombie.AddComponent<AudioSource>();
        var enemy = zombie.AddComponent<EnemyController>();
        enemy.animationType = EnemyController.EnemyAnimationType.Humanoid;
        enemy.zombieHit = Placeholder<AudioClip>("zombie hit");
        enemy.zombieAttack = Placeholder<AudioClip>("zombie attack");
        enemy.zombieDead = Placeholder<AudioClip>("zombie dead");
        // The health bar floats 2.5 above the zombie and faces the camera. Its filler Image is the
        // zombie health controller's fill.
        var bar = Go("HealthBar", zombie.transform, 0, 2.5f, 0);
        bar.AddComponent<CameraFacingBillboard>();
        enemy._healthController = bar.AddComponent<HeathController>();
        enemy._healthController.Filler = Go("ZombieHealth", bar.transform).AddComponent<Image>();

        var patrol = Go("PatrolZombie", t, 15, 1, 4);
        // The agent stops 0.5 short of each destination.
        patrol.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
        patrol.AddComponent<CapsuleCollider>();
        patrol.AddComponent<Rigidbody>();
        patrol.AddComponent<Animator>();
        patrol.AddComponent<AudioSource>();
        var walking = Asset<Walking>("Walking");
        // The walking action's mask is 1 << 9 = 512, so it only looks for objects on PlayerLayer,
        // where vehicles are.
        walking.TargetLayer = 1 << PlayerLayer;
        var state = Asset<StateManager>("ActionContainer");
        state.walkingAction = walking;
        state.runingAction = Asset<Runing>("Running");
        var ai = patrol.AddComponent<GController>();
        ai.WalkingSpeed = Float(1.5f);
        ai.runSpeed = Float(4);
        ai.raduis = Float(6);
        ai.state = state;
        ai._Action = walking;
        ai.animationType = GController.EnemyAnimationType.Humanoid;
        // Point0 is the patrol zombie's own start (15, 1, 4). The other two points lie 5 units
        // either side of it along x.
        ai.point = new[] { Go("Point0", t, 15, 1, 4).transform, Go("Point1", t, 10, 1, 4).transform, Go("Point2", t, 20, 1, 4).transform };

        var heli = Go("Helicopter", t, 20, 5, 50);
        var heliAI = heli.AddComponent<HeliAI.HeliAI>();
        heliAI.rayPoint = Go("RayPoint", heli.transform, 0, -1, 0).transform;
        // The helicopter's ray mask is the same ground layer set on Ground.
        heliAI.layerMask = 1 << GroundLayer;
        heliAI.maxHeight = 15;
        heliAI.movingSpeed = 2;
        heliAI.heliMoter = Go("Rotor", heli.transform, 0, 1, 0);
        heliAI.heliMoter.AddComponent<HeliMoter>();
        var flying = Asset<State>("State");
        // The default state holds the flying action first, then the patrolling one.
        flying.actions = new Action[] { Asset<Flying_action>("flyingAction"), Asset<Patroling_Action>("MovingState") };
        heli.AddComponent<StateController>().DefaultState = flying;

        // Each level makes its own drone prefab, which is the spawner's only enemy type.
        var drone = Host.Prefab(Go("Drone"));
        drone.AddComponent<Platform>().speed = 5;
        var spawner = Go("Spawner", t, 0, 1, 80).AddComponent<Enemy_Spawner>();
        spawner.enemies = new[] { drone };
        spawner.EnemyCount = 3;
        spawner.waitToStart = 2;
        spawner.pathManagers = new PathManager[2];
        for (int p = 0; p < 2; p++)
        {
            var path = spawner.pathManagers[p] = Go("Path" + p, t).AddComponent<PathManager>();
            // Both paths run from x -20 to 20 through (0, 10, 90). Path 0's ends sit at y 5 and
            // path 1's at y 10, from 5 + 5 * p.
            path.points = new[] { Go("Waypoint" + p + "a", path.transform, -20, 5 + 5 * p, 80).transform, Go("Waypoint" + p + "b", path.transform, 0, 10, 90).transform, Go("Waypoint" + p + "c", path.transform, 20, 5 + 5 * p, 80).transform };
        }

        // The finish starts inactive. The checkpoint's nextLevel gets it as nextPoint.
        var finish = Go("Finish", t, 60, 1, 0, false);
        finish.tag = "Finish";
        Box(finish, 2, 4, 4, true);
        var checkpoint = Go("Checkpoint", t, 30, 1, 0);
        checkpoint.tag = "tgPar";
        Box(checkpoint, 2, 4, 4, true);
        checkpoint.AddComponent<nextLevel>().nextPoint = finish;
        var zone = Go("GameOverZone", t, -30, 1, 0);
        zone.tag = "tgGameOver";
        Box(zone, 2, 4, 4, true);
        // The crash wall is a non-trigger 200 by 1 by 10 box at height 15 with a GameOver
        // component.
        var wall = Go("CrashWall", t, 0, 15, 0);
        Box(wall, 200, 1, 10);
        wall.AddComponent<GameOver>();

        var pointerCanvas = Go("PointerCanvas", t, 0, 1, 40);
        // The pointer canvas is scaled to 0.01.
        pointerCanvas.transform.localScale = Vector3.one * 0.01f;
        var pointer = Go("TargetPointer", pointerCanvas.transform);
        pointer.AddComponent<RectTransform>();
        pointer.AddComponent<TargetPointer>().target = target.gameObject;
        var water = Go("Water", t, 0, -1, -30);
        var material = new Material { name = "Water" };
        material.SetVector("WaveSpeed", new Vector4(19, 9, -16, -7));
        // Material properties are set by the names given here on a new Material for the water
        // renderer.
        material.SetFloat("_WaveScale", 0.02f);
        water.AddComponent<Renderer>().sharedMaterial = material;
        water.AddComponent<WaterBasic>();
        return level;
    }

    /// <summary>
    /// Builds an enemy target: tag Enemy, EnemyLayer (which the radar mask matches), a 3 by 3 by 3
    /// box and a map marker.
    /// </summary>
    static GameObject WarMachine(string name, Transform level, float x, float z)
    {
        var machine = Go(name, level, x, 1, z);
        machine.tag = "Enemy";
        machine.layer = EnemyLayer;
        Box(machine, 3, 3, 3);
        machine.AddComponent<WarMachine>();
        machine.AddComponent<MapMarker>();
        return machine;
    }
}
