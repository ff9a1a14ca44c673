/*
 * Each frame, shows the continue object and hides the new-game object when the saved Locate
 * preference is non-empty, and the reverse when empty.
 */
using UnityEngine;

public class ExisteContinue : MonoBehaviour
{
    public GameObject novoJogo;
    public GameObject continua;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetString("Locate") == "")
        {
            continua.SetActive(false);
            novoJogo.SetActive(true);
        }
        else
        {
            continua.SetActive(true);
            novoJogo.SetActive(false);
        }
    }
}
