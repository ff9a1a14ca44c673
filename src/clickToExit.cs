/*
 * Implements the pointer-click handler with an empty body, so clicks have no effect.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class clickToExit : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        
    }
 
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
