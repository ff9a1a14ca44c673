/*
 * Shows a digit on this object's text that cycles 0 to 9 on each click and stores it in
 * PlayerPrefs under the object's own name, so each object keeps a separate value.
 */
using UnityEngine;
using TMPro;

public class nextNumber : MonoBehaviour
{
    private int currentValue ;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt(gameObject.name, 0);
        gameObject.GetComponent<TextMeshProUGUI>().text = currentValue.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        // Trace: a stored 8 gives currentValue 9; the next click reads 9, fails the test and wraps
        // to 0.
        if(PlayerPrefs.GetInt(gameObject.name) <= 8)
        {
            currentValue++;
            PlayerPrefs.SetInt(gameObject.name, currentValue);
            gameObject.GetComponent<TextMeshProUGUI>().text = currentValue.ToString();
        }
        else
        {
            PlayerPrefs.SetInt(gameObject.name, 0);
            currentValue = 0;
            gameObject.GetComponent<TextMeshProUGUI>().text = currentValue.ToString();
        }
       
       
    }
}
