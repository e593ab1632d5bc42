/*
 * Places one camera object at one of four preset views built from a base position and rotation
 * chosen per part, and lets a button cycle through those views. Start reads the saved view number
 * from the PlayerPrefs key "AktifKamera", writing 1 when it is absent, and KameraControl applies
 * that view once. Butona_Basildi advances the number, applies the matching view and saves it back
 * under the same key. Both methods use the first part flag that is set, in order part1 to part5,
 * and apply the same saved number whichever part is flagged. Each view is the base transform plus
 * fixed offsets, and every offset table appears in both methods, so the two copies must be kept in
 * step.
 */
using UnityEngine;

public class CameraDegistirme : MonoBehaviour
{
    /// <summary>
    /// The object whose world position and Euler angles both methods overwrite; it is used without
    /// a null check whenever a part flag is set.
    /// </summary>
    public GameObject camera_;

    /// <summary>
    /// Current view number, 1 to 4 after a button press; Start overwrites any Inspector value with
    /// the saved one before it is used.
    /// </summary>
    public int AktifCamera;

    [Header("Part Secimi")]
    public bool part1, part2, part3, part4,part5;

    /// <summary>
    /// Base transform for part 1: view 1 uses it as is, and views 2 to 4 add offsets to posY1,
    /// posZ1 and rotX1 only, leaving posX1, rotY1 and rotZ1 untouched.
    /// </summary>
    [Header("Kamera Posizyon PArt1")]
    public float posX1;
    public float posY1, posZ1, rotX1, rotY1, rotZ1;
    /// <summary>
    /// Part 2 base; its views 3 and 4 move less far on Z (+90, +60) than part 1's (+130, +160).
    /// </summary>
    [Header("Kamera Posizyon Part 2")]
    public float posX2;
    public float posY2, posZ2, rotX2, rotY2, rotZ2;
    /// <summary>
    /// Part 3 base; views 3 and 4 add +120 and +90 on Z.
    /// </summary>
    [Header("Kamera Posizyon Part 3")]
    public float posX3;
    public float posY3, posZ3, rotX3, rotY3, rotZ3;
    /// <summary>
    /// Part 4 base; its view 3 is the only preset that also shifts X (by 55), and its view 4 rises
    /// 250 instead of 300.
    /// </summary>
    [Header("Kamera Posizyon Part 4")]
    public float posX4;
    public float posY4, posZ4, rotX4, rotY4, rotZ4;
    /// <summary>
    /// Part 5 base; its view 4 tilts by 30 degrees on X instead of 20.
    /// </summary>
    [Header("Kamera Posizyon Part 5")]
    public float posX5;
    public float posY5, posZ5, rotX5, rotY5, rotZ5;



    // Start is called before the first frame update
    void Start()
    {
        // One key serves all parts, so the view last saved by the button in any scene with this
        // component is the one restored here.
        if (PlayerPrefs.HasKey("AktifKamera"))
        {
            AktifCamera = PlayerPrefs.GetInt("AktifKamera");
        }
        else
        {
            // First run: store 1 and read it back, so the key exists and play starts in view 1.
            PlayerPrefs.SetInt("AktifKamera",1);
            AktifCamera = PlayerPrefs.GetInt("AktifKamera");
        }
        // Must follow the load above, because KameraControl reads the field, not PlayerPrefs.
        KameraControl();
    }

