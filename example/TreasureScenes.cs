// The treasure hunt: its map (Level/LevelMode, the gas stations), the chest and the tutorial tips
// (prefabs of their own), and what the ingame scene's TreasureManage and TeachingSystem read in it.
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Registers the treasure hunt's prefabs by Resources path, each with a builder: the map, the
    /// chest and one per tip; TreasureParts and LoadTip later load them by these same paths.
    /// </summary>
    static partial void TreasureScenes()
    {
        Prefab("Level/LevelMode", () =>
        {
            GameObject map = Obj("LevelMode");
            Add<MiniMapKuai>(map.transform).size = 800;
            // Three gas stations at fixed world positions (position, not localPosition), each with
            // a BoxCollider and a CheckPosition eight units along its own local z.
            foreach (Vector3 at in new[] { new Vector3(0, 0, 0), new Vector3(150, 0, 100), new Vector3(-120, 0, -160) })
            {
                GasStationScript gas = Add<GasStationScript>(map.transform);
                gas.transform.position = at;
                gas.gameObject.AddComponent<BoxCollider>();
                gas.CheckPosition = Obj("CheckPosition", gas).transform;
                gas.CheckPosition.localPosition = new Vector3(0, 0, 8);
            }
            return map;
        });
        Prefab("Treasure/Chest", () =>
        {
            // Treasure/Chest is the path TreasureParts loads as the manage's only chest type; the
            // chest is tagged Treasure and its minimap point starts hidden.
            TreasureNode chest = Add<TreasureNode>(null, "Chest");
            chest.tag = "Treasure";
            chest.gameObject.AddComponent<BoxCollider>();
            chest.minmap = chest.gameObject.AddComponent<MiniMapPoint>();
            chest.minmap.showOnStart = false;
            // Reaching the chest hides its model (bxAnimation's grandparent); the chest goes 1.5 s later.
            chest.bxAnimation = Tween(Obj("bxAnimation", Obj("Box", Obj("Model", chest).transform).transform), "bxAnimation");
            // Each effect array holds exactly one particle system of that name.
            chest.StartEffects = new[] { Add<ParticleSystem>(chest, "StartEffects") };
            chest.effects = new[] { Add<ParticleSystem>(chest, "effects") };
            chest.backeffects = new[] { Add<ParticleSystem>(chest, "backeffects") };
            chest.deffect = Add<DetectEffect>(chest, "deffect");
            chest.deffect.gameObject.AddComponent<MeshRenderer>();
            chest.deffect.mate = new Material(Shader.Find("Particles/Additive"));
            return chest.gameObject;
        });
        // Each tip is a pair: the name, which gives the path Teach/name that LoadTip reads, and
        // the text, both handed to TipPrefab.
        string[][] tips =
        {
            new[] { "Teach1", "Drive around the map to find the treasure chests." },
            new[] { "Teach2", "Tap the scanner: the lines light up towards chests in range." },
            new[] { "Teach3", "Driving burns fuel. Refuel at a gas station." },
            new[] { "OilTeach", "Fuel is running low! Find a gas station." },
            new[] { "AddOilTeach", "Chests hold money, fuel or a wider scanner." },
        };
        foreach (string[] tip in tips)
        {
            // Each foreach pass in C# has its own tip variable, so every builder keeps its own
            // pair even if it runs after the loop ends.
            Prefab("Teach/" + tip[0], () => TipPrefab(tip[0], tip[1]));
        }
    }

    static TeachCompment LoadTip(string name)
    {
        // Resources.Load gives null when nothing is at Teach/name, and GetComponent on that null
        // then throws, so every name passed here must be one of the tips registered above.
        return Resources.Load<GameObject>("Teach/" + name).GetComponent<TeachCompment>();
    }

    static partial void TreasureParts(TreasureManage manage, Transform canvas)
    {
        manage.treasureOBJ = new[] { Resources.Load<GameObject>("Treasure/Chest") };
        manage.mapLimit = new Vector2(400, 400);
        // Only bit 8 is set (value 256), so the mask holds layer 8 alone.
        manage.layer = new LayerMask { value = 1 << 8 };
        // GameObject.Find gives null when no active object is named Terr, so the scene needs one;
        // the terrain then gets a new, empty TerrainData.
        manage.nowTerrain = GameObject.Find("Terr").AddComponent<Terrain>();
        manage.nowTerrain.terrainData = new TerrainData();
        manage.detectorColor = Color.green;
        manage.minRippleSize = 1;
        manage.maxRippleSize = 2;

        manage.detect = Add<DetectEffect>(manage);
        manage.detect.gameObject.AddComponent<MeshRenderer>();
        manage.detect.mate = new Material(Shader.Find("Particles/Additive"));
        // _TintColor is the additive particle shader's tint, so this effect draws cyan, while
        // detectorColor above is set to green.
        manage.detect.mate.SetColor("_TintColor", Color.cyan);

        DetectLineEffect lines = Add<DetectLineEffect>(canvas);
        lines.upLine = Line(lines, "upLine");
        lines.downLine = Line(lines, "downLine");
        lines.leftLine = Line(lines, "leftLine");
        lines.rightLine = Line(lines, "rightLine");
        // The four lines live under the canvas rather than under the manage, which reaches them
        // through detecteffect2.
        manage.detecteffect2 = lines;
        manage.RewardShowText = Label(canvas, "RewardShowText", "0").gameObject.AddComponent<TextChangeAnimation>();
        manage.oilProgressBar = Add<Image>(canvas, "oilProgressBar");
        // The paid reset: a button whose click sends BuyReset to the manage, as a scene's SendMessage listener.
        Add<Button>(canvas, "BuyReset").onClick.AddListener(() => manage.SendMessage("BuyReset", null));

        // FindObjectOfType gives null when the scene has no TeachingSystem, and the next line
        // would then throw.
        TeachingSystem teach = Object.FindObjectOfType<TeachingSystem>();
        teach.teachs = new[] { LoadTip("Teach1").gameObject, LoadTip("Teach2").gameObject, LoadTip("Teach3").gameObject };
        // There is one time per tip, in the order of teachs: Teach1 gets 1, and Teach2 and Teach3
        // get 2.
        teach.appearTime = new float[] { 1, 2, 2 };
        teach.OilTeach = LoadTip("OilTeach");
        teach.AddOilTeach = LoadTip("AddOilTeach");
    }

    /// <summary>One of the scanner's four lines: an image whose alpha tweens to the strength given.</summary>
    static DetectLine Line(Component parent, string name)
    {
        Image image = Add<Image>(parent, name);
        UITween tween = Tween(image.gameObject, "DetectLine");
        // The tween drives the image's colour and leaves its scale alone; the DetectLine returned
        // carries only this tween.
        tween.useScale = false;
        tween.useColor = true;
        tween.targetGraphic = image;
        return new DetectLine { anim = tween };
    }
}
