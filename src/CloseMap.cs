using UnityEngine;

public class CloseMap : MonoBehaviour
{
    public GameObject mapa;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides the map on click. This object needs a Collider.
    /// </summary>
    private void OnMouseDown(){
        mapa.SetActive(false);
    }
}
