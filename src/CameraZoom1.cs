/*
 * Drives an orthographic camera's zoom from the mouse wheel on desktop and from a two-finger pinch
 * on touch screens. Both inputs move zoomTarget, clamp it to minZoom..maxZoom and ease
 * Camera.main's orthographicSize toward it with SmoothDamp, sharing the velocidade velocity. The
 * wheel path is skipped while the "MenuOpen" preference is 1 or more, but the pinch path has no
 * such check.
 */
using UnityEngine;

public class CameraZoom1 : MonoBehaviour
{
    private Camera Ccamera;

    [SerializeField]
    private float minZoom = 1f;

    [SerializeField]
    private float maxZoom = 10f;

    [SerializeField]
    private float smoothTime = 0.1f;

    [SerializeField]
    private float velocidade = 1f;

    [SerializeField]
    private float multiplicador;

    private float zoomTarget;
    public int speed = 4;
    private float touchDelta;
    public float MINSCALE = 2f;
    public float MAXSCALE = 5f;

    public float minPinchSpeed = 5f;
    public float varianceInDistances = 5f;
    private float speedTouch0;
    private float speedTouch1;
    private Vector2 prevDist = new Vector2(0, 0);
    private Vector2 curDist = new Vector2(0, 0);

    // Start is called before the first frame update
    void Start()
    {
        if(!PlayerPrefs.HasKey("MenuOpen")){
            PlayerPrefs.SetInt("MenuOpen", 0);
        }
        Ccamera = Camera.main;
        // Seeding the target from the camera's current size keeps the first SmoothDamp from
        // jumping.
        zoomTarget = Ccamera.orthographicSize;
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("MenuOpen") < 1 && SystemInfo.deviceType == DeviceType.Desktop){
            // Positive wheel input shrinks the size, which zooms in. For example, an axis value of
            // 0.1 with multiplicador 10 lowers the target by 1 before the clamp.
            zoomTarget -= Input.GetAxisRaw("Mouse ScrollWheel") * multiplicador;
            zoomTarget = Mathf.Clamp(zoomTarget, minZoom, maxZoom);
            // SmoothDamp rewrites velocidade through ref on every call, so the serialized value
            // only seeds the first frame.
            Ccamera.orthographicSize = Mathf.SmoothDamp(Ccamera.orthographicSize, zoomTarget, ref velocidade, smoothTime);
        }

        if (Input.touchCount == 2){
            // get current touch positions
            if(Input.GetTouch(0).phase == TouchPhase.Moved){
                // Only frames where both fingers moved are handled. curDist and prevDist are the
                // finger-to-finger vectors now and one frame earlier.
                if(Input.GetTouch(1).phase == TouchPhase.Moved){
                    curDist = Input.GetTouch(0).position - Input.GetTouch(1).position;
                    // get previous touch positions
                    prevDist = (Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);
                    // compare touch positions
                    touchDelta = curDist.magnitude - prevDist.magnitude;
                    // Finger speeds are in pixels per second: the pixels moved this frame divided
                    // by that touch's frame time.
                    speedTouch0 = Input.GetTouch (0).deltaPosition.magnitude / Input.GetTouch (0).deltaTime;
                    speedTouch1 = Input.GetTouch (1).deltaPosition.magnitude / Input.GetTouch (1).deltaTime;
                    // touchDelta is positive when the fingers spread, so spreading zooms in.
                    zoomTarget -= touchDelta * multiplicador;

                    // move in
                    if((touchDelta + varianceInDistances <= 1) && speedTouch0 > minPinchSpeed && speedTouch1 > minPinchSpeed){
                        // The two branches split on touchDelta + varianceInDistances against 1 and
                        // have identical bodies. Once both speeds pass minPinchSpeed, exactly one
                        // of them clamps and eases. zoomTarget was already changed above, so a
                        // slow pinch still shifts it, unclamped, until a fast one arrives.
                        print ("IF 1");
                        zoomTarget = Mathf.Clamp(zoomTarget, minZoom, maxZoom);
                        Ccamera.orthographicSize = Mathf.SmoothDamp(Ccamera.orthographicSize, zoomTarget, ref velocidade, smoothTime);
                    }

                    // move out
                    if((touchDelta + varianceInDistances > 1) && speedTouch0 > minPinchSpeed && speedTouch1 > minPinchSpeed){
                        print ("IF 2");
                        zoomTarget = Mathf.Clamp(zoomTarget, minZoom, maxZoom);
                        Ccamera.orthographicSize = Mathf.SmoothDamp(Ccamera.orthographicSize, zoomTarget, ref velocidade, smoothTime);
                    }
                }
            }

        }
    }
}
