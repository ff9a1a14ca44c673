using UnityEngine;

public class RotateController : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(45f, 30f, 20f) * Time.deltaTime);
    }
}
