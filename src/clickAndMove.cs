/*
 * When this object's collider is clicked, "cortina 1" hides itself and "cortina 2" activates
 * objeto; other names do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class clickAndMove : MonoBehaviour
{
    public GameObject objeto;
    // Start is called before the first frame update
    void Start() 
    {
        
    }

    private void OnMouseDown(){
        if(this.gameObject.name == "cortina 1"){
            gameObject.SetActive(false);
            Debug.Log("Clicou");
        }
        if(this.gameObject.name == "cortina 2"){
            objeto.SetActive(true);
        }
    }
    
}
