/*
 * Controls a locked door in the "barco" and "templo" scenes from key flags stored in PlayerPrefs.
 * Start caches the scene name. Each frame, Update tints the key white when "chave1Encontrou" or
 * "chave2Encontrou" is 1 and grey otherwise; in "barco" it also tints the door image. Update hides
 * the protection object once the matching "abriuPortaChave" flag is 1. When the key is held,
 * verificarChave and destroyProtecao record the door as opened, and destroyProtecao also enables
 * the portal button. When the key is missing, destroyProtecao plays this object's sound instead.
 * Any other scene name matches no case and has no effect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class abrirPortaChave : MonoBehaviour
{
    public GameObject portal;
    public GameObject chave;
    public GameObject ProtecaoPorta;
    public GameObject portImage;
    /// <summary>
    /// Public, but Start overwrites it with the active scene's name, so a value set in the
    /// Inspector is replaced.
    /// </summary>
    public string cena;
    void Start()
    {
        cena = SceneManager.GetActiveScene().name;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the tint and button state follow key flags written by other
        // scripts, such as achouChave, with no extra call.
        switch(cena)
        {
        case "barco":
            if(PlayerPrefs.GetInt("chave1Encontrou") == 1)
            {
                chave.GetComponent<Image>().color = new Color(1f, 1f, 1f);
                portImage.GetComponent<Image>().color = new Color(1f, 1f, 1f);
                // These prints repeat on every frame while the key flag is 1.
                print("Chave 1 :" + PlayerPrefs.GetInt("chave1Encontrou").ToString());
                print("Ccena :" + cena);
                ProtecaoPorta.GetComponent<Button>().interactable = true; 
            }
            else
            {
                  chave.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f);
                    portImage.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
            // The flag is kept in PlayerPrefs, so on later loads of the scene the protection is
            // hidden again on the first frame.
            if(PlayerPrefs.GetInt("abriuPortaChave1") == 1 )
            {
                ProtecaoPorta.SetActive(false);

                
            }
        break;

        case "templo":
            if(PlayerPrefs.GetInt("chave2Encontrou") == 1)
            {
                chave.GetComponent<Image>().color = new Color(1f, 1f, 1f);
                ProtecaoPorta.GetComponent<Button>().interactable = true; 
            }
            else
            {
                  chave.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f);
            }
            if(PlayerPrefs.GetInt("abriuPortaChave2") == 1 )
            {
                if(SceneManager.GetActiveScene().name == "templo" )
                {
                    ProtecaoPorta.SetActive(false);
                }
                
            }
        break;

        }


    }

    /// <summary>
    /// Unlike destroyProtecao, the "templo" branch here does not make the protection button
    /// interactable, and neither branch enables the portal.
    /// </summary>
    public void verificarChave()
    {
        switch (cena)
        {
            case "barco":
        if(PlayerPrefs.GetInt("chave1Encontrou") == 1)
        {
            PlayerPrefs.SetInt("abriuPortaChave1", 1);
            chave.GetComponent<Image>().color = new Color(1f, 1f, 1f);
            ProtecaoPorta.GetComponent<Button>().interactable = true;
        }
        break;

        case "templo":
        if(PlayerPrefs.GetInt("chave2Encontrou") == 1)
        {
            PlayerPrefs.SetInt("abriuPortaChave2", 1);
            chave.GetComponent<Image>().color = new Color(1f, 1f, 1f);

        }
        break;


        }
    }

    public void destroyProtecao()
    {
          switch (cena)
        {
            case "barco":
                if(PlayerPrefs.GetInt("chave1Encontrou") == 1)
                {
                    PlayerPrefs.SetInt("abriuPortaChave1", 1);
                  
                        chave.GetComponent<Image>().color = new Color(1f, 1f, 1f);
                        ProtecaoPorta.GetComponent<Button>().interactable = true;
                        portal.GetComponent<Button>().interactable = true;
                      
                }
                else
                {
                    // Plays the AudioSource on this same GameObject when the key has not been
                    // found, so the object needs that component.
                    GetComponent<AudioSource>().Play();
                        
                }
            break;

            case "templo":
                 if(PlayerPrefs.GetInt("chave2Encontrou") == 1)
                {
                     PlayerPrefs.SetInt("abriuPortaChave2", 1);
                    chave.GetComponent<Image>().color = new Color(1f, 1f, 1f);
                    ProtecaoPorta.GetComponent<Button>().interactable = true;
                    portal.GetComponent<Button>().interactable = true;
                  

                }
                else
                {
                    GetComponent<AudioSource>().Play();
                }
            break;
        }

    }

}
