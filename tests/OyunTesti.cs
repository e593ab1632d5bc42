/*
 * Sets up every level test. Once per process it points the persistent data path at a temporary
 * folder and calls Sahneler.Kaydet. Before each test it clears PlayerPrefs and the saved Data
 * folder and sets the time scale back to 1. Helpers load a scene, run one command line, capture
 * console output and fetch a component by object name. Tests run one at a time because all of
 * these share global state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh save in a temporary folder and plays the host's scenes.
/// </summary>
public abstract class OyunTesti
{
    static OyunTesti()
    {
        // The process id keeps separate test runs from sharing one folder.
        string klasor = Path.Combine(Path.GetTempPath(), "oyun-testleri-" + Environment.ProcessId);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", klasor);
        Sahneler.Kaydet();
    }

    protected OyunTesti()
    {
        PlayerPrefs.DeleteAll();
        if (Directory.Exists(Path.Combine(Application.persistentDataPath, "Data")))
            Directory.Delete(Path.Combine(Application.persistentDataPath, "Data"), true);
        Time.timeScale = 1f;
    }

    protected static void Yukle(string sahne)
    {
        Engine.Load(sahne);
    }

    protected static void Komut(string satir)
    {
        Program.Komut(satir);
    }

    protected static string Yakala(Action is_)
    {
        TextWriter eski = Console.Out;
        StringWriter yazilan = new StringWriter();
        Console.SetOut(yazilan);
        try
        {
            is_();
        }
        finally
        {
            Console.SetOut(eski);
        }
        return yazilan.ToString();
    }

    protected static T Bul<T>(string ad)
    {
        return GameObject.Find(ad).GetComponent<T>();
    }
}
