/*
 * Runs a computer-controlled nation from the region object it sits on. Start sets a repeating
 * timer for Saldiracak_Yer_Ara. Each call decides how many moves to make, lists regions owned by
 * other nations, scores them into avantajlar and starts the Saldiri_Belirle coroutine, which sends
 * groups through Hareket_Et and rescores after each one. Update copies the region's soldiers,
 * nation and colour every frame, so a region that changes owner goes on for its new nation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public int max_hamle = 1;
    public int Asker_Sayim;
    public UlusIsimleri Ulus_Adim;
    public int Ulus_Adi_Int;
    public Color Renk;
    public Bolge Bolgem;
    Transform unitsContainer;
    public List<Bolge> dusman_bolgeler = new List<Bolge>();
    List<Avantaj> avantajlar;
    bool arama_yap = true;
    public int hamle_sayisi = 0;
    bool saldiri_yapildi = false;

    void Start()
    {
        unitsContainer = GameObject.Find("UnitsContainer").transform;
        Bolgem = gameObject.GetComponent<Bolge>();
        Ulus_Adim = Bolgem.Ulus_Adi;
        Ulus_Adi_Int = (int)Ulus_Adim;
        Renk = Tercihler.Ulus_renkleri[Ulus_Adi_Int];
        // Integer Random.Range leaves out its upper bound, so rand is 0 to 6 and picks a first
        // delay and repeat period in seconds. For example, rand 2 searches first after 4 s and
        // then every 11 s.
        int rand = Random.Range(0, 7);
        if (rand == 0)
        {
            InvokeRepeating("Saldiracak_Yer_Ara", 5, 12);
        }
        else if (rand == 1)
        {
            InvokeRepeating("Saldiracak_Yer_Ara", 5, 13);
        }
        else if (rand == 2)
        {
            InvokeRepeating("Saldiracak_Yer_Ara", 4, 11);
        }
        else if (rand == 3)
        {
            InvokeRepeating("Saldiracak_Yer_Ara", 3, 13);
        }
        else if (rand == 4)
        {
            InvokeRepeating("Saldiracak_Yer_Ara", 6, 15);
        }
        else if (rand == 5)
        {
            InvokeRepeating("Saldiracak_Yer_Ara", 7, 14);
        }
        else if (rand == 6)
        {
            InvokeRepeating("Saldiracak_Yer_Ara", 8, 10);
        }
        else
        {
            InvokeRepeating("Saldiracak_Yer_Ara", 5, 14);
        }
    }

    private void Update()
    {
        Asker_Sayim = Bolgem.Bolge_Asker;
        Bolgem = gameObject.GetComponent<Bolge>();
        Ulus_Adim = Bolgem.Ulus_Adi;
        Ulus_Adi_Int = (int)Ulus_Adim;
        Renk = Tercihler.Ulus_renkleri[Ulus_Adi_Int];
    }

    private void Saldiracak_Yer_Ara()
    {
        dusman_bolgeler.Clear();
        // A region with 10 soldiers or fewer makes no move this round.
        if (Asker_Sayim <= 10)
        {
            return;
        }
        if (10 < Asker_Sayim && Asker_Sayim <= 50)
        {
            max_hamle = 1;
        }
        else if (Asker_Sayim > 50)
        {
            // Random.Range(1, 3) gives 1 or 2, so a region with more than 50 soldiers makes one or
            // two moves with equal odds.
            int rand1 = Random.Range(1, 3);
            if (rand1 == 1)
            {
                max_hamle = 1;
            }
            else if (rand1 == 2)
            {
                max_hamle = 2;
            }
            else
            {
                max_hamle = 1;
            }
        }
        avantajlar = new List<Avantaj>();
        hamle_sayisi = 0;
        Dusman_Listele();
        Avantajlar();
        avantajlar.Sort();
        StartCoroutine(Saldiri_Belirle());
    }

    void Dusman_Listele()
    {
        for (int i = 0; i < unitsContainer.childCount; i++)
        {
            if (unitsContainer.GetChild(i).GetComponent<Bolge>().Ulus_Adi != Ulus_Adim)
            {
                dusman_bolgeler.Add(unitsContainer.GetChild(i).GetComponent<Bolge>());
            }
        }
    }

    void Avantajlar()
    {
        foreach(var _bolge in dusman_bolgeler)
        {
            // The score is half the attacker's soldiers minus the defenders, in integer division:
            // 41 soldiers against 15 gives 41 / 2 - 15 = 5.
            avantajlar.Add(new Avantaj(Bolgem, _bolge, Asker_Sayim / 2 - _bolge.Bolge_Asker));
        }
    }


    IEnumerator Saldiri_Belirle()
    {
        for (int i = 0; i < max_hamle; i++)
        {
            if(avantajlar.Count <= 0)
            {
                break;
            }
            else
            {
                // rand is 0, 1 or 2, so when the entry at index 0 scores 2 or less the turn ends
                // one time in three.
                int rand = Random.Range(0, 3);
                if(rand == 0 && avantajlar[0].Avantaj_Miktari <= 2)
                {
                    break;
                }
                // The target is drawn at random from all remaining entries, not taken from the
                // front. Drawing one that scores -30 or lower ends the whole turn rather than
                // drawing again.
                int rand2 = Random.Range(0, avantajlar.Count);
                if(avantajlar[rand2].Avantaj_Miktari <= -30)
                {
                    break;
                }
                Hareket_Et(avantajlar[rand2].Nereye);
                Avantaj_Duzenle(avantajlar[rand2].Kim);
                avantajlar.RemoveAt(rand2);
                avantajlar.Sort();
                // With two moves planned, the one-second wait lets Update refresh Asker_Sayim from
                // the reduced garrison before the next Hareket_Et halves it again.
                if (max_hamle > 1 && saldiri_yapildi)
                {
                    yield return new WaitForSeconds(1);
                    saldiri_yapildi = false;
                }
            }
        }
    }

    /// <summary>
    /// Only entries whose Kim equals the given region are rescored. They use that region's
    /// Bolge_Asker as already lowered by Hareket_Et.
    /// </summary>
    void Avantaj_Duzenle(Bolge kim)
    {
        foreach(var _avantaj in avantajlar)
        {
            if(_avantaj.Kim == kim)
            {
                // Recomputed as half of what is left minus the defenders, as when the list was built.
                _avantaj.Avantaj_Miktari = _avantaj.Kim.Bolge_Asker / 2 - _avantaj.Nereye.Bolge_Asker;
            }
        }
    }

    /// <summary>
    /// Spawns a group at this region and moves half of Asker_Sayim into it: 45 sends 22 and leaves
    /// 23. Setting saldiri_yapildi tells Saldiri_Belirle that a group went out.
    /// </summary>
    void Hareket_Et(Bolge targetBolge)
    {
        GameObject asker_obje = Instantiate(Bolgem.AskerPrefab, Bolgem.transform.position, Bolgem.AskerPrefab.transform.rotation);
        asker_obje.GetComponent<Move>().target = targetBolge.transform;
        asker_obje.GetComponent<Move>().movingAsker = Asker_Sayim / 2;
        Bolgem.Bolge_Asker -= asker_obje.GetComponent<Move>().movingAsker;
        asker_obje.GetComponent<Move>().UlusAdi = Bolgem.Ulus_Adi;
        saldiri_yapildi = true;
    }
}
