// The level's scene and prefabs: ingame, Level/Level1 .. Level13, Bus/<car> for each car of the data,
// Tip1, Tip2, EffectHintSystem and MapRipple.
using System.Collections.Generic;
using AudioManager;
using CnControls;
using GameDataEditor;
using NorsanixGames;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    static partial void LevelScenes()
    {
        // The ingame scene is registered first. The level, bus, tip and hint prefabs follow, and
        // each is built only when it is requested.
        Scene("ingame", IngameScene);
        for (int i = 1; i <= 13; i++)
        {
            // The for variable i is one variable for the whole loop, so lambdas that captured it
            // would all see 14 once the loop ends. Copying it into n gives Level5's builder the
            // value 5.
            int n = i;
            Prefab("Level/Level" + n, () => LevelPrefab(n));
        }
        // The data must be loaded before its keys are read. Each key of the Car schema then names
        // a Bus prefab, and as a foreach variable it gives each lambda its own key.
        GDEDataManager.Init("gde_data");
        GDEDataManager.GetAllDataKeysBySchema("Car", out List<string> cars);
        foreach (string car in cars)
        {
            Prefab("Bus/" + car, () => BusPrefab(car));
        }
        Prefab("Tip1", () => TipPrefab("Tip1", "Drive to the bus stop: the passengers are waiting!"));
        Prefab("Tip2", () => TipPrefab("Tip2", "All aboard! Now park the bus at the final point."));
        Prefab("EffectHintSystem", EffectHintPrefab);
        Prefab("MapRipple", MapRipplePrefab);
    }

    static void IngameScene()
    {
        CarParkGameRule rule = Add<CarParkGameRule>(null);
        rule.gameObject.AddComponent<BGMStayCtrl>();
        rule.followCamera = Add<SmoothFollow>(null, "followCamera");
        rule.followCamera.gameObject.AddComponent<Camera>();
        // Tagged MainCamera, the tag Unity's Camera.main looks for.
        rule.followCamera.tag = "MainCamera";
        // Each preset is a name, a distance, a height and an optional angle. Camera4 sits 12 back
        // and 4 up at angle 135, and a preset given no angle gets 0.
        rule.followCamera.followDatas.AddRange(new[] { FollowPreset("Camera1", 16, 9), FollowPreset("Camera2", 3, 18), FollowPreset("Camera3", 10, 5), FollowPreset("Camera4", 12, 4, 135), FollowPreset("Dead", 18, 12, 90) });
        rule.cameraList = new[] { "Camera3", "Camera1", "FristCamera" };
        rule.cameraCol = Add<CarCameraControl>(null, "cameraCol");
        // Both start shots are named StartAnim, so the second becomes StartAnim2; they differ only
        // in side, 40 and -40.
        rule.cameraCol.StartAnim = new[] { CameraShot(rule.cameraCol, "StartAnim", 40), CameraShot(rule.cameraCol, "StartAnim", -40) };
        rule.cameraCol.EndAnim = new[] { CameraShot(rule.cameraCol, "EndAnim", 20) };
        rule.sea = Obj("sea");
        rule.Terr = Obj("Terr");

        Transform canvas = Obj("Canvas").transform;
        CarParkUICtrl ui = Add<CarParkUICtrl>(canvas);
        ui.gameRule = rule;
        // The rule and the UI controller each hold the other, and both links are set here.
        rule.uiCtrl = ui;
        GameObject hud = Obj("UIShow", canvas);
        Tween(hud, "UIShow", true);
        GameObject timer = Obj("HideTime", hud.transform);
        UITween hideTime = Tween(timer, "HideTime");
        hideTime.showStartScale = Vector3.one;
        // These two settings run this tween's show from full scale down to zero.
        hideTime.showTargetScale = Vector3.zero;
        ui.gameTimeText = Label(timer.transform, "gameTimeText");
        ui.bestTime = Label(timer.transform, "bestTime");
        for (int i = 1; i <= 3; i++)
        {
            // Makes BestStar1 to BestStar3 under the timer, each with a hidden tween of its own
            // name.
            Tween(Obj("BestStar" + i, timer.transform), "BestStar" + i);
        }
        Coins coins = Add<Coins>(hud.transform);
        coins.text = coins.gameObject.AddComponent<Text>();
        GameObject busInfo = Obj("BusInfoShow", hud.transform);
        Tween(busInfo, "BusInfoShow", true);
        MiniMap map = Add<MiniMap>(busInfo.transform);
        // Adding a RectTransform to the new object turns its Transform into a RectTransform, which
        // is the type mapContent needs.
        map.mapContent = Obj("mapContent", map).AddComponent<RectTransform>();
        CarControlUI controls = Add<CarControlUI>(hud.transform);
        controls.gameObject.AddComponent<DpadAxis>();
        // The name count names the three layout objects layouts, layouts2 and layouts3.
        controls.layouts = new[] { Obj("layouts", controls), Obj("layouts", controls), Obj("layouts", controls) };
        ui.infoText = Label(canvas, "infoText");
        Tween(ui.infoText.gameObject, "ShowInfo");

        ui.pause = HiddenPanel(canvas, "pause", "Pause");
        CtrlChoose choose = Add<CtrlChoose>(ui.pause.transform);
        // In the same way, the three choices are named yess, yess2 and yess3.
        choose.yess = new[] { Obj("yess", choose), Obj("yess", choose), Obj("yess", choose) };

        ui.win = HiddenPanel(canvas, "win", "win");
        for (int i = 1; i <= 3; i++)
        {
            Tween(Obj("Star" + i, ui.win.transform), "Star" + i);
        }
        GameObject over = Obj("winOver", ui.win.transform);
        Tween(over, "winOver");
        ui.starBonue = Label(over.transform, "starBonue");
        ui.starInfo = Label(over.transform, "starInfo");
        ui.timeBonus = Label(over.transform, "timeBonus");
        ui.timeInfo = Label(over.transform, "timeInfo");
        GameObject checkPoint = Obj("checkPoint", over.transform);
        ui.checkPointBonus = Label(checkPoint.transform, "checkPointBonus");
        ui.checkPointInfo = Label(checkPoint.transform, "checkPointInfo");
        // totalBonus starts at 0 and carries a TextChangeAnimation; the other bonus labels have
        // neither.
        ui.totalBonus = Label(over.transform, "totalBonus", "0");
        ui.totalBonus.gameObject.AddComponent<TextChangeAnimation>();
        ui.ChangeImage = Add<Image>(over.transform, "ChangeImage");
        ui.ChangeImage2 = Add<Image>(over.transform, "ChangeImage2");
        ui.ChangeImage3 = Add<Image>(over.transform, "ChangeImage3");
        ui.Csprite1 = Resources.Load<Sprite>("UI/TreasureBonus");
        ui.Csprite2 = Resources.Load<Sprite>("UI/OilBonus");
        // The three sprites are loaded from Resources at build time; a path that isn't found
        // leaves its field null.
        ui.Csprite3 = Resources.Load<Sprite>("UI/TotalBonus");
        // HideUI lists only the checkPoint group with its two labels.
        ui.HideUI = new[] { checkPoint };
        Tween(Obj("win_Button", ui.win.transform), "win_Button");
        Tween(Obj("WinMode", ui.win.transform), "WinMode");
        ui.UnLockModehintText = Label(ui.win.transform, "UnLockModehintText", "New mode unlocked: the treasure hunt!").gameObject;
        // The unlock hint keeps its text but starts inactive, and the field holds its GameObject,
        // not the Text.
        ui.UnLockModehintText.SetActive(false);

        ui.fail = HiddenPanel(canvas, "fail", "Fail");
        ui.OverInfo = Label(ui.fail.transform, "OverInfo");
        RewardWatchAdButton skip = Add<RewardWatchAdButton>(ui.fail.transform);
        skip.adStateAvailableText = Label(skip, "adStateAvailableText", "Watch a video to skip this level");
        skip.adStateNoAvailableText = Label(skip, "adStateNoAvailableText", "No video to watch now");
        skip.adStateImage = Add<Image>(skip, "adStateImage");
        // WatchADsToSkipLevel sits on the same object as the button and is handed that button
        // directly.
        skip.gameObject.AddComponent<WatchADsToSkipLevel>().watchADToSkipLevel = skip;

        ui.blackmask = Obj("blackmask", canvas);
        rule.blackobj = Obj("blackobj", canvas);
        rule.blackbg = Obj("blackbg", canvas);
        rule.blackanim = Tween(rule.blackbg, "blackanim");
        // blackbg carries the blackanim tween and starts inactive, while blackmask and blackobj
        // stay active.
        rule.blackbg.SetActive(false);
        Add<TeachingSystem>(canvas);
        Obj("FWindow", canvas);
        Add<MissionArrow>(null);
        TreasureManage manage = Add<TreasureManage>(null);
        manage.gameObject.AddComponent<SphereCollider>();
        // TreasureParts is a partial method, so this call does something only if some part of Host
        // gives it a body; it is passed the manager and canvas built here.
        TreasureParts(manage, canvas);
    }

    static SmoothFollowData FollowPreset(string name, float distance, float height, float angle = 0)
    {
        return new SmoothFollowData { name = name, distance = distance, height = height, angle = angle };
    }

    // A start or end shot around the bus: from far above at that side down to behind it.
    static LPCameraTween CameraShot(Component parent, string name, float side)
    {
        LPCameraTween shot = Add<LPCameraTween>(parent, name);
        // Each shot gets its own camera, added disabled.
        shot.gameObject.AddComponent<Camera>().enabled = false;
        // The two points are made under parent, not under the shot, so their positions are local
        // to cameraCol. Three shots there give startPoint, startPoint2 and startPoint3.
        shot.startPoint = Obj("startPoint", parent).transform;
        shot.startPoint.localPosition = new Vector3(side, 30, 30);
        shot.endPoint = Obj("endPoint", parent).transform;
        shot.endPoint.localPosition = new Vector3(0, 5, -10);
        return shot;
    }

    // A hidden panel with its tween.
    static GameObject HiddenPanel(Component parent, string name, string tween)
    {
        GameObject panel = Obj(name, parent);
        Tween(panel, tween);
        // Hidden in two ways, by its tween's shown flag and by SetActive(false); FrontPanel's
        // panels stay active.
        panel.SetActive(false);
        return panel;
    }

    static GameObject Placed(string name, Component parent, float x, float z)
    {
        GameObject go = Obj(name, parent);
        // Height is always 0, and x and z are local to parent.
        go.transform.localPosition = new Vector3(x, 0, z);
        return go;
    }

    // Level n: a road north from the start, 2 to 4 checkpoints, the end piece with its parking bay,
    // the off-road zone; levels 1, 4, 7, 10 and 13 have a bus stop (7 two) whose final point opens
    // after the last stop, before the road's last checkpoint.
    static GameObject LevelPrefab(int n)
    {
        CheckPointManage level = Add<CheckPointManage>(null, "Level" + n);
        Placed("CarStartPoint", level, 0, -20);
        Placed("Map", level, 0, 0).AddComponent<Map>();
        // Gives 2 to 4 checkpoints: n = 1 gives 3, n = 2 gives 4 and n = 3 gives 2, repeating
        // every three levels.
        int count = 2 + n % 3;
        // The end lies 40 past the last checkpoint. With 3 checkpoints they stand at z 60, 120 and
        // 180, and the end at 220.
        GameObject end = Placed("End", level, 0, 60 * count + 40);
        end.AddComponent<Map>();
        Placed("CarParkPos", end.transform, 0, 0);
        Placed("ParkCube", end.transform, 0, 0).AddComponent<BoxCollider>();
        for (int i = 1; i <= count; i++)
        {
            // x cycles through -8, 0 and 8. For n = 1, i = 1 gives (2 % 3) * 8 - 8 = 8, i = 2
            // gives -8 and i = 3 gives 0. The nodes are named CheckPointNode, CheckPointNode2 and
            // so on.
            CheckPointNode node = Placed("CheckPointNode", level, (n + i) % 3 * 8 - 8, 60 * i).AddComponent<CheckPointNode>();
            node.gameObject.AddComponent<BoxCollider>();
            node.effects = new[] { Add<ParticleSystem>(node, "effects") };
            node.Finisheffects = new[] { Add<ParticleSystem>(node, "Finisheffects") };
            node.Flag = Obj("Flag", node);
            node.FinishFlag = Obj("FinishFlag", node);
            // Flag starts shown and FinishFlag starts hidden.
            node.FinishFlag.SetActive(false);
        }
        Add<OutSideTrigger>(level).gameObject.AddComponent<BoxCollider>();
        if (n % 3 == 1)
        {
            // Every level with a stop has n % 3 == 1 and so 3 checkpoints; the stop at z 90 lies
            // between the first two, 6 to the side.
            BusStop<MissionNode>(level, 90);
            if (n == 7)
            {
                // Level 7's second stop, at z 100, is a PlayAnimationNode, which the BusStop
                // constraint requires to derive from MissionNode.
                BusStop<PlayAnimationNode>(level, 100);
            }
            // With 3 checkpoints this is z 160, between the checkpoints at 120 and 180, and it
            // starts inactive.
            GameObject final = Placed("FinishScript", level, 0, 60 * count - 20);
            final.AddComponent<FinishScript>();
            final.AddComponent<BoxCollider>();
            final.SetActive(false);
        }
        // Passed the level and its number; the same partial-method rule as TreasureParts applies.
        LevelParts(level.gameObject, n);
        return level.gameObject;
    }

    // A bus stop beside the road with a boy and a girl waiting, who walk to the bus door.
    static void BusStop<T>(CheckPointManage level, float z) where T : MissionNode
    {
        T stop = Placed(typeof(T).Name, level, 6, z).AddComponent<T>();
        stop.tag = "MissionPoint";
        stop.gameObject.AddComponent<BoxCollider>();
        // The walk points are local to the stop, at x -3 and -5. In level 7 the second stop's
        // points become walkPoints3 and walkPoints4.
        stop.walkPoints = new[] { Placed("walkPoints", stop, -3, 0).transform, Placed("walkPoints", stop, -5, 0).transform };
        for (int i = 0; i < 2; i++)
        {
            DancePeople p = Placed("DancePeople", stop, 0, i * 2 - 1).AddComponent<DancePeople>();
            p.gameObject.AddComponent<Animator>();
            p.audiosource = p.gameObject.AddComponent<AudioSource>();
            // i = 0 places the boy at z -1 and i = 1 places the girl at z 1, and both start
            // waiting.
            p.isBoy = i == 0;
            p.isWait = true;
            p.danceArray = new[] { "Dance1", "Dance2" };
            p.helloAudio_boy = VoiceClips("hello_boy");
            p.helloAudio_girl = VoiceClips("hello_girl");
            p.TaxiAudio_boy = VoiceClips("taxi_boy");
            p.TaxiAudio_girl = VoiceClips("taxi_girl");
            p.bayAudio_boy = VoiceClips("bye_boy");
            // Each person gets both the boy's and the girl's clip pairs.
            p.bayAudio_girl = VoiceClips("bye_girl");
        }
    }

    static AudioClip[] VoiceClips(string name)
    {
        // Makes two empty clips named after the key, for example hello_boy1 and hello_boy2.
        return new[] { new AudioClip { name = name + "1" }, new AudioClip { name = name + "2" } };
    }

    // The bus of that car, driveable: what CarParkGameRule, PartyBus and the cameras read.
    static GameObject BusPrefab(string key)
    {
        GameObject bus = Obj(key);
        // The root takes the car's key as its name, plus the Player tag.
        bus.tag = "Player";
        bus.AddComponent<RCCCarControllerV2>();
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<BoxCollider>();
        PartyBus party = bus.AddComponent<PartyBus>();
        party.CarName = key;
        party.body = new Material(Shader.Find("Standard")) { name = key + "_body" };
        // The materials are named after the key, such as <key>_body, unlike the show models' plain
        // body and wheel.
        party.wheel = new Material(Shader.Find("Standard")) { name = key + "_wheel" };
        BusObjects parts = bus.AddComponent<BusObjects>();
        parts.firstcamer = Add<Camera>(bus.transform, "firstcamer");
        // The inside view starts off: firstcamer is disabled and insideBusObject is inactive,
        // while outsideBusObject stays active.
        parts.firstcamer.enabled = false;
        parts.insideBusObject = Obj("insideBusObject", bus.transform);
        parts.insideBusObject.SetActive(false);
        parts.outsideBusObject = Obj("outsideBusObject", bus.transform);
        OverrideLanvozaCamera view = bus.AddComponent<OverrideLanvozaCamera>();
        view.cameraName = "Camera3";
        // This bus's Camera3 preset is 11 back and 5 up, one farther back than the scene's Camera3
        // at 10.
        view.cameraData = FollowPreset("Camera3", 11, 5);
        bus.AddComponent<MiniMapPoint>();
        bus.AddComponent<CarMachineCtrl>();
        Add<UseCarBackCameraTrigger>(bus.transform).gameObject.AddComponent<BoxCollider>();
        // GoUpTriger's car is the bus root that the component sits on.
        bus.AddComponent<GoUpTriger>().car = bus;
        // BusParts gets the finished bus; the same partial-method rule as TreasureParts applies.
        BusParts(bus);
        return bus;
    }

    // A tip that holds the game until it is tapped.
    static GameObject TipPrefab(string name, string text)
    {
        TeachCompment tip = Add<TeachCompment>(null, name);
        tip.gameObject.AddComponent<RectTransform>();
        // The words live in a child Text named Text.
        Label(tip, "Text", text);
        return tip.gameObject;
    }

    // The pooled hint: frames, icon and a number counting up, shown and faded by its tweens.
    static GameObject EffectHintPrefab()
    {
        EffectHint hint = Add<EffectHint>(null, "EffectHintSystem");
        hint.hintT = hint.gameObject.AddComponent<RectTransform>();
        hint.isgnoreTimeScale = true;
        Tween(hint.gameObject, "EffectHintSystem");
        List<EffectInfo> effects = new List<EffectInfo>();
        foreach (string e in new[] { "Coin", "Treasure", "Oil", "Detector", "Lost", "Range", "Full" })
        {
            // Makes seven entries in the order listed, each with the path Effect/<name>_, num 8
            // and speed 0.05; Coin's path, for example, is Effect/Coin_.
            effects.Add(new EffectInfo { path = "Effect/" + e + "_", num = 8, speed = 0.05f });
        }
        hint.PrefabEffect = effects.ToArray();
        hint.effectImage = Add<Image>(hint, "effectImage");
        hint.hintIcon = Add<Image>(hint, "hintIcon");
        hint.CoinSprite = Resources.Load<Sprite>("Icon/Coin");
        hint.TreasureSprite = Resources.Load<Sprite>("Icon/Treasure");
        // Only Coin, Treasure, Oil and Detector get icon sprites; Lost, Range and Full have
        // effects but no icon field here.
        hint.OilSpirte = Resources.Load<Sprite>("Icon/Oil");
        hint.DetectorSprite = Resources.Load<Sprite>("Icon/Detector");
        hint.Textanim = Tween(Obj("Textanim", hint), "Textanim");
        hint.infoText = Label(hint.Textanim, "infoText");
        // The number label is a child of Textanim's object, and its TextChangeAnimation sits on
        // the label itself.
        hint.infoText.gameObject.AddComponent<TextChangeAnimation>();
        return hint.gameObject;
    }

    // A ripple on the minimap: the first tween grows it, the second fades its colour out.
    static GameObject MapRipplePrefab()
    {
        MapRipple ripple = Add<MapRipple>(null);
        ripple.image = ripple.gameObject.AddComponent<Image>();
        ripple.rect = ripple.image.rectTransform;
        // Both tweens share the name MapRipple and a showTime of 1.5; the first keeps its other
        // defaults.
        Tween(ripple.gameObject, "MapRipple").showTime = 1.5f;
        UITween fade = Tween(ripple.gameObject, "MapRipple");
        fade.showTime = 1.5f;
        fade.useScale = false;
        fade.useColor = true;
        fade.targetGraphic = ripple.image;
        // The fade switches scale off, drives the image's colour instead and ends at white with
        // alpha 0.
        fade.showTargetColor = new Color(1, 1, 1, 0);
        return ripple.gameObject;
    }
}
