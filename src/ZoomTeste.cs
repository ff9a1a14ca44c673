/*
 * Lets the player drag and zoom a map each frame. Holding the left button while the saved
 * "mapaIsOpen" flag is 0 moves this object opposite to the mouse, as long as its x and y stay no
 * farther out than cam's in the direction of its own quadrant; past that, it is stepped 0.01 per
 * axis against the signs of its position. Afterwards the scroll wheel adjusts the Cinemachine
 * lens, using orthographic size kept to 2–6 or the field of view.
 */
using UnityEngine;
using Cinemachine;

public class ZoomTeste : MonoBehaviour
{
    /// <summary>
    /// Multiplier on the wheel axis: an axis value of 0.1 changes the size by 1 unit or the field
    /// of view by 1 degree.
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
            // Dragging needs the key to exist and hold 0; an absent key disables it.
            if(PlayerPrefs.HasKey("mapaIsOpen"))
            {
                if(PlayerPrefs.GetInt("mapaIsOpen") == 0)
                {
                    Vector3 pan = new Vector3();
                    
                    // Zero on either axis counts as the negative side, so the four sign
                    // combinations cover every position and only one branch runs.
                    if((transform.position.x > 0 && transform.position.y > 0))
                    {
                        // For example, at (3,2) with cam at (5,4) the mouse pans the object; at
                        // (3,5) y exceeds 4, so it is stepped by -0.01 on both axes instead.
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

                    // pan stays zero whenever a branch stepped the object back, so dragging and
                    // stepping never happen in the same frame.
                    transform.Translate(-pan);
                } 
            }
        }

        // The size is clamped before the wheel is applied, so it can overshoot 2–6 for one frame.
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
            // At size 2 a wheel axis of 0.1 gives 1, which the next frame's clamp raises back to
            // 2; -0.1 gives 3.
            if (cam2.m_Lens.OrthographicSize >= 2 && cam2.m_Lens.OrthographicSize <= 6)
                cam2.m_Lens.OrthographicSize -= Input.GetAxis("Mouse ScrollWheel") * zoom;
        }

        else
        {
            // minZoom is never assigned and stays 0, so the field of view responds only while
            // strictly between 0 and 300.
            if (cam2.m_Lens.FieldOfView > minZoom && cam2.m_Lens.FieldOfView < maxZoom)
            {
                cam2.m_Lens.FieldOfView -= Input.GetAxis("Mouse ScrollWheel") * zoom;
                Debug.Log("fieldOfView :" + cam2.m_Lens.FieldOfView);
            }
        }
    }

}
