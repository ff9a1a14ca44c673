using UnityEngine;
using UnityEngine.EventSystems;

public class hoverMenuBotton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
{
    public GameObject arrows, blackTie, canvasFade;
    public float fadeDuration = 2f;

    private float elapsedTime = 0;

    public void OnPointerEnter(PointerEventData eventData)
    {
        gameObject.GetComponent<AudioSource>().Play(); // Toca som
        arrows.SetActive(true); // Ativa as setinhas para seleção
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        arrows.SetActive(false); // Desativa as setinhas para seleção
    }

	public void OnPointerDown(PointerEventData eventData) // Verifica se a seleção é a do jogo
	{
        if (gameObject.name == "Jatoba")
            return;
    }

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
