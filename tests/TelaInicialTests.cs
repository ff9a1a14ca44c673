using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TelaInicialTests : EngineTest
{
    static novoJogo2 NovoJogo2()
    {
        var obj = Inativo("Novo Jogo");
        var script = obj.AddComponent<novoJogo2>();
        script.blackTie = new GameObject("blackTie");
        script.blackTie.AddComponent<Image>();
        script.canvasFade = Inativo("canvasFade");
        script.abertura = Inativo("abertura");
        obj.AddComponent<Button>().onClick.AddListener(script.NovoJogo);
        obj.SetActive(true);
        return script;
    }

    static ConfirmarQuit Confirmar()
    {
        var script = Novo<ConfirmarQuit>("ConfirmarQuit");
        script.panel = new GameObject("panel");
        script.panelConfig = new GameObject("panelConfig");
        return script;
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
        Assert.Equal(0.7f, fonte.volume, 3);

        Engine.Click(novo.gameObject);
        Assert.Equal(0.2f, fonte.volume, 3);

        PlayerPrefs.SetString("volume", "0.9");
        Engine.Frame();
        Confirmar().Reset();
        Engine.Frame();
        Assert.Equal(0.2f, fonte.volume, 3);
    }
}
