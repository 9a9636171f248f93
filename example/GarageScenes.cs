// The Garage scene and the prefabs it loads: the daily bonus and level windows, the garage tip and
// each car's show model.
using System.Text.Json;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// The local helpers below are used only by the Garage builder, and they take their names from
    /// that build's name count.
    /// </summary>
    static partial void GarageScenes()
    {
        // A panel with the tween of its name; hidden until the Garage shows it.
        Transform Panel(Component parent, string tween)
        {
            GameObject go = Obj(tween, parent);
            Tween(go, tween);
            // Returns the transform, where FrontPanel returns the GameObject; its tween starts
            // hidden because Tween defaults shown to false.
            return go.transform;
        }

        // A button whose press calls the Garage, as the scene's onClick would.
        Button Press(Component parent, string name, UnityAction call)
        {
            Button b = Add<Button>(parent, name);
            b.onClick.AddListener(call);
            return b;
        }

        ThreeStateButton Tab(Component parent, string name)
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<Image>();
            go.AddComponent<Button>();
            // The Image, Button and ThreeStateButton share one object, so each tab is a single
            // object named after its field.
            return go.AddComponent<ThreeStateButton>();
        }

        // The cell prefab of a paint or wheel list: its copies are the live cells.
        ItemBuyButton Cell(Component scroller)
        {
            ItemBuyButton c = Add<ItemBuyButton>(scroller);
            c.button = c.gameObject.AddComponent<Image>();
            c.paintColor = Add<Image>(c, "paintColor");
            c.carlock = Add<Image>(c, "carlock");
            c.needmoney = Label(c.carlock, "needmoney");
            // Deactivated so the template itself never shows. It is called for both lists in one
            // scene, so the second template is named ItemBuyButton2 and its children paintColor2,
            // carlock2 and needmoney2.
            c.gameObject.SetActive(false);
            return c;
        }

        EnhancedScroller List(Component parent, string name, bool loop)
        {
            EnhancedScroller s = Add<EnhancedScroller>(parent, name);
            // The paint and wheel lists pass true for Loop; the car list passes false.
            s.Loop = loop;
            return s;
        }

        Scene("Garage", () =>
        {
            Garage g = Add<Garage>(null);
            g.busSpace = Obj("busSpace", g).transform;
            Text coins = Label(g, "Coins");
            // The Coins script is handed the Text on its own object, the label named Coins.
            coins.gameObject.AddComponent<Coins>().text = coins;
            TopBarW bar = Add<TopBarW>(g);
            Add<Image>(bar, "CheckDailyHint").gameObject.AddComponent<CheckDailyHint>();

            g.buyCarButton = Tab(g, "buyCarButton");
            g.upgredeButton = Tab(g, "upgredeButton");
            g.paintButton = Tab(g, "paintButton");
            g.wheelButton = Tab(g, "wheelButton");
            // The listener is the only link from this button to the Garage. Button's
            // OnPointerClick takes a PointerEventData, which Host.Click builds, so a click on that
            // method of PlayButton reaches g.Play.
            Press(g, "PlayButton", g.Play);

            Transform buy = Panel(g, "BuyCarBanner");
            g.buyCarScroller = List(buy, "buyCarScroller", false);
            g.CarControl = g.buyCarScroller.gameObject.AddComponent<BuyCarControl>();
            g.CarControl.cellPrefab = Add<EnhancedScrollerCellView>(g.buyCarScroller);
            // The cell template is a hidden child named EnhancedScrollerCellView, while
            // BuyCarControl sits on the scroller object itself.
            g.CarControl.cellPrefab.gameObject.SetActive(false);
            g.speedLevel2 = Add<Slider>(buy, "speedLevel2");
            g.speedMaxLevel2 = Add<Slider>(buy, "speedMaxLevel2");
            g.handlLevel2 = Add<Slider>(buy, "handlLevel2");
            // The buy banner's speed and handling sliders end in 2 and the upgrade banner's have
            // plain names, so both sets live in one scene without numbering.
            g.handlMaxLevel2 = Add<Slider>(buy, "handlMaxLevel2");
            Transform locked = Panel(buy, "CarLock");
            g.cashBuyCarButton = Press(locked, "cashBuyCarButton", g.BuyCar);
            g.carNeedMoney = Label(g.cashBuyCarButton, "carNeedMoney");
            g.realMoneyBuyCarButton = Press(locked, "realMoneyBuyCarButton", g.OnRealMoneyBuy);
            g.CarNeedRealMoneyText = Label(g.realMoneyBuyCarButton, "CarNeedRealMoneyText");
            g.claimCarButton = Press(locked, "claimCarButton", g.OnGiftCarClaim);
            // OnlyMoney is built, but no field holds it; only its tween and its place under
            // CarLock reach it.
            Panel(locked, "OnlyMoney");

            Transform up = Panel(g, "UpgardeBanner");
            g.speedLevel = Add<Slider>(up, "speedLevel");
            g.speedMaxLevel = Add<Slider>(up, "speedMaxLevel");
            g.handlLevel = Add<Slider>(up, "handlLevel");
            g.handlMaxLevel = Add<Slider>(up, "handlMaxLevel");
            Transform upgrade = Panel(up, "UpgradeButton");
            // The Button goes on the UpgradeButton panel itself rather than on a child, as Press
            // would make it, so the price label upDateNeedMoney is that button's child.
            upgrade.gameObject.AddComponent<Button>().onClick.AddListener(g.OnClickUpdate);
            g.upDateNeedMoney = Label(upgrade, "upDateNeedMoney");
            Press(up, "FullUpdateButton", g.OnFullUpdate);

            g.paintScroller = List(Panel(g, "PaintBanner"), "paintScroller", true);
            g.paintItemControl = g.paintScroller.gameObject.AddComponent<PaintItemControl>();
            g.paintItemControl.cellPrefab = Cell(g.paintScroller);
            g.wheelScroller = List(Panel(g, "WheelBanner"), "wheelScroller", true);
            g.wheelControl = g.wheelScroller.gameObject.AddComponent<WheelItemControl>();
            g.wheelControl.cellPrefab = Cell(g.wheelScroller);
        });

        Prefab("Window/DailyBonusWindow", () =>
        {
            GameObject w = Obj("DailyBonusWindow");
            w.AddComponent<GameWindowInterface>();
            Add<DailyBonusCtrl>(w.transform);
            // The window script sits on the root named DailyBonusWindow, and DailyBonusCtrl is a
            // child object named after its class.
            return w;
        });

        // The level list: an icon for each of the 13 levels, set by LevelAndScenePanelControl.
        Prefab("Window/LevelWindow", () =>
        {
            GameObject w = Obj("LevelWindow");
            w.AddComponent<GameWindowInterface>();
            for (int i = 0; i < 13; i++)
            {
                LevelIcon icon = Add<LevelIcon>(w.transform);
                icon.levelText = Label(icon, "levelText");
                icon.lockimage = Add<Image>(icon, "lockimage");
                icon.star = Add<Image>(icon, "star");
                // The name count runs across the whole prefab, not per icon. The icons are named
                // LevelIcon through LevelIcon13, the first icon's stars are stars, stars2 and
                // stars3, and the second icon's are stars4 to stars6.
                icon.stars = new[] { Add<Image>(icon.star, "stars"), Add<Image>(icon.star, "stars"), Add<Image>(icon.star, "stars") };
            }
            return w;
        });

        // The tip's words are art no script sets.
        Prefab("Garege_Tip1", () => Label(null, "Garege_Tip1").gameObject);

        // A display model for each car of the game data, painted from its saved paint and wheel.
        foreach (JsonProperty car in JsonDocument.Parse(Resources.Load<TextAsset>("gde_data").text).RootElement.EnumerateObject())
        {
            // Only cars whose data has a toshow entry get a ShowBus prefab, registered under that
            // entry's string.
            if (car.Value.TryGetProperty("toshow", out JsonElement show))
            {
                Prefab("ShowBus/" + show.GetString(), () =>
                {
                    // car and show are foreach variables, so each lambda keeps its own car. The
                    // materials get the plain names body and wheel, not the key-prefixed names
                    // BusPrefab uses.
                    PartyBus bus = Add<PartyBus>(null, show.GetString());
                    bus.CarName = car.Name;
                    bus.body = new Material(Shader.Find("Standard")) { name = "body" };
                    bus.wheel = new Material(Shader.Find("Standard")) { name = "wheel" };
                    return bus.gameObject;
                });
            }
        }
    }
}
