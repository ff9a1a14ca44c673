/*
 * Shows a loading canvas when Continua is called, and Carregar loads the scene named under
 * PlayerPrefs key "Locate" asynchronously, mirroring progress on a slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Continue : MonoBehaviour
{
    public Slider slider;
    public GameObject canvasCarregar;

    public void Continua(){
        
        canvasCarregar.SetActive(true);
    }
    


    IEnumerator Carregar()
    {
        AsyncOperation load = SceneManager.LoadSceneAsync(PlayerPrefs.GetString("Locate"));
            
        while(!load.isDone){
            // Scales the 0–1 progress with an offset of 10, so 0.5 shows as 60.
            slider.value = load.progress * 100 + 10;
            print(load.progress);
            yield return new WaitForSeconds(.001f);        
        }
    }
    

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
