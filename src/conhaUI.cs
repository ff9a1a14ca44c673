/*
 * Tracks, for the active scene, how many beings of each kind remain to be found, by reading
 * comma-separated lists and totals from PlayerPrefs every frame, showing the remaining counts on
 * two TextMeshPro labels and playing a completion sound once both reach zero. Awake and Start pick
 * the current scene's lists, and Update re-reads all fourteen per-area lists, stores their
 * combined entry count under "marca", then recomputes the current scene's counts. The lists
 * themselves are only read here; the code writes just "marca" and the per-scene "Completa" flags.
 * The same component tints its own Image while the pointer hovers over it.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The UI event system calls the enter and exit handlers when the cursor crosses this object's
/// raycast target.
/// </summary>
public class conhaUI : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Each array holds one area's stored list split on commas. In Update an array is replaced only
    /// when its stored string is non-empty, so an empty key leaves the previous contents in place.
    /// </summary>
    public string[] rez, rezI; //listaVisveisRezadeiras, listaInvesiveisRezadeiras
    public string[] orla, orlaI;//listaVisveisOrla, listaInvesiveisOrla
    public string[] cid, cidI;//listaVisveisCidade, listaInvesiveisCidade
    public string[] mer, merI;//listaVisveisMercado, listaInvesiveisMercado
    public string[] ilha, ilhaI;//listaVisveisIlha, listaInvesiveisIlha
    public string[] tem, temI;//listaVisveisTemplo, listaInvesiveisTemplo
    public string[] bar, barI;//listaVisveisBarco, listaInvesiveisBarco

    public GameObject TextoVisivel; //representa o numero de marcas que devem ser encontradas
    public GameObject TextoInvisivel; //representa o numero de marcas que devem ser encontradas
    /// <summary>
    /// Lists for the current scene only, refilled every frame in Update for the area scenes. An
    /// empty stored string splits into a single empty entry, not an empty array.
    /// </summary>
    public string[] visiveis, invisiveis;
    /// <summary>
    /// Chooses the switch branch in Awake, Start and Update. It is null until Awake first sets it.
    /// </summary>
    string cenaAtual;

    /// <summary>
    /// Remaining counts are the scene's total from PlayerPrefs minus the entries already in its
    /// list; for example, total 5 with list "a,b" gives 3.
    /// </summary>
    int visiveisRestantes;
    int invisiveisRestantes;
    bool tocouCompleto; // calabouco: o som de completo ja tocou neste zero

    /// <summary>
    /// These hold the entry counts of the fourteen per-area arrays in field order (rez, rezI, orla,
    /// orlaI, … bar, barI), and Update sums them into the "marca" key.
    /// </summary>
    public int marcas;
    public int marcas1;
    public int marcas2;
    public int marcas3;
    public int marcas4;
    public int marcas5;
    public int marcas6;
    public int marcas7;
    public int marcas8;
    public int marcas9;
    public int marcas10;
    public int marcas11;
    public int marcas12;
    public int marcas13;

    /// <summary>
    /// Played when the current scene's counts reach zero. The area scenes guard it with the saved
    /// Completa flag, and calabouco guards it with tocouCompleto.
    /// </summary>
    public AudioSource complete;

    /// <summary>
    /// Makes this object's Image nearly transparent (alpha 0.1) while hovered, and the exit handler
    /// restores alpha 0.8. Both need an Image component on the same GameObject.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.1f);
    }

    //Mouse sai do objeto em que o raycast esta ligado
    public void OnPointerExit(PointerEventData eventData)
    {
        gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
    }
    /// <summary>
    /// Runs after Awake and loads the current scene's lists once before the first Update.
    /// </summary>
    void Start()
    {
        // Creates the "<scene name>Completa" flag as 0 when missing. Update plays the completion
        // sound only while this flag is 0, so the sound plays the first time the scene is finished
        // and not again once the flag is set to 1.
        if (!PlayerPrefs.HasKey(SceneManager.GetActiveScene().name + "Completa")){
            PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Completa", 0);
        }
        cenaAtual = SceneManager.GetActiveScene().name;

        // Only cidade, rezadeira and calabouco load lists here; the other area cases do nothing.
        // Update refills every area scene's lists on its first frame anyway.
        switch (cenaAtual)
        {
            //cidade
            case "cidade":
                // Splitting on the plain pattern "," keeps empty entries: "a,,b" gives three
                // entries, one of them empty.
                visiveis = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Cidade"), ",");
                invisiveis = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Cidade"), ",");
                
                break;

            case "rezadeira":
                visiveis = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Rezadeiras"), ",");
                invisiveis = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Rezadeiras"), ",");
                           
                break;
            case "orla":
                          
                break;

            case "ilha":
                break;

            case "barco":
                break;

            case "mercado":
                break;

            case "templo":                
                break;
            
            case "calabouco":
                // In calabouco the list is loaded only when etapaAtual is 1. At any other stage
                // visiveis keeps whatever it held.
                if (PlayerPrefs.GetInt("etapaAtual") == 1)
                {
                    visiveis = Regex.Split(PlayerPrefs.GetString("fase1ListadeSeres"), ",");
                }
                break;

        }
    }

    /// <summary>
    /// Awake runs before Start, so on the first call cenaAtual is still null and the block below
    /// always runs then.
    /// </summary>
    void Awake()
    {
        if (cenaAtual != SceneManager.GetActiveScene().name)
        {
            cenaAtual = SceneManager.GetActiveScene().name;

            switch (cenaAtual)
            {
                case "cidade":
                    break;

                // This is the only case here that loads lists, and Start and Update reload them
                // afterwards.
                case "rezadeira":
                    visiveis = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Rezadeiras"), ",");
                    invisiveis = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Rezadeiras"), ",");
                    
                    break;
                case "orla":
                    break;

                case "ilha":
                    break;

                case "barco":
                    break;

                case "mercado":
                    break;

                case "templo":                   
                    break;
                
                case "calabouco":
                    break;
            }
        }
    }

    void LateUpdate()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Both branches split the same key. The first covers strings containing a comma and the
        // second a single entry with no comma, so together they run for any non-empty string and
        // skip only the empty one. For example, "a,b" gives two entries, "a" gives one, and ""
        // leaves rez unchanged.
        if (Regex.IsMatch(PlayerPrefs.GetString("SeresVisiveis_Rezadeiras"), ","))
        {
            rez = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Rezadeiras"), ",");
        }else if (PlayerPrefs.GetString("SeresVisiveis_Rezadeiras").Length > 0)
        {
            rez = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Rezadeiras"), ",");
        }
        if (Regex.IsMatch(PlayerPrefs.GetString("SeresInvisiveis_Rezadeiras"), ","))
        {
            rezI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Rezadeiras"), ",");
        }
        else if (PlayerPrefs.GetString("SeresInvisiveis_Rezadeiras").Length > 0)
        {
            rezI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Rezadeiras"), ",");
        }

        // The orla, cidade, mercado, ilha, templo and barco pairs below follow the same pattern
        // with their own keys.
        if (Regex.IsMatch(PlayerPrefs.GetString("SeresVisiveis_Orla"), ","))
        {
            orla = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Orla"), ",");
        }
        else if (PlayerPrefs.GetString("SeresVisiveis_Orla").Length > 0)
        {
            orla = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Orla"), ",");
        }
        if (Regex.IsMatch(PlayerPrefs.GetString("SeresInvisiveis_Orla"), ","))
        {
            orlaI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Orla"), ",");
        }
        else if (PlayerPrefs.GetString("SeresInvisiveis_Orla").Length > 0)
        {
            orlaI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Orla"), ",");
        }

        if (Regex.IsMatch(PlayerPrefs.GetString("SeresVisiveis_Cidade"), ","))
        {
            cid = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Cidade"), ",");
        }
        else if (PlayerPrefs.GetString("SeresVisiveis_Cidade").Length > 0)
        {
            cid = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Cidade"), ",");
        }
        if (Regex.IsMatch(PlayerPrefs.GetString("SeresInvisiveis_Cidade"), ","))
        {
            cidI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Cidade"), ",");
        }
        else if (PlayerPrefs.GetString("SeresInvisiveis_Cidade").Length > 0)
        {
            cidI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Cidade"), ",");
        }

        if (Regex.IsMatch(PlayerPrefs.GetString("SeresVisiveis_Mercado"), ","))
        {
            mer = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Mercado"), ",");
        }
        else if (PlayerPrefs.GetString("SeresVisiveis_Mercado").Length > 0)
        {
            mer = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Mercado"), ",");
        }
        if (Regex.IsMatch(PlayerPrefs.GetString("SeresInvisiveis_Mercado"), ","))
        {
            merI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Mercado"), ",");
        }
        else if (PlayerPrefs.GetString("SeresInvisiveis_Mercado").Length > 0)
        {
            merI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Mercado"), ",");
        }

        if (Regex.IsMatch(PlayerPrefs.GetString("SeresVisiveis_Ilha"), ","))
        {
            ilha = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Ilha"), ",");
        }
        else if (PlayerPrefs.GetString("SeresVisiveis_Ilha").Length > 0)
        {
            ilha = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Ilha"), ",");
        }
        if (Regex.IsMatch(PlayerPrefs.GetString("SeresInvisiveis_Ilha"), ","))
        {
            ilhaI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Ilha"), ",");
        }
        else if (PlayerPrefs.GetString("SeresInvisiveis_Ilha").Length > 0)
        {
            ilhaI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Ilha"), ",");
        }

        if (Regex.IsMatch(PlayerPrefs.GetString("SeresVisiveis_Templo"), ","))
        {
            tem = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Templo"), ",");
        }
        else if (PlayerPrefs.GetString("SeresVisiveis_Templo").Length > 0)
        {
            tem = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Templo"), ",");
        }
        if (Regex.IsMatch(PlayerPrefs.GetString("SeresInvisiveis_Templo"), ","))
        {
            temI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Templo"), ",");
        }
        else if (PlayerPrefs.GetString("SeresInvisiveis_Templo").Length > 0)
        {
            temI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Templo"), ",");
        }

        if (Regex.IsMatch(PlayerPrefs.GetString("SeresVisiveis_Barco"), ","))
        {
            bar = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Barco"), ",");
        }
        else if (PlayerPrefs.GetString("SeresVisiveis_Barco").Length > 0)
        {
            bar = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Barco"), ",");
        }
        if (Regex.IsMatch(PlayerPrefs.GetString("SeresInvisiveis_Barco"), ","))
        {
            barI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Barco"), ",");
        }
        else if (PlayerPrefs.GetString("SeresInvisiveis_Barco").Length > 0)
        {
            barI = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Barco"), ",");
        }

        // Lengths are taken after the splits above, so an array left unchanged because its key was
        // empty still contributes its earlier length.
        marcas = rez.Length;
        marcas1 = rezI.Length;
        marcas2 = orla.Length;
        marcas3 = orlaI.Length;
        marcas4 = cid.Length;
        marcas5 = cidI.Length;
        marcas6 = mer.Length;
        marcas7 = merI.Length;
        marcas8 = ilha.Length;
        marcas9 = ilhaI.Length;
        marcas10 = tem.Length;
        marcas11 = temI.Length;
        marcas12 = bar.Length;
        marcas13 = barI.Length;
        // Rewritten every frame, so "marca" tracks the latest list contents across all fourteen
        // lists.
        PlayerPrefs.SetInt("marca", (marcas + marcas1 + marcas2 + marcas3 + marcas4 + marcas5 + marcas6 + marcas7 + marcas8 + marcas9 + marcas10 + marcas11 + marcas12 + marcas13));

        // Each area case splits its two lists, reads the area's totals from "<area>SeresSimples"
        // and "<area>SeresEscondidos", subtracts the list lengths and shows the result. A scene
        // name with no case leaves the labels untouched.
        switch (cenaAtual)
        {
            //cidade
            case "cidade":              
                visiveis = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Cidade"), ",");
                invisiveis = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Cidade"), ",");
                // Missing keys read as 0.
                visiveisRestantes = PlayerPrefs.GetInt("cidadeSeresSimples");
                invisiveisRestantes = PlayerPrefs.GetInt("cidadeSeresEscondidos");

                // The visiveis[0] != "" test is needed because an empty stored string splits into
                // one empty entry; without it an empty list would count as one found being. For
                // example, total 4 with list "x,y" leaves 2, and list "" leaves 4.
                if (visiveis.Length != 0 && visiveis[0] != "")
                {
                    visiveisRestantes -= visiveis.Length;
                }                    
                if (invisiveis.Length != 0 && invisiveis[0] != "")
                {
                    invisiveisRestantes -= invisiveis.Length;
                }
                TextoVisivel.GetComponent<TextMeshProUGUI>().text = visiveisRestantes.ToString();
                TextoInvisivel.GetComponent<TextMeshProUGUI>().text = invisiveisRestantes.ToString();
                
                // Completion needs both counts to be exactly 0. Setting the Completa flag to 1
                // makes the sound play only on the first frame that meets this, not on every frame
                // after.
                if (visiveisRestantes == 0 && invisiveisRestantes == 0)
                {
                    if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "Completa") == 0)
                    {
                        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Completa", 1);
                        complete.Play();
                    }                        
                }
                break;

            // Totals for this scene come from keys spelled "resadeira…", while its lists use the
            // "_Rezadeiras" suffix. contador reads the same totals by rewriting the scene name the
            // same way.
            case "rezadeira":
                visiveis = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Rezadeiras"), ",");
                invisiveis = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Rezadeiras"), ",");
                visiveisRestantes = PlayerPrefs.GetInt("resadeiraSeresSimples");
                invisiveisRestantes = PlayerPrefs.GetInt("resadeiraSeresEscondidos");

                if (visiveis.Length != 0 && visiveis[0] != "")
                {
                    visiveisRestantes -= visiveis.Length;     
                }                    
                if (invisiveis.Length != 0 && invisiveis[0] != "")
                {
                    invisiveisRestantes -= invisiveis.Length;
                }
                // Here the completion check comes before the label update and the sound plays
                // before the flag is set. Within one frame this order has no visible effect.
                if (invisiveisRestantes == 0 && visiveisRestantes == 0)
                {
                    if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "Completa") == 0)
                    {
                        complete.Play();
                        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Completa", 1);
                    }
                    
                }
                TextoVisivel.GetComponent<TextMeshProUGUI>().text = visiveisRestantes.ToString();
                TextoInvisivel.GetComponent<TextMeshProUGUI>().text = invisiveisRestantes.ToString();
                break;

            // The orla, ilha, barco, mercado and templo cases repeat the cidade steps with their
            // own keys.
            case "orla":
                visiveis = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Orla"), ",");
                invisiveis = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Orla"), ",");
                visiveisRestantes = PlayerPrefs.GetInt("orlaSeresSimples");
                invisiveisRestantes = PlayerPrefs.GetInt("orlaSeresEscondidos");

                // The same empty-entry guard applies: only a non-empty first entry lets the list
                // length count.
                if (visiveis.Length != 0 && visiveis[0] != "")
                {
                    visiveisRestantes -= visiveis.Length;
                }
                    
                if (invisiveis.Length != 0 && invisiveis[0] != "")
                {
                    invisiveisRestantes -= invisiveis.Length;
                }

                // A count that passes below zero never equals 0, so it never triggers the sound.
                if (invisiveisRestantes == 0 && visiveisRestantes == 0)
                {
                    if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "Completa") == 0){
                        complete.Play();
                        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Completa", 1);
                    }                        
                }
                

                TextoVisivel.GetComponent<TextMeshProUGUI>().text = visiveisRestantes.ToString();
                TextoInvisivel.GetComponent<TextMeshProUGUI>().text = invisiveisRestantes.ToString();
                break;

            case "ilha":
                visiveis = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Ilha"), ",");
                invisiveis = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Ilha"), ",");
                visiveisRestantes = PlayerPrefs.GetInt("ilhaSeresSimples");
                invisiveisRestantes = PlayerPrefs.GetInt("ilhaSeresEscondidos");

                if (visiveis.Length != 0 && visiveis[0] != "")
                {
                    visiveisRestantes -= visiveis.Length;
                }
                    
                if (invisiveis.Length != 0 && invisiveis[0] != "")
                {
                    invisiveisRestantes -= invisiveis.Length;
                }

                if (invisiveisRestantes == 0 && visiveisRestantes == 0)
                {
                    if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "Completa") == 0)
                    {
                        complete.Play();
                        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Completa", 1);
                    }                        
                }

                TextoVisivel.GetComponent<TextMeshProUGUI>().text = visiveisRestantes.ToString();
                TextoInvisivel.GetComponent<TextMeshProUGUI>().text = invisiveisRestantes.ToString();
                break;

            case "barco":
                visiveis = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Barco"), ",");
                invisiveis = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Barco"), ",");
                visiveisRestantes = PlayerPrefs.GetInt("barcoSeresSimples");
                invisiveisRestantes = PlayerPrefs.GetInt("barcoSeresEscondidos");

                if (visiveis.Length != 0 && visiveis[0] != "")
                {
                    visiveisRestantes -= visiveis.Length;
                }
                    
                if (invisiveis.Length != 0 && invisiveis[0] != "")
                {
                    invisiveisRestantes -= invisiveis.Length;
                }

                if (invisiveisRestantes == 0 && visiveisRestantes == 0)
                {
                    if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "Completa") == 0)
                    {
                        complete.Play();
                        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Completa", 1);
                    }                       
                }
                TextoVisivel.GetComponent<TextMeshProUGUI>().text = visiveisRestantes.ToString();
                TextoInvisivel.GetComponent<TextMeshProUGUI>().text = invisiveisRestantes.ToString();
                break;

            case "mercado":
                visiveis = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Mercado"), ",");
                invisiveis = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Mercado"), ",");
                visiveisRestantes = PlayerPrefs.GetInt("mercadoSeresSimples");
                invisiveisRestantes = PlayerPrefs.GetInt("mercadoSeresEscondidos");

                if (visiveis.Length != 0 && visiveis[0] != "")
                {
                    visiveisRestantes -= visiveis.Length;
                }
                                    
                if (invisiveis.Length != 0 && invisiveis[0] != "")
                {
                    invisiveisRestantes -= invisiveis.Length;
                }

                if (invisiveisRestantes == 0 && visiveisRestantes == 0)
                {
                    if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "Completa") == 0)
                    {
                        complete.Play();
                        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Completa", 1);
                    }
                    
                }
                TextoVisivel.GetComponent<TextMeshProUGUI>().text = visiveisRestantes.ToString();
                TextoInvisivel.GetComponent<TextMeshProUGUI>().text = invisiveisRestantes.ToString();
                break;

            case "templo":
                visiveis = Regex.Split(PlayerPrefs.GetString("SeresVisiveis_Templo"), ",");
                invisiveis = Regex.Split(PlayerPrefs.GetString("SeresInvisiveis_Templo"), ",");
                visiveisRestantes = PlayerPrefs.GetInt("temploSeresSimples");
                invisiveisRestantes = PlayerPrefs.GetInt("temploSeresEscondidos");
                
                if (visiveis.Length != 0 && visiveis[0] != "")
                {
                    visiveisRestantes -= visiveis.Length;
                }
                    
                if (invisiveis.Length != 0 && invisiveis[0] != "")
                {
                    invisiveisRestantes -= invisiveis.Length;
                }
                if (invisiveisRestantes == 0 && visiveisRestantes == 0)
                {
                    if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "Completa") == 0)
                    {
                        complete.Play();
                        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Completa", 1);
                    }                       
                }

                TextoVisivel.GetComponent<TextMeshProUGUI>().text = visiveisRestantes.ToString();
                TextoInvisivel.GetComponent<TextMeshProUGUI>().text = invisiveisRestantes.ToString();
                break;

            // calabouco reads one count per stage, from "fase1seresEncontrados" or
            // "fase2seresEncontrados", and shows it on the visible label only. Other etapaAtual
            // values update nothing.
            case "calabouco":
                if (PlayerPrefs.GetInt("etapaAtual") == 1)
                {
                    visiveisRestantes = PlayerPrefs.GetInt("fase1seresEncontrados");
                    TextoVisivel.GetComponent<TextMeshProUGUI>().text = visiveisRestantes.ToString();
                    // The sound plays on the frame the count becomes 0. tocouCompleto then stays
                    // true while the count stays 0 and resets once it is non-zero, so returning to
                    // 0 later plays the sound again. Nothing is saved, so a new instance starts
                    // with the flag false.
                    if (visiveisRestantes == 0 && !tocouCompleto)
                    {
                        complete.Play();
                    }
                    tocouCompleto = visiveisRestantes == 0;
                }
                // Both stage checks run each frame, but they test different etapaAtual values, so
                // at most one applies. The two stages share tocouCompleto.
                if (PlayerPrefs.GetInt("etapaAtual") == 2)
                {
                    visiveisRestantes = PlayerPrefs.GetInt("fase2seresEncontrados");
                    TextoVisivel.GetComponent<TextMeshProUGUI>().text = visiveisRestantes.ToString();
                    if (visiveisRestantes == 0 && !tocouCompleto)
                    {
                        complete.Play();
                    }
                    tocouCompleto = visiveisRestantes == 0;
                }               
                break;
        }

    }
}
