/*
 * Resets the persisted game-progress keys for a new game, then drives a fade to black followed by
 * an intro video that can be skipped by holding the mouse. NovoJogo writes the defaults and calls
 * Preparar, which raises the "preparado" flag; Update then ramps the overlay's alpha each frame
 * and calls Play once it is nearly opaque. While the video plays, a held press runs DisplayTime to
 * fill the slider and, after two seconds, show loadScene. When the player reports paused, Update
 * runs a second fade that hides the frame and also shows loadScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class novoJogo : MonoBehaviour, IPointerDownHandler
{

    /// <summary>
    /// Holds the VideoPlayer; it stays inactive until Play, and its playing or paused state selects
    /// which Update branches run.
    /// </summary>
    public GameObject player;
    public GameObject blackTie;
    public GameObject canvasFade;
    public GameObject moldura;
    /// <summary>
    /// Seconds for alpha to go from 0 to 1: with 2, alpha is elapsedTime / 2, so 0.5 after one
    /// second.
    /// </summary>
    public float fadeDuration = 2.0f; 
    public Slider slider;
    public GameObject pularVideo;

    /// <summary>
    /// Fade clock in seconds, shared by every fade step in this class; the first fade in Update
    /// resets it to 0 when that fade completes.
    /// </summary>
    private float elapsedTime;
    private float startTime;
    private float endTime;
    /// <summary>
    /// Set on press and cleared on release; DisplayTime's loop runs only while it is true.
    /// </summary>
    private bool isMouseDown;
    public GameObject loadScene;
    /// <summary>
    /// Polls every 0.01 seconds while the button stays down, putting the seconds held into the
    /// slider. The two-second test uses the hold time read before the wait, and loadScene is set
    /// active on every pass after that. Releasing ends the loop at its next test.
    /// </summary>
    private IEnumerator DisplayTime()
    {
        
            
        while (isMouseDown)
        {
            var holdTime = Time.time - startTime;
            slider.value = holdTime;
            yield return new WaitForSeconds(0.01f);

            if(holdTime >= 2)
            {
                loadScene.SetActive(true);
            }
            
        }


        
    }
    void Start()
    {
      
        player.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Input only counts while the video is playing, so clicks during the fade do not start the
        // skip timer.
        if(player.GetComponent<VideoPlayer>().isPlaying)
        {      
               

        if (Input.GetMouseButtonDown(0))
        {
             pularVideo.SetActive(true);
             isMouseDown = true;
                startTime = Time.time;
            // startTime is set first so that the new coroutine counts the hold from zero.
            StartCoroutine(DisplayTime());
            
            
        }
        // mouse up
        if (Input.GetMouseButtonUp(0))
        {
            pularVideo.SetActive(false);
            slider.value = 0;
            isMouseDown = false;
        }
            // Once the video is showing, the fade canvas is hidden so it does not cover the video.
            if(player.activeSelf == true)
            {
                canvasFade.SetActive(false);
            }
        }


        // First fade, set up by Preparar. With fadeDuration 2, alpha passes 0.98 once elapsedTime
        // exceeds 1.96 s; then the flag is cleared so this branch stops, the clock is reset, and
        // the video starts.
        if(PlayerPrefs.GetInt("preparado") == 1)
        {
            canvasFade.SetActive(true);
            PlayerPrefs.SetInt("Entrou", 0);
            elapsedTime += Time.deltaTime;
            float alpha = Mathf.Clamp01(elapsedTime / fadeDuration); 
            // Rebuilds the color from the current RGB so that only alpha changes.
            blackTie.GetComponent<Image>().color = new Color(blackTie.GetComponent<Image>().color.r, blackTie.GetComponent<Image>().color.g, blackTie.GetComponent<Image>().color.b, alpha);

            if(blackTie.GetComponent<Image>().color.a > 0.98f)
                {
                    PlayerPrefs.SetInt("preparado", 0);
                    elapsedTime = 0;
                    Play();
                }
            
        }
        // Second fade, run on each frame the player is paused. Its clock starts from the 0 left by
        // the first fade, so alpha is rewritten from near 0 upward; with duration 2 it passes 0.9
        // after 1.8 s, and then canvasFade and moldura are hidden and loadScene is shown. These
        // steps repeat on every later paused frame.
        if(player.GetComponent<VideoPlayer>().isPaused == true)
        {
            print("parou o vídeo");
                blackTie.SetActive(true);
                    canvasFade.SetActive(true);
                    PlayerPrefs.SetInt("Entrou", 0);
                    elapsedTime += Time.deltaTime;
                    float alpha = Mathf.Clamp01(elapsedTime / fadeDuration); 
                    blackTie.GetComponent<Image>().color = new Color(blackTie.GetComponent<Image>().color.r, blackTie.GetComponent<Image>().color.g, blackTie.GetComponent<Image>().color.b, alpha);

                    if(blackTie.GetComponent<Image>().color.a > 0.9f)
                        {
                            canvasFade.SetActive(false);
                             PlayerPrefs.SetInt("preparado", 0);
                            moldura.SetActive(false);    
                            loadScene.SetActive(true);
                        }
        }
    }
    /// <summary>
    /// Empty body: pointer-down events received through the interface do nothing, and presses are
    /// read in Update instead.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        
    }
    
    
    void Pausado()
    {
        SceneManager.LoadScene ("rezadeira");
    }
    
    
    /// <summary>
    /// Writes the starting value of each persisted key, then calls Preparar last so that Update
    /// sees "preparado" only after every default is in place. Several keys, such as the per-place
    /// counts and the TrancaNumero values, start at fixed numbers rather than zero.
    /// </summary>
    public void NovoJogo()   
    {

      
        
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
         // Unmuted default; mudo reads this key to turn its toggle on.
         PlayerPrefs.SetInt("mudo", 0);

         //puzzles
         //reza
        PlayerPrefs.SetInt("vela1", 2);
        PlayerPrefs.SetInt("vela2", 3);
        PlayerPrefs.SetInt("vela3", 1);

        
        PlayerPrefs.SetString("SequenciaAssobio", "");
        
        //mercado
        PlayerPrefs.SetInt("PuzzleMercadoSucesso", 0);
        
        //calabouco
        PlayerPrefs.SetInt("resolveuLabirinto", 0);
        
        //resetar seres coletados do mapamundi e reset das cartas coletadas durante o jogo.
        
        PlayerPrefs.SetInt("coletouCarrancaCidade", 0);
        PlayerPrefs.SetInt("coletouCarrancaBarco", 0);
        PlayerPrefs.SetInt("coletouCarrancaIlha", 0);
        PlayerPrefs.SetInt("coletouCarrancaMercado", 0);
        PlayerPrefs.SetInt("coletouCarrancaRezadeira", 0);
        
        //chaves do templo
        
        PlayerPrefs.SetInt("chave1Encontrou", 0);
        PlayerPrefs.SetInt("chave2Encontrou", 0);
        PlayerPrefs.SetInt("abriuPortaChave1", 0);
        PlayerPrefs.SetInt("abriuPortaChave2", 0);

        //resetar marca do arco dos namorados
        
        PlayerPrefs.SetInt("marca", 0);
        
        //dicionário de seres Nv.2
        
        PlayerPrefs.SetInt("cidadeSeresSimples", 35);
        PlayerPrefs.SetInt("cidadeSeresEscondidos", 3);
        
        PlayerPrefs.SetInt("resadeiraSeresSimples", 34);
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
        
        // Clears the flag that menuButton writes when it opens or closes its panel.
        PlayerPrefs.SetInt("MenuOpen", 0);
        PlayerPrefs.SetInt("Entrou", 0);
        PlayerPrefs.SetInt("Clicou", 0);
        
        PlayerPrefs.SetInt("fadeOn", 0);
        PlayerPrefs.SetInt("primeiraConversa", 0);
        PlayerPrefs.SetFloat("positionBar", 0.0f);
        
        //reseta o dicionario de seres da aventura 1;
        PlayerPrefs.SetInt("fase1seresEncontrados", 15);
        PlayerPrefs.SetInt("fase2seresEncontrados", 5);
        PlayerPrefs.SetString("fase1ListadeSeres", "");
        PlayerPrefs.SetString("fase2ListadeSeres", "");
        PlayerPrefs.SetInt("fase2seresEncontras", 0);
        PlayerPrefs.SetInt("fase2rodada", 1);
        PlayerPrefs.SetInt("etapaAtual", 1);
        //resetar conversa bertinho
        PlayerPrefs.SetInt("conversa_2_ativa", 0);
        
        //resetar adesivos
        PlayerPrefs.SetInt("fase2versao", 1);  //1 para local único, 2 para mapamundi único,3 para todos os lugares
        
        //contador de tempo
        PlayerPrefs.SetInt("contandoTempo", 0);
        
        //Trancas de number turbo
        
        PlayerPrefs.SetInt("cidadeTrancaNumeroLivre", 0);
        PlayerPrefs.SetInt("barcoTrancaNumeroLivre", 0);
        PlayerPrefs.SetInt("ilhaTrancaNumeroLivre", 0);
        PlayerPrefs.SetInt("temploTrancaNumeroLivre", 0);
        
        PlayerPrefs.SetInt("cidadeTrancaNumero", 50);
        PlayerPrefs.SetInt("barcoTrancaNumero", 120);
        PlayerPrefs.SetInt("ilhaTrancaNumero", 180);
        PlayerPrefs.SetInt("temploTrancaNumero", 200);
        
        
        //lugares completos
        
      
        PlayerPrefs.SetInt("cidadeCompleta", 0);
        PlayerPrefs.SetInt("rezadeiraCompleta", 0);
        PlayerPrefs.SetInt("orlaCompleta", 0);
        PlayerPrefs.SetInt("barcoCompleta", 0);
        PlayerPrefs.SetInt("mercadoCompleta", 0);
        PlayerPrefs.SetInt("ilhaCompleta", 0);
        PlayerPrefs.SetInt("temploCompleta", 0);

        
        // Volume is stored as a string, so readers must fetch it with GetString and parse it.
        PlayerPrefs.SetString("volume", "0.2");
        PlayerPrefs.SetString("musicaAtual", "");
        PlayerPrefs.SetInt("mudarMusica", 0);

        
        Preparar();




    }

    /// <summary>
    /// One frame of the same fade as Update's "preparado" branch, except that elapsedTime is not
    /// reset when the threshold is passed.
    /// </summary>
    void Preparado_1(){
                canvasFade.SetActive(true);
                    PlayerPrefs.SetInt("Entrou", 0);
                    elapsedTime += Time.deltaTime;
                    float alpha = Mathf.Clamp01(elapsedTime / fadeDuration); 
                    blackTie.GetComponent<Image>().color = new Color(blackTie.GetComponent<Image>().color.r, blackTie.GetComponent<Image>().color.g, blackTie.GetComponent<Image>().color.b, alpha);

                    if(blackTie.GetComponent<Image>().color.a > 0.98f)
                        {
                            PlayerPrefs.SetInt("preparado", 0);
                            Play();
                        }
    }
    /// <summary>
    /// One frame of a fade that leaves canvasFade as it is, uses the 0.9 threshold, and loads the
    /// "cidade" scene instead of playing the video.
    /// </summary>
    void Preparado_0(){
                    PlayerPrefs.SetInt("Entrou", 0);
                    elapsedTime += Time.deltaTime;
                    float alpha = Mathf.Clamp01(elapsedTime / fadeDuration); 
                    blackTie.GetComponent<Image>().color = new Color(blackTie.GetComponent<Image>().color.r, blackTie.GetComponent<Image>().color.g, blackTie.GetComponent<Image>().color.b, alpha);

                    if(blackTie.GetComponent<Image>().color.a > 0.9f)
                        {
                           PlayerPrefs.SetInt("preparado", 0);
                            SceneManager.LoadScene("cidade");
                        }
    }


    /// <summary>
    /// Sets the overlay to transparent black; because Update keeps the current RGB, this fixes the
    /// fade colour to black, starting at alpha 0.
    /// </summary>
    void Preparar()
    {
        PlayerPrefs.SetInt("Entrou", 0);
        canvasFade.SetActive(true);
        blackTie.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        PlayerPrefs.SetInt("preparado", 1);
    }
    
    /// <summary>
    /// Shows the frame and the video object before calling Play, so the video is active when it
    /// starts.
    /// </summary>
    void Play()
    {
        moldura.SetActive(true);
        player.SetActive(true);
      
        player.GetComponent<VideoPlayer>().Play();
               
    }
}