    /// <summary>
    /// Applies the current view once without changing or saving AktifCamera; it duplicates the
    /// offset tables of Butona_Basildi, so an edit to one must be copied to the other or the view
    /// restored at Start will differ from the one the button showed.
    /// </summary>
    void KameraControl()
    {
        
        if (part1)
        {
            // View 1 is the base transform unchanged.
            if (AktifCamera == 1)
            {
                camera_.transform.position = new Vector3(posX1, posY1, posZ1);
                camera_.transform.eulerAngles = new Vector3(rotX1, rotY1, rotZ1);
            }

            else if (AktifCamera == 2)
            {
                // View 2 is the same in every part: up 100, +40 on Z and 10 degrees more on X;
                // e.g. posY1 = 20, posZ1 = -50, rotX1 = 30 gives (posX1, 120, -10) at X angle 40.
                camera_.transform.position = new Vector3(posX1, posY1 + 100, posZ1+40);
                camera_.transform.eulerAngles = new Vector3(rotX1 + 10, rotY1, rotZ1);
            }

            else if (AktifCamera == 3)
            {
                // View 3 for part 1: up 150, +130 on Z, 20 degrees more on X.
                camera_.transform.position = new Vector3(posX1, posY1 + 150, posZ1+ 130);
                camera_.transform.eulerAngles = new Vector3(rotX1 + 20, rotY1, rotZ1);
            }

            else if (AktifCamera == 4)
            {
                // View 4 for part 1 keeps view 3's tilt but rises 300 and moves +160 on Z.
                camera_.transform.position = new Vector3(posX1, posY1 + 300, posZ1+160);
                camera_.transform.eulerAngles = new Vector3(rotX1 + 20, rotY1, rotZ1);
            }
            else
            {
                // Any other number, such as 0, a negative or a stored value above 4, gets the base
                // transform; the field keeps that number until the button normalises it.
                camera_.transform.position = new Vector3(posX1, posY1, posZ1);
                camera_.transform.eulerAngles = new Vector3(rotX1, rotY1, rotZ1);
            }
        }

        else if (part2)
        {
            if (AktifCamera == 1)
            {
                camera_.transform.position = new Vector3(posX2, posY2, posZ2);
                camera_.transform.eulerAngles = new Vector3(rotX2, rotY2, rotZ2);
            }

            else if (AktifCamera == 2)
            {
                camera_.transform.position = new Vector3(posX2, posY2 + 100, posZ2 + 40);
                camera_.transform.eulerAngles = new Vector3(rotX2 + 10, rotY2, rotZ2);
            }

            else if (AktifCamera == 3)
            {
                // Part 2 view 3: same height and tilt as the other parts, but only +90 on Z.
                camera_.transform.position = new Vector3(posX2, posY2 + 150, posZ2 + 90);
                camera_.transform.eulerAngles = new Vector3(rotX2 + 20, rotY2, rotZ2);
            }

            else if (AktifCamera == 4)
            {
                // Part 2 view 4 sits closer on Z (+60) than its view 3.
                camera_.transform.position = new Vector3(posX2, posY2 + 300, posZ2 + 60);
                camera_.transform.eulerAngles = new Vector3(rotX2 + 20, rotY2, rotZ2);
            }
            else
            {
                camera_.transform.position = new Vector3(posX2, posY2, posZ2);
                camera_.transform.eulerAngles = new Vector3(rotX2, rotY2, rotZ2);
            }
        }

        else if (part3)
        {
            if (AktifCamera == 1)
            {
                camera_.transform.position = new Vector3(posX3, posY3, posZ3);
                camera_.transform.eulerAngles = new Vector3(rotX3, rotY3, rotZ3);
            }

            else if (AktifCamera == 2)
            {
                camera_.transform.position = new Vector3(posX3, posY3 + 100, posZ3 + 40);
                camera_.transform.eulerAngles = new Vector3(rotX3 + 10, rotY3, rotZ3);
            }

            else if (AktifCamera == 3)
            {
                // Part 3 view 3: +120 on Z; e.g. posZ3 = 0 puts the camera at Z 120, and view 4
                // below brings it back to 90.
                camera_.transform.position = new Vector3(posX3, posY3 + 150, posZ3 + 120);
                camera_.transform.eulerAngles = new Vector3(rotX3 + 20, rotY3, rotZ3);
            }

            else if (AktifCamera == 4)
            {
                camera_.transform.position = new Vector3(posX3, posY3 + 300, posZ3 + 90);
                camera_.transform.eulerAngles = new Vector3(rotX3 + 20, rotY3, rotZ3);
            }
            else
            {
                camera_.transform.position = new Vector3(posX3, posY3, posZ3);
                camera_.transform.eulerAngles = new Vector3(rotX3, rotY3, rotZ3);
            }
        }

        else if (part4)
        {
            if (AktifCamera == 1)
            {
                camera_.transform.position = new Vector3(posX4, posY4, posZ4);
                camera_.transform.eulerAngles = new Vector3(rotX4, rotY4, rotZ4);
            }

            else if (AktifCamera == 2)
            {
                camera_.transform.position = new Vector3(posX4, posY4 + 100, posZ4 + 40);
                camera_.transform.eulerAngles = new Vector3(rotX4 + 10, rotY4, rotZ4);
            }

            else if (AktifCamera == 3)
            {
                // Part 4 view 3 adds 55 on X as well, the only X offset in the class; posX4 = 10
                // gives X 65.
                camera_.transform.position = new Vector3(posX4 + 55, posY4 + 150, posZ4 + 100);
                camera_.transform.eulerAngles = new Vector3(rotX4 + 20, rotY4, rotZ4);
            }

            else if (AktifCamera == 4)
            {
                // Part 4 view 4 rises 250 rather than 300.
                camera_.transform.position = new Vector3(posX4, posY4 + 250, posZ4 + 60);
                camera_.transform.eulerAngles = new Vector3(rotX4 + 20, rotY4, rotZ4);
            }
            else
            {
                camera_.transform.position = new Vector3(posX4, posY4, posZ4);
                camera_.transform.eulerAngles = new Vector3(rotX4, rotY4, rotZ4);
            }
        }

        else if (part5)
        {
            if (AktifCamera == 1)
            {
                camera_.transform.position = new Vector3(posX5, posY5, posZ5);
                camera_.transform.eulerAngles = new Vector3(rotX5, rotY5, rotZ5);
            }

            else if (AktifCamera == 2)
            {
                camera_.transform.position = new Vector3(posX5, posY5 + 100, posZ5 + 40);
                camera_.transform.eulerAngles = new Vector3(rotX5 + 10, rotY5, rotZ5);
            }

            else if (AktifCamera == 3)
            {
                // Part 5 view 3 moves only +30 on Z.
                camera_.transform.position = new Vector3(posX5, posY5 + 150, posZ5 + 30);
                camera_.transform.eulerAngles = new Vector3(rotX5 + 20, rotY5, rotZ5);
            }

            else if (AktifCamera == 4)
            {
                camera_.transform.position = new Vector3(posX5, posY5 + 300, posZ5 + 150);
                // X angle is rotX5 + 30, e.g. rotX5 = 35 gives 65 degrees, the largest X offset of
                // any preset.
                camera_.transform.eulerAngles = new Vector3(rotX5 + 10 + 20, rotY5, rotZ5);
            }
            else
            {
                camera_.transform.position = new Vector3(posX5, posY5, posZ5);
                camera_.transform.eulerAngles = new Vector3(rotX5, rotY5, rotZ5);
            }
        }





    }

