/*
 * Tests the main menu scene end to end. It covers saved defaults, music, panels, ads, rating and
 * quitting, and the Facebook and PlayFab leaderboards shown through FBLeboardToUI. MenuTemeli
 * resets the static Facebook state before each test, since xUnit builds a new instance for each
 * test. Tests then load a scene, click objects by name and move time forward with "wait". Several
 * tests open the menu again within one test, standing for a restart, to check what a later start
 * shows from saved values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Facebook.Unity;
using SelneTo;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Starts each test as a fresh process would: logged out of Facebook, no event handlers, no users
/// in memory.
/// </summary>
public abstract class MenuTemeli : OyunTesti
{
    /// <summary>
    /// Runs before every test, because xUnit constructs the class once per test. Logging out,
    /// nulling every public field of FBEvents and emptying the FBManager lists keeps one test's
    /// handlers, users and boards out of the next.
    /// </summary>
    protected MenuTemeli()
    {
        FB.LogOut();
        foreach (FieldInfo olay in typeof(FBEvents).GetFields())
            olay.SetValue(null, null);
        FBManager.allUsers.Clear();
        FBManager.allLeaderboards.Clear();
        FBManager.player = null;
        BellegiBosalt();
    }

    protected static void BellegiBosalt()
    {
        // Drops FBData's in-memory user data, a private static field reached by reflection. Later
        // lookups then behave as after a fresh start and must use what was saved to the device.
        typeof(FBData).GetField("allUserData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>"+" for each active object, "-" for each inactive one.</summary>
    protected static string Acik(IEnumerable<GameObject> nesneler)
    {
        return string.Concat(nesneler.Select(n => n.activeSelf ? "+" : "-"));
    }

    protected static string Acik(params GameObject[] nesneler)
    {
        // The cast selects the IEnumerable overload. Passing the array as it is would bind to this
        // params overload again and recurse without end.
        return Acik((IEnumerable<GameObject>)nesneler);
    }

    protected static string Sahne()
    {
        return SceneManager.GetActiveScene().name;
    }
}

public class MenuTesti : MenuTemeli
{
    /// <summary>
    /// Loads MainMenu and runs one frame before looking up its MainMenu component.
    /// </summary>
    static global::MainMenu Menu()
    {
        Yukle("MainMenu");
        Engine.Frame();
        return Bul<global::MainMenu>("MainMenu");
    }

    /// <summary>Six friends with fixed scores in the Facebook store.</summary>
    static void Arkadaslar()
    {
        string[] adlar = { "Ayse", "Bora", "Cem", "Deniz", "Ece", "Fikret" };
        int[] skorlar = { 900, 800, 700, 600, 300, 200 };
        // Ids run from 2001 for Ayse to 2006 for Fikret, with scores falling from 900 to 200.
        for (int i = 0; i < adlar.Length; i++)
            FB.SkorEkle(2001 + i, adlar[i], skorlar[i]);
    }

    static FBLeboardToUI Tablo()
    {
        return Bul<FBManager>("FBManager").leboardToUI;
    }

    /// <summary>The visible rows as "rank name score progress", joined by "|".</summary>
    static string Satirlar(FBLeboardToUI tablo)
    {
        // The progress text is appended with no space, so an unchanged row reads "6 Ece 300=" and
        // a row with empty progress reads "5 Oyuncu 450". Only active rows count, so a short last
        // page gives fewer entries.
        return string.Join("|", tablo.userItems.Where(s => s.gameObject.activeSelf)
            .Select(s => s.rankTxt.text + " " + s.nameTxt.text + " " + s.scoreTxt.text + s.progressTxt.text));
    }

    static List<string> Gunluk()
    {
        List<string> mesajlar = new List<string>();
        // The handler added here is never removed; the base constructor clears FBEvents before the
        // next test.
        FBEvents.OnDebugMessage += mesajlar.Add;
        return mesajlar;
    }

    [Fact]
    public void IlkAcilisVarsayilanlariKaydeder()
    {
        global::MainMenu menu = Menu();

        Assert.Equal("2500", menu.goldText.text);
        Assert.True(Bul<MusicPlayer>("MusicPlayer").audioSource.isPlaying);
        var beklenen = new Dictionary<string, int>
        {
            { "Gold", 2500 }, { "Music", 1 }, { "ReklamAktif", 1 }, { "ReklamSay", 0 }, { "ReklamLimit", 2 }, { "ToplamScore", 0 },
            { "AskerHizi", 0 }, { "Karakter", 1 }, { "BombaSeviye", 1 }, { "BombaYuzde", 30 }, { "BombaBedel", 500 }
        };
        // Adds the keys L12, L22 and so on up to L72, all expected to be 0.
        for (int i = 1; i <= 7; i++)
            beklenen["L" + i + "2"] = 0;
        foreach (KeyValuePair<string, int> anahtar in beklenen)
            Assert.True(PlayerPrefs.HasKey(anahtar.Key) && PlayerPrefs.GetInt(anahtar.Key) == anahtar.Value, anahtar.Key);
    }

    [Fact]
    public void MuzikAyariYenidenAcilistaKalir()
    {
        Menu();
        Komut("click Settings");
        // Clicking the toggle turns the music off: the setting is saved as 0, and the inspect
        // output shows the stopped source.
        Komut("click Music");
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.False(Bul<MusicPlayer>("MusicPlayer").audioSource.isPlaying);
        Assert.Contains("isPlaying: False", Yakala(() => Komut("inspect MusicPlayer")));

        // Loading the menu a second time stands for a restart: the saved 0 must keep the music
        // stopped and the toggle off.
        Menu();
        Assert.False(Bul<MusicPlayer>("MusicPlayer").audioSource.isPlaying);
        Komut("click Settings");
        Assert.False(Bul<Toggle>("Music").isOn);
        Komut("click Music");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.True(Bul<MusicPlayer>("MusicPlayer").audioSource.isPlaying);
    }

    [Fact]
    public void PanellerAcilirVeKapanir()
    {
        global::MainMenu m = Menu();

        Komut("click Language");
        Assert.Equal("+--", Acik(m.languagePanel, m.anaPanel, m.odulPanel));
        Komut("click Back");
        Assert.Equal("-++", Acik(m.languagePanel, m.anaPanel, m.odulPanel));
        Komut("click Shop");
        Assert.Equal("+-", Acik(m.shopPanel, m.odulPanel));
        Komut("click Shop_Close");
        Assert.Equal("-++", Acik(m.shopPanel, m.odulPanel, m.anaPanel));
        Komut("click HowPlay_Tiklandi");
        Assert.Equal("+-", Acik(m.howPlay, m.hourlyReward));
        Komut("click HowPlay_Close");
        Assert.Equal("-+", Acik(m.howPlay, m.hourlyReward));
        Komut("click Settings");
        Assert.Equal("+--", Acik(m.settingsPanel, m.tovText, m.odulPanel));
        Komut("click SettingsBack");
        Assert.Equal("-++", Acik(m.settingsPanel, m.tovText, m.odulPanel));
    }

    [Fact]
    public void OdulluVideo250AltinVerir()
    {
        global::MainMenu menu = Menu();
        GameObject odul = Bul<Reklam>("Reklam").odul;

        // The rewarded video adds 250 to the starting 2500 gold, giving 2750 both in storage and
        // on screen.
        Komut("click Rewarded_Video_Tiklandi");
        Komut("wait 0.1");
        Assert.Equal(2750, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("2750", menu.goldText.text);
        Assert.True(odul.activeSelf);
        // The reward object is still shown at 2.9 seconds and is hidden by 3.1.
        Komut("wait 2.8");
        Assert.True(odul.activeSelf);
        Komut("wait 0.2");
        Assert.False(odul.activeSelf);
    }

    [Fact]
    public void DegerlendirSayfaVeCikis()
    {
        Menu();
        Assert.Contains("Rate us window shown", Yakala(() => Komut("click RateUs_Tiklandi")));
        Assert.Contains("[OpenURL] https://wwww.facebook.com/examplegamepage/", Yakala(() => Komut("click Facebook_Tiklandi")));
        try
        {
            Komut("click Quit");
            Assert.True(Engine.quitRequested);
        }
        finally
        {
            // Engine state is static, so the quit flag is reset even when the assertion fails,
            // keeping it from reaching later tests.
            Engine.quitRequested = false;
        }
    }

    [Fact]
    public void OynaKararirVeSeviyeMenusunuYukler()
    {
        Menu();
        Komut("click Play");
        // The scene switch waits out a fade: the scene is still MainMenu at 0.5 seconds and is
        // LevelMenu by 1.1.
        Komut("wait 0.5");
        Assert.Equal("MainMenu", Sahne());
        Komut("wait 0.6");
        Assert.Equal("LevelMenu", Sahne());
    }

    [Fact]
    public void FacebookDugmeleriVeBesSaniyedeSkor()
    {
        PlayerPrefs.SetInt("ToplamScore", 321);
        Menu();
        // The short wait lets the menu's start-up work run before the leaderboard button is
        // clicked.
        Komut("wait 0.1");
        Komut("click LbButton");
        LeaderBoard lb = Bul<LeaderBoard>("LeaderBoard");
        Assert.Equal("+-", Acik(lb.logIn, lb.logout));

        Komut("click LogIn");
        Assert.Equal("-+", Acik(lb.logIn, lb.logout));
        int degisti = 0;
        FBEvents.OnPlayerScoreChanged += (eski, yeni) => degisti++;
        // At 4.5 seconds the saved total of 321 is not yet the player's score. By 5.1 it is, after
        // exactly one change event, and the Facebook store holds 321 for user 1001.
        Komut("wait 4.5");
        Assert.NotEqual(321, FBManager.player.score);
        Komut("wait 0.6");
        Assert.Equal(1, degisti);
        int sunucuda = -1;
        FB.API("1001/score", HttpMethod.GET, r => sunucuda = Convert.ToInt32(r.ResultDictionary["score"]));
        Assert.Equal(321, sunucuda);

        Komut("click LogOut");
        Assert.False(FB.IsLoggedIn);
        Assert.Equal("+-", Acik(lb.logIn, lb.logout));
    }

    [Fact]
    public void ArkadasTablosuSiraSayfaIlerlemeVeOnbellek()
    {
        Arkadaslar();
        PlayerPrefs.SetInt("ToplamScore", 450);
        Menu();
        Komut("wait 0.1");
        Komut("click LbButton");
        Komut("click LogIn");
        Komut("click ShowFriends");
        FBLeboardToUI tablo = Tablo();
        Assert.Equal("Friends leaderboard", tablo.leboardNameTxt.text);
        // With 450, the player ranks fifth behind four friends. The first showing has empty
        // progress text, and the player's row gets the player background colour.
        Assert.Equal("1 Ayse 900|2 Bora 800|3 Cem 700|4 Deniz 600|5 Oyuncu 450", Satirlar(tablo));
        FBUserInfoToUI oyuncu = tablo.userItems.Last(s => s.gameObject.activeSelf);
        Assert.Equal(oyuncu.playerBGColor, oyuncu.backGround.color);
        // On the first page, PrevPage is hidden and NextPage is shown; the log-in button is hidden
        // because the player is logged in.
        Assert.Equal("-+-", Acik(tablo.prevPage.gameObject, tablo.nextPage.gameObject, tablo.logInButton.gameObject));
        Komut("click NextPage");
        // Rows shown after paging carry "=" for an unchanged rank.
        Assert.Equal("6 Ece 300=|7 Fikret 200=", Satirlar(tablo));
        Komut("click page_0");
        Assert.StartsWith("1 Ayse 900=|2 Bora 800=", Satirlar(tablo));
        // Showing and paging must leave exactly one handler on onUpdated, not one per showing.
        Assert.Single(tablo.leboard.onUpdated.GetInvocationList());
        Komut("click CloseBoard");
        Assert.False(tablo.gameObject.activeSelf);

        // Cem passes Bora: the next view shows the moves since the ranking saved this hour.
        FB.SkorEkle(2003, "Cem", 850);
        Menu();
        Komut("wait 0.1");
        Komut("click LbButton");
        Komut("click ShowFriends");
        tablo = Tablo();
        string goruldu = "1 Ayse 900=|2 Cem 850▲1|3 Bora 800▼1|4 Deniz 600=|5 Oyuncu 450=";
        Assert.Equal(goruldu, Satirlar(tablo));
        Assert.Equal(Color.green, tablo.userItems[1].progressTxt.color);
        Assert.Equal(Color.red, tablo.userItems[2].progressTxt.color);

        // Logged out, a new start shows the board last seen, and the log-in button.
        Komut("click LogOut");
        Menu();
        Komut("click LbButton");
        Komut("click ShowFriends");
        tablo = Tablo();
        // The pattern drops each mark and a following 1, so "2 Cem 850▲1" becomes "2 Cem 850".
        // Names, ranks and scores must match the board last seen.
        Assert.Equal(Regex.Replace(goruldu, "[=▲▼]1?", ""), Regex.Replace(Satirlar(tablo), "[=▲▼]1?", ""));
        Assert.True(tablo.logInButton.gameObject.activeSelf);
        Komut("click LogInBoard");
        Assert.True(FB.IsLoggedIn);
    }

    [Fact]
    public void OyuncuBilgisiAdSkorVeSira()
    {
        Arkadaslar();
        PlayerPrefs.SetInt("ToplamScore", 650);
        Menu();
        Komut("wait 0.1");
        Komut("click LbButton");
        Komut("click LogIn");
        // Five seconds lets the total of 650 reach the player, who then ranks 4th, below 900, 800
        // and 700.
        Komut("wait 5");

        // A picture twice as wide as high widens the avatar, not the row.
        Directory.CreateDirectory(FBData.PicturesPath);
        // Writes an 8 by 4 picture for user 1001, the player in these tests, where FBData looks
        // for pictures.
        File.WriteAllBytes(FBData.GetPicturePath(1001), new Texture2D(8, 4).EncodeToJPG());
        Menu();
        Komut("wait 0.1");
        Komut("click LbButton");
        FBPlayerInfoToUI bilgi = Bul<FBPlayerInfoToUI>("PlayerInfo");
        Assert.Equal("Oyuncu 650 4", bilgi.nameTxt.text + " " + bilgi.scoreTxt.text + " " + bilgi.rankTxt.text);
        RectTransform satir = bilgi.GetComponent<RectTransform>(), avatar = bilgi.avatarImg.GetComponent<RectTransform>();
        satir.sizeDelta = new Vector2(300, 40);
        avatar.sizeDelta = new Vector2(40, 40);
        // Visualize keeps the avatar height of 40 and sets its width from the 2:1 picture to 80,
        // while the row stays 300 by 40.
        bilgi.Visualize();
        Assert.Equal(new Vector2(80, 40), avatar.sizeDelta);
        Assert.Equal(new Vector2(300, 40), satir.sizeDelta);
    }

    [Fact]
    public void PaylasBaglantisiniPaylasir()
    {
        Menu();
        Komut("click LbButton");
        List<string> gunluk = Gunluk();
        Komut("click Share");
        Assert.Contains(gunluk, m => m.Contains("\"posted_link\":\"https://example.com/oyun\""));
    }

    [Fact]
    public void PlayFabGirisBaglantiIstatistikVeDunyaTablosu()
    {
        PlayerPrefs.SetInt("ToplamScore", 777);
        Yukle("MainMenu");
        // The log is hooked after loading but before the first wait, so the PlayFab leaderboard
        // message sent during start-up is caught.
        List<string> gunluk = Gunluk();
        Komut("wait 0.1");
        Assert.Contains(gunluk, m => m.StartsWith("{\"Leaderboard\""));

        Komut("click LbButton");
        Komut("click LogIn");
        Komut("wait 5");
        Komut("click WorldTop");
        FBLeboardToUI tablo = Tablo();
        Assert.Equal("World Top", tablo.leboardNameTxt.text);
        // Only the player is on the world board, with the saved 777 as its score statistic.
        Assert.Equal("1 Oyuncu 777", Satirlar(tablo));
        Assert.Equal(777, Bul<FBPlayFab>("FBPlayFab").leaderboard.users[0].statistics["score"]);
    }

    [Fact]
    public void KarakterResmiKayitliKarakteriGosterir()
    {
        // With character 7 saved, the image shows the karakter7 sprite.
        PlayerPrefs.SetInt("Karakter", 7);
        Menu();
        KarakterGetir karakter = Bul<KarakterGetir>("Karakter");
        Assert.Same(karakter.karakter7, karakter.GetComponent<Image>().sprite);
        Assert.Contains("sprite: karakter7", Yakala(() => Komut("inspect Karakter")));
    }

    [Fact]
    public void TabloSayfaSinirlariVeSayfaDugmeleri()
    {
        Menu();
        // Twelve users, K1 to K12, with scores from 99 down to 88, so K11 has 89 and K12 has 88.
        List<FBUserInfo> kullanicilar = Enumerable.Range(1, 12).Select(i =>
        {
            FBUserInfo k = new FBUserInfo(3000 + i) { name = "K" + i };
            k.UpdateScore(100 - i);
            return k;
        }).ToList();
        FBManager.instance.ShowLeaderboard(new Leboard("Sayfalar", kullanicilar));
        FBLeboardToUI tablo = Tablo();
        // One character per page button: "-" for the page on view, which cannot be clicked, and
        // "+" for the others.
        Func<string> dugmeler = () => string.Concat(Enumerable.Range(0, 3).Select(i => GameObject.Find("page_" + i).GetComponent<Button>().interactable ? "+" : "-"));

        // PrevPage on the first page keeps fromIndex at 0.
        tablo.PrevPage();
        Assert.Equal(0, tablo.fromIndex);
        Assert.Equal("-++", dugmeler());
        // Pages hold five rows, so page 2 starts at index 10 and shows only K11 and K12; NextPage
        // there keeps the index at 10.
        Komut("click page_2");
        Assert.Equal(10, tablo.fromIndex);
        Assert.Equal("11 K11 89=|12 K12 88=", Satirlar(tablo));
        Assert.Equal("++-", dugmeler());
        Assert.Equal("+-", Acik(tablo.prevPage.gameObject, tablo.nextPage.gameObject));
        tablo.NextPage();
        Assert.Equal(10, tablo.fromIndex);
        // Going back one page moves to index 5 and shows K6 to K10.
        Komut("click PrevPage");
        Assert.Equal("6 K6 94=|7 K7 93=|8 K8 92=|9 K9 91=|10 K10 90=", Satirlar(tablo));
        Assert.Equal("+-+", dugmeler());
        // With 9, ToPage leaves only K12 on view.
        tablo.ToPage(9);
        Assert.Equal("12 K12 88=", Satirlar(tablo));
    }
}
