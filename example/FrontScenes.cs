// The front end's scenes (Cover, Help, SceneSelect, Loading) and the prefabs every area shares: the
// dialogs (InfoWindow, ExitGame), the hint layer (HintInfoManage) and the shop (Window/ShopWindow).
using LPHintInfo;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Only registers builders with the engine; each lambda runs later, when its scene loads or its
    /// prefab is made. A prefab build starts with a fresh name count, so the first object of a name
    /// in it never gets a number.
    /// </summary>
    static partial void FrontScenes()
    {
        Prefab("InfoWindow", () =>
        {
            // The root takes the name InfoWindow, not its class name, and the objects its fields
            // point to are its children. priceText sits inside buyGroup, so switching that group
            // off also hides the price.
            InfoWindowsCtrl w = Add<InfoWindowsCtrl>(null, "InfoWindow");
            w.infoText = Label(w, "infoText");
            w.yesNoGroup = Obj("yesNoGroup", w);
            w.okGroup = Obj("okGroup", w);
            w.buyGroup = Obj("buyGroup", w);
            w.priceText = Label(w.buyGroup.transform, "priceText");
            return w.gameObject;
        });
        Prefab("HintInfoManage", () =>
        {
            HintInfoManage h = Add<HintInfoManage>(null);
            h.hintText = Label(h, "hintText");
            h.blackImage = Add<Image>(h, "blackImage");
            return h.gameObject;
        });
        Prefab("ExitGame", () => Add<ExitGame>(null).gameObject);
        Prefab("Window/ShopWindow", () =>
        {
            GameWindowInterface w = Add<GameWindowInterface>(null, "ShopWindow");
            ShopWacthAd ad = Add<ShopWacthAd>(w);
            FrontPanel(ad, "WatchAd");
            FrontPanel(ad, "NoAdToWatch");
            // Each of the three panels is hidden by its tween at the start; only the Wait panel
            // carries the Text that fills ad.text.
            ad.text = FrontPanel(ad, "Wait").AddComponent<Text>();
            Coins coins = Add<Coins>(w);
            coins.text = coins.gameObject.AddComponent<Text>();
            return w.gameObject;
        });

        Scene("Cover", () =>
        {
            Cover c = Add<Cover>(null);
            Tween(c.gameObject, "Cover");
            c.EnterScene = "ingame";
            c.BuyKey = "unlock_treasure_hunt";
            Transform setting = FrontPanel(c, "Setting").transform;
            c.music = Add<Toggle>(setting, "music");
            c.sound = Add<Toggle>(setting, "sound");
            c.music.onValueChanged.AddListener(c.OnMusic);
            c.sound.onValueChanged.AddListener(c.OnSound);
            EasySetting easy = Add<EasySetting>(setting);
            easy.musicOff = Add<Image>(easy, "musicOff");
            easy.soundOff = Add<Image>(easy, "soundOff");
            c.UnlockWindow = FrontPanel(c, "UnlockWindow");
            c.UnlockWindow.SetActive(false);
            // The star counts on the treasure button and in the unlock window.
            c.nowStars = new[] { Label(c, "nowStars"), Label(c.UnlockWindow.transform, "nowStars") };
            // Both labels of a pair share a name within this scene, so Obj numbers the second one.
            // The treasure button's labels keep the names nowStars and needStars, and the unlock
            // window's become nowStars2 and needStars2.
            c.needStars = new[] { Label(c, "needStars"), Label(c.UnlockWindow.transform, "needStars") };
            UnlockStarShow stars = Add<UnlockStarShow>(c);
            // This is the only tween here that passes shown true, so the star bar starts visible
            // while the panels start hidden.
            Tween(stars.gameObject, "UnlockStarShow", true);
            stars.scheduleImage = Add<Image>(stars, "scheduleImage");
            stars.mask = Add<RectTransform>(stars, "mask");
            stars.minMaskPos = new Vector2(-300, 0);
            stars.nowNum = Label(stars, "nowNum");
            stars.needNum = Label(stars, "needNum");
            stars.ShowHintInfo = Label(stars, "ShowHintInfo");
            FreeModHit hit = Add<FreeModHit>(c);
            Tween(Label(hit, "showtext").gameObject, "FreeModHit");
            Add<ConsoleStart>(c);
            Add<MoreGameButton>(c);
            // The second button of this class is named MoreGameButton2, and it is the one with
            // showPublisherPage set.
            Add<MoreGameButton>(c).showPublisherPage = true;
            Add<FaceBookButton>(c);
        });
        Scene("Help", () =>
        {
            GameObject help = Obj("HelpCtrl");
            Tween(help, "Help");
            // The root is made with Obj and named HelpCtrl by hand, the same name Add would have
            // given it.
            help.AddComponent<HelpCtrl>();
        });
        // An empty builder: loading SceneSelect builds no objects.
        Scene("SceneSelect", () => { });
        Scene("Loading", () => Add<Loading>(null));
    }

    /// <summary>A panel named after its UITween, hidden at the start.</summary>
    static GameObject FrontPanel(Component parent, string tweenName)
    {
        // The tween's shown flag defaults to false, and a second panel with the same name in one
        // build gets a number, for example Setting2.
        GameObject go = Obj(tweenName, parent);
        Tween(go, tweenName);
        return go;
    }
}
