/*
 * Opens the puzzle popup for the current scene unless that scene's carranca is already collected.
 * AbrirPuzzlePopUp first marks a menu as open in PlayerPrefs. It then reads the scene's own
 * "coletouCarranca..." flag, chosen by the active scene's name. If the flag is not 1, it hides the
 * main UI canvas and shows the puzzle; otherwise it sets "MenuOpen" back to 0, so the flag does
 * not stay raised for a popup that never appears.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AbrirPuzzle : MonoBehaviour
{
    public GameObject puzzle;
    public GameObject CanvasUi;
    public void AbrirPuzzlePopUp()
    {
        // Set before the scene check, and each "already collected" branch below clears it again.
        // For a scene name that matches no case, no branch runs and the value stays 1.
        PlayerPrefs.SetInt("MenuOpen", 1);
        
        switch(SceneManager.GetActiveScene().name)
        {
            case "rezadeira":
                // A key that was never saved reads as 0, so the puzzle keeps opening until the
                // flag is exactly 1.
                if(PlayerPrefs.GetInt("coletouCarrancaRezadeira") != 1)
                {
                    CanvasUi.SetActive(false);
                    puzzle.SetActive(true);
                
                }
                else
                {
                    print("ja resolveu e coletou;");
                    PlayerPrefs.SetInt("MenuOpen", 0);

                }
                

            break;

            case "cidade":
                if(PlayerPrefs.GetInt("coletouCarrancaCidade") != 1)
                {
                    CanvasUi.SetActive(false);
                    puzzle.SetActive(true);
              
                }
                else
                {
                    print("ja resolveu e coletou;");
                    PlayerPrefs.SetInt("MenuOpen", 0);
                   
                }
            break;

            
            case "ilha":
            
                 if(PlayerPrefs.GetInt("coletouCarrancaIlha") != 1)
                {
                    CanvasUi.SetActive(false);
                    puzzle.SetActive(true);
                
                }
                else
                {
                    PlayerPrefs.SetInt("MenuOpen", 0);
                    print("ja resolveu e coletou;");
                    
                }
            break;

           case "mercado":
            
                 if(PlayerPrefs.GetInt("coletouCarrancaMercado") != 1)
                {
                    CanvasUi.SetActive(false);
                    puzzle.SetActive(true);
               
                }
                else
                {
                    print("ja resolveu e coletou;");
                    PlayerPrefs.SetInt("MenuOpen", 0);
              
                }
            break;
        }
    
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
