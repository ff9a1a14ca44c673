/*
 * Handles picking up one of two keys, told apart by the GameObject's name "chave1" or "chave2".
 * Start hides a key already recorded as found. Achou records the find, shows panelUi, sets
 * "mapaIsOpen", plays the sound on the object tagged "SomDeChave" and hides the key. A key with
 * any other name does nothing in Achou.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class achouChave : MonoBehaviour
{
    GameObject somDeChave;
    public  GameObject panelUi;
    public void Achou()
    {
        if(this.gameObject.name == "chave1")
        {
            PlayerPrefs.SetInt("chave1Encontrou", 1);
                panelUi.SetActive(true);
                PlayerPrefs.SetInt("mapaIsOpen", 1);
                somDeChave.GetComponent<AudioSource>().Play();
                this.gameObject.SetActive(false);

        }
        if(this.gameObject.name == "chave2")
        {
            PlayerPrefs.SetInt("chave2Encontrou", 1);
                
                panelUi.SetActive(true);
                PlayerPrefs.SetInt("mapaIsOpen", 1);
                somDeChave.GetComponent<AudioSource>().Play();
              this.gameObject.SetActive(false);

        }
    }
    
    // Start is called before the first frame update
    void Start()
    {
        // Looked up in Start, so Achou relies on Start having run and on an object with that tag
        // being present.
        somDeChave = GameObject.FindGameObjectWithTag("SomDeChave");
     if(this.gameObject.name == "chave1" &&   (PlayerPrefs.GetInt("chave1Encontrou") == 1))
            {
                this.gameObject.SetActive(false);
            }
            if((this.gameObject.name == "chave2") &&  (PlayerPrefs.GetInt("chave2Encontrou") == 1))
            {
                
                this.gameObject.SetActive(false);
            }
    }

    // Update is called once per frame
    void Update()
    {
    }

    
        
    
}
