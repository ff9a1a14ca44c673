/*
 * Each frame shows the active scene's stored total of simple or hidden beings on this object's
 * TextMeshPro label, picking the total by the GameObject's name, "contador" or "contador2".
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;


public class contador : MonoBehaviour
{

    int count, count2;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
        // Scene "rezadeira" maps to keys starting "resadeira", such as "resadeiraSeresSimples",
        // and missing keys read as 0.
        count = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name.Replace("rezadeira", "resadeira") + "SeresSimples");
        count2 = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name.Replace("rezadeira", "resadeira") + "SeresEscondidos");

        if ((this.gameObject.name == "contador"))
        {
            gameObject.GetComponent<TextMeshProUGUI>().text = count.ToString();
        }

        if ((this.gameObject.name == "contador2"))
        {
            gameObject.GetComponent<TextMeshProUGUI>().text = count2.ToString();
        }


    }
}
