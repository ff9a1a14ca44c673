using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Lights the "chave1" or "chave2" icon once its found flag is 1. It is polled each frame and never
/// greys the icon back.
/// </summary>
public class chaveFase : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("chave1Encontrou") == 1 && gameObject.name == "chave1"){
            gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1);
        }

        if(PlayerPrefs.GetInt("chave2Encontrou") == 1 && gameObject.name == "chave2"){
            gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1);
        }
    }
}
