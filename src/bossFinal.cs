/*
 * Runs the final encounter as a state machine kept in PlayerPrefs and polled in Update. Start sets
 * 15 beings to find in phase 1, round 1, a random layout version from 1 to 3, and clears the intro
 * and second-conversation flags. About 2 seconds in, Update opens the first conversation. It shows
 * phase 1 while "conversa_2_ativa" is 1 and beings remain, and opens the second conversation when
 * phase 1 reaches zero. While "etapaAtual" is 2, each frame counts down a timed round and calls
 * Desafio, which moves the round back on a time-out and forward when all beings are found. After
 * round 3, the screen fades to black and the ending appears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.EventSystems;


public class bossFinal : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Seconds left in the current phase 2 round. Update counts it down and Desafio resets it to
    /// tempoDeRound. It starts at 0, so on the first stage 2 frame with beings still to find,
    /// Desafio's time-out branch runs and starts the first full round.
    /// </summary>
    float contador;
    public float tempoDeRound = 10;
    float tempoRestante;
    public int seres;
    public GameObject encerramento;

    public GameObject blackTie;
    public GameObject canvasFade;
    public GameObject porta;
    public GameObject fase1;
    public GameObject fase2;
    public GameObject rodada1;
    public GameObject rodada2;
    public GameObject rodada3;
    public GameObject conversa1;
    public GameObject conversa2;
    public GameObject tempo;
    public GameObject Vida;
    public GameObject Rodada;
    public GameObject titulo;
    public GameObject rodada;
    /// <summary>
    /// One 2-second timer shared by the three fade checks at the end of Update. Each active check
    /// subtracts the frame time, and when the timer reaches 0 it is reset to 2 and "fadeOn" is
    /// cleared.
    /// </summary>
    float timer = 2f;

    /// <summary>
    /// Called every frame in stage 2 and picks one of two outcomes. On a time-out with beings still
    /// unfound, the round drops back one (3 to 2, 2 to 1, 1 stays 1) and a "Fase 2 / Rodada N"
    /// title fades in. When all beings are found in time, the round advances (1 to 2, 2 to 3, and 3
    /// to 4, which also sets "venceu"). Both outcomes rotate the layout version 1 to 2 to 3 to 1,
    /// reset the target to 5 beings and the timer to tempoDeRound, and clear "contandoTempo".
    /// </summary>
    void Desafio()
    {
        if (contador <= 0 && PlayerPrefs.GetInt("fase2seresEncontrados") > 0)
        {
            PlayerPrefs.SetInt("fase2seresEncontrados", 5);
            PlayerPrefs.SetString("fase2ListaSeres", "");
            // Worked case: timing out in round 3 writes 2, so the title reads "Rodada 2".
            switch (PlayerPrefs.GetInt("fase2rodada"))
            {

                case 1:
                    PlayerPrefs.SetInt("fase2rodada", 1);
                    titulo.GetComponent<TextMeshProUGUI>().text = "Fase 2";
                    rodada.GetComponent<TextMeshProUGUI>().text = "Rodada 1";
                    titulo.SetActive(true);
                    rodada.SetActive(true);
                    rodada.GetComponent<TextMeshProUGUI>().DOFade(1, 2);
                    titulo.GetComponent<TextMeshProUGUI>().DOFade(1, 2);
                    break;
                case 2:
                    PlayerPrefs.SetInt("fase2rodada", 1);
                    titulo.GetComponent<TextMeshProUGUI>().text = "Fase 2";
                    rodada.GetComponent<TextMeshProUGUI>().text = "Rodada 1";
                    titulo.SetActive(true);
                    rodada.SetActive(true);
                    rodada.GetComponent<TextMeshProUGUI>().DOFade(1, 2);
                    titulo.GetComponent<TextMeshProUGUI>().DOFade(1, 2);
                    break;

                case 3:
                    PlayerPrefs.SetInt("fase2rodada", 2);
                    titulo.GetComponent<TextMeshProUGUI>().text = "Fase 2";
                    rodada.GetComponent<TextMeshProUGUI>().text = "Rodada 2";
                    titulo.SetActive(true);
                    rodada.SetActive(true);
                    rodada.GetComponent<TextMeshProUGUI>().DOFade(1, 2);
                    titulo.GetComponent<TextMeshProUGUI>().DOFade(1, 2);
                    break;

            }

            switch (PlayerPrefs.GetInt("fase2versao"))
            {
                case 1:
                    PlayerPrefs.SetInt("fase2versao", 2);
                    break;
                case 2:
                    PlayerPrefs.SetInt("fase2versao", 3);
                    break;
                case 3:
                    PlayerPrefs.SetInt("fase2versao", 1);
                    break;
            }
            // Written before contador is reset, so the label and slider show the expired value;
            // Update rewrites them on the next frame.
            tempo.GetComponent<TextMeshProUGUI>().text = "Tempo: " + contador.ToString("F2");
            Vida.GetComponent<Slider>().value = contador;
            PlayerPrefs.SetInt("contandoTempo", 0);
            contador = tempoDeRound;
        }
        else
        {
            // Reached only when the time-out test fails. The round advances when no beings are
            // left to find and the timer is still at or above 0.
            if (PlayerPrefs.GetInt("fase2seresEncontrados") == 0 && contador >= 0)
            {
                switch (PlayerPrefs.GetInt("fase2rodada"))
                {

                    case 1:
                        PlayerPrefs.SetInt("fase2rodada", 2);
                        titulo.GetComponent<TextMeshProUGUI>().text = "Fase 2";
                        rodada.GetComponent<TextMeshProUGUI>().text = "Rodada 2";
                        titulo.SetActive(true);
                        rodada.SetActive(true);
                        rodada.GetComponent<TextMeshProUGUI>().DOFade(1, 2);
                        titulo.GetComponent<TextMeshProUGUI>().DOFade(1, 2);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("fase2rodada", 3);
                        titulo.GetComponent<TextMeshProUGUI>().text = "Fase 2";
                        rodada.GetComponent<TextMeshProUGUI>().text = "Rodada 3";
                        titulo.SetActive(true);
                        rodada.SetActive(true);
                        rodada.GetComponent<TextMeshProUGUI>().DOFade(1, 2);
                        titulo.GetComponent<TextMeshProUGUI>().DOFade(1, 2);
                        break;

                    case 3:
                        // Round 4 has no title. It sets "venceu", which Update uses to start the
                        // final fade once the round slider has tweened to 0.
                        PlayerPrefs.SetInt("fase2rodada", 4);
                        PlayerPrefs.SetInt("venceu", 1);
                        break;

                }

                switch (PlayerPrefs.GetInt("fase2versao"))
                {
                    case 1:
                        PlayerPrefs.SetInt("fase2versao", 2);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("fase2versao", 3);
                        break;
                    case 3:
                        PlayerPrefs.SetInt("fase2versao", 1);
                        break;
                }
                tempo.GetComponent<TextMeshProUGUI>().text = "Tempo: " + contador.ToString("F2");
                Vida.GetComponent<Slider>().value = contador;
                PlayerPrefs.SetInt("fase2seresEncontrados", 5);
                PlayerPrefs.SetString("fase2ListadeSeres", "");
                PlayerPrefs.SetInt("contandoTempo", 0);
                contador = tempoDeRound;
            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        tempoRestante = tempoDeRound;
        // Update opens the second conversation when this count reads 0.
        PlayerPrefs.SetInt("fase1seresEncontrados", 15);
        PlayerPrefs.SetString("fase1ListadeSeres", "");
        PlayerPrefs.SetInt("fase2rodada", 1);
        PlayerPrefs.SetInt("venceu", 0);
        PlayerPrefs.SetInt("fase2rodada", 1);
        // The integer Random.Range excludes its upper bound, so the version is 1, 2 or 3, never 4.
        PlayerPrefs.SetInt("fase2versao", Random.Range(1, 4));
        PlayerPrefs.SetInt("conversa_2_ativa", 0);
        PlayerPrefs.SetInt("etapaAtual", 1);
        PlayerPrefs.SetInt("conversaIntro", 0);
        // Delay in seconds before the first conversation opens.
        tempoPraComecar = 2;

    }

    float tempoPraComecar;

    // Update is called once per frame
    void Update()
    {

        // The intro countdown runs only until "conversaIntro" is set, so Conversa1 is called once,
        // about 2 seconds after Start.
        if(PlayerPrefs.GetInt("conversaIntro") == 0)
        {
            tempoPraComecar -= Time.deltaTime;
        }

        if(tempoPraComecar <= 0 && PlayerPrefs.GetInt("conversaIntro") == 0)
        {
            PlayerPrefs.SetInt("conversaIntro", 1);
            Conversa1();
        }
        // Each frame shows only the layout object for the current version; a version of 4 hides
        // all three.
        switch (PlayerPrefs.GetInt("fase2versao"))
        {
            case 1:
                rodada1.SetActive(true);
                rodada2.SetActive(false);
                rodada3.SetActive(false);
                break;
            case 2:
                rodada1.SetActive(false);
                rodada2.SetActive(true);
                rodada3.SetActive(false);
                break;
            case 3:
                rodada1.SetActive(false);
                rodada2.SetActive(false);
                rodada3.SetActive(true);
                break;
            case 4:


                rodada1.SetActive(false);
                rodada2.SetActive(false);
                rodada3.SetActive(false);

                break;
        }



        // The round slider shows the rounds remaining: round 1 shows 3 and round 4 shows 0. The
        // tween is restarted every frame with the same target.
        switch (PlayerPrefs.GetInt("fase2rodada"))
        {
            case 1:
                Rodada.GetComponent<Slider>().DOValue(3, 0.5f);
                break;
            case 2:
                Rodada.GetComponent<Slider>().DOValue(2, 0.5f); 
                break;
            case 3:
                Rodada.GetComponent<Slider>().DOValue(1, 0.5f);
                break;
            case 4:
                Rodada.GetComponent<Slider>().DOValue(0, 0.5f);
                break;
        }
        // Sets "venceu" whenever round 4 is reached, whichever path led there.
        if (PlayerPrefs.GetInt("fase2rodada") == 4)
        {
            PlayerPrefs.SetInt("venceu", 1);
        }

        if (PlayerPrefs.GetInt("etapaAtual") == 2)
        {

            // The fade starts only after the win and once the round slider has tweened down to
            // about 0, so the last bar visibly empties first.
            if (PlayerPrefs.GetInt("venceu") == 1 && Rodada.GetComponent<Slider>().value <= 0.01f)
            {
                blackTie.SetActive(true);
                canvasFade.SetActive(true);
                blackTie.GetComponent<Image>().DOFade(1, 5);
                blackTie.GetComponent<Image>().CrossFadeAlpha(1, 5, false);
                // Snapping alpha to 1 lets the 0.999 check below pass on the same frame. For
                // example, an alpha of 0.92 becomes 1 and encerramento is shown at once.
                if (blackTie.GetComponent<Image>().color.a >= 0.9f)
                {
                    blackTie.GetComponent<Image>().color = new Color(blackTie.GetComponent<Image>().color.r, blackTie.GetComponent<Image>().color.g, blackTie.GetComponent<Image>().color.b, 1);
                }
                if (blackTie.GetComponent<Image>().color.a >= 0.999f)
                {
                    encerramento.SetActive(true);
                }
            }


            Vida.SetActive(true);
            tempo.SetActive(true);
            Rodada.SetActive(true);

            // The round timer runs only in stage 2.
            contador -= Time.deltaTime;
            // Holds the slider at the exact round value during play; round 4 has no case here and
            // is left to the tween above.
            switch (PlayerPrefs.GetInt("fase2rodada"))
            {
                case 1:
                    Rodada.GetComponent<Slider>().value = 3;
                    break;
                case 2:
                    Rodada.GetComponent<Slider>().value = 2;
                    break;
                case 3:
                    Rodada.GetComponent<Slider>().value = 1;
                    break;
            }
            tempo.GetComponent<TextMeshProUGUI>().text = "Tempo: " + contador.ToString("F2");
            Vida.GetComponent<Slider>().value = contador;
            // On a time-out the layout is shown for the current version; Desafio then rotates the
            // version, and the switch at the top of Update shows the new layout on the next frame.
            if (contador <= 0)
            {
                PlayerPrefs.SetString("fase2ListadeSeres", "");
                switch (PlayerPrefs.GetInt("fase2versao"))
                {
                    case 1:
                        rodada1.SetActive(true);
                        rodada2.SetActive(false);
                        rodada3.SetActive(false);
                        break;
                    case 2:
                        rodada1.SetActive(false);
                        rodada2.SetActive(true);
                        rodada3.SetActive(false);
                        break;
                    case 3:
                        rodada1.SetActive(false);
                        rodada2.SetActive(false);
                        rodada3.SetActive(true);
                        break;
                    case 4:


                        rodada1.SetActive(false);
                        rodada2.SetActive(false);
                        rodada3.SetActive(false);

                        break;
                }

            }
            // Desafio runs after this frame's countdown so it sees the updated contador. Fase2
            // then keeps phase 1 hidden and phase 2 shown.
            Desafio();
            Fase2();


        }
        else
        {
            Vida.SetActive(false);
            tempo.SetActive(false);
            Rodada.SetActive(false);
            // Outside stage 2, the phase 1 objects and title appear only while this flag is 1 and
            // beings remain. Fase1 sets the flag back to 0, so it runs once each time the flag is
            // raised.
            if (PlayerPrefs.GetInt("conversa_2_ativa") == 1 && PlayerPrefs.GetInt("fase1seresEncontrados") > 0)
            {

                Fase1();
            }
        }

        // When phase 1 reaches 0, this raises the flag and opens the second conversation. The
        // raised flag stops this block from repeating, and with 0 beings left the Fase1 call above
        // stays off.
        if (PlayerPrefs.GetInt("fase1seresEncontrados") == 0 && PlayerPrefs.GetInt("conversa_2_ativa") == 0)
        {
            PlayerPrefs.SetInt("conversa_2_ativa", 1);
            Conversa2();

        }


        // Once the title has faded in to at least 0.94 alpha, it is faded out over 2 seconds and
        // "fadeOn" is held at 1 until the shared timer expires. This check applies only while the
        // second-conversation flag is 0; the next one covers the "Fase 2" title regardless of that
        // flag.
        if (titulo.GetComponent<TextMeshProUGUI>().color.a >= 0.94 && PlayerPrefs.GetInt("conversa_2_ativa") == 0)
        {
            PlayerPrefs.SetInt("fadeOn", 1);
            titulo.GetComponent<TextMeshProUGUI>().DOFade(0, 2);
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                PlayerPrefs.SetInt("fadeOn", 0);
                timer = 2f;
            }

        }

        if (titulo.GetComponent<TextMeshProUGUI>().color.a >= 0.94 && titulo.GetComponent<TextMeshProUGUI>().text == "Fase 2")
        {
            PlayerPrefs.SetInt("fadeOn", 1);
            titulo.GetComponent<TextMeshProUGUI>().DOFade(0, 2);
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                PlayerPrefs.SetInt("fadeOn", 0);
                timer = 2f;
            }

        }

        // The same fade-out and "fadeOn" handling for the round text, with no other condition.
        if (rodada.GetComponent<TextMeshProUGUI>().color.a >= 0.94f)
        {
            PlayerPrefs.SetInt("fadeOn", 1);
            rodada.GetComponent<TextMeshProUGUI>().DOFade(0, 2);
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                PlayerPrefs.SetInt("fadeOn", 0);
                timer = 2f;
            }

        }
    }
    public void Conversa1()
    {

        conversa1.SetActive(true);
    }
    void Conversa2()
    {

        conversa2.SetActive(true);
    }
    /// <summary>
    /// Shows the phase 1 objects and fades in the "Fase 1" title, then clears "conversa_2_ativa".
    /// Clearing it stops Update from calling this again and enables the first title fade-out check.
    /// </summary>
    public void Fase1()
    {


        fase1.SetActive(true);

        titulo.SetActive(true);
        titulo.GetComponent<TextMeshProUGUI>().text = "Fase 1";
        titulo.GetComponent<TextMeshProUGUI>().DOFade(1, 2);
        PlayerPrefs.SetInt("conversa_2_ativa", 0);
    }
    public void Fase2()
    {
        fase1.SetActive(false);
        fase2.SetActive(true);
    }
    public void OnPointerDown(PointerEventData eventData)
    {

    }
}
