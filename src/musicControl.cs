using UnityEngine;
using TMPro;

public class musicControl : MonoBehaviour
{
    public GameObject nomeDaMusica;
    // Start is called before the first frame update
    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {
        if(gameObject.name == "Panel"){
            nomeDaMusica.GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetString("musicaAtual");
        }
        

    }
    private System.Random random = new System.Random();
}
