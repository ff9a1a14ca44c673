using UnityEngine;
using UnityEngine.EventSystems;

public class click : MonoBehaviour
{
    public GameObject objeto;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Clicking removes this object. OnMouseDown needs a Collider on it.
    /// </summary>
    private void OnMouseDown(){
        Destroy(this.gameObject);
    }
}
