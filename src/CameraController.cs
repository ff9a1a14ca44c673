using UnityEngine;




public class CameraController : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        transform.position = Quaternion.AngleAxis(Time.time * 20, Vector3.up) * new Vector3(0, 1, -4);
        transform.LookAt(Vector3.zero, Vector3.up);
    }
}
