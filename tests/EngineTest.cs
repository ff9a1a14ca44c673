using System;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a fresh world with empty PlayerPrefs saved to a temporary file.</summary>
public abstract class EngineTest
{
    protected static readonly string arquivoPrefs = Path.Combine(Path.GetTempPath(), "jogo-tests-prefs.txt");

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", arquivoPrefs);
        PlayerPrefs.DeleteAll();
        Engine.Reset();
    }

    /// <summary>Makes the named scene the active one, as the player does before building it.</summary>
    protected static void Cena(string name)
    {
        SceneManager.LoadScene(name);
        Engine.Frame();
    }

    /// <summary>A new object with a component of type T.</summary>
    protected static T Novo<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>An object that is kept inactive while its scripts are wired.</summary>
    protected static GameObject Inativo(string name)
    {
        var obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }

    /// <summary>Wires a private [SerializeField] field, as the scene does.</summary>
    protected static void Campo(object alvo, string nome, object valor) =>
        alvo.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(alvo, valor);

    protected static Button Botao(GameObject obj, UnityAction acao)
    {
        var botao = obj.AddComponent<Button>();
        botao.onClick.AddListener(acao);
        return botao;
    }

    protected static AudioSource Som(string name, string tag = "Untagged") =>
        new GameObject(name) { tag = tag }.AddComponent<AudioSource>();

    protected static string Texto(GameObject obj) => obj.GetComponent<TextMeshProUGUI>().text;

    protected static GameObject ComTexto(string name)
    {
        var obj = new GameObject(name);
        obj.AddComponent<TextMeshProUGUI>();
        return obj;
    }

    /// <summary>A cutscene on an image: its frames and lines ("fala 0", "fala 1"...) and its text.</summary>
    protected static T Cutscene<T>(string name, int quadros) where T : MonoBehaviour, new()
    {
        var obj = Inativo(name);
        obj.AddComponent<Image>();
        var script = obj.AddComponent<T>();
        var frames = new Sprite[quadros];
        var conteudo = new string[quadros];
        for (int i = 0; i < quadros; i++) { frames[i] = new Sprite(); conteudo[i] = "fala " + i; }
        Campo(script, "frames", frames);
        Campo(script, "conteudo", conteudo);
        Campo(script, "texto", ComTexto("texto"));
        obj.SetActive(true);
        return script;
    }

    /// <summary>The title screen's new game button (without the video), wired as the scene does.</summary>
    protected static novoJogo2 NovoJogo2()
    {
        var obj = Inativo("Novo Jogo");
        var script = obj.AddComponent<novoJogo2>();
        script.blackTie = Novo<Image>("blackTie").gameObject;
        script.canvasFade = Inativo("canvasFade");
        script.abertura = Inativo("abertura");
        Botao(obj, script.NovoJogo);
        obj.SetActive(true);
        return script;
    }

    /// <summary>A creature: its button finds it (visible, or hidden when escondido).</summary>
    protected static encontrarSeres Ser(string name, bool escondido = false)
    {
        var ser = Inativo(name);
        var script = ser.AddComponent<encontrarSeres>();
        script.antes = new GameObject("antes");
        script.depois = Inativo("depois");
        Botao(ser, escondido ? script.EncontrarSeresInvisiveis : script.EncontrarSeresVisiveis);
        ser.SetActive(true);
        return script;
    }
}
