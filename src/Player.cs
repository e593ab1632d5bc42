/*
 * Seeds PlayerPrefs defaults at Start so other scripts can read the keys without a fallback. Most
 * keys are written only when absent, keeping saved values; ReklamAktif and ReklamLimit are
 * overwritten from the Inspector fields on every run, and AskerHizi is reset to 0 on every run. A
 * missing Music key is created from musicAcikmi and MusicPlayer is told to apply it.
 */
using UnityEngine;
public class Player : MonoBehaviour
{
    /// <summary>
    /// Never assigned, so a missing ToplamScore is seeded with 0.
    /// </summary>
    int toplamSkor;
    [Header("Kac oyundan sonra reklam acılsın")]
    public int reklamLimit = 2;

    [Header("Reklam Aktifmi 1 ise aktif 0 sa degil")]
    public int reklamAktifmi = 1;

    [Header("Music Acıkmı ? 1 ise acik 0 ise kapalı")]
    public int musicAcikmi = 1;

    private void Awake()
    {
        
    }
    void Start()
    {
        #region Tüm Playerprefs bakiyle...
        if (PlayerPrefs.HasKey("Gold"))
        {
            PlayerPrefs.GetInt("Gold");
        }
        else
        {
            // New players start with 2500 gold.
            PlayerPrefs.SetInt("Gold", 2500);
        }

        if (PlayerPrefs.HasKey("ReklamAktif"))
        {
            PlayerPrefs.GetInt("ReklamAktif");
            PlayerPrefs.SetInt("ReklamAktif", reklamAktifmi);
        }
        else
        {
            PlayerPrefs.SetInt("ReklamAktif", reklamAktifmi);
        }

        if (PlayerPrefs.HasKey("ReklamSay"))
        {
            PlayerPrefs.GetInt("ReklamSay");
        }
        else
        {
            PlayerPrefs.SetInt("ReklamSay", 0);
        }

        if (PlayerPrefs.HasKey("ReklamLimit"))
        {
            PlayerPrefs.GetInt("ReklamLimit");
            PlayerPrefs.SetInt("ReklamLimit", reklamLimit);
        }
        else
        {
            PlayerPrefs.SetInt("ReklamLimit", reklamLimit);
        }

        if (PlayerPrefs.HasKey("ToplamScore"))
        {
            PlayerPrefs.GetInt("ToplamScore");
        }
        else
        {
            PlayerPrefs.SetInt("ToplamScore", toplamSkor);
        }

        if (PlayerPrefs.HasKey("Music"))
        {
            PlayerPrefs.GetInt("Music");
        }
        else
        {
            PlayerPrefs.SetInt("Music", musicAcikmi);
            // Called only on first run, so MusicPlayer.instance must already be set when this
            // Start runs.
            MusicPlayer.instance.Music_Control();
        }

        if (PlayerPrefs.HasKey("AskerHizi"))
        {
            PlayerPrefs.GetInt("AskerHizi");
            // Reset to 0 on every run, whether or not a value was stored.
            PlayerPrefs.SetInt("AskerHizi",0);
        }
        else
        {
            PlayerPrefs.SetInt("AskerHizi", 0);
        }

        if (PlayerPrefs.HasKey("Karakter"))
        {
            PlayerPrefs.GetInt("Karakter");
        }
        else
        {
            // Karakter defaults to 1.
            PlayerPrefs.SetInt("Karakter",1);
        }

        if (PlayerPrefs.HasKey("L12"))
        {
            PlayerPrefs.GetInt("L12");
        }
        else
        {
            // L12 through L72 all default to 0.
            PlayerPrefs.SetInt("L12", 0);
        }

        if (PlayerPrefs.HasKey("L22"))
        {
            PlayerPrefs.GetInt("L22");
        }
        else
        {
            PlayerPrefs.SetInt("L22", 0);
        }

        if (PlayerPrefs.HasKey("L32"))
        {
            PlayerPrefs.GetInt("L32");
        }
        else
        {
            PlayerPrefs.SetInt("L32", 0);
        }

        if (PlayerPrefs.HasKey("L42"))
        {
            PlayerPrefs.GetInt("L42");
        }
        else
        {
            PlayerPrefs.SetInt("L42", 0);
        }

        if (PlayerPrefs.HasKey("L52"))
        {
            PlayerPrefs.GetInt("L52");
        }
        else
        {
            PlayerPrefs.SetInt("L52", 0);
        }

        if (PlayerPrefs.HasKey("L62"))
        {
            PlayerPrefs.GetInt("L62");
        }
        else
        {
            PlayerPrefs.SetInt("L62", 0);
        }

        if (PlayerPrefs.HasKey("L72"))
        {
            PlayerPrefs.GetInt("L72");
        }
        else
        {
            PlayerPrefs.SetInt("L72", 0);
        }

        if (PlayerPrefs.HasKey("BombaSeviye"))
        {
            PlayerPrefs.GetInt("BombaSeviye");
        }
        else
        {
            // Defaults are 1 for BombaSeviye, 30 for BombaYuzde and 500 for BombaBedel.
            PlayerPrefs.SetInt("BombaSeviye", 1);
        }

        if (PlayerPrefs.HasKey("BombaYuzde"))
        {
            PlayerPrefs.GetInt("BombaYuzde");
        }
        else
        {
            PlayerPrefs.SetInt("BombaYuzde", 30);
        }

        if (PlayerPrefs.HasKey("BombaBedel"))
        {
            PlayerPrefs.GetInt("BombaBedel");
        }
        else
        {
            PlayerPrefs.SetInt("BombaBedel", 500);
        }
        #endregion
    }


    void Update()
    {
        
    }
   
}
