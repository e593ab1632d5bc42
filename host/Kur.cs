using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// What a scene file holds, written in code: objects with their names, parents, components and
/// the OnClick wiring the inspector would hold. Art is left blank.
/// </summary>
public static class Kur
{
    public static GameObject Obje(string ad, GameObject ebeveyn = null, float x = 0f, float z = 0f)
    {
        GameObject obje = new GameObject(ad);
        if (ebeveyn != null)
            obje.transform.SetParent(ebeveyn.transform, false);
        obje.transform.localPosition = new Vector3(x, 0f, z);
        return obje;
    }

    public static GameObject Arayuz(string ad, GameObject ebeveyn, bool aktif = true)
    {
        GameObject obje = new GameObject(ad, typeof(RectTransform));
        if (ebeveyn != null)
            obje.transform.SetParent(ebeveyn.transform, false);
        obje.SetActive(aktif);
        return obje;
    }

    /// <summary>The canvas every scene's UI hangs under, with its event system beside it.</summary>
    public static GameObject Tuval()
    {
        Arayuz("EventSystem", null).AddComponent<EventSystem>();
        GameObject tuval = Arayuz("Canvas", null);
        tuval.AddComponent<Canvas>();
        return tuval;
    }

    public static Text Yazi(string ad, GameObject ebeveyn, string metin = "", bool aktif = true)
    {
        Text yazi = Arayuz(ad, ebeveyn, aktif).AddComponent<Text>();
        yazi.text = metin;
        return yazi;
    }

    public static Image Resim(string ad, GameObject ebeveyn)
    {
        return Arayuz(ad, ebeveyn).AddComponent<Image>();
    }

    public static Button Buton(string ad, GameObject ebeveyn, UnityAction tik = null, bool aktif = true)
    {
        GameObject obje = Arayuz(ad, ebeveyn, aktif);
        obje.AddComponent<Image>();
        Button buton = obje.AddComponent<Button>();
        Yazi("Text", obje, ad);
        if (tik != null)
            buton.onClick.AddListener(tik);
        return buton;
    }

    public static Toggle Anahtar(string ad, GameObject ebeveyn, UnityAction<bool> degisti)
    {
        Toggle anahtar = Arayuz(ad, ebeveyn).AddComponent<Toggle>();
        anahtar.onValueChanged.AddListener(degisti);
        return anahtar;
    }

    public static Sprite BosResim()
    {
        return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
    }

    /// <summary>The black fade image and its 0 to 1 curve over a second.</summary>
    public static SceneFader Karartma(GameObject tuval)
    {
        SceneFader fader = Arayuz("SceneFader", tuval).AddComponent<SceneFader>();
        fader.img = fader.gameObject.AddComponent<Image>();
        fader.curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        return fader;
    }
}
