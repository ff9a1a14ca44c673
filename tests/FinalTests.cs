/*
 * Exercises the end-game scripts in the simulated engine: the bossFinal stages with their two
 * conversations, the encerramento music switch, the two closing cutscenes,
 * TMP_PhoneNumberValidator, and the skybox, rotate and camera controllers. Each test builds
 * objects with the EngineTest helpers and sets their public fields directly. It then drives time,
 * clicks and frames through Engine and reads the results back from PlayerPrefs, object activity
 * and component state. Chefe loads the calabouco scene before it creates the boss. Seres, Achar
 * and Conversar then create, find and talk through what the boss tests need.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FinalTests : EngineTest
{
    /// <summary>
    /// Builds an inactive dialogue canvas with a single line, so one typed line and one click end
    /// the conversation. The small textSpeed keeps the typing short enough for Conversar's
    /// 0.2-second wait.
    /// </summary>
    static Dialogue Conversa(string nome, GameObject ui)
    {
        var canvas = Inativo(nome);
        var dialogo = canvas.AddComponent<Dialogue>();
        dialogo.textComponent = Novo<TextMeshProUGUI>("texto");
        dialogo.canvasConversa = canvas;
        dialogo.canvasUi = ui;
        dialogo.nome = ComTexto("nome");
        dialogo.lines = new[] { "Oi" };
        dialogo.faladorDaLinha = new[] { "Bertinho" };
        dialogo.textSpeed = 0.01f;
        return dialogo;
    }

    /// <summary>
    /// titulo and rodada start as fully transparent text, and blackTie starts black with zero
    /// alpha. The creatures built afterwards find the SomSerEncontrado source created here by its
    /// tag.
    /// </summary>
    static bossFinal Chefe()
    {
        Cena("calabouco");
        Som("Seres", "SomSerEncontrado");
        var chefe = Novo<bossFinal>("boss");
        var ui = new GameObject("CanvasUi");
        chefe.encerramento = Inativo("encerramento");
        chefe.blackTie = Inativo("blackTie");
        chefe.blackTie.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        chefe.canvasFade = Inativo("canvasFade");
        chefe.porta = new GameObject("porta");
        chefe.fase1 = Inativo("fase1");
        chefe.fase2 = Inativo("fase2");
        chefe.rodada1 = Inativo("rodada1");
        chefe.rodada2 = Inativo("rodada2");
        chefe.rodada3 = Inativo("rodada3");
        chefe.conversa1 = Conversa("CanvasConversa (1)", ui).gameObject;
        chefe.conversa2 = Conversa("CanvasConversa (2)", ui).gameObject;
        chefe.tempo = ComTexto("tempo");
        chefe.Vida = Novo<Slider>("Vida").gameObject;
        chefe.Rodada = Novo<Slider>("Rodada").gameObject;
        chefe.titulo = Inativo("titulo");
        chefe.titulo.AddComponent<TextMeshProUGUI>().color = new Color(1, 1, 1, 0);
        chefe.rodada = Inativo("rodada");
        chefe.rodada.AddComponent<TextMeshProUGUI>().color = new Color(1, 1, 1, 0);
        // Preset to 5, the same value the round test below expects again after each completed
        // round of five finds.
        PlayerPrefs.SetInt("fase2seresEncontrados", 5);
        return chefe;
    }

    static List<encontrarSeres> Seres(int quantos)
    {
        var seres = new List<encontrarSeres>();
        // Names are made by adding i to 'A', so fifteen creatures run from SerA to SerO. All of
        // them are visible ones built by Ser.
        for (int i = 0; i < quantos; i++) seres.Add(Ser("Ser" + (char)('A' + i)));
        return seres;
    }

    static void Achar(List<encontrarSeres> seres)
    {
        // One click per creature, in list order, fires the find handler wired to its Button.
        foreach (var ser in seres) Engine.Click(ser.gameObject);
    }

    /// <summary>Lets the open conversation type its line, then a click closes it.</summary>
    static void Conversar()
    {
        // Click(null) is a click on no object. The frame after it lets the closing take effect
        // before the test checks.
        Engine.Run(0.2f);
        Engine.Click(null);
        Engine.Frame();
    }

    [Fact]
    public void J42_Chefe_ConversaAos2sFase1ComQuinzeSeresESegundaConversa()
    {
        var chefe = Chefe();
        var seres = Seres(15);
        // At 1.5 seconds the first conversation is still closed, and by 2.1 seconds it is open.
        Engine.Run(1.5f);
        Assert.False(chefe.conversa1.activeSelf);
        Engine.Run(0.6f);
        Assert.True(chefe.conversa1.activeSelf);

        Conversar();
        Assert.False(chefe.conversa1.activeSelf);
        Assert.True(chefe.fase1.activeSelf);
        Assert.Equal("Fase 1", Texto(chefe.titulo));

        // Fourteen finds out of fifteen leave fase1seresEncontrados at 1, so it counts what is
        // left to find. The fifteenth find brings it to 0 and opens the second conversation.
        Achar(seres.GetRange(0, 14));
        Assert.Equal(1, PlayerPrefs.GetInt("fase1seresEncontrados"));
        Assert.False(chefe.conversa2.activeSelf);
        Achar(seres.GetRange(14, 1));
        Assert.Equal(0, PlayerPrefs.GetInt("fase1seresEncontrados"));
        Assert.True(chefe.conversa2.activeSelf);

        Conversar();
        Assert.Equal(2, PlayerPrefs.GetInt("etapaAtual"));
        Assert.True(chefe.fase2.activeSelf);
        Assert.True(chefe.Vida.activeSelf);
    }

    [Fact]
    public void BossFinal_Fase2_TempoEsgotadoVoltaUmaRodadaEVenceDepoisDaTerceira()
    {
        var chefe = Chefe();
        var seres = Seres(5);
        // One frame runs the boss from its initial state. The prefs are then set as if stage 1 and
        // its second conversation were done, and the next frame picks them up as round 1.
        Engine.Frame();
        PlayerPrefs.SetInt("etapaAtual", 2);
        PlayerPrefs.SetInt("conversa_2_ativa", 1);
        PlayerPrefs.SetInt("fase1seresEncontrados", 0);
        Engine.Frame();
        Assert.Equal("Rodada 1", Texto(chefe.rodada));

        // Five finds complete a round: fase2rodada goes from 1 to 2 and fase2seresEncontrados is
        // back at 5 for the new round.
        Achar(seres);
        Assert.Equal(2, PlayerPrefs.GetInt("fase2rodada"));
        Assert.Equal("Rodada 2", Texto(chefe.rodada));
        Assert.Equal(5, PlayerPrefs.GetInt("fase2seresEncontrados"));

        // 10.2 seconds without a find run the round's time out, which takes the round back from 2
        // to 1 rather than ending the fight.
        Engine.Run(10.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("fase2rodada"));
        Assert.Equal("Rodada 1", Texto(chefe.rodada));

        // After the setback, two full rounds reach round 3 with venceu still 0. Only the third
        // round's five finds set venceu to 1.
        Achar(seres);
        Achar(seres);
        Assert.Equal(3, PlayerPrefs.GetInt("fase2rodada"));
        Assert.Equal(0, PlayerPrefs.GetInt("venceu"));
        Achar(seres);
        Assert.Equal(1, PlayerPrefs.GetInt("venceu"));
        Assert.False(chefe.encerramento.activeSelf);

        // The ending does not appear at once on the win. It does appear within the next 6 seconds,
        // together with blackTie.
        Engine.Run(6f);
        Assert.True(chefe.blackTie.activeSelf);
        Assert.True(chefe.encerramento.activeSelf);
    }

    [Fact]
    public void J43_Encerramento_TrocaEntreAMusicaDoChefeEADoFim()
    {
        var chefao = new AudioClip { name = "Chefao" };
        var fim = new AudioClip { name = "Pretty" };
        var musica = Novo<AudioSource>("musica");
        musica.clip = chefao;
        var encerra = musica.gameObject.AddComponent<encerramento>();
        encerra.boss = chefao;
        encerra.fim = fim;
        encerra.canvaEncerramento = Inativo("canvas");
        // Before canvaEncerramento is active the music is not started. Activating the canvas
        // switches the clip to fim and plays it, and deactivating it puts the boss clip back.
        Engine.Frame();
        Assert.False(musica.isPlaying);

        encerra.canvaEncerramento.SetActive(true);
        Engine.Frame();
        Assert.Same(fim, musica.clip);
        Assert.True(musica.isPlaying);
        encerra.canvaEncerramento.SetActive(false);
        Engine.Frame();
        Assert.Same(chefao, musica.clip);
    }

    [Fact]
    public void J44_CutscenesFinais_PassamOsQuadrosECarregamOsCreditos()
    {
        Cena("calabouco");
        var final = Cutscene<CutsceneFinal>("final", 3);
        // With three frames, the second frame and line are showing at 2.1 seconds, and creditos is
        // the active scene by 6.2 seconds.
        Engine.Run(2.1f);
        Assert.Same(final.frames[1], final.GetComponent<Image>().sprite);
        Assert.Equal("fala 1", Texto(final.texto));
        Engine.Run(4.1f);
        Assert.Equal("creditos", SceneManager.GetActiveScene().name);

        Cena("calabouco");
        var alternativo = Cutscene<FinalAuternativo>("final", 11);
        Engine.Run(7f);
        Assert.Equal("fala 7", Texto(alternativo.texto));
        Engine.Run(13f);
        Assert.Equal("calabouco", SceneManager.GetActiveScene().name);
        Engine.Run(1.6f);
        Assert.Equal("creditos", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J45_Telefone_FormataOsDigitosDigitados()
    {
        var validador = new TMP_PhoneNumberValidator();
        string texto = "";
        int pos = 0;
        // Each accepted digit comes back unchanged from Validate, with the separators inserted
        // along the way. Ten digits give "(555) 123-4567" with the caret at 14, the end of the
        // text.
        foreach (var digito in "5551234567") Assert.Equal(digito, validador.Validate(ref texto, ref pos, digito));
        Assert.Equal("(555) 123-4567", texto);
        Assert.Equal(14, pos);
    }

    /// <summary>
    /// Every row starts with the caret at 0 and ends with it at the text's length. A missing ") "
    /// after the area code is added before the digit (7). The hyphen comes before the seventh digit
    /// (11). A full number takes no more digits (14).
    /// </summary>
    [Theory]
    [InlineData("(555", '1', "(555) 1", 7)]
    [InlineData("(555)", '1', "(555) 1", 7)]
    [InlineData("(555) 123", '4', "(555) 123-4", 11)]
    [InlineData("(555) 123-4567", '8', "(555) 123-4567", 14)]
    public void Telefone_RepoeSeparadoresQueFaltamEParaNoNumeroCompleto(string antes, char digito, string depois, int posicao)
    {
        int pos = 0;
        new TMP_PhoneNumberValidator().Validate(ref antes, ref pos, digito);
        Assert.Equal(depois, antes);
        Assert.Equal(posicao, pos);
    }

    [Fact]
    public void Telefone_RecusaOQueNaoEDigito()
    {
        // A non-digit returns '\0' and leaves both the text and the caret as they were.
        string texto = "(55";
        int pos = 3;
        Assert.Equal('\0', new TMP_PhoneNumberValidator().Validate(ref texto, ref pos, 'a'));
        Assert.Equal("(55", texto);
        Assert.Equal(3, pos);
    }

    [Fact]
    public void J46_Skybox_TrocaOCeuERotuloGiraOObjetoERodeiaACamera()
    {
        var original = new Material();
        var desfocado = new Material();
        var ceu = Novo<SkyboxController>("skybox");
        ceu.originalCubemap = original;
        ceu.blurredCubemap = desfocado;
        ceu.reflectionProbe = Novo<ReflectionProbe>("probe");
        ceu.switchButtonText = Novo<Text>("rotulo");
        Botao(ceu.gameObject, ceu.Switch);
        var cubo = Novo<RotateController>("cubo");
        var camera = Novo<CameraController>("camera");

        // Each click toggles RenderSettings.skybox between the two materials, starting with the
        // blurred one, and relabels the button to match.
        Engine.Click(ceu.gameObject);
        Assert.Same(desfocado, RenderSettings.skybox);
        Assert.Equal("Blurred cubemap", ceu.switchButtonText.text);
        Engine.Click(ceu.gameObject);
        Assert.Same(original, RenderSettings.skybox);
        Assert.Equal("Original cubemap", ceu.switchButtonText.text);

        // Over one second the camera keeps its distance from the origin (equal magnitude to 3
        // places) yet moves more than 0.1, so it circles. Its forward vector is opposite its
        // position, so it faces the origin, and the cube's up vector has turned away from world
        // up.
        var antes = camera.transform.position;
        Engine.Run(1f);
        var depois = camera.transform.position;
        Assert.Equal(antes.magnitude, depois.magnitude, 3);
        Assert.True((depois - antes).magnitude > 0.1f);
        var frente = camera.transform.rotation * new Vector3(0, 0, 1);
        Assert.True((frente + depois.normalized).magnitude < 0.01f);
        Assert.True((cubo.transform.rotation * Vector3.up - Vector3.up).magnitude > 0.1f);
    }
}
