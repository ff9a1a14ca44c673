using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class abrirMostruario : MonoBehaviour, IPointerClickHandler
{
    public GameObject painelMostruario;
    public void OnPointerClick(PointerEventData eventData)
    {
        PlayerPrefs.SetString("carrancaMostruario", this.name);
        painelMostruario.SetActive(true);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
