using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Display-only countdown, separate from GameManager.roundPuan; this one never stops and can go
/// below zero.
/// </summary>
public class PuanScript : MonoBehaviour
{
    float counter = 1f;

    public Text puanText;

    public int roundPuan = 1000;

    // Start is called before the first frame update
    void Start()
    {
        puanText.text = roundPuan.ToString();
    }

    // Update is called once per frame
    void Update()
    {

        counter -= Time.deltaTime;
        if (counter <= 0)
        {

            roundPuan -= 1;
            puanText.text = roundPuan.ToString();
            counter = 1f;
        }
    }
}
