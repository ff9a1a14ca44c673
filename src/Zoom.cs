/*
 * Pans and zooms a map view each frame. While the left button is held and the saved "mapaIsOpen"
 * flag is 0, mouse movement moves this object against the drag, but only while it lies no farther
 * out than cam on each axis; otherwise it is stepped 0.01 per axis against the signs of its
 * position. The scroll wheel then changes the Cinemachine lens's orthographic size, clamped to
 * 2–6, or its field of view.
 */
using UnityEngine;
using Cinemachine;

public class Zoom : MonoBehaviour
{
    /// <summary>
    /// Scales the wheel axis, so an axis value of 0.1 changes the orthographic size by 1 or the
    /// field of view by 1 degree.
    /// </summary>
    private float zoom = 10;
    private float maxZoom = 300;
    private float minZoom;
    private Transform oldPosition;

    private float panSpeed = 60f;
    new public Camera cam;
    public CinemachineVirtualCamera cam2;

    private void LateUpdate()
    {
        oldPosition = cam.transform;
    }

    void Update()
    {
        

        if(Input.GetMouseButton(0))
        {
            // A missing "mapaIsOpen" key blocks dragging just as a non-zero value does.
            if(PlayerPrefs.HasKey("mapaIsOpen"))
            {
                if(PlayerPrefs.GetInt("mapaIsOpen") == 0)
                {
                    Vector3 pan = new Vector3();
                    
                    // The four branches split on the sign of x and y, with zero counted as
                    // negative, so exactly one of them runs each frame.
                    if((transform.position.x > 0 && transform.position.y > 0))
                    {
                        // Positive quadrant: an object at (3,2) with cam at (5,4) pans with the
                        // mouse, while one at (6,2) is stepped by -0.01 on both axes and pan stays
                        // zero.
                        if(transform.position.x <= cam.transform.position.x && transform.position.y <= cam.transform.position.y)
                        {
                            pan.x = Input.GetAxis("Mouse X") * panSpeed * Time.deltaTime;
                            pan.y = Input.GetAxis("Mouse Y") * panSpeed * Time.deltaTime;
                        }

                        else
                        {
                            transform.Translate(-0.01f, -0.01f, 0f);
                        }
                    }

                    else if(transform.position.x <= 0 && transform.position.y > 0)
                    {
                        if(transform.position.x >= cam.transform.position.x && transform.position.y <= cam.transform.position.y)
                        {
                            pan.x = Input.GetAxis("Mouse X") * panSpeed * Time.deltaTime;
                            pan.y = Input.GetAxis("Mouse Y") * panSpeed * Time.deltaTime;
                        }

                        else
                        {
                            transform.Translate(0.01f, -0.01f, 0f);
                        }
                    }

                    else if(transform.position.x > 0 && transform.position.y <= 0)
                    {
                        if(transform.position.x <= cam.transform.position.x && transform.position.y >= cam.transform.position.y)
                        {
                            pan.x = Input.GetAxis("Mouse X") * panSpeed * Time.deltaTime;
                            pan.y = Input.GetAxis("Mouse Y") * panSpeed * Time.deltaTime;
                        }

                        else
                        {
                            transform.Translate(-0.01f, 0.01f, 0f);
                        }
                    }

                    else if(transform.position.x <= 0 && transform.position.y <= 0)
                    {
                        if(transform.position.x >= cam.transform.position.x && transform.position.y >= cam.transform.position.y)
                        {
                            pan.x = Input.GetAxis("Mouse X") * panSpeed * Time.deltaTime;
                            pan.y = Input.GetAxis("Mouse Y") * panSpeed * Time.deltaTime;
                        }

                        else
                        {
                            transform.Translate(0.01f, 0.01f, 0f);
                        }
                    }

                    // Negated so the object moves against the mouse; after a step back, pan is
                    // still zero and this does nothing.
                    transform.Translate(-pan);
                } 
            }
        }

        // The clamp runs before the wheel change, so one frame can leave the size outside 2–6.
        if (cam2.m_Lens.OrthographicSize <= 2)
        {
            cam2.m_Lens.OrthographicSize = 2;
        }

        else if (cam2.m_Lens.OrthographicSize > 6)
        {
            cam2.m_Lens.OrthographicSize = 6;
        }

        if (cam2.m_Lens.Orthographic)
        {
            // Example: size 6 with wheel axis 0.1 becomes 5; with -0.1 it becomes 7, which the
            // next frame's clamp sets back to 6.
            if (cam2.m_Lens.OrthographicSize >= 2 && cam2.m_Lens.OrthographicSize <= 6)
                cam2.m_Lens.OrthographicSize -= Input.GetAxis("Mouse ScrollWheel") * zoom;
        }

        else
        {
            // Both bounds are strict, so a field of view that reaches 0 or 300 stops responding to
            // the wheel.
            if (cam2.m_Lens.FieldOfView > minZoom && cam2.m_Lens.FieldOfView < maxZoom)
            {
                cam2.m_Lens.FieldOfView -= Input.GetAxis("Mouse ScrollWheel") * zoom;
                Debug.Log("fieldOfView :" + cam2.m_Lens.FieldOfView);
            }
        }
    }

}
