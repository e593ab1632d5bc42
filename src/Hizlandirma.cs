/*
 * Sells a one-time boost to soldier production. The player confirms in a yes/no panel, Gold is
 * taken from PlayerPrefs, and every player-owned region under unitsContainer gets a shorter
 * startSayac. Start disables the yes button when Gold is already short, and Yes_Butonuna_Basildi
 * checks Gold again before charging.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hizlandirma : MonoBehaviour
{
    [Header("Diger")]
    public GameObject bilgiTexti;
    public GameObject okpanel;
    public GameObject bilgiButton;
    public GameObject hizlandirButton;
    public Button yesButton;
    public GameObject unitsContainer;
    [Header("Her Levelde Degisebilir")]
    public float hizArtirmaMiktari = 0.3f;
    public int hizBedeli = 1000;
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.GetInt("Gold") < hizBedeli)
        {
            yesButton.interactable = false;
        }
    }
    public void WhatisThis()
    {
        bilgiTexti.SetActive(!bilgiTexti.activeSelf);
    }
    public void Hizlandira_Basildi()
    {
        okpanel.SetActive(!okpanel.activeSelf);
        bilgiButton.SetActive(!bilgiButton.activeSelf);
        bilgiTexti.SetActive(false);
    }
    public void No_Butonuna_Basildi()
    {
        okpanel.SetActive(!okpanel.activeSelf);
        bilgiButton.SetActive(!bilgiButton.activeSelf);
    }
    public void Yes_Butonuna_Basildi()
    {
        okpanel.SetActive(!okpanel.activeSelf);
        bilgiButton.SetActive(false);

        if(PlayerPrefs.GetInt("Gold") < hizBedeli)
        {
            hizlandirButton.SetActive(false);
            bilgiButton.SetActive(false);
        }
        else
        {
            int xGold = PlayerPrefs.GetInt("Gold");
            int y = xGold - hizBedeli;
            PlayerPrefs.SetInt("Gold", y);
            // After a purchase the button animates and stops accepting clicks, so it cannot be
            // bought again from this button.
            hizlandirButton.GetComponent<Animator>().enabled = true;
            hizlandirButton.GetComponent<Button>().interactable = false;
            Player_Bolge_Hizlarini_Yukselt();
        }
        
    }
    void Player_Bolge_Hizlarini_Yukselt()
    {
        // Only regions owned by "Player" at the moment of purchase are changed, and every child
        // must have a Bolge. For example, startSayac 1 minus 0.3 gives 0.7, so one soldier arrives
        // every 0.7 seconds.
        for(int i = 0; i < unitsContainer.transform.childCount; i++)
        {
            if (unitsContainer.transform.GetChild(i).gameObject.GetComponent<Bolge>().Ulus_Adi.ToString() == "Player")
            {
                unitsContainer.transform.GetChild(i).gameObject.GetComponent<Bolge>().startSayac -= hizArtirmaMiktari;
            }
        }
    }
}
