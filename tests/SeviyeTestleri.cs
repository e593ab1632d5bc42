/*
 * Level helpers sit in a base class that the level test classes extend. They reach regions and
 * panels by object name, read saved integers and send squads by clicking one region and dragging
 * onto another. The setup helpers change regions before the first frame, so tests call them right
 * after Yukle and before any wait. The tests then drive Level02, and Level01 for the tutorial,
 * through clicks, drags and waits. They check ownership, soldier counts, timer, score, gold and
 * which panels are shown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Helpers for the level scenes: Bolge1 is the player's, Bolge4 (Kirmizi) and Bolge6 (Mavi) the
/// enemies', the rest neutral, 30 units apart.
/// </summary>
public abstract class SeviyeTesti : OyunTesti
{
    protected static Bolge B(int no)
    {
        return Bul<Bolge>("Bolge" + no);
    }

    protected static bool Acik(string ad)
    {
        // GameObject.Find returns only active objects, so this tells whether an object is shown.
        return GameObject.Find(ad) != null;
    }

    protected static string Yazi(string ad)
    {
        return Bul<Text>(ad).text;
    }

    protected static int Pref(string anahtar)
    {
        return PlayerPrefs.GetInt(anahtar);
    }

    protected static Move[] Mangalar()
    {
        // Squads in flight are the objects tagged Asker, and each carries a Move.
        return GameObject.FindGameObjectsWithTag("Asker").Select(g => g.GetComponent<Move>()).ToArray();
    }

    protected static void Gonder(int kaynak, int hedef)
    {
        // The click selects the source region, and the drag onto the target sends half its
        // soldiers there; without the selection, the drag sends nothing.
        Komut("click Bolge" + kaynak);
        Komut("drag Bolge" + kaynak + " Bolge" + hedef);
    }

    /// <summary>Before the first frame: no region grows.</summary>
    protected static void Buyumesin()
    {
        // A startSayac of 1000 keeps growth away for the length of these tests. At 1 a region
        // gains 2 in 2.1 seconds, and at 0.7 it gains 4 in 3.26.
        for (int i = 1; i <= 7; i++)
            B(i).startSayac = 1000f;
    }

    /// <summary>Before the first frame: the enemy regions stay empty, so they never attack.</summary>
    protected static void DusmanlarBeklesin()
    {
        foreach (int i in new[] { 4, 6 })
        {
            // An empty enemy region has nothing to send, and with growth stopped it stays empty.
            B(i).Bolge_Asker = 0;
            B(i).startSayac = 1000f;
        }
    }

    /// <summary>Before the first frame: Bolge4 holds 30 and its only target is the player's region
    /// hedef; every region else joins its nation, each of them with 10 soldiers, and nobody grows.</summary>
    protected static void Bolge4Saldirsin(int hedef)
    {
        Buyumesin();
        for (int i = 1; i <= 7; i++)
        {
            // Ulus_Adi and Units.playerOwned are set together so both agree; with every region but
            // hedef Kirmizi, Bolge4 has nowhere else to attack.
            B(i).Ulus_Adi = i == hedef ? UlusIsimleri.Player : UlusIsimleri.Kirmizi;
            B(i).GetComponent<Units>().playerOwned = i == hedef;
            B(i).Bolge_Asker = 10;
        }
        // Bolge4 sends 15 of its 30, which beats hedef's 10 plus the one-soldier defence bonus and
        // leaves 4.
        B(4).Bolge_Asker = 30;
    }

    /// <summary>Before the first frame: every region is the player's.</summary>
    protected static void HepsiOyuncunun()
    {
        for (int i = 1; i <= 7; i++)
        {
            B(i).Ulus_Adi = UlusIsimleri.Player;
            B(i).GetComponent<Units>().playerOwned = true;
        }
    }

    protected static string Sahne()
    {
        return SceneManager.GetActiveScene().name;
    }
}

/// <summary>
/// Plays Level02, and Level01 for the tutorial, through clicks, drags and waits, and checks what
/// the player sees and owns.
/// </summary>
public class SeviyeTestleri : SeviyeTesti
{
    [Fact]
    public void Bolgeler_Buyur_Etiketini_Ve_Rengini_Gosterir()
    {
        Yukle("Level02");
        Komut("wait 2.1");
        // After 2.1 seconds the player and enemy regions have grown to 12, while neutral Bolge2
        // keeps 5 and shows no plus sign.
        Assert.Equal(12, B(1).Bolge_Asker);
        Assert.Equal(12, B(4).Bolge_Asker);
        Assert.Equal(5, B(2).Bolge_Asker);
        Assert.Equal("12", Yazi("Bolge1/AskerUI/Count"));
        Assert.Equal("5", Yazi("Bolge2/AskerUI/Count"));
        Assert.True(Acik("Bolge1/AskerUI/Plus"));
        Assert.False(Acik("Bolge2/AskerUI/Plus"));
        Assert.True(Acik("Bolge1/PlayerIcon"));
        Assert.False(Acik("Bolge4/PlayerIcon"));
        // The _ColorY colour marks the owner: green for the player, red for Kirmizi, blue for Mavi
        // and white for neutral. Only enemy-held regions carry an Enemy component.
        Assert.Equal(Color.green, Bul<MeshRenderer>("Bolge1/bolge00").material.colors["_ColorY"]);
        Assert.Equal(Color.red, Bul<MeshRenderer>("Bolge4/bolge00").material.colors["_ColorY"]);
        Assert.Equal(Color.blue, Bul<MeshRenderer>("Bolge6/bolge00").material.colors["_ColorY"]);
        Assert.Equal(Color.white, Bul<MeshRenderer>("Bolge2/bolge00").material.colors["_ColorY"]);
        Assert.NotNull(B(4).GetComponent<Enemy>());
        Assert.Null(B(2).GetComponent<Enemy>());
        Assert.Null(B(1).GetComponent<Enemy>());
    }

    [Fact]
    public void Oyuncu_Secip_Yarisini_Gonderir()
    {
        Yukle("Level02");
        Buyumesin();
        B(1).Bolge_Asker = 40;
        B(2).Bolge_Asker = 30;
        B(4).Bolge_Asker = 5;
        // The second click on Bolge1 clears its selection and neutral Bolge2 cannot be selected,
        // so nothing stays selected and the drag sends nothing.
        Komut("click Bolge1");
        Komut("click Bolge1");
        Komut("click Bolge2");
        Assert.Empty(SelectionManager.instance.GetSelectedObjects());
        Komut("drag Bolge1 Bolge2");
        Assert.Empty(Mangalar());

        Gonder(1, 2);
        Gonder(1, 4);
        // Half of 40 goes to Bolge2 and half of the 20 left goes to Bolge4, leaving 10.
        Assert.Equal(10, B(1).Bolge_Asker);
        Komut("wait 1");
        Move manga = Mangalar().Single(m => m.target == B(2).transform);
        Assert.Equal(20, manga.movingAsker);
        Assert.Equal("20", manga.askerText.text);
        Assert.InRange(manga.transform.position.x, 8f, 12f);
        Komut("wait 5.3");
        Assert.Empty(Mangalar());
        Assert.Equal(UlusIsimleri.Null, B(2).Ulus_Adi);
        // Defenders count one extra. 20 against 30 + 1 leaves Bolge2 neutral with 11. 10 against 5
        // + 1 takes Bolge4 with 4, turning it green and removing its Enemy component.
        Assert.Equal(11, B(2).Bolge_Asker);
        Assert.Equal(UlusIsimleri.Player, B(4).Ulus_Adi);
        Assert.Equal(4, B(4).Bolge_Asker);
        Assert.Equal(Color.green, Bul<MeshRenderer>("Bolge4/bolge00").material.colors["_ColorY"]);
        Assert.Null(B(4).GetComponent<Enemy>());
        Assert.True(B(4).GetComponent<Units>().playerOwned);

        Gonder(1, 4);
        Komut("wait 3.1");
        Assert.Equal(5, B(1).Bolge_Asker);
        // A squad sent to the player's own region joins it: 5 arrive and add to the 4 there.
        Assert.Equal(9, B(4).Bolge_Asker);
        Assert.Empty(Mangalar());

        // One soldier is never sent on an attack.
        B(1).Bolge_Asker = 1;
        Gonder(1, 2);
        Assert.Equal(1, B(1).Bolge_Asker);
        Assert.Empty(Mangalar());
    }

    [Fact]
    public void Dusman_Saldirir_Bolgeyi_Alinca_Oyun_Biter()
    {
        PlayerPrefs.SetInt("Gold", 100);
        Yukle("Level02");
        Bolge4Saldirsin(1);
        Komut("wait 8.5");
        // Bolge4 sends half of its 30 at the player's region within 8.5 seconds, and 15 against 10
        // + 1 takes it with 4.
        Assert.Equal(15, B(4).Bolge_Asker);
        Move manga = Mangalar().Single();
        Assert.Equal(UlusIsimleri.Kirmizi, manga.UlusAdi);
        Assert.Equal(B(1).transform, manga.target);
        Komut("wait 6");
        Assert.All(new[] { 2, 3, 5, 6, 7 }, i => Assert.Equal(10, B(i).Bolge_Asker));
        Assert.Equal(UlusIsimleri.Kirmizi, B(1).Ulus_Adi);
        Assert.Equal(4, B(1).Bolge_Asker);
        Assert.NotNull(B(1).GetComponent<Enemy>());
        // With no region left the game ends. Time stops, the timer and pause panels hide, and the
        // panel shows the 2:00 requirement and a reward of 20 added to the 100 gold.
        Assert.True(GameManager.isGameOver);
        Assert.True(Acik("GameOverPanel"));
        Assert.False(Acik("TimerPanel"));
        Assert.False(Acik("PausePanel"));
        Assert.Equal(0f, Time.timeScale);
        TimerScript ts = TimerScript.instance;
        Assert.Equal(ts.minutesS + ":" + ts.secondsS + ":" + ts.milisecondsS, Yazi("GameOverPanel/Time"));
        Assert.Equal("2:0", Yazi("GameOverPanel/RequiredTime"));
        Assert.Equal("20", Yazi("GameOverPanel/Reward"));
        Assert.Equal(120, Pref("Gold"));

        // Retry restores the time scale at once and reloads the level after about a second.
        Komut("click GameOverPanel/Retry");
        Assert.Equal(1f, Time.timeScale);
        Komut("wait 1.1");
        Assert.Equal("Level02", Sahne());
        Assert.Equal(UlusIsimleri.Player, B(1).Ulus_Adi);
        Assert.False(Acik("GameOverPanel"));
        // Taking away the player's last region ends the game again on the next frame.
        B(1).Ulus_Adi = UlusIsimleri.Null;
        Komut("wait 0.1");
        Assert.True(Acik("GameOverPanel"));
        Komut("click GameOverPanel/Menu");
        Komut("wait 1.1");
        Assert.Equal("MainMenu", Sahne());
    }

    [Fact]
    public void Hepsini_Suresinde_Alan_Kazanir()
    {
        PlayerPrefs.SetInt("Gold", 100);
        PlayerPrefs.SetInt("levelReached", 2);
        Yukle("Level02");
        Buyumesin();
        DusmanlarBeklesin();
        B(1).Bolge_Asker = 1000;
        // Each send halves what Bolge1 holds, and 1000 is enough for all six targets while nothing
        // grows and the enemy regions stay empty.
        foreach (int hedef in new[] { 7, 3, 2, 5, 4, 6 })
            Gonder(1, hedef);
        Komut("wait 9");
        Assert.False(GameManager.isLevelWon);
        Komut("wait 1");
        // The last region falls between 9 and 10 seconds, after nine one-point drops, so the score
        // is 1000 - 9 = 991. With no stored score, that is also the new high score.
        Assert.True(GameManager.isLevelWon);
        Assert.True(Acik("GameWonPanel"));
        Assert.True(Acik("GameWonPanel/NewHighScore"));
        Assert.False(Acik("GoldPanel"));
        Assert.Equal(0f, Time.timeScale);
        TimerScript ts = TimerScript.instance;
        Assert.Equal("00:10:", Yazi("GameWonPanel/Time").Substring(0, 6));
        Assert.Equal(ts.minutesS + ":" + ts.secondsS + ":" + ts.milisecondsS, Yazi("GameWonPanel/Time"));
        Assert.Equal("991", Yazi("GameWonPanel/Score"));
        Assert.Equal("991", Yazi("GameWonPanel/HighScore"));
        Assert.Equal(991, Pref("LevelScore4"));
        Assert.Equal("100", Yazi("GameWonPanel/Reward"));
        // The win pays 100 gold and raises levelReached from 2 to 3.
        Assert.Equal(200, Pref("Gold"));
        Assert.Equal(3, Pref("levelReached"));

        Komut("click GameWonPanel/Continue");
        Komut("wait 1.1");
        // Continue leads to the level menu and restores the time scale.
        Assert.Equal("LevelMenu", Sahne());
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Sure_Isler_Ve_On_Saniye_Satin_Alinir()
    {
        PlayerPrefs.SetInt("Gold", 400);
        Yukle("Level02");
        DusmanlarBeklesin();
        Komut("wait 1.1");
        Assert.Equal("00:01:", Yazi("TimerText").Substring(0, 6));
        Assert.Equal("02':00''", Yazi("RequiredText"));
        Komut("wait 19");
        // The button to buy back ten seconds is still hidden at 20.1 seconds and shown by 21.1.
        Assert.False(Acik("MinusButton"));
        Komut("wait 1");
        Assert.True(Acik("MinusButton"));
        Assert.Equal(21f, TimerScript.instance.seconds);
        Komut("click MinusButton");
        Komut("click MinusPanel/Yes");
        Assert.True(Acik("MinusPanel"));
        // The purchase costs 500. With 400 the panel stays open and no gold is taken; with 600 the
        // timer drops from 21 to 11 seconds, 100 gold remain and the panel and button close.
        Assert.Equal(400, Pref("Gold"));
        PlayerPrefs.SetInt("Gold", 600);
        Komut("click MinusPanel/Yes");
        Assert.Equal(11f, TimerScript.instance.seconds);
        Assert.Equal(100, Pref("Gold"));
        Assert.Equal("100", Yazi("GoldText"));
        Assert.False(Acik("MinusPanel"));
        Assert.False(Acik("MinusButton"));

        // At 7 hundredths a frame, what passes 100 carries into the next second.
        Yukle("Level02");
        DusmanlarBeklesin();
        // frameLength is static and shared by every test, so the finally puts back the 0.02 step
        // even if the wait throws.
        Engine.frameLength = 0.07f;
        try
        {
            Komut("wait 21");
        }
        finally
        {
            Engine.frameLength = 0.02f;
        }
        Assert.Equal(21f, TimerScript.instance.seconds);
    }

    [Fact]
    public void Puan_Saniyede_Bir_Azalir()
    {
        Yukle("Level02");
        DusmanlarBeklesin();
        Komut("wait 3.1");
        // The score starts at 1000 and loses one point per whole second, so after 3.1 seconds it
        // is 997.
        Assert.Equal(997, GameManager.instance.roundPuan);
        Assert.Equal("997", Yazi("ScoreText"));
    }

    [Fact]
    public void Bomba_Alinir_Ve_Dusman_Mangasini_Azaltir()
    {
        PlayerPrefs.SetInt("Gold", 1000);
        PlayerPrefs.SetInt("BombaSeviye", 1);
        PlayerPrefs.SetInt("BombaYuzde", 30);
        PlayerPrefs.SetInt("BombaBedel", 500);
        PlayerPrefs.SetInt("Music", 1);
        Yukle("Level02");
        Bolge4Saldirsin(1);
        Komut("click Bolge1");
        Assert.Equal("1", Yazi("BombLevel"));
        Assert.Equal("30", Yazi("BombPercent"));
        Assert.True(Acik("BombInfo"));
        Assert.Equal("500", Yazi("BombOffer/BombPrice"));
        Komut("click BombOffer/Yes");
        // The bomb costs 500 of the 1000. A second Yes neither charges again nor throws, and
        // clicking Bolge1 again closes the offer.
        Assert.True(B(1).isBombActive);
        Assert.Equal(500, Pref("Gold"));
        Assert.Equal("500", Yazi("GoldText"));
        Assert.DoesNotContain("Exception", Yakala(() => Komut("click BombOffer/Yes")));
        Assert.Equal(500, Pref("Gold"));
        Komut("click Bolge1");
        Assert.False(Acik("BombOffer"));

        Komut("wait 14.5");
        // When the enemy squad arrives the bomb fires once and plays its north explosion with
        // sound. It cuts the 15 attackers by 30 percent, so Bolge1 holds with 0 left.
        Assert.False(B(1).isBombActive);
        GameObject patlama = GameObject.Find("Bolge1/Bombs/North/Explosion");
        Assert.True(patlama.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(patlama.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(UlusIsimleri.Player, B(1).Ulus_Adi);
        Assert.Equal(0, B(1).Bolge_Asker);
    }

    [Fact]
    public void Bomba_Caprazdan_Gelen_Mangayi_Da_Vurur()
    {
        PlayerPrefs.SetInt("BombaYuzde", 30);
        Yukle("Level02");
        Bolge4Saldirsin(2);
        Komut("click Bolge2");
        Komut("click BombOffer/Yes");
        // The first squad leaves at 3 to 8 seconds and its battle ends 7.3 seconds later.
        Komut("wait 16");
        Assert.False(B(2).isBombActive);
        // Which side's explosion plays depends on the direction the squad comes from, so either
        // one passes.
        Assert.True(Acik("Bolge2/Bombs/Left/Explosion") || Acik("Bolge2/Bombs/North/Explosion"));
        Assert.Equal(UlusIsimleri.Player, B(2).Ulus_Adi);
        Assert.Equal(0, B(2).Bolge_Asker);
    }

    [Fact]
    public void Hizlandirmalar_Altinla_Alinir()
    {
        PlayerPrefs.SetInt("Gold", 2000);
        Yukle("Level02");
        DusmanlarBeklesin();
        Komut("click BoostButton");
        Assert.False(Acik("BoostInfoButton"));
        Komut("click BoostConfirm/Yes");
        // The growth boost costs 1000 and sets startSayac to 0.7 on the player's regions only, so
        // Bolge1 reaches 14 after 3.26 seconds.
        Assert.Equal(1000, Pref("Gold"));
        Assert.Equal("1000", Yazi("GoldText"));
        Assert.Equal(0.7f, B(1).startSayac, 3);
        Assert.Equal(1f, B(2).startSayac);
        Assert.False(Bul<Button>("BoostButton").interactable);
        Assert.True(Bul<Animator>("BoostButton").enabled);
        Komut("wait 3.26");
        Assert.Equal(14, B(1).Bolge_Asker);

        Komut("click SpeedButton");
        Komut("click SpeedConfirm/Yes");
        Assert.Equal(0, Pref("Gold"));
        Assert.Equal("0", Yazi("GoldText"));
        // The speed boost costs the other 1000 and is saved as AskerHizi 1. A squad then reaches
        // about x = 20 in half a second, against 4 to 7 without it.
        Assert.Equal(1, Pref("AskerHizi"));
        Assert.False(Bul<Button>("SpeedButton").interactable);
        Gonder(1, 2);
        Komut("wait 0.5");
        Assert.InRange(Mangalar().Single().transform.position.x, 18f, 22f);

        Komut("click PauseButton");
        Komut("click PauseMenu/Retry");
        // Retry sets AskerHizi back to 0, so the speed boost does not outlast the level.
        Assert.Equal(0, Pref("AskerHizi"));
        Komut("wait 1.1");
        Assert.Equal("Level02", Sahne());
        Gonder(1, 2);
        Komut("wait 0.5");
        Assert.InRange(Mangalar().Single().transform.position.x, 4f, 7f);
    }

    [Fact]
    public void Duraklatma_Zamani_Ve_Mangalari_Durdurur()
    {
        PlayerPrefs.SetInt("ReklamAktif", 1);
        PlayerPrefs.SetInt("ReklamLimit", 2);
        PlayerPrefs.SetInt("ReklamSay", 3);
        Yukle("Level02");
        DusmanlarBeklesin();
        Gonder(1, 2);
        Komut("wait 1");
        Komut("click PauseButton");
        Move manga = Mangalar().Single();
        float x = manga.transform.position.x;
        string zaman = Yazi("TimerText");
        Assert.Equal(0f, Time.timeScale);
        // Pausing sets the time scale to 0 and marks the squad paused, so its position and the
        // timer text stay fixed through two seconds of waiting.
        Assert.True(manga.paused);
        Assert.True(Acik("PauseMenu"));
        Assert.False(Acik("BoostPanel"));
        Assert.False(Acik("SpeedPanel"));
        Assert.False(Acik("BombPanel"));
        Komut("wait 2");
        Assert.Equal(x, manga.transform.position.x);
        Assert.Equal(zaman, Yazi("TimerText"));

        Komut("click PauseMenu/Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Acik("BoostPanel"));
        Assert.False(Acik("PauseMenu"));
        Komut("wait 0.1");
        // The squad's paused flag clears only on the frame after Resume.
        Assert.False(manga.paused);
        Assert.True(manga.transform.position.x > x);

        Assert.Contains("Ad playing", Yakala(() =>
        {
            Komut("click PauseButton");
            Komut("click PauseMenu/Menu");
        }));
        // The ad counter of 3 is past its limit of 2, so leaving through the pause menu plays an
        // ad and resets the counter to 0.
        Assert.Equal(0, Pref("ReklamSay"));
        Komut("wait 1.1");
        Assert.Equal("MainMenu", Sahne());
    }

    [Fact]
    public void Kamera_Dort_Yakinlikta_Doner_Ve_Secimi_Saklar()
    {
        Yukle("Level02");
        Transform kamera = GameObject.Find("Main Camera").transform;
        Komut("wait 0.02");
        Assert.Equal(new Vector3(30, 60, -40), kamera.position);
        Assert.Contains("localPosition: (30.00, 60.00, -40.00)", Yakala(() => Komut("inspect Main Camera")));
        Assert.Equal(50f, kamera.eulerAngles.x, 2);
        float[] yukseklik = { 160, 210, 360, 60, 160, 210 };
        foreach (float y in yukseklik)
        {
            Komut("click CameraButton");
            Assert.Equal(y, kamera.position.y);
        }
        Assert.Equal(3, Pref("AktifKamera"));
        Assert.Equal(new Vector3(30, 210, 90), kamera.position);
        Assert.Equal(70f, kamera.eulerAngles.x, 2);
        Yukle("Level02");
        Komut("wait 0.02");
        Assert.Equal(new Vector3(30, 210, 90), GameObject.Find("Main Camera").transform.position);
    }

    [Fact]
    public void Egitim_Bes_Panelden_Gecer()
    {
        Yukle("Level02");
        Assert.False(Acik("Tutorial"));
        Yukle("Level01");
        Komut("wait 0.9");
        // The first tutorial panel appears and time stops between 0.9 and 1.1 seconds after
        // Level01 loads; Level02 has no tutorial.
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Acik("Tutorial1"));
        Komut("wait 0.2");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Acik("Tutorial1"));
        foreach (string panel in new[] { "UnitsContainer", "PausePanel", "BoostPanel", "SpeedPanel", "BombPanel", "CameraPanel" })
            Assert.False(Acik(panel));
        Komut("click Tutorial1/Next");
        Assert.False(Acik("Tutorial1"));
        Assert.Equal("A", Bul<Animator>("TutorialHand").playedState);
        // Panels 2 to 4 each open when the previous Next is clicked, and time stays stopped until
        // the fifth panel closes.
        for (int i = 2; i <= 4; i++)
        {
            Assert.True(Acik("Tutorial" + i));
            Komut("click Tutorial" + i + "/Next");
        }
        Assert.Equal(0f, Time.timeScale);
        Komut("click Tutorial5/Next");
        Assert.False(Acik("Tutorial5"));
        Assert.Equal(1f, Time.timeScale);
        // Closing the fifth panel restores time and shows the hidden panels again, except
        // BombPanel.
        foreach (string panel in new[] { "UnitsContainer", "PausePanel", "BoostPanel", "SpeedPanel", "CameraPanel" })
            Assert.True(Acik(panel));
    }
}
