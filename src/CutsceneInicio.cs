/*
 * Plays the opening cutscene in three phases chosen by indiceAtual. Frames 0 to 10 fade in and out
 * on a delay timer, as a slideshow of sprites with matching captions. Frames 11 and 12 are shown
 * at full opacity for delay2 each, with no fades and no caption change. From frame 13 on, the
 * fading slideshow resumes. After the last frame, a PlayerPrefs "Locate" value is stored, loading
 * is activated and abertura is hidden. Captions use the same index as frames, so conteudo needs an
 * entry for every frame index that is reached.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using System.Collections;

public class CutsceneInicio : MonoBehaviour
{
    public Sprite[] frames; // Array de sprites que serão exibidos
    public float delay = 2f; // Tempo entre as transições de fade
    public GameObject texto; 
    public string[] conteudo;
    public GameObject loading;
    public GameObject abertura;
    private int indiceAtual = 0; // Índice atual do sprite
    private float tempo;
    public float delay2 = 0.1f;
    void Start()
    {
        tempo = delay;
    }
    void Update()
    {
        // The hard-coded indices 11 and 13 mark where the phases change, so frames must hold at
        // least 14 sprites for the last phase to be reached.
        if (indiceAtual < 11)
        {
            if (tempo == delay)
            {
                texto.GetComponent<TextMeshProUGUI>().DOFade(1, 0.5f);
                GetComponent<Image>().DOFade(1, 0.5f);
            }
            tempo -= Time.deltaTime;
            if (tempo <= 0.5f)
            {
                texto.GetComponent<TextMeshProUGUI>().DOFade(0, 0.5f);
                GetComponent<Image>().DOFade(0, 0.5f);
            }
            if (tempo <= 0)
            {
                indiceAtual = (indiceAtual + 1) % frames.Length;
                GetComponent<Image>().sprite = frames[indiceAtual];
                texto.GetComponent<TextMeshProUGUI>().text = conteudo[indiceAtual];
                // Entering frame 11 swaps the timer to the short interval. With delay2 = 0.1,
                // frames 11 and 12 each stay for about 0.1 s before frame 13.
                if (indiceAtual == 11)
                {
                    tempo = delay2;
                }
                else tempo = delay;
            }
        }
        else if(indiceAtual >= 11 && indiceAtual < 13)
        {
            // Restores full opacity, because the fade-out at the end of frame 10 left the Image
            // transparent, and this phase runs no fade-in.
            GetComponent<Image>().color = new Color(1,1,1,1);
            tempo -= Time.deltaTime;
            if(tempo <= 0)
            {
                indiceAtual = (indiceAtual + 1) % conteudo.Length;
                GetComponent<Image>().sprite = frames[indiceAtual];
                // Frame 13 gets its caption and a full delay here. That makes tempo equal delay
                // again, so the third phase's check starts the fade-in.
                if (indiceAtual == 13)
                {
                    texto.GetComponent<TextMeshProUGUI>().text = conteudo[indiceAtual];
                    tempo = delay;
                }
                else tempo = delay2;
            }
        }
        else if(indiceAtual >= 13)
        {
            if (tempo == delay)
            {
                texto.GetComponent<TextMeshProUGUI>().DOFade(1, 0.5f);
                GetComponent<Image>().DOFade(1, 0.5f);
            }

            tempo -= Time.deltaTime;

            if (tempo <= 0.5f)
            {
                texto.GetComponent<TextMeshProUGUI>().DOFade(0, 0.5f);
                GetComponent<Image>().DOFade(0, 0.5f);
            }

            if (tempo <= 0)
            {
                // The index is not advanced and tempo keeps falling, so this block runs again on
                // every later Update while the component stays active.
                if (indiceAtual == frames.Length - 1)
                {
                    PlayerPrefs.SetString("Locate", "rezadeira");
                    loading.SetActive(true);
                    abertura.SetActive(false);
                    return;
                }
                indiceAtual = (indiceAtual + 1) % frames.Length;
                GetComponent<Image>().sprite = frames[indiceAtual];
                texto.GetComponent<TextMeshProUGUI>().text = conteudo[indiceAtual];
                tempo = delay;
            }
        }
    }

    private IEnumerator PularFrame()
    {
        yield return new WaitForSecondsRealtime(2f);

        indiceAtual = (indiceAtual + 1) % frames.Length;
        GetComponent<Image>().sprite = frames[indiceAtual];

        yield return new WaitForSecondsRealtime(2f);
    }
}
