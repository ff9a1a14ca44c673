/*
 * Opens the quit panel from either of two methods, or saves player preferences and loads the
 * telaInicial scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class exit : MonoBehaviour
{
    public GameObject panel;
    public void Quit()
    {
        panel.SetActive(true);
    }
    public void ToMenu()
    {
        PlayerPrefs.Save();
        SceneManager.LoadScene("telaInicial");
    }
    public void AbrirTelaQuit()
    {
        panel.SetActive(true);
    }
}