    /// <summary>
    /// Cycles the view 1 → 2 → 3 → 4 → 1 for the flagged part, moves the camera at once and saves
    /// the new number under the same key Start reads; with no part flag set it does nothing.
    /// </summary>
    public void Butona_Basildi()
    {
        if (part1)
        {
            // Numbers below 4 are advanced; 4 or any larger stored number goes to the else branch
            // and wraps to 1, e.g. a saved 7 becomes 1.
            if (AktifCamera < 4)
            {
                // The increment comes first, so the checks below test the new number: 1 becomes
                // view 2, 2 becomes view 3, 3 becomes view 4.
                AktifCamera += 1;

                if (AktifCamera == 2)
                {
                    // Must match KameraControl's view 2 branch for part 1.
                    camera_.transform.position = new Vector3(posX1, posY1 + 100, posZ1 + 40);
                    camera_.transform.eulerAngles = new Vector3(rotX1 + 10, rotY1, rotZ1);
                    // Saving inside every branch keeps PlayerPrefs equal to the view just shown,
                    // so the next Start restores it.
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }

                else if (AktifCamera == 3)
                {
                    camera_.transform.position = new Vector3(posX1, posY1 + 150, posZ1 + 130);
                    camera_.transform.eulerAngles = new Vector3(rotX1 + 20, rotY1, rotZ1);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }

                else if (AktifCamera == 4)
                {
                    camera_.transform.position = new Vector3(posX1, posY1 + 300, posZ1 + 160);
                    camera_.transform.eulerAngles = new Vector3(rotX1 + 20, rotY1, rotZ1);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }
                else
                {
                    // Reached only when the number was 0 or negative before the increment, e.g. 0
                    // becomes 1 or -3 becomes -2; either way it is set to 1 and saved.
                    AktifCamera = 1;
                    camera_.transform.position = new Vector3(posX1, posY1, posZ1);
                    camera_.transform.eulerAngles = new Vector3(rotX1, rotY1, rotZ1);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }
            }

            else
            {
                // Wrap-around from view 4 back to the base transform.
                AktifCamera = 1;
                camera_.transform.position = new Vector3(posX1, posY1, posZ1);
                camera_.transform.eulerAngles = new Vector3(rotX1, rotY1, rotZ1);
                PlayerPrefs.SetInt("AktifKamera", AktifCamera);
            }
        }
        else if (part2)
        {
            // Part 2 repeats the same cycle with its own offsets, which mirror the part 2 block of
            // KameraControl.
            if (AktifCamera < 4)
            {
                AktifCamera += 1;

                if (AktifCamera == 2)
                {
                    camera_.transform.position = new Vector3(posX2, posY2 + 100, posZ2 + 40);
                    camera_.transform.eulerAngles = new Vector3(rotX2 +10, rotY2, rotZ2);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }

                else if (AktifCamera == 3)
                {
                    camera_.transform.position = new Vector3(posX2, posY2 + 150, posZ2 +90);
                    camera_.transform.eulerAngles = new Vector3(rotX2 + 20, rotY2, rotZ2);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }

                else if (AktifCamera == 4)
                {
                    camera_.transform.position = new Vector3(posX2, posY2 + 300, posZ2 +60);
                    camera_.transform.eulerAngles = new Vector3(rotX2 + 20, rotY2, rotZ2);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }
                else
                {
                    AktifCamera = 1;
                    camera_.transform.position = new Vector3(posX2, posY2, posZ2);
                    camera_.transform.eulerAngles = new Vector3(rotX2, rotY2, rotZ2);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }
            }

            else
            {
                AktifCamera = 1;
                camera_.transform.position = new Vector3(posX2, posY2, posZ2);
                camera_.transform.eulerAngles = new Vector3(rotX2, rotY2, rotZ2);
                PlayerPrefs.SetInt("AktifKamera", AktifCamera);
            }
        }

        else if (part3)
        {
            // Part 3 cycle; Z offsets +40, +120, +90 as in KameraControl.
            if (AktifCamera < 4)
            {
                AktifCamera += 1;

                if (AktifCamera == 2)
                {
                    camera_.transform.position = new Vector3(posX3, posY3 + 100, posZ3 + 40);
                    camera_.transform.eulerAngles = new Vector3(rotX3 + 10, rotY3, rotZ3);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }

                else if (AktifCamera == 3)
                {
                    camera_.transform.position = new Vector3(posX3, posY3 + 150, posZ3 + 120);
                    camera_.transform.eulerAngles = new Vector3(rotX3 + 20, rotY3, rotZ3);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }

                else if (AktifCamera == 4)
                {
                    camera_.transform.position = new Vector3(posX3, posY3 + 300, posZ3 + 90);
                    camera_.transform.eulerAngles = new Vector3(rotX3 + 20, rotY3, rotZ3);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }
                else
                {
                    AktifCamera = 1;
                    camera_.transform.position = new Vector3(posX3, posY3, posZ3);
                    camera_.transform.eulerAngles = new Vector3(rotX3, rotY3, rotZ3);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }
            }

            else
            {
                AktifCamera = 1;
                camera_.transform.position = new Vector3(posX3, posY3, posZ3);
                camera_.transform.eulerAngles = new Vector3(rotX3, rotY3, rotZ3);
                PlayerPrefs.SetInt("AktifKamera", AktifCamera);
            }
        }

        else if (part4)
        {
            if (AktifCamera < 4)
            {
                AktifCamera += 1;

                if (AktifCamera == 2)
                {
                    camera_.transform.position = new Vector3(posX4, posY4 + 100, posZ4 + 40);
                    camera_.transform.eulerAngles = new Vector3(rotX4 + 10, rotY4, rotZ4);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }

                else if (AktifCamera == 3)
                {
                    // The 55 X shift is repeated here; change it together with its copy in
                    // KameraControl.
                    camera_.transform.position = new Vector3(posX4 + 55, posY4 + 150, posZ4 + 100);
                    camera_.transform.eulerAngles = new Vector3(rotX4 + 20, rotY4, rotZ4);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }

                else if (AktifCamera == 4)
                {
                    // 250 height, again mirrored from KameraControl.
                    camera_.transform.position = new Vector3(posX4, posY4 + 250, posZ4 + 60);
                    camera_.transform.eulerAngles = new Vector3(rotX4 + 20, rotY4, rotZ4);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }
                else
                {
                    AktifCamera = 1;
                    camera_.transform.position = new Vector3(posX4, posY4, posZ4);
                    camera_.transform.eulerAngles = new Vector3(rotX4, rotY4, rotZ4);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }
            }

            else
            {
                AktifCamera = 1;
                camera_.transform.position = new Vector3(posX4, posY4, posZ4);
                camera_.transform.eulerAngles = new Vector3(rotX4, rotY4, rotZ4);
                PlayerPrefs.SetInt("AktifKamera", AktifCamera);
            }
        }

        else if (part5)
        {
            if (AktifCamera < 4)
            {
                AktifCamera += 1;

                if (AktifCamera == 2)
                {
                    camera_.transform.position = new Vector3(posX5, posY5 + 100, posZ5 + 40);
                    camera_.transform.eulerAngles = new Vector3(rotX5 + 10, rotY5, rotZ5);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }

                else if (AktifCamera == 3)
                {
                    camera_.transform.position = new Vector3(posX5, posY5 + 150, posZ5 + 30);
                    camera_.transform.eulerAngles = new Vector3(rotX5 + 20, rotY5, rotZ5);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }

                else if (AktifCamera == 4)
                {
                    camera_.transform.position = new Vector3(posX5, posY5 + 300, posZ5 + 150);
                    // 30-degree extra tilt, mirrored from KameraControl's part 5 view 4.
                    camera_.transform.eulerAngles = new Vector3(rotX5 + 10 + 20, rotY5, rotZ5);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }
                else
                {
                    AktifCamera = 1;
                    camera_.transform.position = new Vector3(posX5, posY5, posZ5);
                    camera_.transform.eulerAngles = new Vector3(rotX5, rotY5, rotZ5);
                    PlayerPrefs.SetInt("AktifKamera", AktifCamera);
                }
            }

            else
            {
                AktifCamera = 1;
                camera_.transform.position = new Vector3(posX5, posY5, posZ5);
                camera_.transform.eulerAngles = new Vector3(rotX5, rotY5, rotZ5);
                PlayerPrefs.SetInt("AktifKamera", AktifCamera);
            }
        }

    }


}
