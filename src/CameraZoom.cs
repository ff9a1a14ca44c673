/*
 * Zooms the main orthographic camera with the mouse wheel each frame and clamps its size between
 * minZoom and maxZoom.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour
{
    private Camera camera;
    private float zoomTarget;
    [SerializeField]
    private float minZoom = 1;
    [SerializeField]
    private float maxZoom = 10;
    [SerializeField]
    private float sensibilidade;
    void Start()
    {
        camera = Camera.main;
        zoomTarget = camera.orthographicSize;
    }

    // Update is called once per frame
    void Update()
    {
       Zoom();
    }
    void Zoom()
    {
        // The sign is flipped so that scrolling up (positive y) shrinks the orthographic size and
        // zooms in. With sensibilidade at 0 the size never changes.
        float zoomDelta = -Input.mouseScrollDelta.y * sensibilidade;
            float zoom = camera.orthographicSize;
            
            zoom += zoomDelta;
            // For example, a size of 9.5 plus a delta of 1 gives 10.5, which is clamped to a
            // maxZoom of 10.
            if (zoom > maxZoom)
            {
                zoom = maxZoom;
            }
            else
            {
                if (zoom < minZoom)
                {
                    zoom = minZoom;
                }
            }
            camera.orthographicSize = zoom;

    }
}
