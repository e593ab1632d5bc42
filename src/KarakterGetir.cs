/*
 * Shows the character chosen earlier. On Start it reads the "Karakter" value saved in PlayerPrefs
 * and puts the matching sprite, karakter1 to karakter10, on this object's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class KarakterGetir : MonoBehaviour
{
    [Header("Karakterler")]
    public Sprite karakter1;
    public Sprite karakter2;
    public Sprite karakter3;
    public Sprite karakter4;
    public Sprite karakter5;
    public Sprite karakter6;
    public Sprite karakter7;
    public Sprite karakter8;
    public Sprite karakter9;
    public Sprite karakter10;
    void Start()
    {
        KarakterKontrol();
    }


    void KarakterKontrol()
    {
        // Every test compares the same saved number, so at most one branch runs. Any value outside
        // 1 to 10 leaves the Image's sprite as it was. That includes 0, which PlayerPrefs.GetInt
        // returns when the key was never saved.
        if (PlayerPrefs.GetInt("Karakter") == 1)
        {
                gameObject.GetComponent<Image>().sprite = karakter1;
        }
        if (PlayerPrefs.GetInt("Karakter") == 2)
        {
            gameObject.GetComponent<Image>().sprite = karakter2;
        }
        if (PlayerPrefs.GetInt("Karakter") == 3)
        {
            gameObject.GetComponent<Image>().sprite = karakter3;
        }
        if (PlayerPrefs.GetInt("Karakter") == 4)
        {
            gameObject.GetComponent<Image>().sprite = karakter4;
        }
        if (PlayerPrefs.GetInt("Karakter") == 5)
        {
            gameObject.GetComponent<Image>().sprite = karakter5;
        }
        if (PlayerPrefs.GetInt("Karakter") == 6)
        {
            gameObject.GetComponent<Image>().sprite = karakter6;
        }
        if (PlayerPrefs.GetInt("Karakter") == 7)
        {
            gameObject.GetComponent<Image>().sprite = karakter7;
        }
        if (PlayerPrefs.GetInt("Karakter") == 8)
        {
            gameObject.GetComponent<Image>().sprite = karakter8;
        }
        if (PlayerPrefs.GetInt("Karakter") == 9)
        {
            gameObject.GetComponent<Image>().sprite = karakter9;
        }
        if (PlayerPrefs.GetInt("Karakter") == 10)
        {
            gameObject.GetComponent<Image>().sprite = karakter10;
        }

    }
}
