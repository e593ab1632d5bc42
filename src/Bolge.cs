/*
 * Models one map region: its owner nation, its colour and its soldier count. While it has an owner
 * it gains one soldier every startSayac seconds, and it paints its mesh in the owner's colour.
 * Start looks up the colour by the nation's enum value in Tercihler.Ulus_renkleri and attaches an
 * Enemy component to regions owned by anyone other than the player or "Null". Ulus_Degistir moves
 * ownership and keeps playerOwned, resimUI and Enemy in step.
 */
using UnityEngine;

public class Bolge : MonoBehaviour
{

    public GameObject AskerPrefab;

    private MeshRenderer meshRenderer;

    BolgeRenk bolgeRenk;

    public GameObject particle;
    public GameObject askerUI;
    public GameObject resimUI;
    public bool isBombActive;
    public float Sayac;
    [Header("Ulus Bilgileri")]
    public UlusIsimleri Ulus_Adi;
    private int Ulus_Adi_Int;

    public Color Renk;

    [Header("Opsiyonel Ozellikler")]
    public int Bolge_Asker = 10;
    public float startSayac = 1f;
    public int Bolge_Arti_Asker_Gucu = 1;
    // Start is called before the first frame update
    void Start()
    {
        bolgeRenk = gameObject.GetComponent<BolgeRenk>();
        Sayac = startSayac;
        Ulus_Adi_Int = (int)Ulus_Adi;
        Renk = Tercihler.Ulus_renkleri[Ulus_Adi_Int];
        meshRenderer = bolgeRenk.bolge00.GetComponent<MeshRenderer>();
        meshRenderer.material.SetColor("_ColorY",Renk);
        if (gameObject.GetComponent<Units>().playerOwned)
        {
            resimUI.SetActive(true);
        }
        if(!gameObject.GetComponent<Units>().playerOwned && Ulus_Adi.ToString() != "Null")
        {
            gameObject.AddComponent<Enemy>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.isGameOver || GameManager.isLevelWon)
        {
            askerUI.SetActive(false);
            return;
        }
        if (Ulus_Adi.ToString() == "Null")
        {
            return;
        }
        else
        {
            // Neutral regions never grow. For example, with startSayac 1 one soldier is added each
            // second. The reset drops any overshoot, and at most one soldier is added per frame.
            Sayac -= Time.deltaTime;
            if(Sayac <= 0)
            {
                Bolge_Asker++;
                Sayac = startSayac;
            }
        }
    }
    public void Ulus_Degistir(UlusIsimleri kimin_topragi_olacak, Color yeniRenk)
    {
        if(kimin_topragi_olacak.ToString() == "Player")
        {
            gameObject.GetComponent<Units>().playerOwned = true;
            resimUI.SetActive(true);
            if(gameObject.GetComponent<Enemy>() != null)
            {
                Destroy(gameObject.GetComponent<Enemy>());
            }
        }
        else
        {
            // This checks the old owner, so it must run before Ulus_Adi is overwritten below. An
            // enemy region taken by another enemy keeps its existing Enemy rather than gaining a
            // second one.
            if(Ulus_Adi.ToString() == "Player" || Ulus_Adi.ToString() == "Null")
            {
                gameObject.AddComponent<Enemy>();
            }
            gameObject.GetComponent<Units>().playerOwned = false;
            resimUI.SetActive(false);
        }
        isBombActive = false;
        Ulus_Adi = kimin_topragi_olacak;
        Renk = yeniRenk;
        meshRenderer.material.SetColor("_ColorY",Renk);
    }
}
