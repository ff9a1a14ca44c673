/*
 * Mirrors the PlayerPrefs value "eyeFound" on this object's TextMeshPro label, showing 0 until the
 * key exists.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;




public class countEye : MonoBehaviour
{
    int currentEye;
    void Start()
    {
        if(PlayerPrefs.HasKey("eyeFound")){
            currentEye = PlayerPrefs.GetInt("eyeFound");    
            gameObject.GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetInt("eyeFound").ToString();
        }
        else{
            gameObject.GetComponent<TextMeshProUGUI>().text = "0";
            currentEye = 0;         
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The label is rewritten only when the stored value differs from the cached currentEye, so
        // unchanged frames skip the text update. If the key is deleted, the last value stays
        // shown.
        if(PlayerPrefs.HasKey("eyeFound")){
            if(PlayerPrefs.GetInt("eyeFound") != currentEye){
                gameObject.GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetInt("eyeFound").ToString(); 
                currentEye = PlayerPrefs.GetInt("eyeFound");
            }
        }           
    }
}
