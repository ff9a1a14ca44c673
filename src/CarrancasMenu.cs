using UnityEngine;

/// <summary>
/// Empty behaviour, so attaching it adds nothing at runtime.
/// </summary>
public class CarrancasMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
