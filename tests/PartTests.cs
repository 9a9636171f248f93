/*
 * Exercises single gameplay parts in isolation. Each part is driven either through the scripted
 * host lines or by calling its public methods directly, and its component state is then read back.
 * Most tests enter a level from Cover first, while the mesh and paint tests start straight in the
 * ingame scene. Frames steps the engine one frame at a time for effects that change every frame,
 * such as the door colour and the storm flashes.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static FrontTests;

// Hints, effects and small parts.
public class PartTests
{
    static CarParkGameRule Rule => CarParkGameRule.single;
    static GameObject Bus => Rule.userCar.gameObject;

    /// <summary>
    /// One frame is stepped before each sample, so element i holds the value after frame i + 1.
    /// </summary>
    static T[] Frames<T>(int n, System.Func<T> sample) => Enumerable.Range(0, n).Select(f => { Engine.Frame(); return sample(); }).ToArray();

    // Level n from Cover, its start shot over.
    static void Enter(int level)
    {
        Host.Start();
        Main.Sington().GetUserData().nowlevel = level;
        Logged("click Cover OnPlayer", "wait 4.5");
    }

    [Fact]
    public void UnlockHintsQueueOnceShowInTurnTillANewScene()
    {
        Host.Start();
        // Clicking ShowHint twice queues the star hint only once, and the hint added next waits
        // its turn behind it.
        Logged("click UnlockStarShow ShowHint", "click UnlockStarShow ShowHint");
        FreeModHit.ShowHit("Second", 1);
        Text text = GameObject.Find("FreeModHit").GetComponentInChildren<Text>();
        // The star hint shows for roughly 2.9 seconds (0.2 + 2.7) before Second replaces it.
        // Second, given a duration of 1, is hidden by about 1.1 seconds later.
        Logged("wait 0.2");
        Assert.Equal("Treasure Hunts won't be unlocked until you get 36 stars", text.text);
        Logged("wait 2.7");
        Assert.Equal("Second", text.text);
        Logged("wait 1.1");
        Assert.False(text.GetComponent<UITween>().isShow);
        FreeModHit.ShowHit("Fourth");
        // Loading a new scene drops the queued Fourth, leaving info null.
        Loading.LoadScene("Cover", "Loading");
        Logged("wait 1");
        Assert.Null(GameObject.Find("FreeModHit").GetComponent<FreeModHit>().info);
    }

    [Fact]
    public void HintShowsIconFramesCountThenFadesToThePool()
    {
        Enter(1);
        // The 2000 counts up, so 0.3 seconds in the text sits strictly between 1 and 1999, while
        // the effect image has already reached frame Lost_3.
        EffectHint hint = TreasureManage.single.ShowHint(Color.yellow, HintType.Treasure, "+", 2000, true, 4);
        Assert.Same(hint.TreasureSprite, hint.hintIcon.sprite);
        Logged("wait 0.3");
        Assert.Equal("Lost_3", hint.effectImage.sprite.name);
        Assert.InRange(int.Parse(hint.infoText.text), 1, 1999);
        // A hint still showing is not handed out again; hints fade while the game is stopped too.
        EffectHint second = TreasureManage.single.ShowHint(Color.red, HintType.Coins, "-", 500, true, 4);
        Assert.NotSame(hint, second);
        // With time stopped, both hints still finish counting and fade within 3.3 seconds. They
        // then go back to CacheEffect in the order they were shown.
        Time.timeScale = 0;
        Logged("wait 3.3");
        Assert.Equal("+2000", hint.infoText.text);
        Assert.Equal(new[] { hint, second }, EffectHint.CacheEffect);

        // A new request reuses the first pooled hint. A Null type hides its icon, and the text
        // becomes the sign followed by the string.
        Assert.Same(hint, TreasureManage.single.ShowHint(Color.cyan, HintType.Null, "+", "5 Oil", false, 4));
        Assert.Equal("+5 Oil", hint.infoText.text);
        Logged("wait 0.3");
        Assert.True(hint.effectImage.enabled);

        Logged("wait 3");
        // The icon that a Null hint hid shows again when the hint is reused.
        TreasureManage.single.ShowHint(HintType.Coins, "+", 1);
        Assert.True(TreasureManage.single.ShowHint(HintType.Coins, "+", 2).hintIcon.enabled);
        Logged("wait 3");
        // With the pool emptied, five hints shown together and left to fade, only the first four
        // go back into CacheEffect. The fifth is destroyed, which Unity's overloaded == null
        // reports.
        EffectHint.CacheEffect.Clear();
        EffectHint[] hints = Enumerable.Range(0, 5).Select(i => TreasureManage.single.ShowHint(HintType.Coins, "+", i)).ToArray();
        Logged("wait 3");
        Assert.Equal(hints.Take(4), EffectHint.CacheEffect);
        Assert.True(hints[4] == null);
    }

    [Fact]
    public void HardHitsDentNearPanelsUpToTheMaximum()
    {
        Host.Start("ingame");
        MeshFilter[] panels = Bus.GetComponent<CarShakeSpark>().deformableMeshFilters;
        Vector3[] was = panels[0].mesh.vertices;
        GameObject wall = new GameObject("wall");
        // The wall sits at the world position of the first panel's vertex 0, so only that vertex
        // is near enough to dent.
        wall.transform.position = panels[0].transform.position + panels[0].transform.rotation * was[0];
        Assert.Contains("PlaySound DefaultCarImpact", Logged("touch car1(Clone) wall"));
        Assert.Single(Bus.GetComponentsInChildren<ParticleSystem>(), p => p.isPlaying);
        // A hit straight down against an upward normal leaves the mesh unchanged.
        Engine.Touch(Bus, wall, new Vector3(0, -40, 0), Vector3.up);
        Assert.Equal(was, panels[0].mesh.vertices);

        // A 20-unit hit from behind moves vertex 0 by about 0.4 and moves no other vertex. A
        // 200-unit hit then stops at the 0.5 maximum rather than growing tenfold.
        Engine.Touch(Bus, wall, new Vector3(0, 0, -20), Vector3.back);
        Vector3[] dent = panels[0].mesh.vertices;
        Assert.InRange(Vector3.Distance(was[0], dent[0]), 0.39f, 0.41f);
        Assert.Equal(was.Skip(1), dent.Skip(1));
        Engine.Touch(Bus, wall, new Vector3(0, 0, -200), Vector3.back);
        Assert.Equal(0.5f, Vector3.Distance(was[0], panels[0].mesh.vertices[0]), 3);
        Assert.False(Bus.GetComponentsInChildren<CheckModeButtonState>(true)[0].gameObject.activeSelf);
    }

    [Fact]
    public void BusWearsItsCarsPaintAndHandlingThenStrips()
    {
        Host.Start("ingame");
        PartyBus party = Bus.GetComponent<PartyBus>();
        GDECarData car = Main.Sington().GetNowCarData();
        // After choosing paint, wheel and upgrade level 3 and posting FreashPartyBusSurface, the
        // bus uses textures named after the chosen resources. Its steering becomes handl + 3 ×
        // handlAdd and its top speed speed + 3 × speedAdd.
        car.nowpaint = car.paint_list[2];
        car.nowwheel = car.wheel_list[1];
        car.nowLevel = 3;
        NotificationCenter.DefaultCenter.PostNotification(Rule, "FreashPartyBusSurface");
        Assert.EndsWith(party.body.GetTexture("_MainTex").name, car.nowpaint.resouce);
        Assert.EndsWith(party.wheel.GetTexture("_MainTex").name, car.nowwheel.resouce);
        Assert.Equal(car.handl + 3 * car.handlAdd, Rule.userCar.steerAngle);
        Assert.Equal(car.speed + 3 * car.speedAdd, Rule.userCar.maxspeed);

        // After stripping, exactly these three components remain, in this order.
        party.DestroyOtherScript();
        Assert.Equal(new[] { "Transform", "PartyBus", "GoUpTriger" }, party.GetComponents<Component>().Select(c => c.GetType().Name));
    }

    [Fact]
    public void EndShotRunsItsActionThenTrackAndCentreTheBus()
    {
        Enter(1);
        CarCameraControl cam = Rule.cameraCol;
        bool ended = false;
        // The end shot's action runs between 2.9 and 3.1 seconds after it starts. StartTrack then
        // keeps the camera at the bus's position, and MoveCarToCenter puts the bus at CarParkPos.
        cam.EndAnimation(() => ended = true, Bus.transform);
        Logged("wait 2.9");
        Assert.False(ended);
        Logged("wait 0.2");
        Assert.True(ended);
        cam.StartTrack();
        Bus.transform.position = new Vector3(3, 0, 9);
        Logged("wait 0.1");
        Assert.Equal(Bus.transform.position, cam.transform.position);
        cam.MoveCarToCenter();
        Assert.Equal(GameObject.Find("CarParkPos").transform.position, Bus.transform.position);
    }

    [Fact]
    public void PeopleSpeakByGenderWalkToEachPointThenStepOn()
    {
        Enter(1);
        // The log must hold the boy's hello, the girl's taxi line and the boy's bye in that order.
        Assert.Matches("(?s)hello_boy.*taxi_girl.*bye_boy", Logged("click DancePeople PlayHelloAudio", "click DancePeople2 PlayTaxiAudio", "click DancePeople PlayBayAudio"));
        Transform[] points = Object.FindObjectOfType<MissionNode>().walkPoints;
        DancePeople boy = GameObject.Find("DancePeople").GetComponent<DancePeople>();
        // isWait is cleared so the walk starts at once. After a second he faces the first point;
        // he reaches it by 3.5 seconds and the next by 5.5, then keeps moving at one unit per
        // second.
        boy.isWait = false;
        boy.WalkToTarget(points);
        Logged("wait 1");
        Assert.True(Vector3.Dot(boy.transform.forward, (points[0].position - boy.transform.position).normalized) > 0.99f);
        Logged("wait 2.5");
        Assert.Equal(1, boy.nowPoint);
        Logged("wait 2");
        Assert.Equal(2, boy.nowPoint);
        Vector3 at = boy.transform.position;
        Logged("wait 1");
        Assert.Equal(1, Vector3.Distance(at, boy.transform.position), 3);
    }

    [Fact]
    public void DoorLoopsGateRetagsBoxesWakeOnThePlayerAndFall()
    {
        Enter(2);
        GameObject door = GameObject.Find("ColorDoor");
        Material paint = door.GetComponent<Renderer>().material;
        Color[] loop = { Color.red * 0.5f, Color.green * 0.5f, Color.yellow * 0.5f };
        // Each frame maps to the index of the loop colour that matches within 0.1 on red plus
        // green, or to -1 while blending. Turning -1 into - lets the pattern read green, yellow,
        // red, green, yellow, with blends between, inside 60 frames.
        string seen = string.Concat(Frames(60, () => System.Array.FindIndex(loop, c => Mathf.Abs(paint.color.r - c.r) + Mathf.Abs(paint.color.g - c.g) < 0.1f)));
        Assert.Matches("1+-+2+-+0+-+1+-+2", seen.Replace("-1", "-"));

        ColliderRigi box = Object.FindObjectOfType<ColliderRigi>();
        Rigidbody body = box.GetComponent<Rigidbody>();
        // Contacts between the tag changer and the box change nothing: the door stays Untagged and
        // the box stays asleep. Only the bus's touches retag the door Finish and wake the box.
        Logged("touch ChangeTag ColliderRigi", "touch ColliderRigi ChangeTag");
        Assert.Equal("Untagged", door.tag);
        Assert.True(body.IsSleeping());
        Logged("touch ChangeTag car1(Clone)", "touch ColliderRigi car1(Clone)");
        Assert.Equal("Finish", door.tag);
        Assert.False(body.IsSleeping());
        // Below -10.5 the box is destroyed within 0.1 seconds.
        box.transform.position = new Vector3(0, -10.5f, 0);
        Logged("wait 0.1");
        Assert.True(box == null);
    }

    [Fact]
    public void StormFlashesEveryMinToMaxAndSnowShowsOne()
    {
        Enter(12);
        Transform[] effects = Object.FindObjectOfType<CameraFlashEffect>().effects;
        // Over 600 frames, never more than one effect is lit at once. Between 5 and 10 flashes
        // begin, spaced 60 to 121 frames apart.
        int[] lit = Frames(600, () => effects.Count(e => e.localScale.x > 0));
        Assert.Equal(1, lit.Max());
        int[] starts = Enumerable.Range(1, 599).Where(f => lit[f] > lit[f - 1]).ToArray();
        Assert.InRange(starts.Length, 5, 10);
        Assert.All(starts.Zip(starts.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 60, 121));

        Snow snow = Object.FindObjectOfType<Snow>();
        // The null entry pairs with the Close button. After each button, exactly its effect is
        // active, or none for Close; Where(x => x) uses Unity's bool conversion, which drops the
        // null.
        GameObject[] all = { snow.Blizzard, snow.FastSnow, snow.FluffySnow, null };
        foreach (GameObject g in all)
        {
            Host.Do("button " + (g?.name ?? "Close"));
            Assert.Equal(new[] { g }.Where(x => x), all.Where(x => x && x.activeSelf));
        }
    }

    [Fact]
    public void MapPiecesRipplesCameraPresetsAndDashboard()
    {
        Enter(1);
        MiniMapKuai end = GameObject.Find("End").GetComponent<MiniMapKuai>();
        Image piece = end.inMiniMapUI;
        // A map piece is placed at the map point of its world object and is destroyed once that
        // object is switched off.
        Assert.Equal(MiniMap.single.WorldToMap(end.transform.position), piece.rectTransform.anchoredPosition);
        end.gameObject.SetActive(false);
        Logged("wait 0.1");
        Assert.True(piece == null);

        MiniMapPoint point = Bus.GetComponent<MiniMapPoint>();
        // The ripple takes the point's size and colour, growing to scale 3 and fading to alpha 0
        // within 1.6 seconds.
        point.EffectSize = 3;
        point.EffectColor = Color.red;
        MiniMap.single.PlayRippleEffect(point);
        MapRipple ripple = Object.FindObjectOfType<MapRipple>();
        Assert.Equal(Color.red, ripple.image.color);
        Logged("wait 1.6");
        Assert.Equal(new Vector3(3, 3, 3), ripple.transform.localScale);
        Assert.Equal(0, ripple.image.color.a);

        OverrideLanvozaCamera view = Bus.GetComponent<OverrideLanvozaCamera>();
        // Camera3 keeps a distance of 11. After switching to Camera1, ReadNowCameraData copies
        // Camera1's 16 into the bus's override.
        Assert.Equal(11, Rule.followCamera.followDatas.Find(d => d.name == "Camera3").distance);
        Rule.followCamera.ChangeCameraByName("Camera1");
        view.ReadNowCameraData();
        Assert.Equal(16, view.cameraData.distance);

        TruckUi dash = Bus.GetComponentInChildren<TruckUi>();
        Logged("click engineButton ChangeToSelect", "click twoFlashButton ChangeToNormal");
        Assert.Same(dash.engineButton.icons[1], dash.engineButton.image.sprite);
        Assert.False(dash.twoFlashButton.gameObject.activeSelf);
        // ChangeImageState works on the Gear group by name, so after N and then R only the third
        // image is active.
        ChangeImage[] gears = dash.GetComponentsInChildren<ChangeImage>();
        ChangeImage.ChangeImageState("Gear", "N");
        ChangeImage.ChangeImageState("Gear", "R");
        Assert.Equal(new[] { false, false, true }, gears.Select(g => g.isActivate));
        Assert.Equal(384, dash.GetComponentInChildren<Camera>().orthographicSize);
        Assert.True(dash.GetComponentInChildren<CheckModeButtonState>().gameObject.activeSelf);
    }
}
