/*
 * Runs the GamePlay scene on the Host frame clock and checks its rules from the outside: level
 * setup, the cut scene, vehicle steering and triggers, win and fail panels, the level timer, radar
 * and missiles, enemies and AI, spawners, paths and visual effects. Most tests load the scene with
 * Play.Load, sometimes writing saved data in a callback first, then advance time with Host.Seconds
 * or Host.Frames and read the results through Play.Named, Play.Find and Play.Label. Several values
 * persist across tests in statics, such as GameManager._instance, GameController.KillEnemy,
 * Time.timeScale and the GameEvents._event handler list. For that reason, tests that need a value
 * set it themselves, and tests that add an event handler remove it again.
 */
using System.Linq;
using ControlFreak2;
using customWaypoint;
using GenaricAISystem;
using UGameManager;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests
{
    /// <summary>
    /// Read anew on each use, so after a scene reload it gives whatever instance
    /// GameManager._instance then holds.
    /// </summary>
    static GameManager gm => GameManager._instance;

    /// <summary>
    /// Vehicle0 is the vehicle expected when no selectedItem is saved; tests that select item 1 use
    /// Vehicle1 instead.
    /// </summary>
    static GameObject Car => Play.Named("Vehicle0");

    /// <summary>
    /// Checks only the object's own active flag, so an object under an inactive parent still counts
    /// as active.
    /// </summary>
    static bool Active(string name) => Play.Named(name).activeSelf;

    /// <summary>
    /// Null, not an exception, when the sound manager's AudioSource has no clip assigned.
    /// </summary>
    static string Clip => Play.Find<SoundManager>().GetComponent<AudioSource>().clip?.name;

    /// <summary>Level 0 with vehicle 0, after the cut scene.</summary>
    static void Level0()
    {
        Play.Load("GamePlay");
        // Two seconds is enough for the cut scene to end; Job10 shows it is still running at 0.5 s
        // and over by 2 s.
        Host.Seconds(2);
    }

    static void Touch(string name)
    {
        // Moving the car onto the object and then running one frame lets the overlap start and the
        // scene react to it.
        Car.transform.position = Play.Named(name).transform.position;
        Host.Frames(1);
    }

    static int Count(string name) => Host.Objects.Count(o => o.name == name);

    [Fact]
    public void Job09_LevelSetup()
    {
        // The callback writes the current level and the selected vehicle before the scene builds,
        // so Level2 and Vehicle1 are chosen during setup.
        Play.Load("GamePlay", () =>
        {
            gm.setCurrentLevel(2);
            gm.setData(GameState.selectedItem, "1");
        });
        var car = Play.Named("Vehicle1");
        Assert.True(car.activeSelf);
        Assert.True(Active("Level2"));
        Assert.False(Active("Level0"));
        Assert.Equal(Play.Find<GameController>().PlayerPositions[2].position, car.transform.position);
        // Level 2 expects three kills, and the HUD shows the same count as text.
        Assert.Equal(3, GameController.KillEnemy);
        Assert.Equal("3", Play.Label("txtRemainingEnemy"));
        Assert.Same(car.transform, Play.Find<MapCanvasController>().playerTransform);
        Assert.True(Active("CutScene Camera"));
        // The level info text is only checked after 3.1 s, once the cut scene is over.
        Host.Seconds(3.1f);
        Assert.Equal(MainMenuScene.LevelInfo[2], Play.Label("txtLvlInfo"));

        // In test mode, testLevelNumber and playerIndex choose the level and vehicle while the
        // saved current level stays at 0.
        Play.Scene(() =>
        {
            GamePlayScene.Build();
            var game = Play.Find<GameController>();
            game.isTestMode = true;
            game.testLevelNumber = 4;
            game.playerIndex = 2;
        });
        Assert.True(Active("Level4") && Active("Vehicle2") && Active("HUD"));
        Assert.Equal(0, gm.getCurrentLevel());
    }

    [Fact]
    public void Job10_CutScene()
    {
        Play.Load("GamePlay", () => gm.setData(GameState.selectedItem, "1"));
        var cut = Play.Named("CutScene Camera").transform;
        var target = Play.Named("WarMachine A").transform.position;
        Host.Seconds(0.5f);
        Assert.True(cut.gameObject.activeSelf);
        Assert.False(Active("HUD"));
        // At 0.5 s the cut-scene camera has flown to within 18 units of WarMachine A; by 2 s it
        // has handed over to the HUD and the selected vehicle.
        Assert.True(Vector3.Distance(cut.position, target) < 18);
        Host.Seconds(1.5f);
        Assert.False(cut.gameObject.activeSelf);
        Assert.True(Active("HUD"));
        Assert.True(Active("Vehicle1"));
        Assert.False(Car.activeSelf);
    }

    [Fact]
    public void Job11_VehicleControl()
    {
        Level0();
        var car = Car.transform;
        var model = car.GetChild(0);
        var start = car.position;
        // Pressing at screen centre (640, 360) and dragging 100 pixels left steers the car; over
        // one second it must move 9 to 10.5 units along x and bank its model to 330 degrees.
        CF2Input.Press(640, 360);
        Host.Frames(1);
        CF2Input.Move(540, 360);
        Host.Seconds(1);
        Assert.InRange(car.position.x - start.x, 9, 10.5f);
        Assert.Equal(330, model.localRotation.eulerAngles.z, 0);
        CF2Input.Release();
        Host.Seconds(1);
        // A bank angle of 0 can read as just under 360, so both ends of the range are accepted; x
        // staying in the same range shows the car does not keep drifting after release.
        var bank = model.localRotation.eulerAngles.z;
        Assert.True(bank < 1 || bank > 359);
        Assert.InRange(car.position.x - start.x, 9, 10.5f);
    }

    [Fact]
    public void Job12_VehicleTriggers()
    {
        Level0();
        Touch("Checkpoint");
        // The checkpoint starts a fade at once, but Passenger0 only appears between 0 s and 0.6 s
        // later, when the checkpoint also hides.
        Assert.True(Play.Named("Fade").GetComponent<Animator>().GetBool("isFade"));
        Assert.False(Active("Passenger0"));
        Host.Seconds(0.6f);
        Assert.True(Active("Passenger0"));
        Assert.False(Active("Checkpoint"));
        Touch("Finish");
        Assert.Equal(1, gm.getCompleteLevel());
        Assert.True(Car.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void GameOverTriggerHidesTheVehicleAndSolidOneDoesNot()
    {
        Level0();
        Touch("GameOverZone");
        Assert.False(Car.activeSelf);
        Host.Seconds(0.2f);
        Assert.True(Active("pnlGameOver"));

        // A reload resets the zone; turning isTrigger off turns the same touch into a collision,
        // which still ends the game but leaves the car visible.
        Level0();
        Play.Named("GameOverZone").GetComponent<BoxCollider>().isTrigger = false;
        Touch("GameOverZone");
        Assert.True(Car.activeSelf);
        Host.Seconds(0.2f);
        Assert.True(Active("pnlGameOver"));
    }

    [Fact]
    public void Job13_LevelComplete()
    {
        Level0();
        // Starting from 100 coins, the coin label reads 600, so completing the level adds 500.
        gm.setData(GameState.coin, "100");
        var log = Play.Output(() => GameEvents.Do(Play.Find<UIController>(), GameState.levelComplete));
        Assert.Equal(1, gm.getCompleteLevel());
        Assert.Equal("600", Play.Label("txtCoin"));
        Assert.False(Active("HUD") || Active("pnlPlayerControle"));
        Assert.Equal("win", Clip);
        Assert.Contains("GameAnalytics: Complete Level 0", log);
        // The win panel is still hidden at 4.9 s and shown by 5.1 s, and only at that point is the
        // game paused and the ad at place 3 requested.
        Host.Seconds(4.9f);
        Assert.False(Active("pnlLevelComplete"));
        Assert.Equal(1, Time.timeScale);
        log = Play.Output(() => Host.Seconds(0.2f));
        Assert.True(Active("pnlLevelComplete"));
        Assert.Contains("Ads: ad at place 3", log);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Job14_LevelFailed()
    {
        Level0();
        var log = Play.Output(() => GameEvents.Do(Play.Find<UIController>(), GameState.levelFail));
        Assert.Contains("GameAnalytics: Fail Level 0", log);
        // The fail panel is still hidden after three frames but shown within the next 0.1 s,
        // together with muted audio, a paused game and the ad request.
        Host.Frames(3);
        Assert.False(Active("pnlGameOver"));
        log = Play.Output(() => Host.Seconds(0.1f));
        Assert.True(Active("pnlGameOver"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Ads: ad at place 3", log);
    }

    [Fact]
    public void Job15_InLevelButtons()
    {
        Level0();
        var ui = Play.Find<UIController>();
        var pause = Play.Named("pnlPause");
        // These calls run the in-level buttons in the order a player could press them; RestartGame
        // and NextLevel reload the scene, so after each one the controller is looked up again.
        ui.PauseGame(pause);
        Assert.True(pause.activeSelf && UIController.isPause);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Active("HUD"));
        ui.ResumeGame(pause);
        Assert.False(pause.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("HUD"));
        ui.Close(Play.Named("HUD"));
        Assert.False(Active("HUD"));
        ui.OnSceneChange();
        Assert.True(Play.Named("Fade").GetComponent<Animator>().GetBool("isFade"));
        GameController.KillEnemy = 1;
        ui.updateEnemy();
        Assert.Equal("1", Play.Label("txtRemainingEnemy"));
        ui.hidePermenently();
        Assert.Equal(1, gm.getIntData(GameState.hideBox));
        ui.RestartGame();
        Host.Frames(1);
        // A new UIController instance shows the restart really reloaded the scene, and the
        // tutorial stays hidden because hidePermenently just saved hideBox as 1.
        Assert.NotSame(ui, Play.Find<UIController>());
        Assert.False(Active("pnlTutorial"));
        Play.Find<UIController>().NextLevel();
        Host.Frames(1);
        Assert.Equal(1, gm.getCurrentLevel());
        Assert.True(Active("Level1"));
        Play.Find<UIController>().Home();
        Host.Frames(1);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ContinueAfterThreeLevelsMovesToSceneOne()
    {
        Level0();
        var ui = Play.Find<UIController>();
        var panel = Play.Named("pnlLevelComplete");
        // After level 2, Continue moves on to level 2 within scene 0; after level 3, it moves to
        // scene 1 and starts again at level 0.
        gm.levelComplete(2);
        ui.btnCountinue(panel);
        Assert.Equal(2, gm.getCurrentLevel());
        Assert.Equal(0, gm.getIntData(GameState.sceneNumber));
        gm.levelComplete(3);
        ui.btnCountinue(panel);
        Assert.Equal(1, gm.getIntData(GameState.sceneNumber));
        Assert.Equal(0, gm.getCurrentLevel());
        Host.Seconds(1);
        // Within a second the panel has scaled down to zero width.
        Assert.Equal(0, panel.transform.localScale.x, 3);
    }

    [Fact]
    public void TutorialHidesAfterThreeSecondsOrAtOnce()
    {
        Play.Load("GamePlay");
        // Without hideBox, the tutorial is still visible at 2.9 s and gone by 3.1 s; with hideBox
        // saved as 1, it is hidden right after loading.
        Host.Seconds(2.9f);
        Assert.True(Active("pnlTutorial"));
        Host.Seconds(0.2f);
        Assert.False(Active("pnlTutorial"));
        Play.Load("GamePlay", () => gm.setData(GameState.hideBox, "1"));
        Assert.False(Active("pnlTutorial"));
    }

    [Fact]
    public void Job16_LevelTimerFailsOnce()
    {
        Play.Load("GamePlay", () => gm.setCurrentLevel(2));
        // Level 2 starts its timer at 199, and the label falls by one for each second that passes.
        Assert.Equal("199", Play.Label("txtTime"));
        Host.Seconds(2);
        Assert.Equal("197", Play.Label("txtTime"));
        int fails = 0;
        // Counts levelFail events so the test can show that the timer reports the failure only
        // once.
        GameEvents.GameEvent count = (m, s) => fails += s == GameState.levelFail ? 1 : 0;
        GameEvents._event += count;
        var timer = Play.Find<TimeScript>();
        // Running the timer out, then reactivating its object and restoring the time scale, gives
        // the timer a second chance to fail again; the count must still be 1.
        timer.currentTime = 0.1f;
        Host.Seconds(1);
        timer.gameObject.SetActive(true);
        Time.timeScale = 1;
        Host.Seconds(1);
        GameEvents._event -= count;
        Assert.Equal(1, fails);
        Assert.True(Active("pnlGameOver"));
    }

    [Fact]
    public void Job17_RadarAndMissiles()
    {
        Level0();
        var a = Play.Named("WarMachine A");
        Assert.Equal("locked", a.tag);
        Assert.Equal("Enemy", Play.Named("WarMachine B").tag);
        // With one kill left, the missile's hit on the locked machine wins the level. The machine
        // is hidden, untagged and removed from the map, and exactly one explosion is left behind.
        GameController.KillEnemy = 1;
        Play.Find<ShootingSystem>().btnFire();
        var missile = Host.Objects.Last(o => o.name == "Missile");
        Host.Seconds(2);
        Assert.False(a.activeSelf);
        Assert.Equal("Untagged", a.tag);
        Assert.False(a.GetComponent<MapMarker>().isActive);
        Assert.Equal(1, Count("Explosion"));
        Assert.Equal(0, GameController.KillEnemy);
        Assert.Equal("win", Clip);
        Assert.Equal(1, gm.getCompleteLevel());
        Assert.False(missile.activeSelf);
    }

    [Fact]
    public void RadarReleasesOutsideTheConeAndFiringNeedsALock()
    {
        Level0();
        // At (40, 1, 0) the lock passes to WarMachine B and A goes back to the plain Enemy tag.
        Car.transform.position = new Vector3(40, 1, 0);
        Host.Frames(1);
        Assert.Equal("locked", Play.Named("WarMachine B").tag);
        Assert.Equal("Enemy", Play.Named("WarMachine A").tag);
        var shooting = Play.Find<ShootingSystem>();
        shooting.btnFire();
        Assert.Equal(1, Count("Missile"));
        // The second shot adds no missile, so the count stays at 1.
        shooting.btnFire();
        Assert.Equal(1, Count("Missile"));
    }

    [Fact]
    public void MissileFliesStraightDuringTheChaseDelayThenHidesUnused()
    {
        Level0();
        var a = Play.Named("WarMachine A");
        Play.Find<ShootingSystem>().btnFire();
        var missile = Host.Objects.Last(o => o.name == "Missile").transform;
        // The target moves to x 20 after launch. For the first 0.3 s the missile holds x at 0, and
        // by 0.5 s it has begun to steer toward the target.
        a.transform.position = new Vector3(20, 1, 40);
        Host.Seconds(0.3f);
        Assert.Equal(0, missile.position.x, 3);
        Host.Seconds(0.2f);
        Assert.True(missile.position.x > 0.1f);
        a.SetActive(false);
        // With its target gone, the missile is still active 4.8 s after launch and hidden by 5.1
        // s.
        Host.Seconds(4.3f);
        Assert.True(missile.gameObject.activeSelf);
        Host.Seconds(0.3f);
        Assert.False(missile.gameObject.activeSelf);
    }

    [Fact]
    public void EnemyHolderIsFirstInFirstOut()
    {
        Play.Scene(() => new GameObject("Holder").AddComponent<EnemyHolder>());
        var holder = EnemyHolder._Instance;
        var first = new GameObject("first").AddComponent<WarMachine>();
        var second = new GameObject("second").AddComponent<WarMachine>();
        // Enemies come back out in the order they were held, and null is returned once the queue
        // is empty.
        holder.holdEnemy(first);
        holder.holdEnemy(second);
        Assert.Same(first, holder.GetEnemy());
        Assert.Same(second, holder.GetEnemy());
        Assert.Null(holder.GetEnemy());
        // Even after loading a scene that builds no holder, EnemyHolder._Instance still stores and
        // returns enemies.
        Play.Scene(() => { });
        EnemyHolder._Instance.holdEnemy(second);
        Assert.Same(second, EnemyHolder._Instance.GetEnemy());
    }

    [Fact]
    public void Job18_Zombie()
    {
        Level0();
        var zombie = Play.Find<EnemyController>();
        var animator = zombie.GetComponent<Animator>();
        // Damage 0.3 from full health leaves a fill of 0.7; the further 0.7 kills the zombie, and
        // because one kill was needed, that also completes level 1.
        zombie.Damage(0.3f);
        Assert.Equal(0.7f, zombie._healthController.Filler.fillAmount, 3);
        Assert.True(animator.GetBool("hit"));
        Assert.Equal("zombie hit", zombie._audioSource.clip.name);
        GameController.KillEnemy = 1;
        zombie.Damage(0.7f);
        Assert.True(animator.GetBool("dead") && zombie.isDead);
        Assert.False(animator.GetBool("hit"));
        Assert.True(zombie.GetComponent<NavMeshAgent>().isStopped);
        Assert.False(zombie.GetComponent<Collider>().enabled);
        Assert.Equal(0, GameController.KillEnemy);
        Assert.Equal(1, gm.getCompleteLevel());
        // About three seconds after death, the animator and the audio source are switched off.
        Host.Seconds(3.1f);
        Assert.False(animator.enabled || zombie._audioSource.enabled);
    }

    [Fact]
    public void ZombieHealthLegacyGameOverAndDeathAnimation()
    {
        EnemyController zombie = null;
        int fails = 0, wins = 0;
        Play.Scene(() =>
        {
            var go = new GameObject("Zombie");
            go.tag = "gameover";
            go.AddComponent<Animation>();
            go.AddComponent<Animator>();
            go.AddComponent<AudioSource>();
            go.AddComponent<Rigidbody>();
            go.AddComponent<BoxCollider>();
            zombie = go.AddComponent<EnemyController>();
            zombie._healthController = go.AddComponent<HeathController>();
            zombie._healthController.Filler = go.AddComponent<UnityEngine.UI.Image>();
        });
        // GameEvents._event is static, so the finally block removes this handler and it cannot
        // count events raised in later tests.
        GameEvents.GameEvent count = (m, s) => { fails += s == GameState.levelFail ? 1 : 0; wins += s == GameState.levelComplete ? 1 : 0; };
        GameEvents._event += count;
        try
        {
            // With a legacy Animation, taking 0.95 damage plays "hit" without killing, and
            // reduceHealth reports true for a further 0.01.
            zombie.Damage(0.95f);
            Assert.False(zombie.isDead);
            Assert.True(zombie.GetComponent<Animation>().IsPlaying("hit"));
            Assert.True(zombie._healthController.reduceHealth(0.01f));

            // A trigger box tagged gameover that overlaps the zombie's body fails the level once,
            // and that trigger is then switched off.
            var goal = new GameObject("Goal");
            goal.tag = "gameover";
            var trigger = goal.AddComponent<BoxCollider>();
            trigger.isTrigger = true;
            Host.Frames(1);
            Assert.Equal(1, fails);
            Assert.False(trigger.enabled);

            GameController.KillEnemy = 1;
            // Switching to Humanoid means DeathAnimation sets isDead on the Animator. As the last
            // kill, it wins the level and also fails it a second time, because the zombie itself
            // is tagged gameover.
            zombie.animationType = EnemyController.EnemyAnimationType.Humanoid;
            zombie.setAnimationController();
            zombie.DeathAnimation();
            Assert.True(zombie.GetComponent<Animator>().GetBool("isDead"));
            Assert.False(zombie.GetComponent<Collider>().enabled);
            Assert.Equal(2, fails);
            Assert.Equal(1, wins);
        }
        finally
        {
            GameEvents._event -= count;
        }
    }

    [Fact]
    public void Job19_PatrollingAI()
    {
        Level0();
        var ai = Play.Find<GController>();
        // The patrol agent starts off heading for one of its patrol points at walking speed 1.5.
        Assert.Contains(ai.agent.destination, ai.point.Select(p => p.position));
        Assert.Equal(1.5f, ai.agent.speed);
        CF2Input.Press(640, 360);
        Host.Frames(1);
        CF2Input.Move(540, 360);
        var ran = false;
        // The drag drives the car toward the AI. Within at most 180 frames the AI must switch to
        // running at speed 4.
        for (int i = 0; i < 180 && !ran; i++)
        {
            Host.Frames(1);
            ran = ai._Action == ai.state.runingAction && ai.agent.speed == 4;
        }
        CF2Input.Release();
        Assert.True(ran);
        // Moving the car far away and reaching the current destination brings the AI back to
        // walking at 1.5 within two frames.
        Car.transform.position = new Vector3(40, 1, -40);
        ai.agent.destination = ai.transform.position;
        Host.Frames(2);
        Assert.Same(ai.state.walkingAction, ai._Action);
        Assert.Equal(1.5f, ai.agent.speed);
        ai.Damage(1);
        Assert.True(ai.isDead && ai.agent.isStopped);
        Assert.False(ai.GetComponent<Collider>().enabled);
        Host.Frames(2);
        Assert.False(ai.GetComponent<Animator>().GetBool("walk"));
    }

    [Fact]
    public void Job20_HelicopterAI()
    {
        Level0();
        var heli = Play.Named("Helicopter").transform;
        var start = heli.position;
        Host.Seconds(1);
        // In its first second the helicopter climbs 2 units and advances 2 along z while its rotor
        // turns. After 11 s its height stays level and it advances 4 units along z per second.
        Assert.Equal(start.y + 2, heli.position.y, 1);
        Assert.Equal(start.z + 2, heli.position.z, 1);
        Assert.NotEqual(0, Play.Named("Rotor").transform.localRotation.eulerAngles.y, 1);
        Host.Seconds(10);
        var clear = heli.position;
        Host.Seconds(1);
        Assert.Equal(clear.y, heli.position.y, 3);
        Assert.Equal(clear.z + 4, heli.position.z, 1);
    }

    [Fact]
    public void Job21_SpawnerAndWaypoints()
    {
        Play.Load("GamePlay");
        // The first drone appears between 1.9 s and 2.1 s after the load.
        Host.Seconds(1.9f);
        Assert.Equal(0, Count("Drone"));
        Host.Seconds(0.2f);
        Assert.Equal(1, Count("Drone"));
        var first = Host.Objects.First(o => o.name == "Drone").transform;
        var top = 0f;
        // 540 frames later, the first drone's greatest z must lie between 89.5 and 89.9, and three
        // drones exist by then.
        for (int i = 0; i < 540; i++)
        {
            Host.Frames(1);
            top = System.Math.Max(top, first.position.z);
        }
        Assert.InRange(top, 89.5f, 89.9f);
        Assert.Equal(3, Count("Drone"));
        var spawner = Play.Find<Enemy_Spawner>();
        var drone = Host.Objects.First(o => o.name == "Drone").GetComponent<Platform>();
        Assert.Contains(drone._PathManager, spawner.pathManagers);
        var at = drone.transform.position;
        Host.Seconds(0.5f);
        Assert.NotEqual(at, drone.transform.position);
        // Four gizmo lines are expected, and the first one ends at Waypoint0b.
        Host.DrawGizmos();
        Assert.Equal(4, Gizmos.lines.Count);
        Assert.Equal(Play.Named("Waypoint0b").transform.position, Gizmos.lines[0].to);
    }

    [Fact]
    public void PathPingPongsAndEndsWithNoPoints()
    {
        PathManager path = null;
        Play.Scene(() => path = new GameObject("Path").AddComponent<PathManager>());
        var points = new[] { "A", "B", "C" }.Select(n => new GameObject(n).transform).ToArray();
        path.points = points;
        var route = path.GetEnumerator();
        // The query is lazy and captures the route variable, so each Concat runs six fresh
        // MoveNext calls on whichever enumerator route holds at that moment. Three points
        // ping-pong as A B C B A B.
        var names = Enumerable.Range(0, 6).Select(_ => { route.MoveNext(); return route.Current.name; });
        Assert.Equal("ABCBAB", string.Concat(names));
        path.points = new Transform[0];
        Assert.False(path.GetEnumerator().MoveNext());
        path.points = new[] { points[0] };
        route = path.GetEnumerator();
        // Because route was reassigned to the one-point path, the same query now yields A six
        // times.
        Assert.Equal("AAAAAA", string.Concat(names));
    }

    [Fact]
    public void Job22_CrashCollider()
    {
        Level0();
        Touch("CrashWall");
        Host.Seconds(0.2f);
        Assert.True(Active("pnlGameOver"));
    }

    [Fact]
    public void Job23_NextPoint()
    {
        Level0();
        Assert.False(Active("Finish"));
        // Finish stays hidden until the checkpoint is deactivated, and it shows immediately on the
        // same call, without waiting for a frame.
        Play.Named("Checkpoint").SetActive(false);
        Assert.True(Active("Finish"));
    }

    [Fact]
    public void Job24_CamerasAndVisuals()
    {
        Play.Load("GamePlay", () => gm.setData(GameState.selectedItem, "1"));
        Host.Seconds(2);
        var truck = Play.Named("Vehicle1").transform;
        var follow = Host.Objects.First(o => o.name == "Follow Camera" && o.transform.parent == truck);
        // The follow camera belonging to the truck sits 10 units behind it on z and lines up with
        // it on x. Play.Named finds another follow camera that is inactive in the hierarchy.
        Assert.Equal(truck.position.z - 10, follow.transform.position.z, 2);
        Assert.Equal(truck.position.x, follow.transform.position.x, 2);
        Assert.False(Play.Named("Follow Camera").activeInHierarchy);
        Camera.main.transform.rotation = Quaternion.Euler(0, 90, 0);
        var pointer = Play.Named("TargetPointer").transform;
        var screen = (Vector3)(Vector2)Camera.main.WorldToScreenPoint(Play.Named("WarMachine A").transform.position);
        // The 1/60 factors match a frame of 1/60 s. The pointer covers 0.5/60 of the way to the
        // target's screen point in one frame, and a wheel turns 20/60 degrees.
        var expected = Vector3.Lerp(pointer.position, screen, 0.5f / 60);
        var wheel0 = Play.Find<WheelRotation>().wheels[0];
        var wheel = wheel0.localRotation.eulerAngles.x;
        Host.Frames(1);
        Assert.Equal(Camera.main.transform.forward, Play.Named("HealthBar").transform.forward);
        Assert.Equal(expected, pointer.localPosition);
        Assert.Equal(wheel + 20 / 60f, wheel0.localRotation.eulerAngles.x, 2);
        // A positive x in _WaveOffset shows that the water shader offset advanced during the
        // frames run.
        var water = Play.Named("Water").GetComponent<Renderer>().sharedMaterial.GetVector("_WaveOffset");
        Assert.True(water.x > 0);
    }
}
