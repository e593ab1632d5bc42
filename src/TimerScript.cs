/*
 * Runs an on-screen mm:ss:hh elapsed-time clock each frame until GameManager reports game over or
 * level won, and offers a paid time cut. Once more than 20 seconds have passed it shows
 * EksiButton; EksiOnTiklandi toggles EksiPanel, whose Yes handler spends eksiBedeli Gold from
 * PlayerPrefs to take 10 seconds off the clock. instance holds the first TimerScript that wakes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour
{
    public Text timerText;
    public static TimerScript instance;

    public GameObject EksiPanel;
    public GameObject EksiButton;
    public int eksiBedeli=500;
    private float gecenSureSaniye;
    /// <summary>
    /// Latches once the clock first passes 20 seconds; Yes also requires it.
    /// </summary>
    private bool YirmiSaniyeGectimi = false;
    public float minutes = 0;
    public float seconds = 0;
    public float miliseconds = 0;

    public string minutesS = string.Empty;
    public string secondsS = string.Empty;
    public string milisecondsS = string.Empty;
    private void Awake() 
    {
        if(instance==null)
        {
            instance=this;
        }
    }
    void Start()
    {
        EksiButton.SetActive(false);
        if(PlayerPrefs.GetInt("Gold")<eksiBedeli)
        {
            EksiButton.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        gecenSureSaniye=(minutes*60)+seconds;
        // Example: 0 minutes 21 seconds gives 21 > 20, so the button is shown once; the latch
        // keeps it from reappearing after Yes hides it.
        if(gecenSureSaniye>20f && !YirmiSaniyeGectimi)
        {
            YirmiSaniyeGectimi=true;
            EksiButton.SetActive(true);
        }
        if (!GameManager.isGameOver && !GameManager.isLevelWon)
        {
            // The counter runs in hundredths, 100 per second. It rolls over after adding this
            // frame's time and keeps what passed 100, so seconds advance once per full 100.
            miliseconds += 100 * Time.deltaTime;
            if (miliseconds >= 100)
            {
                // At 59 seconds a rollover moves to the next minute instead, so 00:59 becomes
                // 01:00.
                if (seconds >= 59)
                {
                    minutes++;
                    seconds = 0;
                }else if(seconds<59)
                {
                    seconds++;
                }
                miliseconds -= 100;
            }

            if (minutes < 10)
            {
                minutesS = "0" + minutes;
            }
            else
            {
                minutesS = string.Empty + minutes;
            }
            if (seconds < 10)
            {
                secondsS = "0" + seconds;
            }
            else
            {
                secondsS = string.Empty + seconds;
            }
            // The counter is truncated to int for display, so 7.8 shows as 07.
            if ((int)miliseconds < 10)
            {
                milisecondsS = "0" + (int)miliseconds;
            }
            else
            {
                milisecondsS = string.Empty + (int)miliseconds;
            }

            timerText.text = string.Format("{0}:{1}:{2}", minutesS, secondsS, milisecondsS);
        }
    }
    public void EksiOnTiklandi()
    {
        EksiPanel.SetActive(!EksiPanel.activeSelf);
    }
    public void No()
    {
        EksiPanel.SetActive(false);
    }
    public void Yes()
    {
        // Gold is read again at purchase time; with too little Gold or before the 20-second latch,
        // Yes does nothing and the panel stays open.
        if(PlayerPrefs.GetInt("Gold")>=eksiBedeli&&YirmiSaniyeGectimi)
        {
            int oncekiGold=PlayerPrefs.GetInt("Gold");
            int yeniGold=oncekiGold-eksiBedeli;
            PlayerPrefs.SetInt("Gold",yeniGold);
            // Under one minute the seconds simply drop by 10; at 1:05 a minute is borrowed, giving
            // 0:55, and at 2:30 the result is 2:20.
            if(minutes<1)
            {
                seconds-=10;
            }
            else if(seconds<10)
            {
                minutes--;
                seconds+=50;
            }
            else
            {
                seconds-=10;
            }
            EksiButton.SetActive(false);
            EksiPanel.SetActive(false);
        }

    }
}
