/*
 * Tests the level map scene, the ads sample scene and the leaderboard's rank and cache rules,
 * driving scenes through the inherited load, frame, command and capture helpers. Each map test
 * writes saved values first, then loads the scene and runs a frame, so the scene's scripts start
 * from those values. The commands then click objects by name and move time forward with "wait".
 * The rank test builds boards directly from users made in code. It also checks saving to and
 * loading from device storage, including after the in-memory user data is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelneTo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The level map, the ads sample, and the rules of the leaderboard cache and ranks.</summary>
public class MenuDigerTesti : MenuTemeli
{
    /// <summary>
    /// Saves the reached level before loading, so the map starts from it, and runs one frame before
    /// looking up the LevelSelector.
    /// </summary>
    static LevelSelector Harita(int levelReached)
    {
        PlayerPrefs.SetInt("levelReached", levelReached);
        Yukle("LevelMenu");
        Engine.Frame();
        return Bul<LevelSelector>("LevelSelector");
    }

    static string Acilabilir(LevelSelector harita)
    {
        // One character per level button, in list order: "+" if it can be clicked, "-" if not.
        return string.Concat(harita.levelButtons.Select(b => b.interactable ? "+" : "-"));
    }

    [Fact]
    public void SeviyeHaritasiKilitSkorToplamVeSecim()
    {
        PlayerPrefs.SetInt("Gold", 1200);
        PlayerPrefs.SetInt("LevelScore3", 120);
        PlayerPrefs.SetInt("LevelScore4", 0);
        PlayerPrefs.SetInt("LevelScore8", 50);
        // With level 3 reached, levels 1 to 3 are open and passed, level 3 carries the here
        // marker, and 4 to 10 are locked. The total is 120 + 0 + 50 = 170, the sum of the saved
        // level scores.
        LevelSelector harita = Harita(3);

        Assert.Equal("1200", harita.goldText.text);
        Assert.Equal("+++-------", Acilabilir(harita));
        Assert.Equal("---+++++++", Acik(harita.locks));
        Assert.Equal("+++-------", Acik(harita.levelGecildi));
        Assert.Equal("--+-------", Acik(harita.buradaObj));
        Transform gecildi = harita.levelGecildi[0].transform;
        Assert.Equal("120", gecildi.Find("puanText").GetComponent<Text>().text);
        Assert.Equal("+++", Acik(gecildi.Find("puanText").gameObject, gecildi.Find("okButton").gameObject, gecildi.Find("IconButton").gameObject));
        // Level 2 has no saved score, and its score text stays hidden.
        Assert.Equal("-", Acik(harita.levelGecildi[1].transform.Find("puanText").gameObject));
        Assert.Equal(170, PlayerPrefs.GetInt("ToplamScore"));
        // Loading the map leaves a LevelScore12 key behind, though this test wrote none.
        Assert.True(PlayerPrefs.HasKey("LevelScore12"));

        // Level 4 is locked, so its click must not change the scene; the Level02 click loads that
        // level after the 1.1 second wait.
        Komut("click Level04");
        Komut("click Level02");
        Komut("wait 1.1");
        Assert.Equal("Level02", Sahne());

        // Reloading the map gives a fresh scene for the return button, which leads to MainMenu
        // after the same wait.
        Harita(3);
        Komut("click Menuye_Don");
        Komut("wait 1.1");
        Assert.Equal("MainMenu", Sahne());
    }

    [Fact]
    public void SeviyeHaritasiIlkVeSonSeviyede()
    {
        // With level 1 reached, only the first button opens and carries the marker.
        LevelSelector harita = Harita(1);
        Assert.Equal("+---------", Acilabilir(harita));
        Assert.Equal("+---------", Acik(harita.buradaObj));

        // Level 11 is past the ten buttons: all are open, none is locked, and no here marker is
        // shown.
        harita = Harita(11);
        Assert.Equal("++++++++++", Acilabilir(harita));
        Assert.Equal("----------", Acik(harita.locks));
        Assert.Equal("----------", Acik(harita.buradaObj));
    }

    [Fact]
    public void GooglePlayBesSaniyedeToplamiBildirir()
    {
        // The score store is static and shared, so it is emptied before the timing check.
        LeaderboardManager.Scores.Clear();
        PlayerPrefs.SetInt("LevelScore3", 40);
        PlayerPrefs.SetInt("LevelScore12", 60);
        Yukle("LevelMenu");
        // The total, 40 + 60 = 100, is not reported by 4.9 seconds and is there by 5.1.
        Komut("wait 4.9");
        Assert.False(LeaderboardManager.Scores.ContainsKey(LeaderboardView.leaderBoardID));
        Komut("wait 0.2");
        Assert.Equal(100, LeaderboardManager.Scores[LeaderboardView.leaderBoardID]);
    }

    [Fact]
    public void ReklamOrnegiGosterirYaDaNedeniniYazar()
    {
        Yukle("AdsSample");
        Engine.Frame();
        Text durum = Bul<EasyAdsSampleScript>("EasyAdsSample").status;
        string[][] beklenen =
        {
            new[] { "showAdMobInterstitial", "Interstitial Ad not available" },
            new[] { "showAdmobRewardedVideo", "Rewarded-Video not available" },
            new[] { "showChartboostInterstitial", "Interstitial Ad not available" },
            new[] { "showChartboostRewardedVideo", "Rewarded-Video not available" },
            new[] { "showLeadboltInterstitial", "Interstitial Ad not available" },
            new[] { "showLeadboltRewardedVideo", "Rewarded-Video not available" },
            new[] { "showVungleVideoAd", "Video not available" },
            new[] { "showVungleRewardedVideoAd", "Rewarded-Video not available" },
            new[] { "showRevmobInterstitial", "Interstitial Ad not available" },
            new[] { "showRevmobVideoAd", "Video-Ad not available" },
            new[] { "showRevmobRewardedVideo", "Rewarded-Video not available" },
            new[] { "showUnityAdsVideo", "" },
            new[] { "showRandomInterstitial", "" },
            new[] { "showUnityAdsRewardedVideo", "User completed UnityAds Rewarded Video" },
            new[] { "showRandomRewardedVideo", "User completed UnityAds Rewarded Video" },
        };
        foreach (string[] tus in beklenen)
        {
            // Cleared before each click, so an earlier message cannot satisfy the next check.
            durum.text = "";
            string cikti = Yakala(() =>
            {
                Komut("click " + tus[0]);
                Komut("wait 0.1");
            });
            Assert.Equal(tus[1], durum.text);
            // The output must contain "Ad playing" exactly when the status does not report a
            // missing ad, and that includes the two empty statuses.
            Assert.Equal(!tus[1].Contains("not available"), cikti.Contains("Ad playing"));
        }
    }

    static FBUserInfo Kullanici(long id, int skor)
    {
        // The name is "K" plus the id, so user 5004 is "K5004".
        FBUserInfo kullanici = new FBUserInfo(id) { name = "K" + id };
        kullanici.UpdateScore(skor);
        return kullanici;
    }

    [Fact]
    public void SiraVeOnbellekKurallari()
    {
        List<FBUserInfo> kullanicilar = new List<FBUserInfo> { Kullanici(5001, 10), Kullanici(5002, 30), Kullanici(5003, 20) };
        Leboard tablo = new Leboard("Kalici", kullanicilar);
        // The default order puts the highest score first: 5002 with 30 ranks 1, 5003 with 20 ranks
        // 2, and 5001 with 10 ranks 3. An id not on the board gives -1.
        Assert.Equal(new[] { 1, 2, 3 }, new long[] { 5002, 5003, 5001 }.Select(tablo.GetRank));
        Assert.Equal(-1, tablo.GetRank(9999));
        // With LowerIsBetter, 5001's 10 is the best score; this board gets its own copy of the
        // list.
        Assert.Equal(1, new Leboard("Az", kullanicilar.ToList(), LeboardSort.LowerIsBetter).GetRank(5001));

        // The named copy is saved once a period, the cache on every save.
        Assert.True(tablo.userContainer.TrySave());
        Assert.False(tablo.userContainer.TrySave());
        Assert.Equal(new long[] { 5002, 5003, 5001 }, tablo.userContainer.TryToGetCache().userIDs);
        // A container given only the name reads back the ids and scores the first board saved,
        // still in rank order.
        Leboard.UserIDContainer okunan = new Leboard.UserIDContainer { leboardName = "Kalici" };
        Assert.True(okunan.TryLoad());
        Assert.Equal(new long[] { 5002, 5003, 5001 }, okunan.userIDs);
        Assert.Equal(new[] { 30, 20, 10 }, okunan.userScores);
        // Initialised again with an hourly period and a last save one hour back, the save is due
        // once more.
        okunan.Init("Kalici", kullanicilar, TimeDelay.Hour);
        okunan.lastSaved = DateTime.Now.AddHours(-1);
        Assert.True(okunan.TrySave());
        // A name never saved fails to load and leaves the out value null.
        Assert.False(FBUtil.LoadObj("Yok", out Leboard.UserIDContainer yok));
        Assert.Null(yok);

        // A user saved to the device is read back by a later start.
        Kullanici(5004, 40).Save();
        // Dropping the in-memory data forces LoadUser to read what Save wrote to the device; an id
        // never saved gives null.
        BellegiBosalt();
        Assert.Equal("K5004", FBData.LoadUser(5004).name);
        Assert.Null(FBData.LoadUser(5005));
    }
}
