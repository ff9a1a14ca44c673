/*
 * Every frame, this reads saved PlayerPrefs flags for four carranca pickups and two keys, and
 * switches on the matching GameObject when a flag equals 1. Objects are only switched on here,
 * never off, so a shown item stays visible even if its flag is later cleared.
 */
using UnityEngine;

public class itens : MonoBehaviour
{
    public GameObject chaveVerde;
    public GameObject chaveVermelha;
    
    public GameObject carrancaRezadeira;
    public GameObject carrancaCidade;
    public GameObject carrancaMercado;
    public GameObject carrancaIlha;


    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    void Awake()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetInt returns 0 for a key that was never saved, so uncollected items keep their current
        // active state.
        if (PlayerPrefs.GetInt("coletouCarrancaCidade") == 1)
        {
            carrancaCidade.SetActive(true);
        }
        if (PlayerPrefs.GetInt("coletouCarrancaIlha") == 1)
        {
            carrancaIlha.SetActive(true);
        }
        if (PlayerPrefs.GetInt("coletouCarrancaRezadeira") == 1)
        {
            carrancaRezadeira.SetActive(true);
        }
        if (PlayerPrefs.GetInt("coletouCarrancaMercado") == 1)
        {
            carrancaMercado.SetActive(true);
        }
        // The green key follows "chave1Encontrou" and the red key follows "chave2Encontrou".
        if (PlayerPrefs.GetInt("chave1Encontrou") == 1)
        {
            chaveVerde.SetActive(true);
        }
        if (PlayerPrefs.GetInt("chave2Encontrou") == 1)
        {
            chaveVermelha.SetActive(true);
        }
    }
}
