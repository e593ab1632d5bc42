/*
 * Fades a full-screen black Image: from Start it fades in as t runs from 1 to 0, and FadeTo fades
 * out as t runs from 0 to 1, then passes the scene name to the KetosGames SceneLoader.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SceneFader : MonoBehaviour 
{
    public Image img;

    public AnimationCurve curve;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(FadeIn());
    }

    public void FadeTo(string scene)
    {
        StartCoroutine(FadeOut(scene));
    }

    IEnumerator FadeIn()
    {
        float t = 1f;

        while(t > 0f)
        {
            t-=Time.deltaTime;
            // The curve maps time to opacity, so its values near t = 1 and t = 0 set how dark the
            // screen starts and ends.
            float a = curve.Evaluate(t);
            img.color = new Color(0f,0f,0f,a);
            // Waits one frame, so t moves by each frame's deltaTime and a fade lasts about one
            // second.
            yield return 0;
        }
    }

     IEnumerator FadeOut(string scene)
    {
        float t = 0f;

        while(t < 1f)
        {
            t+= Time.deltaTime;
            float a = curve.Evaluate(t);
            img.color = new Color(0f,0f,0f,a);
            yield return 0;
        }
        KetosGames.SceneTransition.SceneLoader.LoadScene(scene);
    }

}
