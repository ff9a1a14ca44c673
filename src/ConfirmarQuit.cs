/*
 * Unity component for a quit-confirmation dialog: it can close the application, hide the dialog,
 * or overwrite the saved game state in PlayerPrefs with fixed starting values and then hide both
 * panels. It shares state with the rest of the game only through the PlayerPrefs keys it writes,
 * so any script reading those keys sees the new values right after Reset. Reset writes keys but
 * does not call PlayerPrefs.Save, so writing them to disk is left to Unity's own saving.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfirmarQuit : MonoBehaviour
{
    /// <summary>
    /// Dialog hidden by both FecharPanel and Reset; it must be assigned in the Inspector, or those
    /// calls throw a NullReferenceException.
    /// </summary>
    public GameObject panel;
    /// <summary>
    /// Settings panel, hidden only at the end of Reset.
    /// </summary>
    public GameObject panelConfig;

    public void Quit()
    {
        // Unity ignores this call when running in the Editor, so it only takes effect in a built
        // player.
        Application.Quit();
    }

    public void FecharPanel()
    {
        panel.SetActive(false);
    }

    /// <summary>
    /// Unity also calls a MonoBehaviour method with this name in the Editor when the component is
    /// added or reset from its context menu, so the save data is also overwritten there.
    /// </summary>
    public void Reset(){
        // Every write is SetInt, SetFloat or SetString, so later readers must use the matching
        // getter type for each key, or they get the getter's default value.
        PlayerPrefs.SetInt("mapaIsOpen", 0);
        PlayerPrefs.SetString("carrancaMostruario", "");
        PlayerPrefs.SetString("nameMap", "");
        PlayerPrefs.SetString("Locate", "");
        PlayerPrefs.SetInt("resadeiraVisitou", 0);
        PlayerPrefs.SetInt("temploVisitou", 0);	
        PlayerPrefs.SetInt("barcoVisitou", 0);
        PlayerPrefs.SetInt("calaboucoVisitou", 0);
        PlayerPrefs.SetInt("cidadeVisitou", 0);
        PlayerPrefs.SetInt("mercadoVisitou", 0);
        PlayerPrefs.SetInt("orlaVisitou", 0);
        PlayerPrefs.SetInt("ilhaVisitou", 0);
        PlayerPrefs.SetInt("fullscreen", 1);
        PlayerPrefs.SetInt("mudo", 0);
        // These three keys start at different values rather than zero, so a reset restores this
        // exact 2, 3, 1 pattern.
        PlayerPrefs.SetInt("vela1", 2);
        PlayerPrefs.SetInt("vela2", 3);
        PlayerPrefs.SetInt("vela3", 1);
        PlayerPrefs.SetString("SequenciaAssobio", "");
        PlayerPrefs.SetInt("PuzzleMercadoSucesso", 0);

        PlayerPrefs.SetInt("resolveuLabirinto", 0);

        PlayerPrefs.SetInt("coletouCarrancaCidade", 0);
        PlayerPrefs.SetInt("coletouCarrancaBarco", 0);
        PlayerPrefs.SetInt("coletouCarrancaIlha", 0);
        PlayerPrefs.SetInt("coletouCarrancaMercado", 0);
        PlayerPrefs.SetInt("coletouCarrancaRezadeira", 0);

        PlayerPrefs.SetInt("chave1Encontrou",0);
        PlayerPrefs.SetInt("chave2Encontrou",0);
        PlayerPrefs.SetInt("abriuPortaChave1",0);
        PlayerPrefs.SetInt("abriuPortaChave2",0);
        PlayerPrefs.SetInt("marca", 0);
        
        // Each area's counters are given non-zero starting totals here, not cleared to zero.
        PlayerPrefs.SetInt("cidadeSeresSimples", 35);
        PlayerPrefs.SetInt("cidadeSeresEscondidos", 3);
        PlayerPrefs.SetInt("resadeiraSeresSimples", 35);
        PlayerPrefs.SetInt("resadeiraSeresEscondidos", 7);
        PlayerPrefs.SetInt("orlaSeresSimples", 42);
        PlayerPrefs.SetInt("orlaSeresEscondidos", 4);
        PlayerPrefs.SetInt("barcoSeresSimples", 20);
        PlayerPrefs.SetInt("barcoSeresEscondidos", 3);
        PlayerPrefs.SetInt("mercadoSeresSimples", 30);
        PlayerPrefs.SetInt("mercadoSeresEscondidos", 0);
        PlayerPrefs.SetInt("ilhaSeresSimples", 44);
        PlayerPrefs.SetInt("ilhaSeresEscondidos", 2);
        PlayerPrefs.SetInt("temploSeresSimples", 28);
        PlayerPrefs.SetInt("temploSeresEscondidos", 3);
        PlayerPrefs.SetString("SeresInvisiveis_rezadeiras", "");
        PlayerPrefs.SetString("SeresVisiveis_Rezadeiras", "");
        PlayerPrefs.SetString("SeresInvisiveis_Rezadeiras", "");
        PlayerPrefs.SetString("SeresVisiveis_Orla", "");
        PlayerPrefs.SetString("SeresInvisiveis_Orla", "");
        PlayerPrefs.SetString("SeresVisiveis_Cidade", "");
        PlayerPrefs.SetString("SeresInvisiveis_Cidade", "");
        PlayerPrefs.SetString("SeresVisiveis_Mercado", "");
        PlayerPrefs.SetString("SeresInvisiveis_Mercado", "");
        PlayerPrefs.SetString("SeresVisiveis_Ilha", "");
        PlayerPrefs.SetString("SeresInvisiveis_Ilha", "");
        PlayerPrefs.SetString("SeresVisiveis_Templo", "");
        PlayerPrefs.SetString("SeresInvisiveis_Templo", "");
        PlayerPrefs.SetString("SeresVisiveis_Barco", "");
        PlayerPrefs.SetString("SeresInvisiveis_Barco", "");

        PlayerPrefs.SetInt("MenuOpen", 0);
        PlayerPrefs.SetInt("Entrou", 0);
        PlayerPrefs.SetInt("Clicou", 0);
        PlayerPrefs.SetInt("fadeOn", 0);
        PlayerPrefs.SetInt("primeiraConversa",0);
        PlayerPrefs.SetInt("primeiraConversaBertinho", 0);
        PlayerPrefs.SetInt("primeiraConversaRione", 0);
        // Both play-time values are stored as floats, so they must be read back with GetFloat.
        PlayerPrefs.SetFloat("TempoDeJogoTotal", 0);
        PlayerPrefs.SetFloat("TempoDeJogoFormatado", 0);

        PlayerPrefs.SetFloat("positionBar", 0);
        PlayerPrefs.SetInt("fase1seresEncontrados", 15);
        PlayerPrefs.SetInt("fase2seresEncontrados", 5);

        PlayerPrefs.SetString("fase1ListadeSeres", "");
        PlayerPrefs.SetString("fase2ListadeSeres", "");

        PlayerPrefs.SetInt("fase2seresEncontras", 0);
        // The round and stage counters restart at 1, not 0.
        PlayerPrefs.SetInt("fase2rodada", 1);
        PlayerPrefs.SetInt("etapaAtual", 1);
        PlayerPrefs.SetInt("conversa_2_ativa", 0);

        PlayerPrefs.SetInt("fase2versao", 1);
        PlayerPrefs.SetInt("contandoTempo", 0);

         PlayerPrefs.SetInt("cidadeTrancaNumeroLivre", 0);
        PlayerPrefs.SetInt("barcoTrancaNumeroLivre", 0);
        PlayerPrefs.SetInt("ilhaTrancaNumeroLivre", 0);
        PlayerPrefs.SetInt("temploTrancaNumeroLivre", 0);
          // Each of these four keys gets its own fixed number: 50, 120, 180 and 200.
          PlayerPrefs.SetInt("cidadeTrancaNumero", 50);
        PlayerPrefs.SetInt("barcoTrancaNumero", 120);
        PlayerPrefs.SetInt("ilhaTrancaNumero", 180);
        PlayerPrefs.SetInt("temploTrancaNumero", 200); 
        
        PlayerPrefs.SetInt("protecaoCartas", 0); 
        PlayerPrefs.SetInt("quebrouProtecaoCartas", 0);

        PlayerPrefs.SetInt("cidadeCompleta", 0);
        PlayerPrefs.SetInt("rezadeiraCompleta", 0);
        PlayerPrefs.SetInt("orlaCompleta", 0);
        PlayerPrefs.SetInt("barcoCompleta", 0);
        PlayerPrefs.SetInt("mercadoCompleta", 0);
        PlayerPrefs.SetInt("ilhaCompleta", 0);
        PlayerPrefs.SetInt("temploCompleta", 0);
        // Volume is written as the string "0.2", so the code that reads it must use GetString and
        // parse it rather than call GetFloat.
        PlayerPrefs.SetString("volume", "0.2");

        PlayerPrefs.SetString("musicaAtual", "");
        PlayerPrefs.SetInt("mudarMusica", 0);

        // Both panels are hidden only after every key is written, so closing the dialog always
        // follows a completed reset.
        panel.SetActive(false);
        panelConfig.SetActive(false);

    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
