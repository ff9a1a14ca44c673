/*
 * Each mouse click toggles bar between x 3.71 and 1.73, rotates this arrow to match and saves the
 * new x in "positionBar".
 */
using UnityEngine;

public class collapseBarButton : MonoBehaviour
{
    public GameObject bar;
    private float initialPositionX;

    // Start is called before the first frame update
    void Start()
    {
        initialPositionX = 3.71f;
        PlayerPrefs.SetFloat("positionBar", bar.transform.position.x);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseDown(){
        // Start saved the bar's actual x, so a bar that does not start at exactly 3.71 fails this
        // float equality. In that case the first click moves it to 3.71.
        if(PlayerPrefs.GetFloat("positionBar") == initialPositionX){
            bar.transform.position = new Vector3 (1.73f, 0.4712351f, 0.0194921f);
            transform.rotation = Quaternion.Euler(0, 0, -90);
            Debug.Log("Mudou");
            PlayerPrefs.SetFloat("positionBar", 1.73f);
        }else{
            Debug.Log("Voltou");
            bar.transform.position = new Vector3 (initialPositionX, 0.4712351f, 0.0194921f);
            transform.rotation = Quaternion.Euler(0, 0, 90);
            PlayerPrefs.SetFloat("positionBar", initialPositionX);
        }
    }

    public void Click(){
        Debug.Log("Clicou");
    }
}
