using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a fresh world with empty PlayerPrefs saved to a temporary file.</summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "jogo-tests-prefs.txt"));
        PlayerPrefs.DeleteAll();
        Engine.Reset();
    }

    /// <summary>Makes the named scene the active one, as the player does before building it.</summary>
    protected static void Cena(string name)
    {
        SceneManager.LoadScene(name);
        Engine.Frame();
    }

    /// <summary>A new object with a component of type T, built as a scene would hold it.</summary>
    protected static T Novo<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>An object that is kept inactive while its scripts are wired.</summary>
    protected static GameObject Inativo(string name)
    {
        var obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }
}
