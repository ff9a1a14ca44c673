using UnityEngine;

public class eyeFound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnMouseDown()
    {
        if(PlayerPrefs.HasKey("eyeFound"))
        {
            PlayerPrefs.SetInt("eyeFound", PlayerPrefs.GetInt("eyeFound") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("eyeFound", 1);
        }
        Destroy(this.gameObject);
    }
}
