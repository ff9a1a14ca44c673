/*
 * Steps the camera's zoom while a UI button is held. Pressing starts the DisplayTime coroutine,
 * which loops until release and logs the hold time. Every 0.1 s it moves zoomTarget by 50, down on
 * an object named "plus" and up on "minus". It then clamps to minZoom..maxZoom and eases
 * Camera.main with one SmoothDamp step. Out gives one larger-size step per call, and all zoom
 * changes are skipped while "MenuOpen" is 1 or more.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraZoomMobile : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private Camera Ccamera;

    [SerializeField]
    private float minZoom = 4f;

    [SerializeField]
    private float maxZoom = 8f;

    [SerializeField]
    private float smoothTime = 0.02f;

    [SerializeField]
    private float velocidade = 100f;

    [SerializeField]
    private float multiplicador;

    private float zoomTarget;


    private float elapsedTime = 0f;
    private float startTime = 0f;
    private float endTime = 0f;
    private bool isMouseDown = false;


        private IEnumerator DisplayTime()
    {
        while (isMouseDown)
        {
            
            float holdTime = Time.time - startTime;
            Debug.Log("Tempo pressionado: " + holdTime.ToString("F2") + " segundos");
            // isMouseDown is tested only at the top of the loop, so an iteration already waiting
            // here still applies its step after release.
            yield return new WaitForSeconds(0.1f);
            // Executar a função só se o botão é o "plus"
            if(gameObject.name == "plus" && PlayerPrefs.GetInt("MenuOpen") < 1){
                zoomTarget -= 50f;
                // With the default range, a step of 50 always reaches the clamp. A size of 6 gives
                // 6 − 50 = −44, which is clamped to 4.
                zoomTarget = Mathf.Clamp(zoomTarget, minZoom, maxZoom);
                Ccamera.orthographicSize = Mathf.SmoothDamp(Ccamera.orthographicSize, zoomTarget, ref velocidade, smoothTime);
            }
            if(gameObject.name == "minus" && PlayerPrefs.GetInt("MenuOpen") < 1){
                zoomTarget -= -1f*50f;
                zoomTarget = Mathf.Clamp(zoomTarget, minZoom, maxZoom);
                Ccamera.orthographicSize = Mathf.SmoothDamp(Ccamera.orthographicSize, zoomTarget, ref velocidade, smoothTime);
            }
           
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        if(!PlayerPrefs.HasKey("MenuOpen")){
            PlayerPrefs.SetInt("MenuOpen", 0);
        }
        Ccamera = Camera.main;
        zoomTarget = Ccamera.orthographicSize;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isMouseDown = true;
        startTime = Time.time;
        StartCoroutine(DisplayTime());
    }

    // Update is called once per frame
    void Update()
    {
        
        
     
    }

    // Diverso
    public void In(){
    }

    public void Out(){
        if(PlayerPrefs.GetInt("MenuOpen") < 1){
            // For example, multiplicador 2 raises the target by 10 before clamping.
            zoomTarget -= -1f*5f*multiplicador;
            zoomTarget = Mathf.Clamp(zoomTarget, minZoom, maxZoom);
            Ccamera.orthographicSize = Mathf.SmoothDamp(Ccamera.orthographicSize, zoomTarget, ref velocidade, smoothTime);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isMouseDown = false;
    }
}
