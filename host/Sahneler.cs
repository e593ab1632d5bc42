/*
 * Fills Engine.buildList with one builder per scene and defines the menu and ads builders. Each
 * builder creates the scene's objects through Kur, fills component fields the way the inspector
 * would, and wires buttons to handlers. Tus and Panel name a button after the handler method it
 * calls, so a click command naming the button reaches that method. Many objects start inactive and
 * cannot be found by name until something activates them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SelneTo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The build list: 0 MainMenu, 1 LevelMenu, 2 AdsSample, 3..12 Level01..Level10.
/// </summary>
public static partial class Sahneler
{
    public static void Kaydet()
    {
        // Clearing first lets Kaydet run again without doubling entries; the order of the Ekle
        // calls is the build index, so Level01 sits at index 3 and Level10 at 12.
        Engine.buildList.Clear();
        Ekle("MainMenu", MainMenu);
        Ekle("LevelMenu", LevelMenu);
        Ekle("AdsSample", AdsSample);
        for (int i = 1; i <= 10; i++)
        {
            // A copy per pass is needed because the lambda would otherwise capture the single loop
            // variable i and see 11 after the loop, calling Level(11) for every entry.
            int numara = i;
            Ekle("Level" + numara.ToString("00"), () => Level(numara));
        }
    }

    static void Ekle(string ad, System.Action kur)
    {
        // The name is the key Main passes to Engine.Load; the action is the builder for that name.
        Engine.buildList.Add(new System.Collections.Generic.KeyValuePair<string, System.Action>(ad, kur));
    }

    /// <summary>
    /// Player and music, the menu panels with a button per MainMenu handler, settings, the rewarded
    /// video, the character picture, and the Facebook and PlayFab leaderboards.
    /// </summary>
    static void MainMenu()
    {
        Kur.Obje("Player").AddComponent<Player>();
        GameObject muzik = Kur.Obje("MusicPlayer");
        muzik.AddComponent<MusicPlayer>().audioSource = muzik.AddComponent<AudioSource>();

        GameObject tuval = Kur.Tuval();
        global::MainMenu menu = Kur.Obje("MainMenu").AddComponent<global::MainMenu>();
        menu.goldText = Kur.Yazi("Gold", tuval);
        menu.anaPanel = Kur.Arayuz("anaPanel", tuval);
        // Each name must be a public parameterless method of MainMenu, since Tus binds it by name.
        foreach (string ad in new[] { "Play", "Quit", "Settings", "Shop", "RateUs_Tiklandi", "Facebook_Tiklandi", "HowPlay_Tiklandi" })
            Tus(ad, menu.anaPanel, menu);
        menu.languageButton = Tus("Language", tuval, menu).gameObject;
        menu.languagePanel = Panel("languagePanel", tuval, menu, "Back");
        menu.shopPanel = Panel("shopPanel", tuval, menu, "Shop_Close");
        menu.howPlay = Panel("howPlay", tuval, menu, "HowPlay_Close");
        menu.hourlyReward = Kur.Arayuz("hourlyReward", tuval);
        menu.tovText = Kur.Yazi("tovText", tuval).gameObject;
        menu.odulPanel = Kur.Arayuz("odulPanel", tuval);
        Tus("Rewarded_Video_Tiklandi", menu.odulPanel, menu);

        // The settings panel starts inactive and shares tovText and odulPanel with the menu, so
        // both components act on the same objects.
        GameObject ayarlar = menu.settingsPanel = Kur.Arayuz("settingsPanel", tuval, false);
        Settings settings = ayarlar.AddComponent<Settings>();
        // The toggle's new value is ignored; MusicChange runs on every change.
        settings.toggleButton = Kur.Anahtar("Music", ayarlar, _ => settings.MusicChange()).gameObject;
        settings.tovText = menu.tovText;
        settings.odulPanel = menu.odulPanel;
        Kur.Buton("SettingsBack", ayarlar, settings.Back);

        Reklam reklam = Kur.Obje("Reklam").AddComponent<Reklam>();
        // The +250 reward text starts hidden; Reklam gets the same language button and reward
        // panel objects the menu holds.
        reklam.odul = Kur.Yazi("Odul", tuval, "+250", false).gameObject;
        reklam.languageButton = menu.languageButton;
        reklam.odulPanel = menu.odulPanel;
        Reklamlar(reklam.gameObject);
        menu.sceneFader = Kur.Karartma(tuval);

        KarakterGetir karakter = Kur.Resim("Karakter", tuval).gameObject.AddComponent<KarakterGetir>();
        for (int i = 1; i <= 10; i++)
        {
            Sprite resim = Kur.BosResim();
            resim.name = "karakter" + i;
            // Each sprite goes into the public field karakter1 to karakter10 by name; a missing
            // field makes GetField return null and SetValue throw. The names let inspect print
            // karakter1 and so on.
            typeof(KarakterGetir).GetField("karakter" + i).SetValue(karakter, resim);
        }

        LeaderBoard lider = Kur.Obje("LeaderBoard").AddComponent<LeaderBoard>();
        // lbPanel starts inactive, so LogIn, LogOut, ShowFriends, WorldTop, PlayerInfo and Share
        // under it are found by name only once it is shown; LbButton stays on the canvas.
        GameObject lb = lider.lbPanel = Kur.Arayuz("lbPanel", tuval, false);
        Kur.Buton("LbButton", tuval, lider.LbButonunaBasildi);
        // FBManager.instance is read when the button is clicked, not now, so it only needs to be
        // set by then.
        lider.logIn = Kur.Buton("LogIn", lb, () => FBManager.instance.LogIn()).gameObject;
        lider.logout = Kur.Buton("LogOut", lb, () => FBManager.instance.LogOut()).gameObject;

        FBManager fb = Kur.Arayuz("FBManager", tuval).AddComponent<FBManager>();
        fb.leboardToUI = Tablo(fb.gameObject);
        Kur.Buton("ShowFriends", lb, fb.ShowLeaderboard);
        FBPlayFab playFab = Kur.Obje("FBPlayFab").AddComponent<FBPlayFab>();
        Kur.Buton("WorldTop", lb, playFab.OpenLeaderboard);
        Satir<FBPlayerInfoToUI>("PlayerInfo", lb);
        FBShareButton paylas = Kur.Buton("Share", lb).gameObject.AddComponent<FBShareButton>();
        paylas.url = "https://example.com/oyun";
        paylas.title = "Oyun";
        paylas.description = "Bolgeleri ele gecir, ulusunu buyut";
    }

    /// <summary>
    /// Ten level buttons, each with its lock, its passed mark (score, ok and icon) and its
    /// "you are here" marker; the back button and the Google Play report.
    /// </summary>
    static void LevelMenu()
    {
        GameObject tuval = Kur.Tuval();
        LevelSelector secici = Kur.Obje("LevelSelector").AddComponent<LevelSelector>();
        secici.goldText = Kur.Yazi("Gold", tuval);
        Kur.Buton("Menuye_Don", tuval, secici.Menuye_Don);
        GameObject harita = Kur.Arayuz("Levels", tuval);
        secici.levelButtons = new Button[10];
        secici.locks = new GameObject[10];
        secici.levelGecildi = new GameObject[10];
        secici.buradaObj = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            string ad = "Level" + (i + 1).ToString("00");
            Button buton = secici.levelButtons[i] = Kur.Buton(ad, harita, () => secici.Select(ad));
            secici.locks[i] = Kur.Resim("Lock", buton.gameObject).gameObject;
            GameObject gecildi = secici.levelGecildi[i] = Kur.Arayuz("Gecildi", buton.gameObject, false);
            Kur.Yazi("puanText", gecildi);
            Kur.Resim("okButton", gecildi);
            Kur.Resim("IconButton", gecildi);
            secici.buradaObj[i] = Kur.Arayuz("Burada", buton.gameObject, false);
        }
        secici.sceneFader = Kur.Karartma(tuval);
        Kur.Obje("LbGooglePlay").AddComponent<LbGooglePlay>();
    }

    /// <summary>
    /// The ads sample: a status text and a button per public handler of the sample script.
    /// </summary>
    static void AdsSample()
    {
        GameObject tuval = Kur.Tuval();
        EasyAdsSampleScript ornek = Kur.Obje("EasyAdsSample").AddComponent<EasyAdsSampleScript>();
        ornek.status = Kur.Yazi("Status", tuval);
        Reklamlar(ornek.gameObject);
        // DeclaredOnly keeps MonoBehaviour's inherited public methods out, and only parameterless
        // ones get a button, since Tus binds them as UnityAction.
        foreach (MethodInfo isleyici in typeof(EasyAdsSampleScript).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (isleyici.GetParameters().Length == 0)
                Tus(isleyici.Name, tuval, ornek);
        }
    }

    static void Reklamlar(GameObject alici)
    {
        EasyAds reklamlar = Kur.Obje("EasyAds").AddComponent<EasyAds>();
        reklamlar.usingUnityAds = true;
        // The object passed in is stored as this EasyAds' rewardedVideoReceiver: the Reklam object
        // in the main menu, the sample script in AdsSample.
        reklamlar.rewardedVideoReceiver = alici;
    }

    /// <summary>A button named after the handler it calls, as an OnClick entry names its method.</summary>
    static Button Tus(string isleyici, GameObject ebeveyn, MonoBehaviour hedef)
    {
        // Delegate.CreateDelegate binds the named instance method on hedef and throws if hedef has
        // no method matching UnityAction, so a misspelt handler fails while the scene is built
        // rather than on click.
        return Kur.Buton(isleyici, ebeveyn, (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), hedef, isleyici));
    }

    static GameObject Panel(string ad, GameObject ebeveyn, MonoBehaviour hedef, string kapat)
    {
        // The panel starts inactive; its close button is its only child and calls kapat on hedef.
        GameObject panel = Kur.Arayuz(ad, ebeveyn, false);
        Tus(kapat, panel, hedef);
        return panel;
    }

    /// <summary>
    /// The friends leaderboard panel under FBManager: title, countdown, paging, the four row
    /// templates, the log-in button and a close button.
    /// </summary>
    static FBLeboardToUI Tablo(GameObject fb)
    {
        // The whole board starts inactive under FBManager; its page and row templates are created
        // active inside it, the three item lists start empty, and a page holds five users.
        GameObject panel = Kur.Arayuz("LeaderboardPanel", fb, false);
        panel.AddComponent<UiPanelAnimator>();
        panel.AddComponent<UIAnchorPanel>();
        FBLeboardToUI tablo = panel.AddComponent<FBLeboardToUI>();
        tablo.leboardNameTxt = Kur.Yazi("Title", panel);
        tablo.nextResetTxt = Kur.Yazi("NextReset", panel);
        tablo.prevPage = Kur.Buton("PrevPage", panel);
        tablo.nextPage = Kur.Buton("NextPage", panel);
        tablo.nPageEtalon = Kur.Buton("page_etalon", panel);
        GameObject satirlar = Kur.Arayuz("Rows", panel);
        tablo.first_place_etalon = Satir<FBUserInfoToUI>("first_place_etalon", satirlar);
        tablo.second_place_etalon = Satir<FBUserInfoToUI>("second_place_etalon", satirlar);
        tablo.third_place_etalon = Satir<FBUserInfoToUI>("third_place_etalon", satirlar);
        tablo.default_place_etalon = Satir<FBUserInfoToUI>("default_place_etalon", satirlar);
        tablo.logInButton = Kur.Buton("LogInBoard", panel).gameObject.AddComponent<FBButtonUniversal>();
        tablo.before_items = new List<RectTransform>();
        tablo.after_items = new List<RectTransform>();
        tablo.userItems = new List<FBUserInfoToUI>();
        tablo.maxUsersPerPage = 5;
        // As in MainMenu, the instance is looked up at click time.
        Kur.Buton("CloseBoard", panel, () => FBManager.instance.HideLeaderboard());
        return tablo;
    }

    /// <summary>A user row: background, masked avatar, name, rank, score and progress.</summary>
    static T Satir<T>(string ad, GameObject ebeveyn) where T : FBUserInfoToUI
    {
        GameObject satir = Kur.Arayuz(ad, ebeveyn);
        T ui = satir.AddComponent<T>();
        // The row's own Image is its background, and the avatar image is a child of the mask
        // image.
        ui.backGround = satir.AddComponent<Image>();
        ui.avatarImgMask = Kur.Resim("AvatarMask", satir);
        ui.avatarImg = Kur.Resim("Avatar", ui.avatarImgMask.gameObject);
        ui.nameTxt = Kur.Yazi("Name", satir);
        ui.rankTxt = Kur.Yazi("Rank", satir);
        ui.scoreTxt = Kur.Yazi("Score", satir);
        ui.progressTxt = Kur.Yazi("Progress", satir);
        return ui;
    }
}
