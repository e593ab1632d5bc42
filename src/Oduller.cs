/*
 * Holds the level's time limit and its reward amounts. On Start it writes the limit into
 * requiredText as minutes and seconds, with a leading zero for values under 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class Oduller : MonoBehaviour
{
    public static Oduller instance;
    public Text requiredText;
    string min;
    string sec;
    public bool IsBonus;
    [Header("Level Süre")]
    public float minutes;
    public float seconds;
    [Header("GameOver Odulleri")]
    public int gameoverOdul = 20;
    [Header("Level Won Odulleri")]
    public int levelwonOdul = 100;
    public int bonusLevelodul = 2500;

    private void Awake()
    {
        if (instance == null)
            instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (minutes < 10)
        {
            min = "0" + minutes.ToString();
        }
        else
        {
            min = minutes.ToString();
        }
        if (seconds < 10)
        {
            sec = "0" + seconds.ToString();
        }
        else
        {
            sec = seconds.ToString();
        }            
        // For example, minutes 2 and seconds 5 show as 02':05''.
        requiredText.text = min + "':" + sec + "''";
    }
}
