// Builds every scene and prefab in code, standing in for Unity's scene and prefab files.
// Art is a blank placeholder: a MeshRenderer only where a script needs one.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    static bool registered;
    /// <summary>
    /// Filled by Register. Level copies winPrefab into its parking space and car, and City hands
    /// minusPrefab, losePrefab and pausePrefab to its HUD, so these fields must be set before those
    /// builders run.
    /// </summary>
    static GameObject winPrefab, losePrefab, pausePrefab, minusPrefab, levelPrefab;

    // Registers the five scenes, the prefabs and Level/Level1..24. A second call does nothing.
    public static void Register()
    {
        // A repeated call returns here, so prefabs and resources are never added twice.
        if (registered) return;
        registered = true;
        winPrefab = Engine.Prefab(Win);
        losePrefab = Engine.Prefab(Lose);
        pausePrefab = Engine.Prefab(Pause);
        minusPrefab = Engine.Prefab(Minus);
        // levelPrefab is made after winPrefab because Level reads that field.
        levelPrefab = Engine.Prefab(Level);
        // All 24 paths name the same prefab, so every level number loads the one layout that Level
        // builds.
        for (int i = 1; i <= 24; i++) Engine.AddResource("Level/Level" + i, levelPrefab);
        // These are the names that Main and MyGameManager's Goto methods load.
        Engine.AddScene("Conver", Conver);
        Engine.AddScene("LevelSelect", LevelSelect);
        Engine.AddScene("Loading", Loading);
        Engine.AddScene("Help", Help);
        Engine.AddScene("City", City);
    }

    // ---------- helpers ----------

    // A new object under parent (or at the root) at local (x, y, z).
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        // Passing false for worldPositionStays keeps the local frame, so the position set next is
        // relative to the parent.
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

    // A BoxCollider of the given size on g.
    static BoxCollider Box(GameObject g, float sx, float sy, float sz, bool trigger = false)
    {
        var b = g.AddComponent<BoxCollider>();
        b.size = V(sx, sy, sz);
        b.isTrigger = trigger;
        return b;
    }

    // A child carrying only a MeshRenderer (placeholder art a script reads).
    static MeshRenderer Mesh(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
        => Obj(name, parent, x, y, z).AddComponent<MeshRenderer>();

    // A button: a tk2dUIItem whose click sends the message click to target (none if target is null).
    static tk2dUIItem Item(string name, GameObject parent, GameObject target, string click, float x = 0, float y = 0)
    {
        var i = Obj(name, parent, x, y).AddComponent<tk2dUIItem>();
        // With no target the item sends nothing. The caller then reads the item directly or hooks
        // its OnClick, as Help does.
        if (target != null) { i.sendMessageTarget = target; i.SendMessageOnClickMethodName = click; }
        return i;
    }

    // The buttons shared by the pause, win and lose menus.
    static List<tk2dUIItem> Menu(GameObject parent, GameObject target)
    {
        // Each button sends its method to target, which carries the menu script. Restart, select
        // and mainmenu stack at y 0, -1 and -2, and the four small buttons sit in a row at y -4.
        return new List<tk2dUIItem> {
            Item("restart", parent, target, "PressReStartBtn", 0, 0),
            Item("select", parent, target, "PressSelectLevelBtn", 0, -1),
            Item("mainmenu", parent, target, "PressMainmenuBtn", 0, -2),
            Item("fb", parent, target, "PressFbBtn", -2, -4),
            Item("tt", parent, target, "PressTtBtn", -1, -4),
            Item("moreGames", parent, target, "PressMoreGamesBtn", 1, -4),
            Item("removeAds", parent, target, "PressRemoveAdsBtn", 2, -4) };
    }

    // A full-screen blocker collider named "bg".
    static BoxCollider Bg(GameObject parent) => Box(Obj("bg", parent, 0, 0, 1), 20, 12, 1);

    // A wheel collider sitting low enough that wheelbang's ray (radius + suspension) reaches y 0.
    static WheelCollider Wheel(string name, GameObject parent, float x, float z)
    {
        // The centre at y 0.7, less radius 0.5 and suspension 0.3, reaches y -0.1, just past the
        // ground top at 0.
        var w = Obj(name, parent, x, 0.7f, z).AddComponent<WheelCollider>();
        w.center = Vector3.zero; w.radius = 0.5f; w.suspensionDistance = 0.3f;
        return w;
    }

    // Car data with four wheel colliders (fl, fr, bl, br) under g.
    static Car CarData(GameObject g, string prefix)
    {
        var c = g.AddComponent<Car>();
        // The track is 2.6 wide (x ±1.3) and the wheelbase is 5 long (z ±2.5). The prefix keeps
        // wheel names apart between the car and the loader.
        c.wfl = Wheel(prefix + "wfl", g, -1.3f, 2.5f); c.wfr = Wheel(prefix + "wfr", g, 1.3f, 2.5f);
        c.wbl = Wheel(prefix + "wbl", g, -1.3f, -2.5f); c.wbr = Wheel(prefix + "wbr", g, 1.3f, -2.5f);
        // The current brake torque starts equal to the resting value of 10.
        c.maxSteer = 30; c.maxMoto = 300; c.carBreakToque = 10; c.nowCarBreakToque = 10;
        c.motoSound = g.AddComponent<AudioSource>();
        return c;
    }

    /// <summary>
    /// Every preset gets the same damping values that City gives the camera itself.
    /// </summary>
    static SmoothFollowData Cam(string name, float distance, float height)
        => new SmoothFollowData { name = name, distance = distance, height = height, rotationDamping = 3, heightDamping = 2 };

    // ---------- prefabs ----------

    static GameObject Pause()
    {
        var root = Obj("pause");
        var ui = root.AddComponent<UI_Pause>();
        // Bg stays on root, so only the buttons slide and the blocker stays put.
        ui.itemObj = Obj("itemObj", root, -9.5f, 0, -0.5f); // Show slides it in to x -4.3
        ui.star = Obj("star", root, 0, 3);
        ui.bg = Bg(root);
        // Continue takes the slot above restart. Its message and Menu's messages go to root, where
        // UI_Pause lives.
        Item("continue", ui.itemObj, root, "PressContinueBtn", 0, 1);
        Menu(ui.itemObj, root);
        return root;
    }

    static GameObject Win()
    {
        var root = Obj("win");
        var ui = root.AddComponent<UI_Win>();
        ui.bg = Bg(root);
        ui.itemsObj = Obj("itemsObj", root);
        ui.stars = new[] { Obj("star1", ui.itemsObj, -2, 3), Obj("star2", ui.itemsObj, 0, 3), Obj("star3", ui.itemsObj, 2, 3) };
        var items = Menu(ui.itemsObj, root);
        // Next takes the y 1 slot that continue holds in the pause menu.
        items.Add(Item("next", ui.itemsObj, root, "PressNextLevelBtn", 0, 1));
        // Every win button, next included, gets the same "winOverButton" tween.
        foreach (var i in items) i.gameObject.AddComponent<UITween>().tweenName = "winOverButton";
        return root;
    }

    static GameObject Lose()
    {
        var root = Obj("lose");
        var ui = root.AddComponent<UI_Lose>();
        ui.bg = Bg(root);
        // The lose menu keeps no reference to its buttons and has neither a continue nor a next
        // button.
        Menu(Obj("itemsObj", root), root);
        return root;
    }

    // The "-N" label GameTime shows on a time penalty.
    static GameObject Minus()
    {
        var root = Obj("minus");
        // The text is fixed and matches the 10 seconds that City sets as GameTime.decreaseSeconds.
        Obj("text", root).AddComponent<tk2dTextMesh>().text = "-10";
        root.AddComponent<DecreaseTime>();
        return root;
    }

    // One level layout: ground, car, three dust tiles, parking space, wall, traffic light, Ct.
    static GameObject Level()
    {
        var root = Obj("Level");
        // Being 100 deep around z 20, the ground spans z -30 to 70, past the parking space at 50.
        // Being 40 wide, it spans x -20 to 20.
        var ground = Obj("Ground", root, 0, -0.5f, 20); // top at y 0
        ground.tag = "Ground";
        Box(ground, 40, 1, 100);
        // The wall's box spans y 0 to 3 and z -5 to 5 at x 10, outside the tiles' x range of -2 to
        // 2.
        Box(Obj("wall", root, 10, 1.5f, 0), 1, 3, 10); // untagged: hitting it costs time

        // Dust tiles swept in order; the trigger reaches up to y 0.23, into the car's detection box.
        for (int i = 1; i <= 3; i++)
        {
            // Tiles sit at z 10, 20 and 30. A 0.6-high box centred at y -0.07 runs from -0.37 to
            // 0.23, so it overlaps the detection box, which starts at 0.1, by 0.13.
            var d = Obj("dust0" + i, root, 0, -0.07f, 10 * i);
            d.tag = "dust";
            Box(d, 4, 0.6f, 4, true);
            d.AddComponent<MeshRenderer>();
            var rd = d.AddComponent<RubbishDetection>();
            // The garbage sits 0.5 above the tile centre and the mark 3 above, both as children of
            // the tile.
            rd.garbage = Obj("garbage", d, 0, 0.5f);
            Mesh("garbageMesh", rd.garbage);
            rd.arrow = Mesh("mark", d, 0, 3).gameObject;
        }

        // Parking space: stop cubes at y 1 overlap the car box (y 0.5..2.5) when the car is at z 50.
        var park = Obj("parking", root, 0, 0, 50);
        var tp = park.AddComponent<TrueParkingSpace>();
        tp.cube1 = StopCube("cube1", park);
        tp.cube2 = StopCube("cube2", park);
        // This target sits at the space's origin, z 50, and becomes the only entry in the car's
        // Arrow.targets.
        var target = Obj("target", park);
        // The two lines flank the space at x ±1.5, just outside the car body's half-width of 1.2.
        tp.objs = new[] { Obj("line1", park, -1.5f), Obj("line2", park, 1.5f) };
        tp.winObj = winPrefab;

        BuildCar(root, target.transform);

        var tl = Obj("trafficLight", root, -5, 0, 15).AddComponent<TrafficLightControl>();
        tl.lights = new[] { Obj("red", tl.gameObject, 0, 4), Obj("yellow", tl.gameObject, 0, 3.5f), Obj("green", tl.gameObject, 0, 3) };
        // There is one time per light, in the order of lights: red 5, yellow 2, green 5.
        tl.lightTimes = new[] { 5, 2, 5 };
        // The starting index 1 is the yellow object in lights.
        tl.currentLightIndex = 1;

        // belongTargetIndex 1 matches targetIndex, which ResetGameData sets to 1. The Ct sits at x
        // 3, beside the parking space.
        Mesh("ct", root, 3, 0, 50).gameObject.AddComponent<Ct>().belongTargetIndex = 1;
        Obj("static", root).AddComponent<SceneStatic>();
        return root;
    }

    static StopCube StopCube(string name, GameObject park)
    {
        var g = Obj(name, park, 0, 1, 0); // TrueParkingSpace.Start moves them to z +-3.2
        Box(g, 1, 1, 1, true);
        g.AddComponent<MeshRenderer>();
        return g.AddComponent<StopCube>();
    }

    // The sweeper truck at the origin, facing +z.
    static void BuildCar(GameObject root, Transform parkingTarget)
    {
        // The car starts at the origin. Its detection box reaches z 4, and the first tile starts
        // at z 8.
        var car = Obj("car", root);
        // The loader's Car is given no tag, so only this car answers to "Car".
        car.tag = "Car";
        car.AddComponent<Rigidbody>();
        var c = CarData(car, "");
        // The lights sit at z -3.8, just past the body's rear face at -3.75.
        c.leftLight = Mesh("leftLight", car, -1, 1.5f, -3.8f);
        c.rightLight = Mesh("rightLight", car, 1, 1.5f, -3.8f);

        var sc = car.AddComponent<SweepCar>();
        var oc = car.AddComponent<OpenAndClose>(); // at the end the cover opens and shuts, then the win shows
        car.AddComponent<HitOther02>();

        // Wheel visuals driven by wheelbang, one per wheel collider.
        var wcs = new[] { c.wfl, c.wfr, c.wbl, c.wbr };
        // The entries of sc.wheels follow the order fl, fr, bl, br.
        sc.wheels = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            var p = wcs[i].transform.localPosition;
            // Substring(1) drops the leading w, so "wfl" becomes "wheelfl". At y 0.5, one radius
            // up, each visual rests on the ground top.
            var wb = Obj("wheel" + wcs[i].name.Substring(1), car, p.x, 0.5f, p.z).AddComponent<wheelbang>();
            wb.CorrespondingCollider = wcs[i];
            sc.wheels[i] = wb.transform;
        }

        // Brush gear: shaft out on x, brush down on y, plates spinning.
        var tL = Obj("telescopicShaft_L", car, -1, 0.5f, 3);
        var tR = Obj("telescopicShaft_R", car, 1, 0.5f, 3);
        // The telescopic shafts sit at the front, z 3, at x ∓1. Each shaft starts at the origin of
        // its telescopic shaft.
        var sL = Obj("shaft_L", tL);
        var sR = Obj("shaft_R", tR);
        sc.telescopicShaft_L = tL.transform; sc.telescopicShaft_R = tR.transform;
        sc.shaft_L = sL.transform; sc.shaft_R = sR.transform;
        // Each side has one plate 0.5 ahead of its shaft and one 0.5 behind, both 0.2 below it.
        sc.sweepPlate_1L = Obj("sweepPlate_1L", sL, 0, -0.2f, 0.5f).transform;
        sc.sweepPlate_2L = Obj("sweepPlate_2L", sL, 0, -0.2f, -0.5f).transform;
        sc.sweepPlate_1R = Obj("sweepPlate_1R", sR, 0, -0.2f, 0.5f).transform;
        sc.sweepPlate_2R = Obj("sweepPlate_2R", sR, 0, -0.2f, -0.5f).transform;
        sc.plate_l_003 = Obj("plate_l_003", car, -1, 0.3f, -1).transform;
        sc.plate_r_003 = Obj("plate_r_003", car, 1, 0.3f, -1).transform;
        var light = Obj("light", car, 0, 3, 1);
        sc.light = light.transform;
        sc.lights = new[] { Mesh("lamp1", light, -0.5f), Mesh("lamp2", light, 0.5f) };
        sc.water = Obj("water", car, 0, 0.3f, 2);
        sc.winObj = winPrefab;
        sc.outSpeed = 1; sc.downSpeed = 1;

        oc.box_b = Obj("box_b", car, 0, 1.5f, -3.7f).transform;
        oc.hydraulicPressure = Obj("hydraulicPressure", car, 0, 2, -3).transform;
        oc.cover = Obj("cover", car, 0, 2.6f, 0).transform;
        oc.coverMax_x = 60; oc.box_bMin_x = 45; oc.hydraulicPressureMax_x = 30; oc.hydraulicPressureMaxScale_z = 1.5f;

        // Body box (y 0.5..2.5, clear of the ground); CollectRubbishes tags it "CarBox".
        var box = Obj("box", car, 0, 1.5f, 0);
        // Along z the body spans -3.75 to 3.75.
        Box(box, 2.4f, 2, 7.5f);
        box.AddComponent<CollectRubbishes>();
        // Sweeping area 3 ahead, y 0.1..1.1.
        var det = Obj("detection", car, 0, 0.6f, 3);
        det.tag = "detection";
        // Along z the detection box spans 2 to 4, reaching 0.25 past the body's front face.
        Box(det, 2.4f, 1, 2, true);

        var ao = Obj("Arrow", car, 0, 2.255f, 4.8f);
        var arrow = ao.AddComponent<Arrow>();
        arrow.test = Obj("test", ao).transform;
        Mesh("arrowMesh", arrow.test.gameObject);
        arrow.targets = new[] { parkingTarget };
    }

    // ---------- scenes ----------

    static void Conver()
    {
        var root = Obj("UI_Conver");
        var ui = root.AddComponent<UI_Conver>();
        ui.uiSet = Obj("uiSet", root, -6, -2);
        ui.bg = Bg(root);
        // Every button in this scene sends to root, where UI_Conver lives.
        Item("start", root, root, "PressStartBtn", 0, 0);
        Item("help", root, root, "PressHelpBtn", 0, -1.5f);
        Item("set", root, root, "PressSetBtn", -6, -4);
        Item("removeAds", root, root, "PressRemoveAdsBtn", -4, -4);
        // pos is the removeAds button's place, (-4, -4).
        Item("moreGames", root, root, "PressMoreGamesBtn", 2, -4).gameObject.AddComponent<MoreGameBtn>().pos = V(-4, -4, 0);
        var fb = Item("fb", root, root, "PressFbBtn", 4, -4);
        var tt = Item("tt", root, root, "PressTtBtn", 6, -4);
        // Once ads are removed, the social buttons close the gap.
        var aj = Obj("AjustPos").AddComponent<AjustPos>();
        aj.objs = new[] { fb.transform, tt.transform };
        // Each pose is two units left of the button's start: fb moves from 4 to 2 and tt from 6 to
        // 4, the places where moreGames and fb start.
        aj.poses = new[] { V(2, -4, 0), V(4, -4, 0) };
    }

    static void LevelSelect()
    {
        var root = Obj("UI_LevelSelect");
        var ui = root.AddComponent<UI_LevelSelect_new01>();
        ui.bg = Bg(root);
        // The blocker starts at zero scale, at z -2, two units from the buttons at z 0.
        var blocker = Obj("notTouch", root, 0, 0, -2);
        blocker.tag = "notTouch";
        blocker.transform.localScale = Vector3.zero;
        Obj("SelectCars", root, -8, -3).AddComponent<SelectCars>().speed = 5;
        for (int i = 1; i <= 24; i++)
        {
            // Two digits give the names level01 to level24 and matching lock, index and star
            // names.
            string n = i.ToString("00");
            // There are eight buttons per row, from x -7 in steps of 2, with rows at y 3, 1 and
            // -1. For level10, i-1 is 9, which gives x -5 and y 1.
            var b = Obj("level" + n, root, -7 + (i - 1) % 8 * 2, 3 - (i - 1) / 8 * 2);
            b.AddComponent<tk2dUIItem>(); // Level_new01 hooks its OnClick
            var lv = b.AddComponent<Level_new01>();
            lv.lockObj = Obj("lock" + n, b);
            lv.levelIndexText = Obj("index" + n, b).AddComponent<tk2dTextMesh>();
            lv.gainStars = new[] { Obj("star" + n + "_1", b, -0.5f, -0.6f), Obj("star" + n + "_2", b, 0, -0.6f), Obj("star" + n + "_3", b, 0.5f, -0.6f) };
        }
        // The bottom row sends to root, where UI_LevelSelect_new01 lives.
        Item("back", root, root, "PressBackBtn", -7, -4);
        Item("help", root, root, "PressHelpBtn", -5, -4);
        Item("moreGames", root, root, "PressMoreGamesBtn", 3, -4);
        Item("fb", root, root, "PressFbBtn", 5, -4);
        Item("tt", root, root, "PressTtBtn", 7, -4);
    }

    static void Loading()
    {
        var root = Obj("UI_Load");
        var ui = root.AddComponent<UI_Load>();
        ui.dots = new[] { Obj("dot1", root, -1, -2), Obj("dot2", root, 0, -2), Obj("dot3", root, 1, -2) };
        ui.obj = Obj("icon", root);
    }

    static void Help()
    {
        // With no target the item sends nothing. Its OnClick loads the Conver scene through
        // GameData, and the scene holds no other object.
        Item("back", Obj("UI_Help"), null, null, -7, -4).OnClick += GameData.LoadStartSurface;
    }

    static void City()
    {
        // HUD. UI_Game.Awake instantiates Level/LevelN and finds the car by tag.
        var ui = Obj("UI_Game");
        var g = ui.AddComponent<UI_Game>();
        Obj("Camera", ui, 0, 0, -10);
        // The pedals are tk2dButtons, not tk2dUIItems. The host's tap, down and up commands handle
        // both kinds.
        g.gasButton = Pedal("gas", ui, 7);
        g.breakeButton = Pedal("brake", ui, 5);
        // D and R stack at x 5, at y 0 and -1, and send nothing; UI_Game holds references to them.
        g.DBtn = Gear("D", ui, 0);
        g.RBtn = Gear("R", ui, -1);
        var tie = Obj("tierod", ui, 7, 1);
        // The toggle reports each change to UI_Game as PressTierodBtn.
        g.TierodButton = tie.AddComponent<tk2dUIToggleButton>();
        g.TierodButton.sendMessageTarget = ui;
        g.TierodButton.SendMessageOnToggleMethodName = "PressTierodBtn";
        tie.AddComponent<tk2dUIItem>();
        var wheel = Obj("wheel", ui, -6, -3);
        g.pan = wheel.AddComponent<PanCtrl>();
        // The steering wheel's limit of 90 is three times the car's maxSteer of 30, set in
        // CarData.
        g.pan.maxSteer = 90;
        var wi = wheel.AddComponent<tk2dUIItem>();
        wi.sendMessageTarget = ui;
        // Pressing and releasing the wheel reach UI_Game as OnTouchDown and OnTouchUp.
        wi.SendMessageOnDownMethodName = "OnTouchDown";
        wi.SendMessageOnUpMethodName = "OnTouchUp";
        Item("pause", ui, ui, "PressPauseBtn", 7, 4);
        g.changeViewSp = Item("changeView", ui, ui, "PressChangeViewBtn", 5, 4).gameObject.AddComponent<tk2dSprite>();
        // Six images sit at x -7, stepping down 0.5 from y 3 to 0.
        g.progressBar = Img("progressBar", ui, 3); g.p_img = Img("p_img", ui, 2.5f); g.p_bg = Img("p_bg", ui, 2);
        g.progressBar02 = Img("progressBar02", ui, 1); g.p_img02 = Img("p_img02", ui, 0.5f); g.p_bg02 = Img("p_bg02", ui, 0);

        var time = Obj("time", ui, 0, 4);
        var gt = time.AddComponent<GameTime>();
        // The player has 120 seconds, and each penalty takes 10, which matches the Minus label.
        gt.leftTime = 120; gt.decreaseSeconds = 10;
        gt.timeText = time.AddComponent<tk2dTextMesh>();
        // GameTime instantiates the minus label on a penalty and the lose menu when time reaches
        // zero.
        gt.decreasePrefab = minusPrefab; gt.losePrefab = losePrefab;
        g.gameTime = gt;

        var proc = Obj("process", ui, -6, 4);
        proc.AddComponent<tk2dSprite>();
        proc.AddComponent<Process>().cs = Obj("bar", proc).AddComponent<tk2dClippedSprite>();
        var go = Obj("go", ui, 0, 1);
        go.AddComponent<tk2dTextMesh>();
        go.AddComponent<Go>();

        // Stop menu (hides itself in Start); its switch, on while playing, shows it when turned off.
        var sm = Obj("stopMenu", ui, 0, 0, -1).AddComponent<StopMenu>();
        // The stop menu's buttons have no target, so StopMenu holds them directly.
        sm.continueButton = Item("stopContinue", sm.gameObject, null, null, 0, 1);
        sm.chooseButton = Item("stopChoose", sm.gameObject, null, null, 0, 0);
        sm.retryButton = Item("stopRetry", sm.gameObject, null, null, 0, -1);
        sm.backButton = Item("stopBack", sm.gameObject, null, null, 0, -2);
        sm.textSprite = Obj("stopText", sm.gameObject, 0, 3).AddComponent<tk2dSprite>();
        var sb = Obj("stopButton", ui, 7, 3);
        sm.stopButton = sb.AddComponent<tk2dUIToggleButton>();
        // IsOn is set before the handler is attached, so this assignment cannot call Show or Hide.
        sm.stopButton.IsOn = true;
        sm.stopButton.OnToggle += t => { if (t.IsOn) sm.Hide(); else sm.Show(); };
        sb.AddComponent<tk2dUIItem>();
        g.ui_pause = pausePrefab;

        // Chase camera with three view presets.
        var cam = Obj("Main Camera", null, 0, 8, -12);
        // "Main Camera" sits at the scene root, not under the HUD. The host's NAME matching
        // accepts the space in its name.
        cam.tag = "MainCamera";
        Obj("AnchorPoint", cam);
        var sf = cam.AddComponent<SmoothFollow>();
        sf.cameraList = new List<SmoothFollowData> { Cam("Camera1", 12, 8), Cam("Camera2", 8, 4), Cam("Camera3", 4, 12) };
        // The starting fields repeat the Camera1 preset: distance 12 and height 8.
        sf.cameraName = "Camera1"; sf.distance = 12; sf.height = 8; sf.rotationDamping = 3; sf.heightDamping = 2;
        g.sf = sf;
        var rig = Obj("CameraRig").AddComponent<VehicleSmoothCameraControl>();
        rig.upOffset = 1; rig.upfreshInterval = 1; rig.downfreshInterval = 1;

        // The loader rig is built into the same City scene.
        Loader();
    }

    static tk2dButton Pedal(string name, GameObject ui, float x)
    {
        var p = Obj(name, ui, x, -4);
        p.AddComponent<tk2dSprite>();
        return p.AddComponent<tk2dButton>();
    }

    static tk2dUIItem Gear(string name, GameObject ui, float y)
    {
        var i = Item(name, ui, null, null, 5, y);
        Obj("sprite", i.gameObject).AddComponent<tk2dSprite>();
        return i;
    }

    static Image Img(string name, GameObject ui, float y) => Obj(name, ui, -7, y).AddComponent<Image>();

    // The wheel-loader rig at x -30 (keys R/F arm, T/G bucket); its Car is not tagged "Car".
    static void Loader()
    {
        // At x -30 the rig lies outside the level prefab's ground, which spans x -20 to 20.
        var ld = Obj("loader", null, -30, 0, 0);
        // The prefix gives wheel names such as loader_wfl, distinct from the car's wfl.
        var lc = CarData(ld, "loader_");
        var jib = Obj("craneJib", ld, 0, 2, 1);
        var cj = jib.AddComponent<CraneJib>();
        // The jib and the shovels share a speed of 20 and a range of 0 to 30.
        cj.speed = 20; cj.minRotation_x = 0; cj.maxRotation_x = 30;
        var sho = Obj("shovels", jib, 0, 0, 4);
        var sv = sho.AddComponent<Shovels>();
        sv.speed = 20; sv.minRotation_z = 0; sv.maxRotation_z = 30;
        // The linkage points hang from different parents: the jib, the shovels and the loader
        // body.
        sv.connectingShaft_2 = Obj("connectingShaft_2", jib, 0, 0.5f, 2).transform;
        sv.connectingShaft_1_Pos = Obj("shaft1Pos", sho, 0, 0.5f, 0).transform;
        sv.connectingShaft_1 = Obj("connectingShaft_1", ld, 0, 2.5f, 5).transform;
        sv.connectingShaft_1_lookat = Obj("shaft1LookAt", jib, 0, 1, 1).transform;

        var cl = ld.AddComponent<ControllerLoader>();
        // ControllerLoader, CollectOrOutRubbish and TestMoveCar all hold the same jib and shovels.
        cl.craneJib = cj; cl.shovels = sv;
        var co = ld.AddComponent<CollectOrOutRubbish>();
        co.shovels = sv; co.craneJib = cj;
        var tm = ld.AddComponent<TestMoveCar>();
        tm.carTarget = lc; tm.shovels = sv; tm.craneJib = cj;

        var arm1 = Obj("hydraulicArm_1", ld, 0, 1.5f, 1.5f).AddComponent<HydraulicArm_1>();
        arm1.hydraulicArm_1Pos = Obj("arm1Pos", jib, 0, -0.5f, 1).transform;
        Obj("hydraulicArm_2", ld, 0, 1, 1).AddComponent<HydraulicArm_2>().craneJib = jib.transform;
        var ts1 = Obj("telescopicShaft_1", ld, 0, 1, 0).AddComponent<TelescopicShaft_1>();
        ts1.hydraulicArm_1 = arm1.transform;
        ts1.telescopicShaft_1Pos = Obj("shaft1Base", ld, 0, 1, 0).transform;
        var ts2 = Obj("telescopicShaft_2", ld, 0.5f, 1, 0).AddComponent<TelescopicShaft_2>();
        ts2.postion = Obj("shaft2Base", ld, 0.5f, 1, 0).transform;
        ts2.lookatTarget = Obj("shaft2LookAt", jib, 0.5f, 0, 3).transform;
        ts2.car = ld; ts2.offset = V(90, 0, 0);
        var pipe = Obj("pipeline01", ld, -0.5f, 1.2f, 0).AddComponent<Pipeline01>();
        // From the pipe at (-0.5, 1.2, 0) to its end at (-0.5, 2, 2), the distance is sqrt(0.64 +
        // 4), about 2.15.
        pipe.petroleumPipeline = Obj("pipeEnd", ld, -0.5f, 2, 2); // rest length ~2.2
        pipe.petroleumPipelinePos = Obj("pipePos", jib, -0.5f, 0, 1);
        var pin = Obj("shaftPin", ld).AddComponent<ConnectingShaft_2>();
        pin.aa = Obj("pin", ld);
        pin.bb = sv.connectingShaft_2.gameObject;

        // Bucket box and rubbish pieces (no colliders on the pieces: nothing collides at the rig).
        var bin = Obj("bucket", sho, 0, 0.5f, 0.5f);
        // The bucket is a child of shovels, so it moves with them.
        Box(bin, 2, 1, 1);
        bin.AddComponent<CollectRubbishes>();
        var heap = Obj("rubbishBox", ld, 0, 0, 6);
        // The heap lies 6 ahead of the loader. Its pieces sit at x -1, 0 and 1, 0.3 up, and each
        // is tagged Rubbish.
        heap.tag = "RubbishBox";
        for (int i = 1; i <= 3; i++)
        {
            var r = Obj("rubbish" + i, heap, i - 2, 0.3f, 0);
            r.tag = "Rubbish";
            r.AddComponent<Rigidbody>(); r.AddComponent<ConstantForce>(); r.AddComponent<MeshRenderer>();
            r.AddComponent<Rubbish>();
        }
        Obj("test007", ld).AddComponent<Test007_sweeper>();
        var bumper = Obj("bumper", ld, 0, 1, 4);
        Box(bumper, 2, 1, 0.5f);
        // The bumper's hit sound reuses the loader's engine AudioSource.
        bumper.AddComponent<HitOther>().hitSound = lc.motoSound;
        var ca = Obj("caution", ld, 0, 3, 0).AddComponent<Caution>();
        ca.light = Obj("cautionLight", ca.gameObject).transform;
        ca.dark = Obj("cautionDark", ca.gameObject).transform;
        ca.car = ld;
    }
}
