using UnityEngine;
using UnityEngine.SceneManagement;

public class config : MonoBehaviour
{
	public GameObject tela;
    // Start is called before the first frame update
    void Start()
    {
		// Both branches hide tela, so the screen starts hidden on every device type.
		if(SystemInfo.deviceType == DeviceType.Handheld) {
		  tela.SetActive(false);  
		} else {
		 tela.SetActive(false);   
		}
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
