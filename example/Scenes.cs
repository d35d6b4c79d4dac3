// Builds each scene's objects and wires their fields, as the Unity editor's scenes would hold them.
// Scene build order: FirstScene 0, LevelSelectScene 1, then each level; any other name is a level.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
    /// <summary>
    /// Host calls this through Host.build, which Program.Start sets, with the name of the scene to
    /// load. Every scene gets a 1280x720 Canvas centred at 640,360. Any name other than the first
    /// two builds the same level layout.
    /// </summary>
    public static void Build(string scene) {
        RectTransform canvas = UI("Canvas", null, 640, 360, 1280, 720);
        if (scene == "FirstScene") {
            FirstScene(canvas);
        } else if (scene == "LevelSelectScene") {
            LevelSelectScene(canvas);
        } else {
            Level(canvas);
        }
    }

    static void FirstScene(RectTransform canvas) {
        // The menu fills the whole canvas. ConfirmWindow is a 500x300 child of it, holding the
        // exit question.
        FirstScene menu = Add<FirstScene>(UI("Menu", canvas, 640, 360, 1280, 720));
        menu.confirmWindow = UI("ConfirmWindow", menu, 640, 360, 500, 300);
        Label("Question", menu.confirmWindow, "Exit the game?");
        GoToURL links = Add<GoToURL>(UI("Links", canvas, 1180, 60, 160, 80));
        links.url = "https://play.google.com/store/apps/developer";
        links.url2 = "https://play.google.com/store/apps/details";
        // FPSCounter sits on the canvas object itself, and its label is a child of the canvas.
        Add<FPSCounter>(canvas).lblFPS = Label("FPS", canvas, "");
        AdsController ads = new GameObject("AdsController").AddComponent<AdsController>();
        // Both lists hold one flag per entry of Host.scenes, in build order. With the seven scenes
        // set in Program.Start, showAds is false, false, then true five times, and showTopBanner
        // is true, true, then false five times.
        ads.showAds = Host.scenes.Select((name, i) => i > 1).ToList();
        ads.showTopBanner = Host.scenes.Select((name, i) => i < 2).ToList();
    }

    static void LevelSelectScene(RectTransform canvas) {
        LevelSelectScene select = Add<LevelSelectScene>(UI("LevelSelect", canvas, 640, 360, 1280, 720));
        select.levelImage = Add<Image>(UI("Preview", select, 200, 360, 300, 200));
        select.images = new[] { new Sprite { name = "Preview1" }, new Sprite { name = "Preview2" }, new Sprite { name = "Preview3" } };
        select.levelsGrid = Add<LevelsGrid>(UI("LevelsGrid", select, 800, 360, 900, 600));
        // The GridLayoutGroup goes on the same object as LevelsGrid, not on a child.
        select.levelsGrid.grid = Add<GridLayoutGroup>(select.levelsGrid);
        Sprite full = new Sprite { name = "FullStar" }, empty = new Sprite { name = "EmptyStar" };
        // Five icons, Level1 to Level5, whose levelName matches the level names in Host.scenes.
        // All of them share one pair of star sprites.
        for (int i = 1; i <= 5; i++) {
            LevelIcon icon = Add<LevelIcon>(UI("Level" + i, select.levelsGrid, 800, 360, 150, 150));
            icon.levelName = "Level" + i;
            icon.fullStar = full;
            icon.emptyStar = empty;
            icon.button = Add<Button>(icon);
            icon.label = Label("Label", icon, i.ToString());
            icon.lockImage = Add<Image>(UI("Lock", icon, 800, 360, 50, 50));
            // Enumerable.Range(1, 3) gives Star1, Star2 and Star3, each 30x30 at 800,300.
            icon.stars = Enumerable.Range(1, 3).Select(s => Add<Image>(UI("Star" + s, icon, 800, 300, 30, 30))).ToArray();
        }
        // The loader's object has zero size. Its LoadMenu is a sibling on the canvas, not a child
        // of the loader.
        select.loader = Add<SceneLoader>(UI("SceneLoader", canvas, 640, 360, 0, 0));
        select.loader.loadMenu = UI("LoadMenu", canvas, 640, 360, 1280, 720);
        Label("Loading", select.loader.loadMenu, "Loading...");
        select.loader.progress = Bar("LoadProgress", select.loader.loadMenu, 640, 200);
        Add<OpenNextLevel>(UI("OpenNextLevel", canvas, 1180, 60, 160, 80));
    }

    static void Level(RectTransform canvas) {
        // The GameController sits on its own root object, outside the canvas.
        GameController game = new GameObject("GameController").AddComponent<GameController>();
        game.timer = Add<Timer>(UI("Timer", canvas, 640, 680, 400, 40));
        game.timer.timer = 90;
        game.timer.timerBar = Bar("TimerBar", game.timer, 640, 680);
        game.winFailMenu = Add<WinFailMenu>(UI("WinFailMenu", canvas, 640, 360, 600, 400));
        // The cast holds because UI always creates its object with a RectTransform.
        game.winFailMenu.excellent = (RectTransform)Label("Excellent", game.winFailMenu, "Excellent!").transform;
        game.winFailMenu.fail = (RectTransform)Label("Fail", game.winFailMenu, "Mission failed").transform;
        game.winFailMenu.lblEarning = Label("Earning", game.winFailMenu, "");
        game.winFailMenu.lblTotalEarnings = Label("TotalEarnings", game.winFailMenu, "");
        game.winFailMenu.btnNext = Add<Button>(Label("Next", game.winFailMenu, "Next level"));
        // PauseMenu is added to a label, so the "Paused" text and the menu script share one
        // object.
        game.pauseMenu = Add<PauseMenu>(Label("PauseMenu", canvas, "Paused"));
        Text objective = Label("ObjectiveText", canvas, "");
        ProgressBar lifeBar = Bar("LifeBar", canvas, 200, 680);
        Add<FPSCounter>(canvas).lblFPS = Label("FPS", canvas, "");

        Button getIn = Add<Button>(Label("GetIn", canvas, "Get in"));
        // InCarControls and OnFootControls are two full-screen groups. CarEnter below is given
        // both of them as inTheCarMenu and notInCarMenu.
        RectTransform inCarMenu = UI("InCarControls", canvas, 640, 360, 1280, 720);
        SteerController steer = Add<SteerController>(UI("Steer", inCarMenu, 200, 150, 240, 240));
        steer.left = Add<RCCUIController>(UI("SteerLeft", inCarMenu, 60, 150, 0, 0));
        steer.right = Add<RCCUIController>(UI("SteerRight", inCarMenu, 340, 150, 0, 0));
        ThrottleController gas = Add<ThrottleController>(UI("Gas", inCarMenu, 1150, 150, 120, 160));
        BrakeController brake = Add<BrakeController>(UI("Brake", inCarMenu, 1000, 150, 120, 120));
        ReverseController reverse = Add<ReverseController>(UI("Reverse", inCarMenu, 1000, 300, 100, 100));
        reverse.imageForward = Add<Image>(UI("ForwardImage", reverse, 1000, 300, 100, 100));
        reverse.imageReverse = Add<Image>(UI("ReverseImage", reverse, 1000, 300, 100, 100));
        // The forward and reverse gas objects are children of the Gas control, not of the Reverse
        // control.
        reverse.forwardGas = UI("GasForward", gas, 1150, 150, 120, 160);
        reverse.reverseGas = UI("GasReverse", gas, 1150, 150, 120, 160);
        // The reverse control starts in forward: the reverse image and reverse gas are hidden,
        // while the forward ones stay active.
        reverse.imageReverse.gameObject.SetActive(false);
        reverse.reverseGas.gameObject.SetActive(false);
        RectTransform onFootMenu = UI("OnFootControls", canvas, 640, 360, 1280, 720);
        PlayerMoveController joystick = Add<PlayerMoveController>(UI("Joystick", onFootMenu, 150, 150, 200, 200));
        joystick.joystick = UI("Knob", joystick, 150, 150, 80, 80);

        GameObject player = New("Player", null, -6, 0, -6);
        // The car below gets the same "Player" tag, so both the walking player and the car carry
        // it.
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        player.AddComponent<Player>();
        MovementController movement = player.AddComponent<MovementController>();
        movement.animator = player.AddComponent<Animator>();
        movement.input = joystick;
        Add<Camera>(New("PlayerCamera", null, -6, 5, -16)).gameObject.AddComponent<PlayerCamera>().player = player.transform;
        CameraFollower follower = Add<Camera>(New("FollowCamera", null, -6, 3, -12)).gameObject.AddComponent<CameraFollower>();
        follower.target = player.transform;
        follower.distance = new Vector3(0, 3, -6);

        GameObject car = New("PlayerCar", null, 0, 0, 0);
        car.tag = "Player";
        car.AddComponent<Rigidbody>();
        car.AddComponent<SphereCollider>();
        car.AddComponent<AudioSource>();
        game.car = car.AddComponent<PlayerCar>();
        game.car.lifeBar = lifeBar;
        CarController driving = car.AddComponent<CarController>();
        // Wheels sit 1 to either side and 1.5 forward or back of the car's centre; for example
        // WheelFL is at (-1, 0, 1.5).
        driving.wheelFL = Add<WheelCollider>(New("WheelFL", car, -1, 0, 1.5f));
        driving.wheelFR = Add<WheelCollider>(New("WheelFR", car, 1, 0, 1.5f));
        driving.wheelRL = Add<WheelCollider>(New("WheelRL", car, -1, 0, -1.5f));
        driving.wheelRR = Add<WheelCollider>(New("WheelRR", car, 1, 0, -1.5f));
        driving.controller = steer;
        driving.throttle = gas;
        driving.reverse = reverse;
        driving.brake = brake;
        car.AddComponent<CrashDetector>();
        RCCEnterExitCar enterExit = car.AddComponent<RCCEnterExitCar>();
        enterExit.player = player;
        // CarCamera is a child of the car, 2 up and 6 behind it.
        Add<Camera>(New("CarCamera", car, 0, 2, -6)).gameObject.AddComponent<RCCCarCamera>().playerCar = car.transform;
        // The door trigger is a SphereCollider 1.5 to the car's left. It holds the button and both
        // control groups that the menus switch between.
        CarEnter door = Add<CarEnter>(Add<SphereCollider>(New("CarDoor", car, -1.5f, 0, 0)));
        door.car = enterExit;
        door.getInButton = getIn;
        door.playerMoveController = joystick;
        door.inTheCarMenu = inCarMenu;
        door.notInCarMenu = onFootMenu;

        Level level = new GameObject("Level").AddComponent<Level>();
        level.difficulty = 2;
        // Arrow is a child of the player, 2.5 above the player's start position.
        level.arrow = Add<Arrow>(New("Arrow", player, -6, 2.5f, -6));
        level.playerСars = new[] { car };
        // Point places every checkpoint at z 20. Only x and the turn about y differ: CheckPoint2
        // is at x -20, turned 90 degrees.
        level.checkPoints = new[] {
            Point("CheckPoint1", 20, 0, true, "Steal the car.", objective),
            Point("CheckPoint2", -20, 90, true, "Steal the car.", objective),
            Point("CheckPoint3", 0, 180, true, "Steal the car.", objective)
        };
        level.parkingPoints = new[] { Point("Parking1", 60, 0, true, "Park the car.", objective), Point("Parking2", -60, 270, true, "Park the car.", objective) };

        GameObject police = New("Police", null, 40, 0, 40);
        police.AddComponent<Rigidbody>();
        // PoliceVision is a child of the police car at the same spot, 40,0,40. Its Sensor sits
        // beside it, and its policeCar is the ChaseCar on the parent.
        PoliceVision vision = Add<PoliceVision>(New("PoliceVision", police, 40, 0, 40));
        vision.policeCar = police.AddComponent<ChaseCar>();
        vision.gameObject.AddComponent<Sensor>();

        GameObject way = New("Way", null, 0, 0, 0);
        WayPoint[] wayPoints = new WayPoint[4];
        for (int i = 0; i < 4; i++) {
            // The four waypoints form a 60-unit square around the origin: WayPoint1 at (-30,0,30),
            // WayPoint2 at (30,0,30), WayPoint3 at (30,0,-30) and WayPoint4 at (-30,0,-30).
            wayPoints[i] = Add<WayPoint>(Add<Renderer>(New("WayPoint" + (i + 1), way, i == 1 || i == 2 ? 30 : -30, 0, i < 2 ? 30 : -30)));
        }
        for (int i = 0; i < 4; i++) {
            // Links the waypoints into a closed ring. (i + 3) % 4 is the previous index taken
            // modulo 4, so WayPoint1's prev is WayPoint4 and WayPoint4's next is WayPoint1.
            wayPoints[i].next = wayPoints[(i + 1) % 4];
            wayPoints[i].prev = wayPoints[(i + 3) % 4];
        }
        CarAI traffic = Add<CarAI>(New("TrafficCar", null, 0, 0, 0));
        traffic.way = way;
        traffic.speed = 5;
        traffic.height = 0.5f;
        traffic.currWayPoint = wayPoints[0];
        traffic.wheels = new[] { New("TrafficWheelF", traffic, 0, 0, 1.5f).transform, New("TrafficWheelR", traffic, 0, 0, -1.5f).transform };
        // The trigger sits 3 units ahead of the traffic car's centre, as its child.
        Add<NPCCarTrigger>(Add<SphereCollider>(New("TrafficTrigger", traffic, 0, 0, 3))).car = traffic;

        Add<Finisher>(Add<SphereCollider>(New("Finisher", null, 80, 0, 80)));
        new GameObject("Ader").AddComponent<Ader>();
    }

    static CheckPoint Point(string name, float x, float angle, bool inCar, string objective, Text label) {
        // Every point shares z 20. angle turns it about the y axis, in degrees.
        GameObject go = New(name, null, x, 0, 20);
        go.transform.rotation = Quaternion.Euler(0, angle, 0);
        go.AddComponent<SphereCollider>();
        go.AddComponent<Rigidbody>();
        // All points write their objective into the same Text, so the label shows the text of
        // whichever point sets it last.
        CheckPoint point = go.AddComponent<CheckPoint>();
        point.inCar = inCar;
        point.objective = objective;
        point.lblObjective = label;
        return point;
    }

    static ProgressBar Bar(string name, Component parent, float x, float y) {
        ProgressBar bar = Add<ProgressBar>(UI(name, parent, x, y, 400, 40));
        bar.horizontal = true;
        // The mask has its lower anchor at 0,0, and the fill object sits inside the mask, so the
        // fill is clipped by the mask's rectangle.
        bar.mask = UI(name + "Mask", bar, x, y, 0, 0);
        bar.mask.anchorMin = new Vector2(0, 0);
        bar.bg = UI(name + "Fill", bar.mask, x, y, 0, 0);
        return bar;
    }

    static GameObject New(string name, Object parent, float x, float y, float z) {
        GameObject go = new GameObject(name);
        // Parenting comes first and the world position is set afterwards, so x, y and z are world
        // coordinates whatever the parent.
        go.transform.SetParent(Transform(parent));
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static RectTransform UI(string name, Object parent, float x, float y, float width, float height) {
        RectTransform rt = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        rt.SetParent(Transform(parent));
        // Only the world position and size are set here; the anchors keep their defaults.
        rt.position = new Vector3(x, y, 0);
        rt.sizeDelta = new Vector2(width, height);
        return rt;
    }

    static Text Label(string name, Object parent, string text) {
        // Every label starts at the canvas centre, 640,360, at 300x40, whatever its parent.
        Text label = Add<Text>(UI(name, parent, 640, 360, 300, 40));
        label.text = text;
        return label;
    }

    static Transform Transform(Object o) {
        // parent must be null, a GameObject or a Component. Null gives a root object, and any
        // other Object, such as a Sprite, throws an InvalidCastException.
        return o is GameObject ? ((GameObject)o).transform : o == null ? null : ((Component)o).transform;
    }

    static T Add<T>(Object o) where T : Component {
        // o must not be null, because Transform(null) returns null and the gameObject lookup would
        // then throw.
        return Transform(o).gameObject.AddComponent<T>();
    }
}
