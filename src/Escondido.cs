using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Escondido : MonoBehaviour
{
    public GameObject escondido;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Achou()
    {
        escondido.SetActive(true);
        escondido.GetComponent<Button>().interactable = true;
    }
}
