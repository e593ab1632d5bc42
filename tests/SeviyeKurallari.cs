/*
 * Checks the rules under the level jobs: how battles settle, how enemy advantages sort, when a
 * level counts as won or lost, and what rewards and the ad counter do. It also covers purchases
 * made with too little gold and across the minute boundary. Each test loads a level and adjusts
 * regions or saved values before the first frame, then moves time on and clicks through Komut.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules under the level jobs: battle arithmetic, the win check, rewards and purchases.
/// </summary>
public class SeviyeKurallari : SeviyeTesti
{
    [Fact]
    public void Savas_Savunma_Artisi_Ve_Savasta_Sahip_Degisimi()
    {
        Yukle("Level02");
        Buyumesin();
        DusmanlarBeklesin();
        B(1).Bolge_Asker = 64;
        B(2).Bolge_Asker = 31;
        B(5).Bolge_Arti_Asker_Gucu = 20;
        B(4).Bolge_Asker = 5;
        Gonder(1, 2);
        Gonder(1, 5);
        Gonder(1, 4);
        Gonder(1, 4);
        // Each send takes half of what Bolge1 holds: 32 to Bolge2, 16 to Bolge5, then 8 and 4 to
        // Bolge4, leaving 4.
        Assert.Equal(4, B(1).Bolge_Asker);
        Komut("wait 3.1");
        Assert.Equal(4, Mangalar().Length);
        Assert.True(Acik("Bolge4/Battle"));
        Komut("wait 4.5");
        Assert.Empty(Mangalar());
        Assert.False(Acik("Bolge4/Battle"));
        // 32 against 31 + 1 holds with nobody left; 16 against a bonus of 20 adds 4.
        Assert.Equal(UlusIsimleri.Null, B(2).Ulus_Adi);
        Assert.Equal(0, B(2).Bolge_Asker);
        Assert.Equal(UlusIsimleri.Null, B(5).Ulus_Adi);
        Assert.Equal(12, B(5).Bolge_Asker);
        // 8 takes it with 2 left; the 4 that arrived during that battle join them.
        Assert.Equal(UlusIsimleri.Player, B(4).Ulus_Adi);
        Assert.Equal(6, B(4).Bolge_Asker);
    }

    [Fact]
    public void Dusman_En_Buyuk_Avantaji_Basa_Alir()
    {
        var avantajlar = new System.Collections.Generic.List<Avantaj> { new Avantaj(null, null, -4), new Avantaj(null, null, 9), new Avantaj(null, null, 2) };
        avantajlar.Sort();
        // Sort puts the largest advantage first, ahead of smaller and negative ones.
        Assert.Equal(new[] { 9, 2, -4 }, avantajlar.ConvertAll(a => a.Avantaj_Miktari));
    }

    [Fact]
    public void Kazanma_Sure_Ve_Yoldaki_Dusmanlar()
    {
        Yukle("Level02");
        HepsiOyuncunun();
        // A hostile squad still on its way keeps the level from being won, even though every
        // region is the player's; the win comes only after it arrives, between 6 and 6.2 seconds.
        Move manga = UnityEngine.Object.Instantiate(B(4).AskerPrefab, B(4).transform.position, Quaternion.identity).GetComponent<Move>();
        manga.target = B(1).transform;
        manga.movingAsker = 5;
        manga.UlusAdi = UlusIsimleri.Kirmizi;
        Komut("wait 6");
        Assert.False(GameManager.isLevelWon);
        Komut("wait 0.2");
        Assert.True(GameManager.isLevelWon);

        Yukle("Level02");
        HepsiOyuncunun();
        // At 1:59 the required 2:00 has not been reached, so owning everything wins; at 2:00 the
        // same position ends on the game-over panel.
        TimerScript.instance.minutes = 1;
        TimerScript.instance.seconds = 59;
        Komut("wait 0.1");
        Assert.True(Acik("GameWonPanel"));

        Yukle("Level02");
        HepsiOyuncunun();
        TimerScript.instance.minutes = 2;
        Komut("wait 0.1");
        Assert.False(GameManager.isLevelWon);
        Assert.True(Acik("GameOverPanel"));
        Assert.Equal(220, Pref("Gold"));
    }

    [Fact]
    public void Oduller_Rekor_Bonus_Seviye_Ve_Reklam_Sayaci()
    {
        PlayerPrefs.SetInt("LevelScore12", 2000);
        PlayerPrefs.SetInt("LevelScore4", 500);
        PlayerPrefs.SetInt("ReklamAktif", 1);
        PlayerPrefs.SetInt("ReklamLimit", 1);
        PlayerPrefs.SetInt("ReklamSay", 1);
        // Level10 keeps its scores under key 12 and Level02 under key 4. The first win here pays
        // 2500 and sets L12, and its score of 1000 is below the stored 2000, so no new-high-score
        // badge shows.
        Kazan("Level10");
        Assert.Equal("2500", Yazi("GameWonPanel/Reward"));
        Assert.Equal(2500, Pref("Gold"));
        Assert.Equal(1, Pref("L12"));
        Assert.Equal(11, Pref("levelReached"));
        Assert.Equal("1000", Yazi("GameWonPanel/Score"));
        Assert.Equal("2000", Yazi("GameWonPanel/HighScore"));
        Assert.False(Acik("GameWonPanel/NewHighScore"));
        Komut("click GameWonPanel/Menu");
        // Menu raises the ad counter from 1 to 2 without an ad; at the next win, Continue plays
        // one and resets the counter to 0.
        Assert.Equal(2, Pref("ReklamSay"));
        Komut("wait 1.1");
        Assert.Equal("MainMenu", Sahne());
        PlayerPrefs.SetInt("ReklamLimit", 1);

        Kazan("Level10");
        // With L12 already set, the same level now pays only 100.
        Assert.Equal("100", Yazi("GameWonPanel/Reward"));
        Assert.Equal(2600, Pref("Gold"));
        Assert.Contains("Ad playing", Yakala(() => Komut("click GameWonPanel/Continue")));
        Assert.Equal(0, Pref("ReklamSay"));

        Kazan("Level02");
        Assert.Equal(11, Pref("levelReached"));
        Assert.Equal(1000, Pref("LevelScore4"));
        Assert.Equal("1000", Yazi("GameWonPanel/HighScore"));
        Assert.True(Acik("GameWonPanel/NewHighScore"));

        Yukle("Level02");
        B(1).Ulus_Adi = UlusIsimleri.Null;
        Komut("wait 0.1");
        // Losing the player's only region opens the game-over panel, and Retry adds one to the ad
        // counter, taking it from 0 to 1.
        Komut("click GameOverPanel/Retry");
        Assert.Equal(1, Pref("ReklamSay"));
    }

    static void Kazan(string seviye)
    {
        Yukle(seviye);
        HepsiOyuncunun();
        Komut("wait 0.1");
    }

    [Fact]
    public void Satin_Almalar_Az_Altinla_Ve_Dakika_Sinirinda()
    {
        PlayerPrefs.SetInt("Gold", 400);
        PlayerPrefs.SetInt("BombaBedel", 500);
        Yukle("Level02");
        DusmanlarBeklesin();
        TimerScript.instance.minutes = 1;
        TimerScript.instance.seconds = 5;
        Komut("click Bolge1");
        Assert.True(Acik("BombOffer"));
        // The bomb costs 500 and only 400 are there, so Yes is disabled and clicking it buys
        // nothing; the 1000 boost and speed buttons are disabled too.
        Assert.False(Bul<Button>("BombOffer/Yes").interactable);
        Komut("click BombOffer/Yes");
        Assert.False(B(1).isBombActive);
        Assert.False(GameObject.Find("BoostPanel").GetComponent<Hizlandirma>().yesButton.interactable);
        Assert.False(GameObject.Find("SpeedPanel").GetComponent<HizliHareket>().yesButton.interactable);
        Komut("click MinusButton");
        Komut("click MinusPanel/Yes");
        // Ten seconds cost 500. With 400 nothing changes; with 1600 the timer goes from 1:05 to
        // 0:55, borrowing from the minute, and 1100 gold remain.
        Assert.Equal(1f, TimerScript.instance.minutes);
        Assert.Equal(400, Pref("Gold"));
        PlayerPrefs.SetInt("Gold", 1600);
        Komut("click MinusPanel/Yes");
        Assert.Equal(0f, TimerScript.instance.minutes);
        Assert.Equal(55f, TimerScript.instance.seconds);
        Assert.Equal(1100, Pref("Gold"));

        PlayerPrefs.SetInt("BombaBedel", 600);
        Yukle("Level02");
        DusmanlarBeklesin();
        Komut("click Bolge1");
        Komut("click SpeedButton");
        Komut("click SpeedConfirm/Yes");
        // Speed costs 1000 and leaves 100 of the 1100, too little for the 600 bomb or the 1000
        // boost.
        Assert.Equal(100, Pref("Gold"));
        Komut("click BombOffer/Yes");
        Assert.False(B(1).isBombActive);
        Komut("click BoostButton");
        Komut("click BoostConfirm/Yes");
        Assert.False(Acik("BoostButton"));
        Assert.False(Acik("BoostInfoButton"));
        Assert.Equal(1f, B(1).startSayac);
        Assert.Equal(100, Pref("Gold"));
    }
}
