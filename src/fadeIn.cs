/*
 * Fades a full-screen black image out when the scene starts, then hides its canvas. Start makes
 * the image opaque and sets the Entrou preference to 0; Update lowers the alpha each frame until
 * it falls below 0.01, then sets Entrou to 1, which stops further updates.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Cinemachine;

public class fadeIn : MonoBehaviour
{

    public GameObject canvasFade;
    public GameObject blackTie;
    public float fadeDuration;

    private float elapsedTime;

    void Start()
    {
        PlayerPrefs.SetInt("Entrou", 0);
        canvasFade.SetActive(true);
        blackTie.GetComponent<Image>().color = new Color(blackTie.GetComponent<Image>().color.r, blackTie.GetComponent<Image>().color.g, blackTie.GetComponent<Image>().color.b, 100);
        elapsedTime = 1.2f;
    }

    // Update is called once per frame
    void Update()
    {
        if (blackTie.GetComponent<Image>().IsActive() && PlayerPrefs.GetInt("Entrou") == 0)
        {
            elapsedTime -= Time.deltaTime;
            // Alpha is the remaining time over fadeDuration, clamped to 0 to 1. Example: with
            // fadeDuration 1.2, alpha is 0.5 after 0.6 seconds and reaches 0 at 1.2 seconds.
            float alpha = Mathf.Clamp01(elapsedTime / fadeDuration);
            blackTie.GetComponent<Image>().color = new Color(blackTie.GetComponent<Image>().color.r, blackTie.GetComponent<Image>().color.g, blackTie.GetComponent<Image>().color.b, alpha);

            if (blackTie.GetComponent<Image>().color.a < 0.01f)
            {
                PlayerPrefs.SetInt("Entrou", 1);
                canvasFade.SetActive(false);
            }
        }
    }
}
