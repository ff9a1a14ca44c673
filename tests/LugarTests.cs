using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LugarTests : EngineTest
{
    static encontrarSeres Ser(string name)
    {
        var ser = Inativo(name);
        var script = ser.AddComponent<encontrarSeres>();
        script.antes = new GameObject("antes");
        script.depois = new GameObject("depois");
        script.depois.SetActive(false);
        ser.AddComponent<Button>().onClick.AddListener(script.EncontrarSeresVisiveis);
        ser.SetActive(true);
        return script;
    }

    static AudioSource Som(string tag)
    {
        var som = new GameObject(tag) { tag = tag };
        return som.AddComponent<AudioSource>();
    }

    [Fact]
    public void J16_EncontrarSerVisivel_GuardaONomeUmaVezETrocaAntesPorDepois()
    {
        Cena("cidade");
        var encontrado = Som("SomSerEncontrado");
        Som("SomSerEspecial");
        var saci = Ser("Saci");
        Engine.Frame();

        Engine.Click(saci.gameObject);
        Engine.Click(saci.gameObject);

        Assert.Equal("Saci", PlayerPrefs.GetString("SeresVisiveis_Cidade"));
        Assert.True(encontrado.isPlaying);
        Assert.False(saci.antes.activeSelf);
        Assert.True(saci.depois.activeSelf);
    }
}
