// The small parts that the levels and buses carry: each level's map pieces on the minimap and its
// props (a colour door behind a gate, loose boxes, a winter storm's flashes and snow), each bus's
// dents and sparks and its dashboard (two-state buttons, the gear images, a normal-mode button and
// the dashboard's orthographic camera).
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Fits out one level by its index: every Map piece under it gets a minimap piece, indexes 2,
    /// 5, 8 and every third one after get the door, gate and boxes, and indexes from 12 up get the
    /// storm. Index 14 passes both tests and gets both sets.
    /// </summary>
    static partial void LevelParts(GameObject level, int index)
    {
        // Passing true also finds Map pieces on inactive objects, so hidden pieces get their
        // minimap part too.
        foreach (Map piece in level.GetComponentsInChildren<Map>(true))
        {
            MiniMapKuai kuai = piece.gameObject.AddComponent<MiniMapKuai>();
            // The sprite is found by the piece's object name, so a piece named X needs a sprite at
            // MiniMap/X; Resources.Load gives null when there is none.
            kuai.mapSprite = Resources.Load<Sprite>("MiniMap/" + piece.name);
        }
        Transform t = level.transform;
        if (index % 3 == 2)
        {
            ColorDoor door = Add<ColorDoor>(t);
            door.transform.localPosition = new Vector3(0, 0, 30);
            door.gameObject.AddComponent<MeshRenderer>();
            ChangeTag gate = Add<ChangeTag>(t);
            // The gate stands at local z 20, ten units before the door at z 30, and is handed the
            // door's transform and the tag Finish.
            gate.transform.localPosition = new Vector3(0, 0, 20);
            gate.gameObject.AddComponent<BoxCollider>();
            gate.changeOBJ = door.transform;
            gate.changeTag = "Finish";
            for (int i = 0; i < 3; i++)
            {
                ColliderRigi box = Add<ColliderRigi>(t);
                // Three boxes are stacked at x 6 beside the gate, at heights 0, 1 and 2, and each
                // has its own Rigidbody and BoxCollider.
                box.transform.localPosition = new Vector3(6, i, 20);
                box.gameObject.AddComponent<Rigidbody>();
                box.gameObject.AddComponent<BoxCollider>();
            }
        }
        if (index > 11)
        {
            CameraFlashEffect flash = Add<CameraFlashEffect>(t);
            flash.min = 2;
            flash.max = 4;
            // Obj is called once per element, so the array holds three separate results.
            flash.effects = new[] { Obj("effects", flash).transform, Obj("effects", flash).transform, Obj("effects", flash).transform };
            Snow snow = Add<Snow>(t);
            snow.Blizzard = Obj("Blizzard", snow);
            snow.FastSnow = Obj("FastSnow", snow);
            snow.FluffySnow = Obj("FluffySnow", snow);
        }
    }

    static partial void BusParts(GameObject bus)
    {
        CarShakeSpark shake = bus.AddComponent<CarShakeSpark>();
        shake.isDeformable = true;
        // The spark is made with a null parent rather than under the bus, and only its GameObject
        // is handed to the shake component.
        ParticleSystem spark = Add<ParticleSystem>(null, "contactSparkle");
        spark.duration = 0.5f;
        shake.contactSparkle = spark.gameObject;
        // One panel sits in front of the bus and one behind it, at local z 3 and -3.
        shake.deformableMeshFilters = new[] { Body(bus, 3), Body(bus, -3) };

        TruckUi dash = Add<TruckUi>(bus.transform);
        dash.engineButton = TwoState(dash, "engineButton", true);
        dash.twoFlashButton = TwoState(dash, "twoFlashButton", false);
        // This needs the engineButton that TwoState made two lines up.
        dash.engineButton.image = Add<Image>(dash.engineButton, "image");
        foreach (string gear in new[] { "D", "N", "R" })
        {
            GameObject go = Obj("ChangeImage", dash);
            go.AddComponent<Image>();
            Tween(go, "Gear");
            ChangeImage image = go.AddComponent<ChangeImage>();
            image.TypeName = "Gear";
            image.ImageName = gear;
            image.isImageChange = true;
            // For gear D this loads UI/GearD_on as the active sprite and UI/GearD as the inactive
            // one.
            image.ActivateImage = Resources.Load<Sprite>("UI/Gear" + gear + "_on");
            image.NoActivateImage = Resources.Load<Sprite>("UI/Gear" + gear);
        }
        Add<CheckModeButtonState>(dash).gameObject.AddComponent<Button>();
        Add<OrthoCameraSetter>(dash).gameObject.AddComponent<Camera>();
    }

    // A body panel of four vertices across the bus at z, painted with the bus's paint.
    static MeshFilter Body(GameObject bus, float z)
    {
        MeshFilter body = Add<MeshFilter>(bus.transform, "deformableMeshFilters");
        body.transform.localPosition = new Vector3(0, 0, z);
        Mesh mesh = new Mesh();
        // The panel is two units wide (x -1 to 1) and two high (y 0 to 2), standing on the panel's
        // origin.
        mesh.vertices = new[] { new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(-1, 2, 0), new Vector3(1, 2, 0) };
        body.sharedMesh = mesh;
        // The bus must carry a PartyBus, because GetComponent gives null otherwise and reading
        // body then throws; as a sharedMaterial, the paint is the same material object on both
        // panels.
        body.gameObject.AddComponent<MeshRenderer>().sharedMaterial = bus.GetComponent<PartyBus>().body;
        return body;
    }

    static TwoStateButton TwoState(Component parent, string name, bool isHide)
    {
        TwoStateButton button = Add<TwoStateButton>(parent, name);
        button.gameObject.AddComponent<Image>();
        button.buttonName = name;
        button.isHide = isHide;
        // Index 0 is the plain sprite and index 1 the _on one: for engineButton these are
        // UI/engineButton, then UI/engineButton_on.
        button.icons = new[] { Resources.Load<Sprite>("UI/" + name), Resources.Load<Sprite>("UI/" + name + "_on") };
        return button;
    }
}
