using UnityEngine;
using UnityEngine.UI;

public class fullscreen : MonoBehaviour
{
    public Toggle toggle;
    void Start()
    {
        if (PlayerPrefs.GetInt("fullscreen") == 1)
            toggle.isOn = true;
        else
            toggle.isOn = false;
    }

    public void ToggleFullscreen() // Função a ser chamada
    {
        if (PlayerPrefs.GetInt("fullscreen") == 1)
        {
            PlayerPrefs.SetInt("fullscreen", 0);
            Screen.fullScreen = false;
            toggle.isOn = false;
        }
        else
        {
            PlayerPrefs.SetInt("fullscreen", 1);
            Screen.fullScreenMode = FullScreenMode.Windowed;
            Screen.fullScreen = true;
            toggle.isOn = true;
        }        
    }

    public void Tela() // Se já estiver em modo janela apenas ativa o fullscreen, senão muda para modo janela
    {
        if (Screen.fullScreenMode.Equals(FullScreenMode.Windowed))
        {
            Screen.fullScreen = true;
        }
        else
        {
            Screen.fullScreenMode = FullScreenMode.Windowed;
        }            
    }

    // Update is called once per frame
    void Update()
    {

    }
}
