/*
 * Keeps a Toggle and the persisted "mudo" flag in step: the toggle is loaded from the flag on
 * start and on each enable, then written back every frame, with the toggle on meaning "mudo" is 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class mudo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // A missing key reads as 0, so the toggle starts on.
        if(PlayerPrefs.GetInt("mudo") == 1){
            gameObject.GetComponent<Toggle>().isOn = false;
        }else{
            gameObject.GetComponent<Toggle>().isOn = true;
        }
      
    }

    void OnEnable()
    {
         if(PlayerPrefs.GetInt("mudo") == 1){
            gameObject.GetComponent<Toggle>().isOn = false;
        }else{
            gameObject.GetComponent<Toggle>().isOn = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if(gameObject.GetComponent<Toggle>().isOn){
            PlayerPrefs.SetInt("mudo", 0);  
        }else{
            PlayerPrefs.SetInt("mudo", 1);  
        }
    }
    
    
}
