/*
 * Drives the title-screen and settings scripts through a simulated engine. Each test builds the
 * GameObjects a script needs, wires its public fields and then moves it forward with frames,
 * elapsed seconds, clicks, key presses or hover. It then checks which objects are active, what
 * PlayerPrefs holds, audio volumes and the active scene. PlayerPrefs is the state the scripts
 * share: "Locate" chooses between new game and continue and names the scene the loading screen
 * opens, while "volume", "mudo" and "fullscreen" hold settings. The static helpers build setups
 * that several tests reuse.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class TelaInicialTests : EngineTest
{
    static ConfirmarQuit Confirmar()
    {
        // Both panels are fresh GameObjects and so start active, which lets FecharPanel and Reset
        // be checked by their switching them off.
        var script = Novo<ConfirmarQuit>("ConfirmarQuit");
        script.panel = new GameObject("panel");
        script.panelConfig = new GameObject("panelConfig");
        return script;
    }

    /// <summary>The loading canvas, inactive until something shows it.</summary>
    static AposCarregar Carregando()
    {
        var loading = Inativo("loading");
        var script = loading.AddComponent<AposCarregar>();
        // The slider sits on the loading object itself so that J4 can read how far it has filled
        // when the scene loads.
        script.slider = loading.AddComponent<Slider>();
        return script;
    }

    [Fact]
    public void J1_ExisteContinue_MostraContinuarSoComLugarSalvo()
    {
        var menu = Novo<ExisteContinue>("Menu");
        menu.novoJogo = new GameObject("novoJogo");
        menu.continua = new GameObject("continua");
        // No "Locate" is stored yet, so the first frame must show only the new-game button.
        Engine.Frame();
        Assert.True(menu.novoJogo.activeSelf);
        Assert.False(menu.continua.activeSelf);

        PlayerPrefs.SetString("Locate", "orla");
        // The buttons swap on a later frame, so the script repeats its check after start-up.
        Engine.Frame();
        Assert.False(menu.novoJogo.activeSelf);
        Assert.True(menu.continua.activeSelf);
    }

    [Fact]
    public void J2_NovoJogo2_ReiniciaOProgressoEscureceEMostraAAbertura()
    {
        Cena("telaInicial");
        // Each key is seeded with a value other than its reset value so the click visibly
        // overwrites it: vela1 3→2, cidadeSeresSimples 1→35, SeresVisiveis_Cidade "Saci"→empty,
        // cidadeTrancaNumero 7→50.
        PlayerPrefs.SetInt("vela1", 3);
        PlayerPrefs.SetInt("cidadeSeresSimples", 1);
        PlayerPrefs.SetString("SeresVisiveis_Cidade", "Saci");
        PlayerPrefs.SetInt("cidadeTrancaNumero", 7);
        var novo = NovoJogo2();
        Engine.Frame();

        Engine.Click(novo.gameObject);
        Assert.Equal(2, PlayerPrefs.GetInt("vela1"));
        Assert.Equal(35, PlayerPrefs.GetInt("cidadeSeresSimples"));
        Assert.Equal("", PlayerPrefs.GetString("SeresVisiveis_Cidade"));
        Assert.Equal(50, PlayerPrefs.GetInt("cidadeTrancaNumero"));
        // The fade canvas appears in the same click, but the opening stays hidden until the fade
        // to black has run.
        Assert.True(novo.canvasFade.activeSelf);
        Assert.False(novo.abertura.activeSelf);

        Engine.Run(2.1f);
        Assert.True(novo.blackTie.GetComponent<Image>().color.a > 0.98f);
        Assert.True(novo.abertura.activeSelf);
    }

    [Fact]
    public void NovoJogoEReset_VoltamOVolumeQueOsSonsLeemPara02()
    {
        Cena("telaInicial");
        PlayerPrefs.SetString("volume", "0.7");
        var som = new GameObject("Musica");
        var fonte = som.AddComponent<AudioSource>();
        som.AddComponent<volume>();
        var novo = NovoJogo2();
        Engine.Frame();
        // The volume component applies the stored 0.7 on the first frame.
        Assert.Equal(0.7f, fonte.volume, 3);

        Engine.Click(novo.gameObject);
        // The new-game click sets volume to 0.2 and the source follows with no extra frame.
        Assert.Equal(0.2f, fonte.volume, 3);

        PlayerPrefs.SetString("volume", "0.9");
        Engine.Frame();
        // Reset, run after 0.9 was stored, also puts the volume back to 0.2 for the sources.
        Confirmar().Reset();
        Engine.Frame();
        Assert.Equal(0.2f, fonte.volume, 3);
    }

    [Fact]
    public void J3_CutsceneInicio_PassaOsQuadrosESalvaARezadeiraNoFim()
    {
        // The cutscene has 14 frames. At 2.1 s it shows frame 1 with "fala 1" and nothing is
        // saved. At 23.2 s it shows frame 13 with its text nearly opaque. About 1.5 s later it
        // saves "rezadeira", shows the loading object and hides itself.
        var cutscene = Cutscene<CutsceneInicio>("abertura", 14);
        var abertura = cutscene.gameObject;
        cutscene.abertura = abertura;
        cutscene.loading = Inativo("loading");

        Engine.Run(2.1f);
        Assert.Equal("fala 1", Texto(cutscene.texto));
        Assert.Same(cutscene.frames[1], abertura.GetComponent<Image>().sprite);
        Assert.Equal("", PlayerPrefs.GetString("Locate"));

        Engine.Run(21.1f);
        Assert.Same(cutscene.frames[13], abertura.GetComponent<Image>().sprite);
        Assert.Equal("fala 13", Texto(cutscene.texto));
        Assert.True(cutscene.texto.GetComponent<TextMeshProUGUI>().color.a > 0.9f);
        Assert.False(cutscene.loading.activeSelf);
        Engine.Run(1.5f);
        Assert.Equal("rezadeira", PlayerPrefs.GetString("Locate"));
        Assert.True(cutscene.loading.activeSelf);
        Assert.False(abertura.activeSelf);
    }

    /// <summary>
    /// A stored location loads that scene, and an empty one falls back to "cidade".
    /// </summary>
    [Theory]
    [InlineData("orla", "orla")]
    [InlineData("", "cidade")]
    public void J4_AposCarregar_EncheASliderECarregaOLugarSalvoOuACidade(string salvo, string carregado)
    {
        Cena("telaInicial");
        PlayerPrefs.SetString("Locate", salvo);
        var carregar = Carregando();
        float cheia = 0;
        // Records the slider value at the moment the scene finishes loading, so the final
        // assertion shows it reached 100 before the switch.
        SceneManager.sceneLoaded += (cena, modo) => cheia = carregar.slider.value;
        carregar.gameObject.SetActive(true);

        // Three seconds in, the title scene is still active but the slider has started to fill.
        Engine.Run(3f);
        Assert.Equal("telaInicial", SceneManager.GetActiveScene().name);
        Assert.True(carregar.slider.value > 0);
        Engine.Run(20f);
        Assert.Equal(carregado, SceneManager.GetActiveScene().name);
        Assert.Equal(100, cheia);
    }

    static novoJogo NovoJogoComVideo()
    {
        // The object stays inactive until every field is assigned and is switched on last, so the
        // script's start-up sees a full setup.
        var obj = Inativo("Novo Jogo");
        var script = obj.AddComponent<novoJogo>();
        script.player = new GameObject("player");
        script.player.AddComponent<VideoPlayer>().length = 10;
        script.blackTie = Novo<Image>("blackTie").gameObject;
        script.canvasFade = Inativo("canvasFade");
        script.moldura = Inativo("moldura");
        script.slider = Novo<Slider>("slider");
        script.pularVideo = Inativo("pularVideo");
        script.loadScene = Inativo("loadScene");
        Botao(obj, script.NovoJogo);
        obj.SetActive(true);
        return script;
    }

    [Fact]
    public void J5_NovoJogo_EscureceTocaOVideoESegurarDoisSegundosPulaParaOLoading()
    {
        Cena("telaInicial");
        PlayerPrefs.SetInt("vela3", 3);
        var novo = NovoJogoComVideo();
        Engine.Frame();
        Assert.False(novo.player.activeSelf);

        Engine.Click(novo.gameObject);
        // The click writes vela3 as 1 at once, before any frame passes.
        Assert.Equal(1, PlayerPrefs.GetInt("vela3"));
        Engine.Run(2.1f);
        Assert.True(novo.player.GetComponent<VideoPlayer>().isPlaying);
        Assert.True(novo.moldura.activeSelf);

        // Pressing with no specific key starts the hold that shows the skip prompt. The loading
        // object appears only once about two seconds have passed: not at 1.5 s, yes at 2.1 s.
        Engine.Press(null);
        Engine.Frame();
        Assert.True(novo.pularVideo.activeSelf);
        Engine.Run(1.5f);
        Assert.False(novo.loadScene.activeSelf);
        Engine.Run(0.6f);
        Assert.True(novo.loadScene.activeSelf);
    }

    [Fact]
    public void J5_NovoJogo_NoFimDoVideoEscureceEMostraOLoading()
    {
        Cena("telaInicial");
        var novo = NovoJogoComVideo();
        Engine.Frame();
        Engine.Click(novo.gameObject);
        Engine.Run(2.1f);

        // Waits for the video to pause at its end. The cap stops the test hanging if it never
        // pauses.
        for (int i = 0; i < 60 * 12 && !novo.player.GetComponent<VideoPlayer>().isPaused; i++) Engine.Frame();
        var preto = novo.blackTie.GetComponent<Image>();
        Engine.Run(0.1f);
        // The alpha readings, about 0.05 after 0.1 s and about 0.85 after 1.7 s, fit a fade that
        // gains roughly 0.5 per second. The loading object appears near 1.9 s, once the fade ends.
        Assert.InRange(preto.color.a, 0.01f, 0.1f);
        Assert.False(novo.loadScene.activeSelf);
        Engine.Run(1.6f);
        Assert.InRange(preto.color.a, 0.8f, 0.9f);
        Assert.False(novo.loadScene.activeSelf);
        Engine.Run(0.2f);
        Assert.True(novo.loadScene.activeSelf);
        Assert.False(novo.moldura.activeSelf);
    }

    [Fact]
    public void J6_Continue_MostraOLoadingQueCarregaOLugarSalvo()
    {
        Cena("telaInicial");
        PlayerPrefs.SetString("Locate", "ilha");
        var carregar = Carregando();
        var continuar = Novo<Continue>("Continuar");
        // The button's only link to loading is this canvas, which it activates so that
        // AposCarregar loads the saved "ilha".
        continuar.canvasCarregar = carregar.gameObject;
        Botao(continuar.gameObject, continuar.Continua);

        Engine.Click(continuar.gameObject);
        Assert.True(carregar.gameObject.activeSelf);
        Engine.Run(25f);
        Assert.Equal("ilha", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J7_Configuracoes_AbremEFechamOPainelEMarcamOMenu()
    {
        var tela = Novo<config>("config");
        tela.tela = new GameObject("tela");
        var menu = Novo<menuButton>("menuButton");
        var painel = new GameObject("PainelBg");
        // PainelBg is set through Campo, not a public field.
        Campo(menu, "PainelBg", painel);
        Botao(menu.gameObject, menu.Settings);
        Engine.Frame();
        Assert.False(tela.tela.activeSelf);

        // The panel starts active, so the first Settings click hides it and the second shows it
        // again.
        Engine.Click(menu.gameObject);
        Assert.False(painel.activeSelf);
        Engine.Click(menu.gameObject);
        Assert.True(painel.activeSelf);

        // Closing and opening the menu also store MenuOpen as 0 and 1.
        menu.FecharMenu();
        Assert.False(painel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("MenuOpen"));
        menu.AbrirMenu();
        Assert.True(painel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("MenuOpen"));
    }

    [Fact]
    public void J8_Volume_ASliderGuardaEOsSonsSeguemMenosSeresEChave()
    {
        Cena("telaInicial");
        var chave = Som("Chave");
        chave.gameObject.AddComponent<volume>();
        Engine.Frame();
        // The "Chave" source keeps 0.5 while the other sources follow the stored volume.
        Assert.Equal(0.5f, chave.volume);

        PlayerPrefs.SetString("volume", "0.3");
        var sliderObj = new GameObject("Slider");
        var slider = sliderObj.AddComponent<Slider>();
        // A volume component that has a slider loads the stored string into it, and later writes
        // slider changes back as text, such as "0.6".
        sliderObj.AddComponent<volume>().slider = slider;
        var musica = Som("AudioSource");
        musica.gameObject.AddComponent<volume>();
        var seres = Som("Seres", "SomSerEncontrado");
        seres.gameObject.AddComponent<volume>();
        Engine.Frame();
        Assert.Equal(0.3f, slider.value, 3);

        slider.value = 0.6f;
        Engine.Frame();
        Assert.Equal("0.6", PlayerPrefs.GetString("volume"));
        Assert.Equal(0.6f, musica.volume, 3);
        // Sources made with the "SomSerEncontrado" argument keep 0.5, like the key sound.
        Assert.Equal(0.5f, seres.volume);
        Assert.Equal(0.5f, chave.volume);

        Cena("calabouco");
        var boss = Som("BossSound");
        boss.gameObject.AddComponent<volume>();
        // The volume is not applied when the component is added, only on the next frame.
        Assert.Equal(1f, boss.volume);
        Engine.Frame();
        Assert.Equal(0.6f, boss.volume, 3);
    }

    [Fact]
    public void J9_Mudo_OToggleMostraEGuardaOMudo()
    {
        PlayerPrefs.SetInt("mudo", 1);
        var obj = new GameObject("mudo");
        var toggle = obj.AddComponent<Toggle>();
        obj.AddComponent<mudo>();
        Engine.Frame();
        // The toggle reads the stored value inversely: mudo 1 shows off, and turning it on stores
        // 0.
        Assert.False(toggle.isOn);
        Assert.Equal(1, PlayerPrefs.GetInt("mudo"));

        Engine.Click(obj);
        Assert.True(toggle.isOn);
        Assert.Equal(0, PlayerPrefs.GetInt("mudo"));
    }

    [Fact]
    public void J10_TelaCheia_OBotaoAlternaOModoEOToggle()
    {
        PlayerPrefs.SetInt("fullscreen", 1);
        var tela = Novo<fullscreen>("fullscreen");
        tela.toggle = Novo<Toggle>("toggle");
        tela.toggle.isOn = false;
        Botao(tela.gameObject, tela.ToggleFullscreen);
        Engine.Frame();
        // A stored 1 turns the toggle on at start-up even though it was set off beforehand.
        Assert.True(tela.toggle.isOn);

        Engine.Click(tela.gameObject);
        Assert.Equal(0, PlayerPrefs.GetInt("fullscreen"));
        Assert.False(Screen.fullScreen);
        Assert.False(tela.toggle.isOn);
        Engine.Click(tela.gameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("fullscreen"));
        Assert.True(Screen.fullScreen);
        Assert.True(tela.toggle.isOn);

        // Tela switches to windowed mode and a second call goes back to full screen.
        tela.Tela();
        Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
        tela.Tela();
        Assert.True(Screen.fullScreen);
    }

    [Fact]
    public void J11_HoverMenu_TocaEMostraAsSetasAoEntrarEEscondeAoSair()
    {
        var botao = Novo<hoverMenuBotton>("Jogar");
        var som = botao.gameObject.AddComponent<AudioSource>();
        botao.arrows = Inativo("arrows");

        // Entering plays the button's sound and shows the arrows, and leaving hides only the
        // arrows.
        Engine.Hover(botao.gameObject);
        Assert.True(som.isPlaying);
        Assert.True(botao.arrows.activeSelf);
        Engine.Hover(null);
        Assert.False(botao.arrows.activeSelf);
    }

    [Fact]
    public void J12_SairEReiniciar_PaineisSaidaReinicioEVoltaAoMenu()
    {
        Cena("cidade");
        var sair = Novo<exit>("exit");
        sair.panel = Inativo("panel");
        Botao(sair.gameObject, sair.Quit);
        var confirmar = Confirmar();
        bool saiu = false;
        // The flag shows that Quit asked the application to close.
        Application.quitting += () => saiu = true;

        Engine.Click(sair.gameObject);
        Assert.True(sair.panel.activeSelf);
        confirmar.FecharPanel();
        Assert.False(confirmar.panel.activeSelf);
        sair.AbrirTelaQuit();
        Assert.True(sair.panel.activeSelf);

        PlayerPrefs.SetString("Locate", "cidade");
        PlayerPrefs.SetInt("chave1Encontrou", 1);
        // Reset clears "Locate", zeroes the key flag and closes the config panel.
        confirmar.Reset();
        Assert.Equal("", PlayerPrefs.GetString("Locate"));
        Assert.Equal(0, PlayerPrefs.GetInt("chave1Encontrou"));
        Assert.False(confirmar.panelConfig.activeSelf);

        // With the prefs file deleted first, the file written on quit proves that Quit saves
        // PlayerPrefs, and the reset key is still stored.
        File.Delete(arquivoPrefs);
        confirmar.Quit();
        Assert.True(saiu);
        Assert.Contains("chave1Encontrou", File.ReadAllText(arquivoPrefs));

        File.Delete(arquivoPrefs);
        // ToMenu also writes the prefs file before it loads the title scene.
        sair.ToMenu();
        Engine.Frame();
        Assert.Equal("telaInicial", SceneManager.GetActiveScene().name);
        Assert.True(File.Exists(arquivoPrefs));
    }
}
