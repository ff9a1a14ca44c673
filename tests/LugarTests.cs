/*
 * Exercises the per-location scripts in the simulated engine. These cover finding creatures, the
 * scene controller and its quit window, music, progress counters, the map, keys, doors, puzzles,
 * dialogue, the several zoom and drag scripts, and small click-to-hide objects. Each test sets
 * PlayerPrefs and builds objects with the EngineTest helpers. It then drives frames, clicks,
 * presses, scroll axes and touches through Engine, and asserts on prefs, activity, colors and
 * camera sizes. PlayerPrefs is the state the scripts share: one script writes a key such as Locate
 * or chave1Encontrou, and another reacts to it on a later frame.
 */
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LugarTests : EngineTest
{
    [Fact]
    public void J16_EncontrarSerVisivel_GuardaONomeUmaVezETrocaAntesPorDepois()
    {
        Cena("cidade");
        var encontrado = Som("Seres", "SomSerEncontrado");
        Som("SeresEspeciais", "SomSerEspecial");
        var saci = Ser("Saci");
        // This frame lets the scripts start before the clicks, so the creature is found from its
        // started state.
        Engine.Frame();

        // Clicking the same creature twice still stores its name once: SeresVisiveis_Cidade is
        // "Saci", not a list holding it twice. Meanwhile antes is hidden and depois shown.
        Engine.Click(saci.gameObject);
        Engine.Click(saci.gameObject);

        Assert.Equal("Saci", PlayerPrefs.GetString("SeresVisiveis_Cidade"));
        Assert.True(encontrado.isPlaying);
        Assert.False(saci.antes.activeSelf);
        Assert.True(saci.depois.activeSelf);
    }

    [Fact]
    public void J13_Cena_EscolheAMusicaSalvaOLugarEContaOTempo()
    {
        Cena("cidade");
        PlayerPrefs.SetInt("MenuOpen", 1);
        PlayerPrefs.SetInt("WantQuit", 1);
        // cena sets musicaAtual to musica3 for cidade as soon as it is added, before any frame has
        // run.
        new GameObject("Cena").AddComponent<cena>();
        Assert.Equal("musica3", PlayerPrefs.GetString("musicaAtual"));
        // The first frame stores the location in Locate, sets cidadeVisitou and clears the
        // MenuOpen and WantQuit values that were set beforehand.
        Engine.Frame();
        Assert.Equal("cidade", PlayerPrefs.GetString("Locate"));
        Assert.Equal(1, PlayerPrefs.GetInt("cidadeVisitou"));
        Assert.Equal(0, PlayerPrefs.GetInt("MenuOpen"));
        Assert.Equal(0, PlayerPrefs.GetInt("WantQuit"));

        // After 5.5 seconds the stored total rounds to 5.0, so it lags the elapsed time. Leaving
        // for orla stores the full 5.5.
        Engine.Run(5.5f);
        Assert.Equal(5f, PlayerPrefs.GetFloat("TempoDeJogoTotal"), 1);
        Cena("orla");
        Assert.Equal(5.5f, PlayerPrefs.GetFloat("TempoDeJogoTotal"), 1);
    }

    [Fact]
    public void J14_Cena_AJanelaDeSairFechaNoNaoESaiNoSair()
    {
        Cena("orla");
        var lugar = Novo<cena>("Cena");
        bool saiu = false;
        // The handler is the only way the test sees Application.Quit, which raises quitting.
        Application.quitting += () => saiu = true;
        Engine.Frame();
        // GUI calls record their texts in Engine.guiDrawn in draw order, so an empty list means no
        // window is drawn until Open. Once open, the order is title, message, then the two
        // buttons.
        Assert.Empty(Engine.guiDrawn);

        lugar.Open();
        Engine.Frame();
        Assert.Equal(new[] { "Sair do Jogo?", "Tem certeza que deseja sair?", "Sair", "Não" }, Engine.guiDrawn);
        // The pressed text is consumed by the first GUI.Button call that draws it. Two frames
        // later nothing is drawn, and quitting was never raised.
        Engine.PressGuiButton("Não");
        Engine.Frame();
        Engine.Frame();
        Assert.Empty(Engine.guiDrawn);
        Assert.False(saiu);

        lugar.Open();
        // Sair is pressed before the frame that draws the reopened window, so that frame's button
        // returns true and the quit goes through.
        Engine.PressGuiButton("Sair");
        Engine.Frame();
        Assert.True(saiu);
    }

    [Fact]
    public void J15_Musica_TocaAMusicaDoLugarEOsSonsDosSeresSobrevivemSemCopia()
    {
        Cena("cidade");
        // volume is stored as a string here, not as a float pref.
        PlayerPrefs.SetString("volume", "0.5");
        PlayerPrefs.SetString("musicaAtual", "musica3");
        var musica = Som("Musica", "Musica");
        musica.gameObject.AddComponent<volume>().musicas = new[] { new AudioClip { name = "musica1" }, new AudioClip { name = "musica3" } };
        // The music object is marked to survive loads, and a second Seres source is created in the
        // next scene. After that load both the kept music and the new copy are destroyed. Only the
        // first Seres object remains, leaving one object tagged SomSerEncontrado.
        Object.DontDestroyOnLoad(musica.gameObject);
        var seres = Som("Seres", "SomSerEncontrado");
        seres.gameObject.AddComponent<volume>();
        var painel = Novo<musicControl>("Panel");
        painel.nomeDaMusica = ComTexto("nome");
        // The first frame plays the clip from musicas whose name matches musicaAtual and writes
        // that name into the panel text.
        Engine.Frame();
        Assert.True(musica.isPlaying);
        Assert.Equal("musica3", musica.clip.name);
        Assert.Equal("musica3", Texto(painel.nomeDaMusica));

        Cena("telaInicial");
        var copia = Som("Seres", "SomSerEncontrado");
        copia.gameObject.AddComponent<volume>();
        Engine.Frame();
        Assert.True(musica == null);
        Assert.True(copia == null);
        Assert.True(seres != null);
        Assert.Single(GameObject.FindGameObjectsWithTag("SomSerEncontrado"));
    }

    [Fact]
    public void J17_EncontrarSerEscondido_GuardaNaListaDoLugarSalvoComOSomEspecial()
    {
        Cena("orla");
        PlayerPrefs.SetString("Locate", "orla");
        Som("Seres", "SomSerEncontrado");
        var especial = Som("SeresEspeciais", "SomSerEspecial");
        var boto = Ser("Boto", escondido: true);
        Engine.Frame();

        // Two clicks on the hidden creature store it once, under SeresInvisiveis_Orla, and leave
        // the visible list for orla empty. The SomSerEspecial source is the one that plays.
        Engine.Click(boto.gameObject);
        Engine.Click(boto.gameObject);
        Assert.Equal("Boto", PlayerPrefs.GetString("SeresInvisiveis_Orla"));
        Assert.Equal("", PlayerPrefs.GetString("SeresVisiveis_Orla"));
        Assert.True(especial.isPlaying);
    }

    static conhaUI Conha()
    {
        // Built inactive so the fields are set before the script starts. One frame then fills the
        // counts before the caller reads them.
        var obj = Inativo("conhaUI");
        obj.AddComponent<Image>();
        var ui = obj.AddComponent<conhaUI>();
        ui.TextoVisivel = ComTexto("TextoVisivel");
        ui.TextoInvisivel = ComTexto("TextoInvisivel");
        ui.complete = obj.AddComponent<AudioSource>();
        obj.SetActive(true);
        Engine.Frame();
        return ui;
    }

    /// <summary>The sound is playing; stopped, it stays stopped in the next frame.</summary>
    static void TocaUmaVez(AudioSource som)
    {
        // Stopping the source and running one more frame checks that the completion sound is not
        // restarted while its condition still holds.
        Assert.True(som.isPlaying);
        som.Stop();
        Engine.Frame();
        Assert.False(som.isPlaying);
    }

    [Fact]
    public void J18_ConhaUI_ContaOQueFaltaSomaAsMarcasECompletaUmaVez()
    {
        Cena("cidade");
        PlayerPrefs.SetInt("cidadeSeresSimples", 2);
        PlayerPrefs.SetInt("cidadeSeresEscondidos", 1);
        PlayerPrefs.SetString("SeresVisiveis_Cidade", "Saci");
        PlayerPrefs.SetString("SeresVisiveis_Orla", "Boto,Iara");
        var ui = Conha();
        var obj = ui.gameObject;
        var imagem = obj.GetComponent<Image>();
        // Texts show what is left to find. Two simple creatures minus the one name in
        // SeresVisiveis_Cidade gives 1, and one hidden creature minus none gives 1. marca is 3,
        // the names found across places (Saci plus Boto,Iara), so each comma-separated entry
        // counts once.
        Assert.Equal("1", Texto(ui.TextoVisivel));
        Assert.Equal("1", Texto(ui.TextoInvisivel));
        Assert.Equal(3, PlayerPrefs.GetInt("marca"));
        Assert.False(ui.complete.isPlaying);

        // One more visible name and one hidden name bring both counts to 0. That sets
        // cidadeCompleta and plays the completion sound once.
        PlayerPrefs.SetString("SeresVisiveis_Cidade", "Saci,Curupira");
        PlayerPrefs.SetString("SeresInvisiveis_Cidade", "Cuca");
        Engine.Frame();
        Assert.Equal("0", Texto(ui.TextoVisivel));
        Assert.Equal(1, PlayerPrefs.GetInt("cidadeCompleta"));
        TocaUmaVez(ui.complete);

        // Hovering the conhaUI sets its image alpha to 0.1, and moving off sets it to 0.8.
        Engine.Hover(obj);
        Assert.Equal(0.1f, imagem.color.a);
        Engine.Hover(null);
        Assert.Equal(0.8f, imagem.color.a);
    }

    [Fact]
    public void ConhaUI_NoCalabouco_TocaOCompletoUmaVezEmCadaZeroDasEtapas()
    {
        Cena("calabouco");
        // In calabouco the count comes from the stage prefs instead. etapaAtual 1 with
        // fase1seresEncontrados at 0 plays the completion sound on the first frame.
        PlayerPrefs.SetInt("etapaAtual", 1);
        PlayerPrefs.SetInt("fase1seresEncontrados", 0);
        PlayerPrefs.SetInt("fase2seresEncontrados", 5);
        var ui = Conha();
        TocaUmaVez(ui.complete);

        // At stage 2 the text shows fase2seresEncontrados (5). The sound plays again when that
        // count reaches 0, once per stage.
        PlayerPrefs.SetInt("etapaAtual", 2);
        Engine.Frame();
        Assert.Equal("5", Texto(ui.TextoVisivel));
        PlayerPrefs.SetInt("fase2seresEncontrados", 0);
        Engine.Frame();
        TocaUmaVez(ui.complete);
    }

    [Fact]
    public void J19_Contador_MostraOsTotaisDoLugar()
    {
        Cena("rezadeira");
        // Starting a new game through the title button sets up the place totals. The two counters
        // differ only in their object names, contador and contador2, yet show 35 and 7 for
        // rezadeira.
        NovoJogo2().NovoJogo();
        var simples = ComTexto("contador");
        simples.AddComponent<contador>();
        var escondidos = ComTexto("contador2");
        escondidos.AddComponent<contador>();
        Engine.Frame();
        Assert.Equal("35", Texto(simples));
        Assert.Equal("7", Texto(escondidos));
    }

    [Fact]
    public void J20_Mapa_PintaVisitadosNuncaVisitadosEOAtualEFechaNoClique()
    {
        // A cena runs only in rezadeira, so that place counts as visited. orla becomes the current
        // place through Locate.
        Cena("rezadeira");
        Novo<cena>("Cena");
        Engine.Frame();
        Cena("orla");
        var mapa = Inativo("mapa");
        var locate = mapa.AddComponent<Locate>();
        GameObject Lugar(string nome) { var o = Novo<Image>(nome).gameObject; o.AddComponent<Outline>(); return o; }
        GameObject Cor(string nome, Color cor) { var i = Novo<Image>(nome); i.color = cor; return i.gameObject; }
        locate.cidade = Lugar("cidade"); locate.orla = Lugar("orla"); locate.rezadeira = Lugar("rezadeira");
        locate.barco = Lugar("barco"); locate.mercado = Lugar("mercado"); locate.ilha = Lugar("ilha");
        locate.templo = Lugar("templo"); locate.calabouco = Lugar("calabouco");
        var atual = new Color(1, 0, 0); var vazio = new Color(0, 0, 0); var visitou = new Color(0, 1, 0);
        // The map copies its colors from three sample images, chosen as distinct colors so each
        // case can be told apart. The current place gets atual and an enabled Outline, visited
        // places get visitou, and the rest get vazio.
        locate.atual = Cor("atual", atual); locate.vazio = Cor("vazio", vazio); locate.visitou = Cor("visitou", visitou);
        var fechar = mapa.AddComponent<CloseMap>();
        fechar.mapa = mapa;
        mapa.SetActive(true);
        PlayerPrefs.SetString("Locate", "orla");
        // The first frame with Locate at orla also sets orlaVisitou, although no cena runs in
        // orla.
        Engine.Frame();

        Assert.Equal(atual, locate.orla.GetComponent<Image>().color);
        Assert.Equal(visitou, locate.rezadeira.GetComponent<Image>().color);
        Assert.Equal(vazio, locate.ilha.GetComponent<Image>().color);
        Assert.True(locate.orla.GetComponent<Outline>().enabled);
        Assert.False(locate.cidade.GetComponent<Outline>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("orlaVisitou"));

        // Changing Locate repaints on the next frame: orla turns to visited and loses its outline.
        PlayerPrefs.SetString("Locate", "ilha");
        Engine.Frame();
        Assert.Equal(visitou, locate.orla.GetComponent<Image>().color);
        Assert.False(locate.orla.GetComponent<Outline>().enabled);

        // A click on the map object closes it through CloseMap.
        Engine.Click(mapa);
        Assert.False(mapa.activeSelf);
    }

    [Fact]
    public void J21_Chaves_AcharGuardaMostraEEscondeEOsIconesAcendem()
    {
        // chave2 counts as found before anything starts, so its key object hides on the first
        // frame while chave1 stays.
        PlayerPrefs.SetInt("chave2Encontrou", 1);
        var som = Som("Chave", "SomDeChave");
        var painel = Inativo("panelUi");
        achouChave Chave(string nome)
        {
            var chave = Inativo(nome).AddComponent<achouChave>();
            chave.panelUi = painel;
            Botao(chave.gameObject, chave.Achou);
            chave.gameObject.SetActive(true);
            return chave;
        }
        var chave1 = Chave("chave1");
        var chave2 = Chave("chave2");
        // The icon shares the name chave1 with the key object. It is grey until chave1Encontrou is
        // set and white afterwards.
        var icone = Novo<Image>("chave1");
        icone.color = new Color(0.3f, 0.3f, 0.3f);
        icone.gameObject.AddComponent<chaveFase>();
        var itens = Novo<itens>("itens");
        itens.chaveVerde = Inativo("chaveVerde"); itens.chaveVermelha = Inativo("chaveVermelha");
        itens.carrancaCidade = Inativo("carrancaCidade"); itens.carrancaIlha = Inativo("carrancaIlha");
        itens.carrancaRezadeira = Inativo("carrancaRezadeira"); itens.carrancaMercado = Inativo("carrancaMercado");
        var outra = Novo<collectKey>("key");
        Engine.Frame();
        Assert.False(chave2.gameObject.activeSelf);
        Assert.True(chave1.gameObject.activeSelf);
        Assert.False(itens.chaveVerde.activeSelf);

        // Finding chave1 stores it, sets mapaIsOpen, opens the panel, plays the SomDeChave source
        // and hides the key. With both keys now found, itens shows chaveVerde and chaveVermelha.
        Engine.Click(chave1.gameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("chave1Encontrou"));
        Assert.Equal(1, PlayerPrefs.GetInt("mapaIsOpen"));
        Assert.True(painel.activeSelf);
        Assert.True(som.isPlaying);
        Assert.False(chave1.gameObject.activeSelf);
        Assert.Equal(new Color(1, 1, 1), icone.color);
        Assert.True(itens.chaveVerde.activeSelf && itens.chaveVermelha.activeSelf);

        // Each carranca in itens follows its own coletouCarranca pref, read again every frame.
        PlayerPrefs.SetInt("coletouCarrancaIlha", 1);
        Engine.Frame();
        Assert.True(itens.carrancaIlha.activeSelf);
        Assert.False(itens.carrancaCidade.activeSelf);

        // collectKey stores key01 and hides its object on click.
        Engine.Click(outra.gameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("key01"));
        Assert.False(outra.gameObject.activeSelf);
    }

    static abrirPortaChave Porta(string lugar)
    {
        Cena(lugar);
        var porta = Novo<abrirPortaChave>("porta");
        var som = porta.gameObject.AddComponent<AudioSource>();
        porta.chave = Novo<Image>("chave").gameObject;
        porta.portImage = Novo<Image>("portImage").gameObject;
        porta.ProtecaoPorta = new GameObject("ProtecaoPorta");
        porta.ProtecaoPorta.AddComponent<Button>().interactable = false;
        porta.portal = new GameObject("portal");
        porta.portal.AddComponent<Button>().interactable = false;
        Botao(porta.gameObject, porta.destroyProtecao);
        Engine.Frame();
        return porta;
    }

    [Fact]
    public void J22_PortaDaChave_SemChaveFicaCinzaETrancadaComChaveAbreOPortal()
    {
        var porta = Porta("barco");
        // Without chave1 the key icon is grey 0.6 and the door image grey 0.5. Clicking only plays
        // the door's sound and leaves the portal locked.
        Assert.Equal(new Color(0.6f, 0.6f, 0.6f), porta.chave.GetComponent<Image>().color);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), porta.portImage.GetComponent<Image>().color);
        Engine.Click(porta.gameObject);
        Assert.True(porta.GetComponent<AudioSource>().isPlaying);
        Assert.False(porta.portal.GetComponent<Button>().interactable);

        // Once chave1Encontrou is set, the next frame lights the door and enables ProtecaoPorta.
        // The click then opens the portal, hides ProtecaoPorta and stores abriuPortaChave1.
        PlayerPrefs.SetInt("chave1Encontrou", 1);
        Engine.Frame();
        Assert.Equal(new Color(1, 1, 1), porta.portImage.GetComponent<Image>().color);
        Assert.True(porta.ProtecaoPorta.GetComponent<Button>().interactable);
        Engine.Click(porta.gameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("abriuPortaChave1"));
        Assert.True(porta.portal.GetComponent<Button>().interactable);
        Assert.False(porta.ProtecaoPorta.activeSelf);
    }

    [Fact]
    public void J22_PortaDaChave_NoTemploVerificarChaveSoAbreComAChave2()
    {
        // In templo the door needs chave2 instead. Without it verificarChave leaves ProtecaoPorta
        // in place. With it the door opens, stores abriuPortaChave2 and lights the key icon.
        var porta = Porta("templo");
        porta.verificarChave();
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("abriuPortaChave2"));
        Assert.True(porta.ProtecaoPorta.activeSelf);

        PlayerPrefs.SetInt("chave2Encontrou", 1);
        porta.verificarChave();
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("abriuPortaChave2"));
        Assert.Equal(new Color(1, 1, 1), porta.chave.GetComponent<Image>().color);
        Assert.False(porta.ProtecaoPorta.activeSelf);
    }

    [Fact]
    public void J23_PortaDasCartas_TingeAsCartasEAbreSoComAsQuatro()
    {
        var cartas = Novo<cartaAchada>("cartas");
        var som = cartas.gameObject.AddComponent<AudioSource>();
        cartas.carta1 = Novo<Image>("carta1"); cartas.carta2 = Novo<Image>("carta2");
        cartas.carta3 = Novo<Image>("carta3"); cartas.carta4 = Novo<Image>("carta4");
        cartas.BgPorta = Novo<Image>("BgPorta");
        cartas.Porta = new GameObject("Porta");
        // Only coletouCarrancaRezadeira is set, and only carta1 turns white while carta2 stays
        // grey 0.3. One card short, the click plays the sound but leaves protecaoCartas at 0.
        PlayerPrefs.SetInt("coletouCarrancaRezadeira", 1);
        Engine.Frame();
        Assert.Equal(new Color(1, 1, 1), cartas.carta1.color);
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), cartas.carta2.color);
        Assert.False(cartas.Porta.activeSelf);

        Engine.Click(cartas.gameObject);
        Assert.True(som.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("protecaoCartas"));

        // With all four carrancas collected, one click stores protecaoCartas, shows the door and
        // lights its background. It also destroys the cartaAchada component, so the reference
        // compares equal to null.
        foreach (var carta in new[] { "Cidade", "Mercado", "Ilha" }) PlayerPrefs.SetInt("coletouCarranca" + carta, 1);
        Engine.Click(cartas.gameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("protecaoCartas"));
        Assert.True(cartas.Porta.activeSelf);
        Assert.Equal(new Color(1, 1, 1), cartas.BgPorta.color);
        Assert.True(cartas == null);
    }

    [Fact]
    public void J24_AbrirPuzzle_AbreOPuzzleDoLugarSoSemACarta()
    {
        Cena("ilha");
        var abrir = Novo<AbrirPuzzle>("AbrirPuzzle");
        abrir.puzzle = Inativo("puzzle");
        abrir.CanvasUi = new GameObject("CanvasUi");
        Botao(abrir.gameObject, abrir.AbrirPuzzlePopUp);
        // In ilha, without the island's carranca, the click opens the puzzle, hides CanvasUi and
        // sets MenuOpen. Once coletouCarrancaIlha is set, the same click opens nothing and
        // MenuOpen reads 0.
        Engine.Click(abrir.gameObject);
        Assert.True(abrir.puzzle.activeSelf);
        Assert.False(abrir.CanvasUi.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("MenuOpen"));

        abrir.puzzle.SetActive(false);
        PlayerPrefs.SetInt("coletouCarrancaIlha", 1);
        Engine.Click(abrir.gameObject);
        Assert.False(abrir.puzzle.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("MenuOpen"));
    }

    [Fact]
    public void J25_Velas_CicloAmareloVerdeAzulERestauraAoComecar()
    {
        // Assert.Equal compares colors exactly, so these must be the very values the script
        // assigns.
        var amarelo = new Color(0.96f, 0.71f, 0.25f);
        var verde = new Color(0.51f, 0.654902f, 0f, 18f);
        var azul = new Color(0.27f, 0.69f, 1f);
        // The saved step 2 is restored as green on the first frame. Each click then steps 2 to 3
        // to 1 to 2, wrapping after 3, and the color follows the step: 1 yellow, 2 green, 3 blue.
        PlayerPrefs.SetInt("vela1", 2);
        var vela = Novo<changeColor>("vela1");
        vela.vela = Novo<Image>("imagem").gameObject;
        Botao(vela.gameObject, vela.MudarCor);
        var imagem = vela.vela.GetComponent<Image>();
        Engine.Frame();
        Assert.Equal(verde, imagem.color);

        Engine.Click(vela.gameObject);
        Assert.Equal(azul, imagem.color);
        Assert.Equal(3, PlayerPrefs.GetInt("vela1"));
        Engine.Click(vela.gameObject);
        Assert.Equal(amarelo, imagem.color);
        Assert.Equal(1, PlayerPrefs.GetInt("vela1"));
        Engine.Click(vela.gameObject);
        Assert.Equal(verde, imagem.color);
        Assert.Equal(2, PlayerPrefs.GetInt("vela1"));
    }

    [Fact]
    public void J26_Assobio_SucessoSoComASequencia123EACartaDaIlhaPorColetar()
    {
        var assobio = Novo<AssobioDosPassaros>("assobio");
        assobio.sucesso = Inativo("sucesso");
        // "12" is not a success. "123" succeeds only while coletouCarrancaIlha is 0, and the check
        // is made again each frame, so clearing the pref alone shows sucesso.
        PlayerPrefs.SetString("SequenciaAssobio", "12");
        Engine.Frame();
        Assert.False(assobio.sucesso.activeSelf);

        PlayerPrefs.SetInt("coletouCarrancaIlha", 1);
        PlayerPrefs.SetString("SequenciaAssobio", "123");
        Engine.Frame();
        Assert.False(assobio.sucesso.activeSelf);

        PlayerPrefs.SetInt("coletouCarrancaIlha", 0);
        Engine.Frame();
        Assert.True(assobio.sucesso.activeSelf);
    }

    [Fact]
    public void J27_Tranca_CadaCliqueAvancaODigitoEVoltaA0Depois9()
    {
        var numero = ComTexto("numero1");
        numero.AddComponent<nextNumber>();
        // The saved 5 is replaced by 0 on the first frame. Nine clicks then reach 9, the tenth
        // wraps to 0, and the pref follows the text each time.
        PlayerPrefs.SetInt("numero1", 5);
        Engine.Frame();
        Assert.Equal("0", Texto(numero));
        Assert.Equal(0, PlayerPrefs.GetInt("numero1"));

        for (int i = 1; i <= 9; i++) Engine.Click(numero);
        Assert.Equal("9", Texto(numero));
        Assert.Equal(9, PlayerPrefs.GetInt("numero1"));
        Engine.Click(numero);
        Assert.Equal("0", Texto(numero));
        Assert.Equal(0, PlayerPrefs.GetInt("numero1"));
    }

    [Fact]
    public void J28_Mostruario_GuardaACarrancaClicadaEAbreOPainel()
    {
        var mostruario = Novo<abrirMostruario>("carrancaIlha");
        mostruario.painelMostruario = Inativo("painel");
        // The only source of "carrancaIlha" here is the clicked object's name, which is what gets
        // stored in carrancaMostruario.
        Engine.Click(mostruario.gameObject);
        Assert.Equal("carrancaIlha", PlayerPrefs.GetString("carrancaMostruario"));
        Assert.True(mostruario.painelMostruario.activeSelf);
    }

    [Fact]
    public void J29_Dialogo_DigitaCompletaAvancaENoFimDevolveAInterface()
    {
        Cena("calabouco");
        var conversa = Inativo("CanvasConversa (2)");
        var dialogo = conversa.AddComponent<Dialogue>();
        dialogo.textComponent = Novo<TextMeshProUGUI>("texto");
        dialogo.canvasConversa = conversa;
        dialogo.canvasUi = new GameObject("CanvasUi");
        dialogo.nome = ComTexto("nome");
        dialogo.lines = new[] { "Olá", "Tchau" };
        dialogo.faladorDaLinha = new[] { "Rione", "Bertinho" };
        dialogo.textSpeed = 0.5f;
        conversa.SetActive(true);
        // With textSpeed 0.5 the first frame has typed only "O", and opening the conversation has
        // hidden CanvasUi.
        Engine.Frame();
        Assert.False(dialogo.canvasUi.activeSelf);
        Assert.Equal("O", dialogo.textComponent.text);
        Assert.Equal("Rione", Texto(dialogo.nome));

        // A click during typing shows the whole line at once. The next click starts the second
        // line, and 3 seconds finish typing it with its speaker's name.
        Engine.Click(conversa);
        Assert.Equal("Olá", dialogo.textComponent.text);
        Assert.Equal("Rione", Texto(dialogo.nome));
        Engine.Click(null);
        Engine.Run(3f);
        Assert.Equal("Tchau", dialogo.textComponent.text);
        Assert.Equal("Bertinho", Texto(dialogo.nome));

        // A click after the last line closes the conversation, sets conversa_2_ativa and
        // etapaAtual 2, and shows CanvasUi again.
        Engine.Click(null);
        Assert.Equal(1, PlayerPrefs.GetInt("conversa_2_ativa"));
        Assert.Equal(2, PlayerPrefs.GetInt("etapaAtual"));
        Assert.True(dialogo.canvasUi.activeSelf);
        Assert.False(conversa.activeSelf);
    }

    static Camera Camara(float tamanho)
    {
        // Tagged MainCamera so Camera.main finds it. The stub returns the first enabled camera
        // with that tag.
        var camera = Novo<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.orthographicSize = tamanho;
        return camera;
    }

    [Fact]
    public void J30_ZoomDaRoda_LimitaACameraEntreMinEMax()
    {
        var camera = Camara(5);
        var zoom = Novo<CameraZoom>("zoom");
        Campo(zoom, "sensibilidade", 1f);
        Engine.SetAxis("Mouse ScrollWheel", 2);
        // With sensibilidade 1, a scroll of 2 takes the size from 5 to 3. Scrolling -100 stops at
        // 10 and scrolling 100 at 1, the two limits.
        Engine.Frame();
        Assert.Equal(3, camera.orthographicSize);
        Engine.SetAxis("Mouse ScrollWheel", -100);
        Engine.Frame();
        Assert.Equal(10, camera.orthographicSize);
        Engine.SetAxis("Mouse ScrollWheel", 100);
        Engine.Frame();
        Assert.Equal(1, camera.orthographicSize);
    }

    [Fact]
    public void J31_ZoomSuave_RodaNoDesktopSemMenuEPincaComDoisDedos()
    {
        var camera = Camara(5);
        var zoom = Novo<CameraZoom1>("zoom");
        Campo(zoom, "multiplicador", 10f);
        Engine.Frame();
        // With multiplicador 10, a scroll of 0.3 over one second settles at 2 to one decimal, that
        // is 5 minus 3. With MenuOpen set, the wheel is ignored.
        Engine.SetAxis("Mouse ScrollWheel", 0.3f);
        Engine.Run(1f);
        Assert.Equal(2, camera.orthographicSize, 1);

        PlayerPrefs.SetInt("MenuOpen", 1);
        Engine.SetAxis("Mouse ScrollWheel", -0.5f);
        Engine.Run(1f);
        Assert.Equal(2, camera.orthographicSize, 1);

        // MenuOpen is still 1, yet pinching works, so the menu blocks only the wheel. Spreading
        // reaches the 1 limit and closing reaches the 10 limit, each within 0.05.
        Pinca(1f);
        Assert.InRange(camera.orthographicSize, 1f, 1.05f);
        Pinca(-1f);
        Assert.InRange(camera.orthographicSize, 9.95f, 10f);
    }

    /// <summary>Two fingers touch down, then spread (passo &gt; 0) or close, each frame, as a touch screen reports them.</summary>
    static void Pinca(float passo)
    {
        // The fingers start 120 apart in a Began frame. Thirty Moved frames follow, each shifting
        // both fingers outward by passo, so the last reported gap is 120 + 60 × passo: 180 for 1,
        // 60 for -1.
        var dedo0 = new Touch { phase = TouchPhase.Began, position = new Vector2(500, 0) };
        var dedo1 = new Touch { phase = TouchPhase.Began, position = new Vector2(620, 0) };
        for (int i = 0; i < 31; i++)
        {
            Engine.SetTouches(dedo0, dedo1);
            Engine.Frame();
            dedo0 = new Touch { phase = TouchPhase.Moved, position = new Vector2(dedo0.position.x - passo, 0), deltaPosition = new Vector2(-passo, 0), deltaTime = 1 / 60f };
            dedo1 = new Touch { phase = TouchPhase.Moved, position = new Vector2(dedo1.position.x + passo, 0), deltaPosition = new Vector2(passo, 0), deltaTime = 1 / 60f };
        }
    }

    [Fact]
    public void J32_BotoesDeZoom_AproximamEAfastamEnquantoSeguradosSemPassarDosLimitesEOutAfasta()
    {
        var camera = Camara(7.6f);
        var mais = Novo<CameraZoomMobile>("plus");
        var menos = Novo<CameraZoomMobile>("minus");
        Campo(menos, "multiplicador", 1f);
        Engine.Frame();
        // menor and maior record the extremes reached while a button is held, so any overshoot
        // past 8 or below 4 fails the range checks.
        float menor = 7.6f, maior = 7.6f;
        void Segurar(GameObject botao)
        {
            // The button is held for 60 frames and released for 12. The frames after release check
            // that the size stays put.
            Engine.Press(botao);
            for (int i = 0; i < 72; i++)
            {
                if (i == 60) Engine.Release();
                Engine.Frame();
                menor = System.Math.Min(menor, camera.orthographicSize);
                maior = System.Math.Max(maior, camera.orthographicSize);
            }
        }

        Segurar(menos.gameObject);
        // Starting from 7.6, holding minus zooms out to 8 and no further. Holding plus zooms in to
        // 4, and half a second of idle time leaves it there.
        Assert.Equal(8, camera.orthographicSize, 1);
        Assert.InRange(maior, 7.6f, 8f);
        Segurar(mais.gameObject);
        Assert.Equal(4, camera.orthographicSize, 1);
        Assert.InRange(menor, 4f, 7.6f);
        Engine.Run(0.5f);
        Assert.Equal(4, camera.orthographicSize, 1);

        menos.Out();
        // A single direct call to Out moves the size away from 4 by more than 0.5.
        Assert.True(camera.orthographicSize > 4.5f);
    }

    static void ArrastarEZoom<T>() where T : MonoBehaviour, new()
    {
        var camera = Novo<Camera>("cam");
        camera.transform.position = new Vector3(5, 5, -10);
        var virtual_ = Novo<Cinemachine.CinemachineVirtualCamera>("vcam");
        virtual_.m_Lens = new Cinemachine.LensSettings { Orthographic = true, OrthographicSize = 4 };
        var vista = Novo<T>("vista");
        vista.transform.position = new Vector3(1, 1, 0);
        Campo(vista, "cam", camera);
        Campo(vista, "cam2", virtual_);
        // Press(null) holds the button over no object. The first held frame does not move the
        // view, even though mapaIsOpen reads 0 by default.
        Engine.Press(null);
        Engine.SetAxis("Mouse X", 0.5f);
        Engine.Frame();
        Assert.Equal(1f, vista.transform.position.x);

        PlayerPrefs.SetInt("mapaIsOpen", 0);
        Engine.SetAxis("Mouse X", 0.5f);
        Engine.Frame();
        // With the map closed, a Mouse X of 0.5 moves the view from x 1 to 0.5, against the mouse.
        // With mapaIsOpen 1 the same drag leaves it there.
        Assert.Equal(0.5f, vista.transform.position.x, 3);
        PlayerPrefs.SetInt("mapaIsOpen", 1);
        Engine.SetAxis("Mouse X", 0.5f);
        Engine.Frame();
        Assert.Equal(0.5f, vista.transform.position.x, 3);
        Engine.Release();

        Engine.SetAxis("Mouse ScrollWheel", 0.1f);
        Engine.Frame();
        // A scroll of 0.1 takes the lens from 4 to 3. A lens set to 7 by hand is brought back to 6
        // on the next frame, so 6 is the largest size allowed.
        Assert.Equal(3f, virtual_.m_Lens.OrthographicSize, 3);
        virtual_.m_Lens.OrthographicSize = 7;
        Engine.Frame();
        Assert.Equal(6f, virtual_.m_Lens.OrthographicSize);
    }

    [Fact]
    public void J33_Zoom_ArrastaComOMapaFechadoELimitaALente() => ArrastarEZoom<Zoom>();

    [Fact]
    public void J33_ZoomTeste_ArrastaComOMapaFechadoELimitaALente() => ArrastarEZoom<ZoomTeste>();

    [Fact]
    public void J34_BarraLateral_RecolheEVoltaGirandoASeta()
    {
        var barra = new GameObject("bar");
        barra.transform.position = new Vector3(3.71f, 0.47f, 0);
        var seta = Novo<collapseBarButton>("seta");
        seta.bar = barra;
        Engine.Frame();

        // The clicks alternate the bar between x 1.73 and 3.71. They turn the arrow so its up
        // vector points to +x when collapsed and to -x when restored, not back to its starting
        // direction.
        Engine.Click(seta.gameObject);
        Assert.Equal(1.73f, barra.transform.position.x);
        Assert.Equal(1f, (seta.transform.rotation * Vector3.up).x, 3);
        Engine.Click(seta.gameObject);
        Assert.Equal(3.71f, barra.transform.position.x);
        Assert.Equal(-1f, (seta.transform.rotation * Vector3.up).x, 3);
    }

    [Fact]
    public void J35_FadeIn_ClareiaACapaPretaEDesligaOCanvas()
    {
        var fade = Novo<fadeIn>("fadeIn");
        fade.canvasFade = Inativo("canvasFade");
        var preto = Novo<Image>("blackTie");
        fade.blackTie = preto.gameObject;
        fade.fadeDuration = 1;
        // With fadeDuration 1, half a second in the canvas is on and blackTie's alpha is partway.
        // By 1.5 seconds the image is clear, the canvas is off and Entrou is 1.
        Engine.Run(0.5f);
        Assert.True(fade.canvasFade.activeSelf);
        Assert.InRange(preto.color.a, 0.1f, 0.9f);

        Engine.Run(1f);
        Assert.True(preto.color.a < 0.01f);
        Assert.False(fade.canvasFade.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Entrou"));
    }

    [Fact]
    public void J36_Escondido_MostraOBotaoEscondidoClicavel()
    {
        var achar = Novo<Escondido>("achar");
        achar.escondido = Inativo("escondido");
        var botao = achar.escondido.AddComponent<Button>();
        botao.interactable = false;
        Botao(achar.gameObject, achar.Achou);
        // The click activates the hidden object and makes its button interactable, so it can be
        // clicked next.
        Engine.Click(achar.gameObject);
        Assert.True(achar.escondido.activeSelf);
        Assert.True(botao.interactable);
    }

    [Fact]
    public void J37_Olhos_CadaOlhoClicadoContaESome()
    {
        var contagem = ComTexto("olhos");
        contagem.AddComponent<countEye>();
        var olho1 = Novo<eyeFound>("olho1");
        var olho2 = Novo<eyeFound>("olho2");
        Engine.Frame();
        Assert.Equal("0", Texto(contagem));

        // Each eye clicked raises the count in countEye's text by one and destroys its own
        // eyeFound component.
        Engine.Click(olho1.gameObject);
        Assert.Equal("1", Texto(contagem));
        Assert.True(olho1 == null);
        Engine.Click(olho2.gameObject);
        Assert.Equal("2", Texto(contagem));
    }

    [Fact]
    public void J38_Clicaveis_SomemAbremACortina1EMostramOQueHaAtrasDaCortina2()
    {
        var pedra = Novo<click>("pedra");
        var cortina1 = Novo<clickAndMove>("cortina 1");
        var cortina2 = Novo<clickAndMove>("cortina 2");
        cortina2.objeto = Inativo("atras");
        // click destroys its component. Both clickAndMove objects get the same script, but cortina
        // 1 hides while cortina 2, the one with objeto set, stays and shows that object.
        Engine.Click(pedra.gameObject);
        Engine.Click(cortina1.gameObject);
        Engine.Click(cortina2.gameObject);
        Assert.True(pedra == null);
        Assert.False(cortina1.gameObject.activeSelf);
        Assert.True(cortina2.gameObject.activeSelf);
        Assert.True(cortina2.objeto.activeSelf);
    }

    [Fact]
    public void J39_ProximaFase_CarregaACenaNomeada()
    {
        Cena("barco");
        var proxima = Novo<nextFase>("portal");
        proxima.nextfase = "templo";
        Botao(proxima.gameObject, proxima.Next);
        // Next loads the scene named in nextfase, and templo is already active when the assert
        // runs.
        Engine.Click(proxima.gameObject);
        Assert.Equal("templo", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J40_LimitesDoMundo_GuardaOsDoFundo()
    {
        var fundo = new GameObject("bg");
        var limites = new Bounds(new Vector3(1, 2, 0), new Vector3(20, 10, 0));
        fundo.AddComponent<SpriteRenderer>().bounds = limites;
        // Adding bgLimiteBounds copies the SpriteRenderer's bounds into Globals.WorldBounds at
        // once, before any frame runs.
        fundo.AddComponent<bgLimiteBounds>();
        Assert.Equal(limites, Globals.WorldBounds);
    }

    [Fact]
    public void J41_SoNoCelular_EscondeOObjetoAoComecarForaDoCelular()
    {
        var joystick = Novo<isMobile>("joystick");
        // The object stays active until its first frame, then hides while SystemInfo.deviceType is
        // Desktop. Set to Handheld, a new one stays active.
        Assert.True(joystick.gameObject.activeSelf);
        Engine.Frame();
        Assert.False(joystick.gameObject.activeSelf);

        SystemInfo.deviceType = DeviceType.Handheld;
        var noCelular = Novo<isMobile>("joystick");
        Engine.Frame();
        Assert.True(noCelular.gameObject.activeSelf);
    }
}
