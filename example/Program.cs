// The host's part of the Unity player, and no more: it builds the objects of the title screen and
// of one place with the game's own scripts, wires their fields as the scenes would, and drives the
// frames and the clicks through the stand-in engine. Each argument is a creature to find.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    // The list of creatures found, per place, under the keys that encontrarSeres writes.
    static readonly Dictionary<string, string> listas = new Dictionary<string, string>
    {
        ["cidade"] = "SeresVisiveis_Cidade", ["rezadeira"] = "SeresVisiveis_Rezadeiras",
        ["orla"] = "SeresVisiveis_Orla", ["ilha"] = "SeresVisiveis_Ilha", ["barco"] = "SeresVisiveis_Barco",
        ["mercado"] = "SeresVisiveis_Mercado", ["templo"] = "SeresVisiveis_Templo",
    };

    /// <summary>
    /// The command-line names, kept for Lugar, which makes one clickable creature object per name
    /// each time a place loads.
    /// </summary>
    static string[] nomes;
    /// <summary>
    /// Filled in by TelaInicial when the title scene loads; Main reads them only after the frames
    /// in which that load happens.
    /// </summary>
    static GameObject novoJogo, continuar, abertura, loading;
    static conhaUI contagem;
    /// <summary>
    /// Rebuilt by Lugar for each place; Main clicks these in this order.
    /// </summary>
    static readonly List<GameObject> seres = new List<GameObject>();

    static int Main(string[] args)
    {
        nomes = args;
        // Registered before the first LoadScene so that the title scene's own load is seen; any
        // scene other than telaInicial is built as a place, whatever its name.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("scene loaded: " + scene.name);
            if (scene.name == "telaInicial") TelaInicial();
            else Lugar();
        };
        bool saiu = false;
        // Set only by the quitting event, and that alone decides the exit code at the end.
        Application.quitting += () => saiu = true;

        SceneManager.LoadScene("telaInicial");
        // Two frames pass before a button is read, so the title objects exist and their scripts
        // have had a frame in which to run Start.
        Engine.Frame();
        Engine.Frame();
        // New Game is clicked whenever it is active, and Continue otherwise.
        var botao = novoJogo.activeSelf ? novoJogo : continuar;
        Console.WriteLine("click: " + (botao == novoJogo ? "New Game" : "Continue") + " (" + botao.name + ")");
        Engine.Click(botao);

        Sprite quadro = null;
        bool aberturaVista = false, loadingVisto = false, cheio = false;
        for (int i = 0; SceneManager.GetActiveScene().name == "telaInicial"; i++)
        {
            // 60 * 300 = 18000 frames, which is 300 seconds of game time at 60 frames a second; if
            // no place has become active by then, the run ends with 1.
            if (i > 60 * 300) { Console.WriteLine("no place loaded"); return 1; }
            Engine.Frame();
            if (abertura && abertura.activeSelf && !aberturaVista) { aberturaVista = true; Console.WriteLine("opening cutscene shown"); }
            // The sprite is compared with the last one logged, so each cutscene picture is
            // reported once, together with the text shown beside it.
            if (aberturaVista && abertura && abertura.GetComponent<Image>().sprite != quadro)
            {
                quadro = abertura.GetComponent<Image>().sprite;
                var cutscene = abertura.GetComponent<CutsceneInicio>();
                Console.WriteLine($"cutscene: {quadro.name}, \"{cutscene.texto.GetComponent<TextMeshProUGUI>().text}\"");
            }
            if (loading && loading.activeSelf && !loadingVisto) { loadingVisto = true; Console.WriteLine("loading screen shown"); }
            // Logged once, on the first frame in which the shared slider reaches 100.
            if (loading && loading.GetComponent<Slider>().value >= 100 && !cheio) { cheio = true; Console.WriteLine("loading slider at 100"); }
        }

        // One more frame after the place loads lets its new behaviours run Start before the
        // counter is read.
        Engine.Frame();
        var lugar = SceneManager.GetActiveScene().name;
        Console.WriteLine($"{lugar}: to find {Contagem()}");
        var cliques = new List<GameObject>(seres);
        // The first creature is clicked a second time, so the output also shows what a repeat find
        // does to the count and to the saved list.
        if (seres.Count > 0) cliques.Add(seres[0]);
        foreach (var ser in cliques)
        {
            Engine.Click(ser);
            Engine.Frame();
            // The active scene's name must be a key of listas, or the lookup throws.
            Console.WriteLine($"click {ser.name}: to find {Contagem()}, found [{PlayerPrefs.GetString(listas[lugar])}]");
        }

        // The quit object is made here, outside any scene; the result is 0 only if Quit raised
        // Application.quitting.
        var sair = new GameObject("ConfirmarQuit").AddComponent<ConfirmarQuit>();
        sair.Quit();
        Console.WriteLine(saiu ? "quit: progress saved" : "quit did not happen");
        return saiu ? 0 : 1;
    }

    /// <summary>
    /// Reads the text that the place's counter shows; it holds a value only after Lugar has run.
    /// </summary>
    static string Contagem() => contagem.TextoVisivel.GetComponent<TextMeshProUGUI>().text;

    /// <summary>
    /// Objects whose scripts need wired fields are made inactive by Inativo, so their Awake and
    /// OnEnable run only at the SetActive(true) that follows the wiring.
    /// </summary>
    static void TelaInicial()
    {
        loading = Inativo("loading");
        var aposCarregar = loading.AddComponent<AposCarregar>();
        aposCarregar.slider = loading.AddComponent<Slider>();

        abertura = Inativo("abertura");
        var imagem = abertura.AddComponent<Image>();
        var cutscene = abertura.AddComponent<CutsceneInicio>();
        cutscene.texto = new GameObject("texto");
        cutscene.texto.AddComponent<TextMeshProUGUI>();
        // Fourteen pictures named frame0 to frame13 and texts "texto 0" to "texto 13"; the first
        // pair is put on screen up front, as a scene would show it.
        cutscene.frames = new Sprite[14];
        cutscene.conteudo = new string[14];
        for (int i = 0; i < 14; i++)
        {
            cutscene.frames[i] = new Sprite { name = "frame" + i };
            cutscene.conteudo[i] = "texto " + i;
        }
        imagem.sprite = cutscene.frames[0];
        cutscene.texto.GetComponent<TextMeshProUGUI>().text = cutscene.conteudo[0];
        cutscene.loading = loading;
        cutscene.abertura = abertura;

        var blackTie = new GameObject("blackTie");
        // Starts as fully transparent black (alpha 0).
        blackTie.AddComponent<Image>().color = new Color(0, 0, 0, 0);

        novoJogo = Inativo("Novo Jogo");
        var novo = novoJogo.AddComponent<novoJogo2>();
        novo.abertura = abertura;
        novo.blackTie = blackTie;
        // Handed over while still inactive; whether it is ever shown is up to novoJogo2.
        novo.canvasFade = Inativo("canvasFade");
        novoJogo.AddComponent<Button>().onClick.AddListener(novo.NovoJogo);
        novoJogo.SetActive(true);

        continuar = Inativo("Continuar");
        var continua = continuar.AddComponent<Continue>();
        continua.canvasCarregar = loading;
        // Continue and AposCarregar get the same Slider, so both read and write one progress
        // value.
        continua.slider = aposCarregar.slider;
        continuar.AddComponent<Button>().onClick.AddListener(continua.Continua);
        continuar.SetActive(true);

        // This object is active, so ExisteContinue wakes before the two fields below are set; they
        // are in place by the time it runs Start in the next frame.
        var menu = new GameObject("Menu").AddComponent<ExisteContinue>();
        menu.novoJogo = novoJogo;
        menu.continua = continuar;
    }

    static void Lugar()
    {
        new GameObject("Cena").AddComponent<cena>();
        // The tags are what let the place's scripts find these audio sources, and a tag search
        // returns only active objects.
        new GameObject("Seres") { tag = "SomSerEncontrado" }.AddComponent<AudioSource>();
        new GameObject("SeresEspeciais") { tag = "SomSerEspecial" }.AddComponent<AudioSource>();

        var ui = Inativo("conhaUI");
        ui.AddComponent<Image>();
        contagem = ui.AddComponent<conhaUI>();
        contagem.TextoVisivel = new GameObject("TextoVisivel");
        contagem.TextoVisivel.AddComponent<TextMeshProUGUI>();
        contagem.TextoInvisivel = new GameObject("TextoInvisivel");
        contagem.TextoInvisivel.AddComponent<TextMeshProUGUI>();
        contagem.complete = ui.AddComponent<AudioSource>();
        ui.SetActive(true);

        // Cleared so that the list holds only this place's creatures; objects from an earlier
        // scene are destroyed by the load.
        seres.Clear();
        foreach (var nome in nomes)
        {
            var ser = Inativo(nome);
            var encontrar = ser.AddComponent<encontrarSeres>();
            // antes starts active and depois starts inactive.
            encontrar.antes = new GameObject(nome + " antes");
            encontrar.depois = Inativo(nome + " depois");
            ser.AddComponent<Button>().onClick.AddListener(encontrar.EncontrarSeresVisiveis);
            ser.SetActive(true);
            seres.Add(ser);
        }
    }

    /// <summary>
    /// A new GameObject starts active; turning it off at once keeps MonoBehaviours added later
    /// unwoken until SetActive(true).
    /// </summary>
    static GameObject Inativo(string name)
    {
        var obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }
}
