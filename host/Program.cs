/*
 * Drives the game without a screen. Main registers the scenes, loads one and shows its first
 * frame. Each standard-input line then goes through Komut, which finds the named object with Bul
 * and acts on it through Tikla, Bekle, Goster or Incele. Komut advances Engine frames where a
 * command has an effect to show. Every command works on whichever scene Engine currently holds,
 * and input stops on quit, end of stream or Engine.quitRequested.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: loads the scene named by the first argument (else build index 0), runs
/// frames of a fixed length and plays the commands read from standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Sahneler.Kaydet();
        // Kaydet must run first because it fills buildList; with no argument the first entry,
        // MainMenu, is loaded.
        Engine.Load(args.Length > 0 ? args[0] : Engine.buildList[0].Key);
        // The scene's first frame is on screen before any input, as in the player.
        Engine.Frame();
        string satir;
        // quitRequested is tested before ReadLine, so no further line is consumed once the game
        // has asked to quit; a null line means standard input ended.
        while (!Engine.quitRequested && (satir = Console.ReadLine()) != null && Komut(satir))
        {
        }
    }

    /// <summary>Plays one command; false once the game should stop.</summary>
    public static bool Komut(string satir)
    {
        string[] parca = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (parca.Length == 0)
            return true;
        // click and inspect take the rest of the line as the name; drag takes two names.
        string ad = parca[0] == "drag" ? parca.ElementAtOrDefault(1) ?? "" : string.Join(" ", parca.Skip(1));
        // The lookup runs for every command, wait and show included; GameObject.Find only returns
        // active objects, which is why the messages below say active.
        GameObject obje = Bul(ad);
        switch (parca[0])
        {
            case "quit":
                return false;
            // Each guarded case is tried before the plain click, drag and inspect labels further
            // down, which catch the same words when the guard fails; wait without a number matches
            // no label and is reported as unknown.
            case "click" when obje != null:
                Tikla(obje);
                Engine.Frame();
                break;
            // The frame between press and release lets the press land on the source before the
            // pointer moves to the target; drag names are single tokens, so a name with a space
            // cannot be dragged.
            case "drag" when obje != null && parca.Length > 2 && Bul(parca[2]) != null:
                Engine.PointerOver(obje);
                Engine.PointerDown();
                Engine.Frame();
                Engine.PointerOver(Bul(parca[2]));
                Engine.PointerUp();
                Engine.Frame();
                break;
            case "wait" when parca.Length > 1:
                Bekle(float.Parse(parca[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Goster();
                break;
            case "inspect" when obje != null:
                Incele(obje);
                break;
            case "drag":
                Console.WriteLine("no active object named " + string.Join(" or ", parca.Skip(1)));
                break;
            case "click":
            case "inspect":
                Console.WriteLine("no active object named " + ad);
                break;
            default:
                Console.WriteLine("unknown command: " + satir);
                break;
        }
        return !Engine.quitRequested;
    }

    public static GameObject Bul(string ad)
    {
        return GameObject.Find(ad);
    }

    public static void Bekle(float saniye)
    {
        // Runs frames until the summed frame lengths reach saniye. For a frame length of 0.02,
        // wait 0.1 runs five frames (gecen 0, 0.02, 0.04, 0.06, 0.08), and the 0.0001 margin keeps
        // a float sum landing a hair under 0.1 from adding a sixth. A zero or negative wait runs
        // no frame.
        for (float gecen = 0f; gecen < saniye - 0.0001f && !Engine.quitRequested; gecen += Engine.frameLength)
            Engine.Frame();
    }

    static void Tikla(GameObject obje)
    {
        Button buton = obje.GetComponent<Button>();
        Toggle anahtar = obje.GetComponent<Toggle>();
        // Buttons and toggles are driven through their own events, with no pointer events and no
        // frame; Komut runs one frame afterwards. A Button wins when an object has both.
        if (buton != null || anahtar != null)
        {
            Selectable secilen = (Selectable)buton ?? anahtar;
            if (!secilen.interactable || !secilen.enabled)
                Console.WriteLine(obje.name + " is not interactable");
            else if (buton != null)
                buton.onClick.Invoke();
            else
                anahtar.isOn = !anahtar.isOn;
            return;
        }
        Engine.PointerOver(obje);
        Engine.PointerDown();
        Engine.PointerUp();
    }

    static void Goster()
    {
        foreach (GameObject obje in Engine.SceneObjects().Where(o => o.activeInHierarchy))
        {
            Text yazi = obje.GetComponent<Text>();
            Button buton = obje.GetComponent<Button>();
            Toggle anahtar = obje.GetComponent<Toggle>();
            Bolge bolge = obje.GetComponent<Bolge>();
            if (yazi == null && buton == null && anahtar == null && bolge == null)
                continue;
            string satir = Engine.PathOf(obje);
            if (yazi != null)
                satir += " \"" + yazi.text + "\"";
            if (buton != null)
                satir += buton.interactable ? " [button]" : " [button, not interactable]";
            if (anahtar != null)
                satir += anahtar.isOn ? " [on]" : " [off]";
            if (bolge != null)
                satir += " [" + bolge.Ulus_Adi + ", " + bolge.Bolge_Asker + " soldiers]";
            Console.WriteLine(satir);
        }
    }

    static void Incele(GameObject obje)
    {
        Console.WriteLine(Engine.PathOf(obje) + (obje.activeSelf ? "" : " (inactive)") + " tag " + obje.tag);
        foreach (Component bilesen in obje.GetComponents<Component>())
        {
            Console.WriteLine("  " + bilesen.GetType().Name);
            // GetFields with NonPublic returns private fields declared on the component's own
            // type, not private ones of its base classes; only public and [SerializeField] fields
            // are printed.
            foreach (FieldInfo alan in bilesen.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (alan.IsPublic || alan.IsDefined(typeof(SerializeField)))
                    Console.WriteLine("    " + alan.Name + ": " + Deger(alan.GetValue(bilesen)));
            }
            if (bilesen is AudioSource ses)
                Console.WriteLine("    isPlaying: " + ses.isPlaying);
        }
    }

    static string Deger(object deger)
    {
        if (deger is UnityEngine.Object nesne)
            return nesne ? nesne.name : "None";
        // Strings are IEnumerable too, so they are caught here and printed whole rather than as a
        // list of characters; null also lands here as None.
        if (deger is string || !(deger is IEnumerable liste))
            return deger == null ? "None" : Convert.ToString(deger, CultureInfo.InvariantCulture);
        // Collections recurse element by element, so an array of two Buttons prints as [PrevPage,
        // NextPage].
        return "[" + string.Join(", ", liste.Cast<object>().Select(Deger)) + "]";
    }
}
