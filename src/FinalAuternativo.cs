using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.U2D;

public class FinalAuternativo : MonoBehaviour
{
    public Sprite[] frames;
    public GameObject texto;
    public string[] conteudo;
    int indiceAtual;
    float tempo;
    public float delay = 2f, delay2 = 0.1f;

    void Start()
    {
        tempo = delay2;
        DOTween.SetTweensCapacity(2000, 50);
    }

    void Update()
    {
        if (indiceAtual > 3 && indiceAtual < 8)
        {
            if (tempo == delay) // Condição para fazer o fade apenas 1x
            {
                texto.GetComponent<TextMeshProUGUI>().DOFade(1f, 1f);
                GetComponent<Image>().DOFade(1f, 1f);
            }
                
            tempo -= Time.deltaTime;

            if (tempo <= 1f) // Faz a transição faltando 1 segundo para o final
            {
                texto.GetComponent<TextMeshProUGUI>().DOFade(0f, 1f);
                GetComponent<Image>().DOFade(0f, 1f);
            }

            if (tempo <= 0f)
            {
                if(indiceAtual == 7) // Troca direto sem o fade pois em um frame está claro e em outro está escuro
                {
                    indiceAtual = (indiceAtual + 1) % conteudo.Length;
                    GetComponent<Image>().sprite = frames[indiceAtual];
                    texto.GetComponent<TextMeshProUGUI>().text = conteudo[indiceAtual];
                    tempo = 1.5f;
                    return;
                }

                if (indiceAtual == conteudo.Length - 1) // Carrega os Créditos se chegar no final de todos
                    SceneManager.LoadScene("creditos");

                indiceAtual = (indiceAtual + 1) % conteudo.Length;
                GetComponent<Image>().sprite = frames[indiceAtual];
                texto.GetComponent<TextMeshProUGUI>().text = conteudo[indiceAtual];
                tempo = delay;
            }

        	return;
        }

        if(indiceAtual <= 3)
        {
            tempo -= Time.deltaTime;

            if (tempo <= 0f)
            {
                indiceAtual = (indiceAtual + 1) % conteudo.Length;
                GetComponent<Image>().sprite = frames[indiceAtual];
                tempo = delay2;
                if (indiceAtual == 4) // O quadro 4 entra com o fade e o seu texto
                {
                    texto.GetComponent<TextMeshProUGUI>().text = conteudo[indiceAtual];
                    tempo = delay;
                }
            }

            return;
        }


        if (indiceAtual >= 8 && indiceAtual < 10)
        {
            GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f); // Deixa a imagem branca e opaca
            tempo -= Time.deltaTime;

            if (tempo <= 0f)
            {
                indiceAtual = (indiceAtual + 1) % conteudo.Length;
                GetComponent<Image>().sprite = frames[indiceAtual];
                tempo = 1.5f;
                if (indiceAtual == 10) // O quadro 10 entra com o fade e o seu texto
                {
                    texto.GetComponent<TextMeshProUGUI>().text = conteudo[indiceAtual];
                    tempo = 10f;
                }
            }
            
            return;
        }

        if (indiceAtual >= 10) // Troca os frames e muda o tempo
        {
            if (tempo == 10f) // Condição para fazer o fade apenas 1x
            {
                texto.GetComponent<TextMeshProUGUI>().DOFade(1f, 1f);
                GetComponent<Image>().DOFade(1f, 1f);
            }

            tempo -= Time.deltaTime;

            if (tempo <= 1f)
            {
                texto.GetComponent<TextMeshProUGUI>().DOFade(0f, 1f);
                GetComponent<Image>().DOFade(0f, 1f);
            }

            if (tempo <= 0f)
            {
                if (indiceAtual == conteudo.Length - 1) // Carrega os Créditos se chegar no final de todos
                    SceneManager.LoadScene("creditos");

                indiceAtual = (indiceAtual + 1) % conteudo.Length;
                GetComponent<Image>().sprite = frames[indiceAtual];
                texto.GetComponent<TextMeshProUGUI>().text = conteudo[indiceAtual];
                tempo = 10f;
            }

        	return;
        }
        
    }

    private IEnumerator PularFrame()
    {
        yield return new WaitForSecondsRealtime(2f);
        indiceAtual = (indiceAtual + 1) % conteudo.Length;
        GetComponent<Image>().sprite = frames[indiceAtual];
        yield return new WaitForSecondsRealtime(2f);
    }
}
