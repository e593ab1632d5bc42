/*
 * Runs a step-by-step tutorial when the level starts. A coroutine waits one second, freezes the
 * game with Time.timeScale 0, shows the first panel and hides the gameplay panels. Each ButtonN
 * handler then hides panel N and shows the next one. Button5 ends the sequence by restoring the
 * gameplay panels and setting timeScale back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bilgilendirme : MonoBehaviour
{
    public GameObject panel1;
    public GameObject panel2;
    public GameObject panel3;
    public GameObject panel4;
    public GameObject panel5;
    public GameObject pausePanel;
    public GameObject bombPanel;
    public GameObject hpanel;
    public GameObject hAskerpanel;
    public GameObject unitsContainer;
    public GameObject animPanel;
    public GameObject camerapanel;
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(BirSaniyeBekle());
    }
    IEnumerator BirSaniyeBekle()
    {
        // WaitForSeconds counts scaled time, so this wait only finishes if timeScale is not
        // already 0.
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0f;
        panel1.SetActive(true);
        pausePanel.SetActive(false);
        hpanel.SetActive(false);
        hAskerpanel.SetActive(false);
        unitsContainer.SetActive(false);
        bombPanel.SetActive(false);
        camerapanel.SetActive(false);
    }
    public void Button1()
    {
        panel1.SetActive(false);
        panel2.SetActive(true);
        // The Animator is fetched again on every press, and the state named "A" is played from its
        // start.
        anim = animPanel.GetComponent<Animator>();
        anim.Play("A");
    }
    public void Button2()
    {
        panel2.SetActive(false);
        panel3.SetActive(true);
    }
    public void Button3()
    {
        panel3.SetActive(false);
        panel4.SetActive(true);
    }
    public void Button4()
    {
        panel4.SetActive(false);
        panel5.SetActive(true);
    }
    public void Button5()
    {
        panel5.SetActive(false);
        pausePanel.SetActive(true);
        hpanel.SetActive(true);
        hAskerpanel.SetActive(true);
        unitsContainer.SetActive(true);
        camerapanel.SetActive(true);
        Time.timeScale = 1f;
    }
}
