/*
 * Checks each frame whether the level is won or lost, and counts the round score down. It counts
 * the regions under unitsContainer whose nation is named "Player". Owning all of them ends the
 * level only once no non-player soldier group is left in the field; the TimerScript reading, set
 * against the Oduller limit, then picks win or loss. Owning none ends the level as lost once the
 * last player group is gone.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    [Header("Diger")]
    public GameObject unitsContainer;
    public static bool isGameOver;
    public static bool isLevelWon;
    int playerBolgeSay;
    bool oyunBitti;
    TimerScript ts;
    Oduller oduller;

    [Header("Bu levelin geri sayım puani")]
    public int roundPuan = 1000;
    [Header("Bir Saniyede Bir Puan Azalir ")]
    public float counter = 1f;
    [Header("Her Levelde Girilecek")]
    public string nextLevel = "Level02";
    public int levelToUnlock = 2;

    private void Awake()
    {
        if (instance == null)
            instance = this;            
    }

    void Start()
    {
        ts = TimerScript.instance;
        oduller = Oduller.instance;
        playerBolgeSay = 0;
        isGameOver = isLevelWon = false;
    }

    void Update()
    {
        if (!isGameOver && !isLevelWon)
        {
            // playerBolgeSay is not zeroed here. Puan_Control zeroes it, so the branches with a
            // non-zero count call it before any early return; otherwise the next frame's count
            // would add on top.
            for (int i = 0; i < unitsContainer.transform.childCount; i++)
            {
                if (unitsContainer.transform.GetChild(i).GetComponent<Bolge>().Ulus_Adi.ToString() == "Player")
                {
                    playerBolgeSay++;
                }
            }

            if (playerBolgeSay >= unitsContainer.transform.childCount)
            {
                Puan_Control();
                GameObject[] _moves = GameObject.FindGameObjectsWithTag("Asker");
                for (int i = 0; i < _moves.Length; i++)
                {
                    if (_moves[i].GetComponent<Move>().UlusAdi.ToString() != "Player")
                    {
                        return;
                    }
                }
                float total_seconds = oduller.minutes * 60 + oduller.seconds;
                float cur_sec = ts.minutes * 60 + ts.seconds;
                // Both values are in seconds. A limit of 2:00 is 120 and a reading of 1:30 is 90,
                // so 90 < 120 means the level is won.
                if (cur_sec < total_seconds)
                {
                    Debug.Log("Level Won");
                    isLevelWon = true;
                    oyunBitti = true;
                }
                else
                {
                    Debug.Log("Game Over");
                    isGameOver = true;
                    oyunBitti = true;
                }
            }
            else if (playerBolgeSay > 0 && !isLevelWon)
            {
                Puan_Control();
            }
            else
            {
                // A player group still on the move can capture a region, so the loss waits until
                // none is left.
                GameObject[] _moves = GameObject.FindGameObjectsWithTag("Asker");
                for (int i = 0; i < _moves.Length; i++)
                {
                    if (_moves[i].GetComponent<Move>().UlusAdi.ToString() == "Player")
                    {
                        return;
                    }
                }
                Debug.Log("Game Over");
                isGameOver = true;
                oyunBitti = true;
            }
        }
    }

    private void Puan_Control()
    {
        if (!oyunBitti)
        {
            // counter falls by the frame time, and one point is taken each time it reaches zero.
            // That is about one point a second, stopping at 0.
            counter -= Time.deltaTime;
            if (counter <= 0)
            {
                if (roundPuan > 0)
                {
                    roundPuan = roundPuan - 1;
                }
                counter = 1f;
            }
            playerBolgeSay = 0;
        }
    }
}
