/*
 * Shows and hides one panel object, either by flipping its current visibility or by explicitly
 * opening or closing it while recording the open state in PlayerPrefs under "MenuOpen".
 */
using System.Web;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class menuButton : MonoBehaviour
{
    [SerializeField] GameObject PainelBg;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// Flips visibility from the panel's own active state and leaves "MenuOpen" untouched.
    /// </summary>
    public void Settings()
    {
        if(PainelBg.activeSelf)
        {
            PainelBg.SetActive(false);
        }else{
            PainelBg.SetActive(true);
        }
        
        
        
    }
    
    
    public void AbrirMenu(){
        PlayerPrefs.SetInt("MenuOpen", 1);
        PainelBg.SetActive(true);
    }


    public void FecharMenu(){
        PlayerPrefs.SetInt("MenuOpen", 0);
        PainelBg.SetActive(false);
    }

}
