/*
 * Shows progress toward four collected items and unlocks a door once all are in. Update polls
 * PlayerPrefs every frame, lighting each card image at full colour when its flag is 1 and dimming
 * it to 0.3 grey otherwise. A pointer press sets "protecaoCartas" to 1 only when all four flags
 * are 1, and otherwise plays the attached AudioSource. The next Update then whitens BgPorta, shows
 * Porta and destroys this object, which ends the polling.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class cartaAchada : MonoBehaviour, IPointerDownHandler
{
 public Image carta1;
 public Image carta2;
 public Image carta3;
 public Image carta4;
 public Image BgPorta;
 public GameObject Porta;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("protecaoCartas") == 1){
            BgPorta.GetComponent<Image> ().color = new Color (1,1,1);
            Porta.SetActive(true);
            // Destroy takes effect at the end of the frame, so the card colours below are still
            // set this frame.
            Destroy(gameObject);
        }else{
            BgPorta.GetComponent<Image> ().color = new Color(0.5f, 0.5f, 0.5f);
            Porta.SetActive(false);
        }
        if(PlayerPrefs.GetInt("coletouCarrancaRezadeira") == 1){
            carta1.color = new Color (1,1,1);
        }else{
            carta1.color = new Color(0.3f, 0.3f, 0.3f);
        }

        if(PlayerPrefs.GetInt("coletouCarrancaCidade") == 1){
            carta2.color = new Color (1,1,1);
        }else{
            carta2.color = new Color(0.3f, 0.3f, 0.3f);
        }

        if(PlayerPrefs.GetInt("coletouCarrancaMercado") == 1){
            carta3.color = new Color (1,1,1);
        }else{
            carta3.color = new Color(0.3f, 0.3f, 0.3f);
        }

        if(PlayerPrefs.GetInt("coletouCarrancaIlha") == 1){
            carta4.color = new Color (1,1,1);
        }else{
            carta4.color = new Color(0.3f, 0.3f, 0.3f);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        print("clicou");
        if(PlayerPrefs.GetInt("coletouCarrancaRezadeira") == 1 && 
        PlayerPrefs.GetInt("coletouCarrancaCidade") == 1 && 
        PlayerPrefs.GetInt("coletouCarrancaMercado") == 1 && 
        PlayerPrefs.GetInt("coletouCarrancaIlha") == 1
        ){
            PlayerPrefs.SetInt("protecaoCartas", 1);
        }else{
            GetComponent<AudioSource>().Play();   
        }
        
    }
}
