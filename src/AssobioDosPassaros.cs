using UnityEngine;

public class AssobioDosPassaros : MonoBehaviour
{
    public GameObject sucesso;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetString("SequenciaAssobio") == "123"& PlayerPrefs.GetInt("coletouCarrancaIlha") == 0)
        {
            sucesso.SetActive(true);
        }
    }
}
