/*
 * Builds one level scene for Level(numara): camera, seven regions sharing one soldier prefab, the
 * game manager with its rewards, the HUD panels, the pause menu, and the game-over and game-won
 * screens, plus the tutorial when numara is 1. The same panel, fader and container objects are
 * handed to several components, so a change to one object reaches every component holding it.
 * BolgeKur, Kenar and AskerPrefab build the map pieces; AnimliButon makes the purchase buttons.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Level01..Level10 share one map: seven regions on a 30-unit grid (the player's, neutral ones and
/// two enemy nations), the soldier prefab, the HUD with its purchase panels and the end screens.
/// Only Level01 has the tutorial; Level10 is the bonus level.
/// </summary>
public static partial class Sahneler
{
    static void Level(int numara)
    {
        GameObject kamera = Kur.Obje("Main Camera");
        // One prefab is built per level and handed to every region and to SelectControl, so all
        // squads come from the same object.
        GameObject asker = AskerPrefab();
        GameObject kap = Kur.Obje("UnitsContainer");
        // Regions sit at x and z multiples of 30. Row z=0 holds Bolge1 (player, 10), Bolge2 (5)
        // and Bolge3 (12). Row z=30 holds Bolge4 (Kirmizi, 10), Bolge5 (8) and Bolge6 (Mavi, 10).
        // Bolge7 (15) is alone at (30, 60). Unowned regions use UlusIsimleri.Null.
        BolgeKur(kap, asker, 1, 0, 0, UlusIsimleri.Player, 10);
        BolgeKur(kap, asker, 2, 30, 0, UlusIsimleri.Null, 5);
        BolgeKur(kap, asker, 3, 60, 0, UlusIsimleri.Null, 12);
        BolgeKur(kap, asker, 4, 0, 30, UlusIsimleri.Kirmizi, 10);
        BolgeKur(kap, asker, 5, 30, 30, UlusIsimleri.Null, 8);
        BolgeKur(kap, asker, 6, 60, 30, UlusIsimleri.Mavi, 10);
        BolgeKur(kap, asker, 7, 30, 60, UlusIsimleri.Null, 15);
        // This level's EasyAds gets no receiver, unlike the menu and ads sample.
        Kur.Obje("EasyAds").AddComponent<EasyAds>();

        GameObject yonetici = Kur.Obje("GameManager");
        GameManager gm = yonetici.AddComponent<GameManager>();
        gm.unitsContainer = kap;
        // Level03 goes on to Level04, while Level10 returns to LevelMenu; levelToUnlock is always
        // numara + 1, so Level10 sets 11.
        gm.nextLevel = numara < 10 ? "Level" + (numara + 1).ToString("00") : "LevelMenu";
        gm.levelToUnlock = numara + 1;
        yonetici.AddComponent<LevelScript>();
        Oduller oduller = yonetici.AddComponent<Oduller>();
        // Oduller gets a value of 2 minutes 0 seconds and is the bonus one only on Level10.
        oduller.minutes = 2;
        oduller.seconds = 0;
        oduller.IsBonus = numara == 10;

        GameObject tuval = Kur.Tuval();
        GameObject gerekli = Kur.Arayuz("RequiredPanel", tuval);
        oduller.requiredText = Kur.Yazi("RequiredText", gerekli);

        GameObject zaman = Kur.Arayuz("TimerPanel", tuval);
        TimerScript ts = zaman.AddComponent<TimerScript>();
        ts.timerText = Kur.Yazi("TimerText", zaman);
        // The minus button and its inactive confirm panel live in the timer panel, with Yes and No
        // calling TimerScript directly.
        ts.EksiButton = Kur.Buton("MinusButton", zaman, ts.EksiOnTiklandi).gameObject;
        ts.EksiPanel = Kur.Arayuz("MinusPanel", zaman, false);
        Kur.Buton("Yes", ts.EksiPanel, ts.Yes);
        Kur.Buton("No", ts.EksiPanel, ts.No);
        zaman.AddComponent<PuanScript>().puanText = Kur.Yazi("ScoreText", zaman);

        GameObject altin = Kur.Arayuz("GoldPanel", tuval);
        // The same Text is given to GoldUI here and to SelectControl below.
        Text altinYazi = Kur.Yazi("GoldText", altin);
        altin.AddComponent<GoldUI>().goldText = altinYazi;

        GameObject kameraPanel = Kur.Arayuz("CameraPanel", tuval);
        CameraDegistirme cd = kameraPanel.AddComponent<CameraDegistirme>();
        // CameraDegistirme gets this camera object and a first pose: position (30, 60, -40) and x
        // rotation 50, with part1 set.
        cd.camera_ = kamera;
        cd.part1 = true;
        cd.posX1 = 30;
        cd.posY1 = 60;
        cd.posZ1 = -40;
        cd.rotX1 = 50;
        Kur.Buton("CameraButton", kameraPanel, cd.Butona_Basildi);

        // One fader serves Pause, GameOver and GameWon.
        SceneFader fader = Kur.Karartma(tuval);
        // PausePanel is the active HUD holding the pause button; PauseMenu sits under the Pause
        // object and starts inactive, and its Resume calls the same handler as the pause button.
        GameObject pauseHud = Kur.Arayuz("PausePanel", tuval);
        Pause pause = Kur.Arayuz("Pause", tuval).AddComponent<Pause>();
        Kur.Buton("PauseButton", pauseHud, pause.Pause_Butonu_Tiklandi);
        pause.pausePanel = Kur.Arayuz("PauseMenu", pause.gameObject, false);
        Kur.Buton("Resume", pause.pausePanel, pause.Pause_Butonu_Tiklandi);
        Kur.Buton("Retry", pause.pausePanel, pause.Retry);
        Kur.Buton("Menu", pause.pausePanel, pause.Menu);
        pause.sceneFader = fader;

        GameObject hizPanel = Kur.Arayuz("BoostPanel", tuval);
        Hizlandirma hiz = hizPanel.AddComponent<Hizlandirma>();
        hiz.unitsContainer = kap;
        hiz.hizlandirButton = AnimliButon("BoostButton", hizPanel, hiz.Hizlandira_Basildi);
        hiz.bilgiButton = Kur.Buton("BoostInfoButton", hizPanel, hiz.WhatisThis).gameObject;
        hiz.bilgiTexti = Kur.Yazi("BoostInfo", hizPanel, "Regions grow faster", false).gameObject;
        // Several panels each have children named Yes and No. Since the confirm panels start
        // inactive, click Yes reaches an opened one, and a path such as BoostConfirm/Yes picks
        // between several open at once.
        hiz.okpanel = Kur.Arayuz("BoostConfirm", hizPanel, false);
        hiz.yesButton = Kur.Buton("Yes", hiz.okpanel, hiz.Yes_Butonuna_Basildi);
        Kur.Buton("No", hiz.okpanel, hiz.No_Butonuna_Basildi);

        GameObject hizliPanel = Kur.Arayuz("SpeedPanel", tuval);
        HizliHareket hizli = hizliPanel.AddComponent<HizliHareket>();
        hizli.hizlandirButton = AnimliButon("SpeedButton", hizliPanel, hizli.Hizlandira_Basildi);
        hizli.bilgiTexti = Kur.Yazi("SpeedInfo", hizliPanel, "Soldiers march faster").gameObject;
        hizli.textCloseButton = Kur.Buton("SpeedInfoClose", hizliPanel, hizli.Texti_Kapat).gameObject;
        hizli.okpanel = Kur.Arayuz("SpeedConfirm", hizliPanel, false);
        hizli.yesButton = Kur.Buton("Yes", hizli.okpanel, hizli.Yes_Butonuna_Basildi);
        Kur.Buton("No", hizli.okpanel, hizli.No_Butonuna_Basildi);

        GameObject bomba = Kur.Arayuz("BombPanel", tuval);
        bomba.AddComponent<PanelBomba>();
        // SelectControl, SelectionManager and HareketScript share this object;
        // SelectionManager.Send reaches the other two through their static instance fields and
        // copies its selection into SelectControl.
        GameObject secim = Kur.Obje("SelectionManager");
        SelectControl sc = secim.AddComponent<SelectControl>();
        secim.AddComponent<SelectionManager>();
        secim.AddComponent<HareketScript>();
        sc.seviyeText = Kur.Yazi("BombLevel", bomba);
        sc.yuzdeText = Kur.Yazi("BombPercent", bomba);
        sc.bombText = Kur.Yazi("BombInfo", bomba, "Bomb", false).gameObject;
        sc.okPanel = Kur.Arayuz("BombOffer", bomba, false);
        sc.valueText = Kur.Yazi("BombPrice", sc.okPanel);
        sc.yesButton = Kur.Buton("Yes", sc.okPanel, sc.yes_Butonuna_Basildi).gameObject;
        sc.goldText = altinYazi;
        sc.soldierPrefab = asker;
        // Pause gets the three purchase panels; GameOver and GameWon below get these and the rest
        // of the HUD.
        pause.hizlandirmaPanel = hizPanel;
        pause.askerHizlandirma = hizliPanel;
        pause.bombapanel = bomba;

        GameOver kayip = Kur.Arayuz("GameOver", tuval).AddComponent<GameOver>();
        // Both end screens get the same fader and eight HUD panels, and their own panels start
        // inactive.
        kayip.gameoverObject = Kur.Arayuz("GameOverPanel", kayip.gameObject, false);
        kayip.timeText = Kur.Yazi("Time", kayip.gameoverObject);
        kayip.needTimeText = Kur.Yazi("RequiredTime", kayip.gameoverObject);
        kayip.odulText = Kur.Yazi("Reward", kayip.gameoverObject);
        Kur.Buton("Retry", kayip.gameoverObject, kayip.Retry);
        Kur.Buton("Menu", kayip.gameoverObject, kayip.Menu);
        kayip.sceneFader = fader;
        kayip.cameraPanel = kameraPanel;
        kayip.pausePanel = pauseHud;
        kayip.goldPanel = altin;
        kayip.panelTimer = zaman;
        kayip.hizlandirPanel = hizPanel;
        kayip.hizlandirAskerPanel = hizliPanel;
        kayip.timeReqPanel = gerekli;
        kayip.bombaPanel = bomba;

        GameWon kazanc = Kur.Arayuz("GameWon", tuval).AddComponent<GameWon>();
        kazanc.gameWonObject = Kur.Arayuz("GameWonPanel", kazanc.gameObject, false);
        // The new-high-score text starts hidden inside the hidden panel.
        kazanc.newhighScoreText = Kur.Yazi("NewHighScore", kazanc.gameWonObject, "New high score!", false).gameObject;
        kazanc.timeText = Kur.Yazi("Time", kazanc.gameWonObject);
        kazanc.puanText = Kur.Yazi("Score", kazanc.gameWonObject);
        kazanc.highScoreText = Kur.Yazi("HighScore", kazanc.gameWonObject);
        kazanc.odulText = Kur.Yazi("Reward", kazanc.gameWonObject);
        Kur.Buton("Continue", kazanc.gameWonObject, kazanc.Continue);
        Kur.Buton("Menu", kazanc.gameWonObject, kazanc.Menu);
        kazanc.sceneFader = fader;
        kazanc.cameraPanel = kameraPanel;
        kazanc.pausePanel = pauseHud;
        kazanc.goldPanel = altin;
        kazanc.panelTimer = zaman;
        kazanc.hizlandirPanel = hizPanel;
        kazanc.hizlandirAskerPanel = hizliPanel;
        kazanc.timeReqPanel = gerekli;
        kazanc.bombaPanel = bomba;

        // Every level but Level01 stops here, so only Level01 has the tutorial objects.
        if (numara != 1)
            return;
        Bilgilendirme bilgi = Kur.Arayuz("Tutorial", tuval).AddComponent<Bilgilendirme>();
        // ileri[i] is wired to panel i's Next button, so Tutorial1's button calls Button1 and
        // Tutorial5's calls Button5; all five panels start inactive.
        UnityAction[] ileri = { bilgi.Button1, bilgi.Button2, bilgi.Button3, bilgi.Button4, bilgi.Button5 };
        GameObject[] paneller = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            paneller[i] = Kur.Arayuz("Tutorial" + (i + 1), bilgi.gameObject, false);
            Kur.Buton("Next", paneller[i], ileri[i]);
        }
        bilgi.panel1 = paneller[0];
        bilgi.panel2 = paneller[1];
        bilgi.panel3 = paneller[2];
        bilgi.panel4 = paneller[3];
        bilgi.panel5 = paneller[4];
        // The hand panel is active with an Animator; the tutorial also gets the HUD panels, the
        // camera panel and the units container.
        bilgi.animPanel = Kur.Arayuz("TutorialHand", bilgi.gameObject);
        bilgi.animPanel.AddComponent<Animator>();
        bilgi.pausePanel = pauseHud;
        bilgi.bombPanel = bomba;
        bilgi.hpanel = hizPanel;
        bilgi.hAskerpanel = hizliPanel;
        bilgi.unitsContainer = kap;
        bilgi.camerapanel = kameraPanel;
    }

    /// <summary>A region: owner, colour mesh, count label, player icon, battle effect and the four edge bombs.</summary>
    static void BolgeKur(GameObject kap, GameObject asker, int no, float x, float z, UlusIsimleri ulus, int sayi)
    {
        // Regions are children of UnitsContainer, the object also given to GameManager,
        // Hizlandirma and the tutorial.
        GameObject obje = Kur.Obje("Bolge" + no, kap, x, z);
        Bolge bolge = obje.AddComponent<Bolge>();
        bolge.AskerPrefab = asker;
        bolge.Ulus_Adi = ulus;
        bolge.Bolge_Asker = sayi;
        BolgeRenk renk = obje.AddComponent<BolgeRenk>();
        renk.bolge00 = Kur.Obje("bolge00", obje);
        renk.bolge00.AddComponent<MeshRenderer>();
        // Only the region owned by UlusIsimleri.Player starts with playerOwned set.
        obje.AddComponent<Units>().playerOwned = ulus == UlusIsimleri.Player;

        AskerUI etiket = Kur.Arayuz("AskerUI", obje).AddComponent<AskerUI>();
        // The count label and its + sign sit under the AskerUI object, which is what askerUI
        // stores.
        etiket.askerText = Kur.Yazi("Count", etiket.gameObject);
        etiket.artiText = Kur.Yazi("Plus", etiket.gameObject, "+").gameObject;
        bolge.askerUI = etiket.gameObject;
        bolge.resimUI = Kur.Arayuz("PlayerIcon", obje, false);
        // The battle particle object is made and then deactivated; the player icon starts inactive
        // too.
        bolge.particle = Kur.Obje("Battle", obje);
        bolge.particle.AddComponent<ParticleSystem>();
        bolge.particle.SetActive(false);

        Bombalar bombalar = Kur.Obje("Bombs", obje).AddComponent<Bombalar>();
        // Edge triggers sit 8 units out on each axis: Right at +x, Left at -x, North at +z, South
        // at -z. Each stores its explosion child through the out argument.
        bombalar.rightBomb = Kenar("Right", bombalar, 8, 0, out bombalar.rightParticle);
        bombalar.leftBomb = Kenar("Left", bombalar, -8, 0, out bombalar.leftParticle);
        bombalar.northBomb = Kenar("North", bombalar, 0, 8, out bombalar.northParticle);
        bombalar.southBomb = Kenar("South", bombalar, 0, -8, out bombalar.southParticle);
    }

    /// <summary>
    /// A trigger at a region's edge with its explosion (particles and sound) as child 0. Its radius
    /// of 6 also reaches a squad from a diagonal neighbour, whose line passes 5.7 units from two edges.
    /// </summary>
    static GameObject Kenar(string ad, Bombalar bombalar, float x, float z, out GameObject patlama)
    {
        // The explosion is the first child created, hence child 0; adding another child earlier
        // would move it.
        GameObject kenar = Kur.Obje(ad, bombalar.gameObject, x, z);
        Collider alan = kenar.AddComponent<Collider>();
        alan.isTrigger = true;
        // A trigger 8 units out with radius 6 covers from 2 to 14 units from the region centre
        // along its axis, with neighbours 30 apart.
        alan.radius = 6f;
        patlama = Kur.Obje("Explosion", kenar);
        patlama.AddComponent<ParticleSystem>();
        patlama.AddComponent<AudioSource>();
        patlama.SetActive(false);
        return kenar;
    }

    /// <summary>The squad every region sends: ten tinted soldier meshes, a collider and the count label as child 0.</summary>
    static GameObject AskerPrefab()
    {
        GameObject asker = Kur.Obje("Asker");
        asker.tag = "Asker";
        // The label is created before the ten meshes so it stays child 0; creating a mesh first
        // would shift it.
        Text yazi = Kur.Arayuz("Label", asker).AddComponent<Text>();
        // The same Text goes to SolderUI and Move.
        yazi.gameObject.AddComponent<SolderUI>().askerText = yazi;
        yazi.gameObject.AddComponent<RotationKoru>();
        Move move = asker.AddComponent<Move>();
        move.speed = 10f;
        move.askerText = yazi;
        AskerRenkleri renkler = asker.AddComponent<AskerRenkleri>();
        GameObject[] m = new GameObject[10];
        // Meshes asker1 to asker10 become children 1 to 10 and fill AskerRenkleri's ten fields in
        // order.
        for (int i = 0; i < 10; i++)
        {
            m[i] = Kur.Obje("asker" + (i + 1), asker);
            m[i].AddComponent<SkinnedMeshRenderer>();
        }
        renkler.asker1 = m[0];
        renkler.asker2 = m[1];
        renkler.asker3 = m[2];
        renkler.asker4 = m[3];
        renkler.asker5 = m[4];
        renkler.asker6 = m[5];
        renkler.asker7 = m[6];
        renkler.asker8 = m[7];
        renkler.asker9 = m[8];
        renkler.asker10 = m[9];
        asker.AddComponent<Collider>().radius = 0.5f;
        // The prefab goes to Engine.Prefab only after every component and child is on it.
        Engine.Prefab(asker);
        return asker;
    }

    static GameObject AnimliButon(string ad, GameObject ebeveyn, UnityAction tik)
    {
        Button buton = Kur.Buton(ad, ebeveyn, tik);
        // The Animator starts disabled, so it does nothing until a script enables it.
        buton.gameObject.AddComponent<Animator>().enabled = false;
        return buton.gameObject;
    }
}
