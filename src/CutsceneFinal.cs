/*
 * Plays a slideshow of the frames sprites on this object's Image, with the caption of the same
 * index from conteudo on the texto TextMeshPro text. A single countdown, tempo, restarts at delay
 * for each slide: both fade in at its start and fade out over its last half second. At zero the
 * next frame and caption are shown. When the slide that ran out is the last frame, the "creditos"
 * scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using System.Collections;

public class CutsceneFinal : MonoBehaviour
{
    public Sprite[] frames; // Array de sprites que serão exibidos
    public float delay = 2f; // Tempo entre as transições de fade
    public GameObject texto; 
    public string[] conteudo;
    private int indiceAtual = 0; // Índice atual do sprite
    private float tempo;
    void Start()
    {
        tempo = delay;
        DOTween.SetTweensCapacity(2000,50);
    }
    void Update()
    {
        // This exact float comparison holds only on the first Update after tempo is set to delay,
        // because the subtraction below changes it at once, so the fade-in starts once per slide.
        if(tempo == delay)
        {
            texto.GetComponent<TextMeshProUGUI>().DOFade(1,0.5f); 
            GetComponent<Image>().DOFade(1,0.5f);             
        }
        tempo -= Time.deltaTime;

        if(tempo <= 0.5f)
        {
            texto.GetComponent<TextMeshProUGUI>().DOFade(0,0.5f); 
            GetComponent<Image>().DOFade(0,0.5f);               
        }

        if(tempo <= 0)
        {
            if(indiceAtual == frames.Length - 1)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("creditos");
            }
            indiceAtual = (indiceAtual + 1) % frames.Length;
            GetComponent<Image>().sprite = frames[indiceAtual];
            texto.GetComponent<TextMeshProUGUI>().text = conteudo[indiceAtual];
            tempo = delay;
            return;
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
