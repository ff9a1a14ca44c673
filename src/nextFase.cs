using System.Resources;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class nextFase : MonoBehaviour
{

    public string nextfase;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Next()
    {
        SceneManager.LoadScene(nextfase);
    }
}
