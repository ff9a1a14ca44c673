using UnityEngine;

public class collectKey : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides the key and saves "key01" = 1, so the pickup persists across scenes and sessions.
    /// </summary>
    private void OnMouseDown(){
        gameObject.SetActive(false);
        PlayerPrefs.SetInt("key01", 1);
        Debug.Log ("Chave encontrada e guardada!");
    }
}
