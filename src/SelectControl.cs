/*
 * Copies the current selection from SelectionManager into selected each frame, and HareketScript
 * reads it when sending soldiers. When exactly one region is selected, it offers a bomb for that
 * region. The price comes from "BombaBedel", and the Yes button is disabled if the saved "Gold" is
 * lower. Selecting none or several hides the panels. yes_Butonuna_Basildi arms the bomb on the
 * region last offered and takes the price from the saved gold.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectControl : MonoBehaviour
{
    public static SelectControl instance;
    SelectionManager selectionManager;

    [Header("Bombalar")]
    public Text seviyeText;
    public Text yuzdeText;
    public Text valueText;
    public GameObject bombText;
    public GameObject okPanel;
    public GameObject yesButton;
    public GameObject sonSecilenBolge;
    public Text goldText;
    int gold;
    int bedel;

    [Header("Diger")]
    public GameObject soldierPrefab;
    public GameObject[] selected;

    bool bomba_kontrol;

    bool secildi = true;

    private void Awake()
    {
        if (instance == null)
            instance = this;
    }

    void Start()
    {
        selectionManager = GetComponent<SelectionManager>();
        seviyeText.text = PlayerPrefs.GetInt("BombaSeviye").ToString();
        yuzdeText.text = PlayerPrefs.GetInt("BombaYuzde").ToString();
    }

    void Update()
    {        
        selected = selectionManager.GetSelectedObjects();
        // bomba_kontrol makes the offer run once per single selection rather than every frame. It
        // is cleared when the selection is empty or holds several regions.
        if(selected.Length == 1 && !bomba_kontrol)
        {
            Bomba_Butonu_Kontrol();
        }
        if(selected.Length <= 0 || selected.Length > 1)
        {
            bombText.SetActive(false);
            okPanel.SetActive(false);
            bomba_kontrol = false;
        }
        if (selected.Length <= 0)
        {
            return;
        }
    }

    void Bomba_Butonu_Kontrol()
    {
        bomba_kontrol = true;
        // A region that already has a bomb armed gets no offer.
        if(!selected[0].GetComponent<Bolge>().isBombActive)
        {
            sonSecilenBolge = selected[0];
            bombText.SetActive(true);
            okPanel.SetActive(true);
            valueText.text = PlayerPrefs.GetInt("BombaBedel").ToString();
            gold = PlayerPrefs.GetInt("Gold");
            bedel = PlayerPrefs.GetInt("BombaBedel");
            if(gold < bedel)
            {
                yesButton.GetComponent<Button>().interactable = false;
            }
        }
        else
        {

        }
    }

    public void yes_Butonuna_Basildi()
    {
        // Gold and price are read again when Yes is pressed, so the check uses the values saved at
        // that moment.
        gold = PlayerPrefs.GetInt("Gold");
        bedel = PlayerPrefs.GetInt("BombaBedel");
        // sonSecilenBolge is cleared after buying, so a second press without a new selection buys
        // nothing.
        if (gold >= bedel && sonSecilenBolge != null)
        {
            sonSecilenBolge.GetComponent<Bolge>().isBombActive = true;
            sonSecilenBolge = null;
            PlayerPrefs.SetInt("Gold", gold - bedel);
            goldText.text = PlayerPrefs.GetInt("Gold").ToString();
        }
    }

    void Asker_Ekle()
    {
        if (secildi)
        {
            
        }
        secildi = false;
    }
}
