/*
 * Fills a loading bar in random steps while the scene named in PlayerPrefs "Locate" loads in the
 * background, or "cidade" when that string is empty. The Carregar coroutine adds 5 to 30 to the
 * progress every 0.8 seconds and tweens the slider to the new value. It starts the async load on
 * the step where progress lies between 40 and 70, and it allows the scene to activate only after
 * the bar reaches 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using UnityEngine.SceneManagement;

public class AposCarregar : MonoBehaviour
{
    public Slider slider;
    private float tempo = 2f;

    public TextMeshProUGUI texto;

    AsyncOperation load;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Carregar());

    }
    IEnumerator Carregar()
    {
        yield return null;
        float progresso = 0;

        PlayerPrefs.SetInt("carregandoCena", 0);
        while (progresso < 100)
        {
            // "carregandoCena" makes the load start only once. The load starts only on a step
            // whose progress lands strictly between 40 and 70, for example a jump from 35 to 65.
            if(progresso >40 & progresso < 70 & PlayerPrefs.GetInt("carregandoCena") == 0)
        {
            PlayerPrefs.SetInt("carregandoCena", 1);

            if(PlayerPrefs.GetString("Locate") != "")
            {
                    load = SceneManager.LoadSceneAsync(PlayerPrefs.GetString("Locate"));
                // Keeps the loaded scene from replacing this one before the bar is full.
                load.allowSceneActivation = false;
                yield return null;
            }
            else
            {
                    load = SceneManager.LoadSceneAsync("cidade");
                load.allowSceneActivation = false;
                yield return null;
            }
        }


            

            yield return new WaitForSeconds(0.8f);

            // For example, 90 + 25 = 115 is clamped to 100, which ends the loop.
            progresso += Random.Range(5f, 30f);
            if (progresso > 100)
            {
                progresso = 100;
            }
            slider.DOValue(progresso, 0.5f);
        }

        
        slider.value = 100;
       load.allowSceneActivation = true;
        yield return null;


    }


    // Update is called once per frame
    void Update()
    {

    }
}
