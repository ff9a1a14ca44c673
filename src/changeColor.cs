/*
 * Cycles a candle image through yellow, green and blue and remembers the choice. The object's name
 * ("vela1", "vela2" or "vela3") picks the branch and is also the PlayerPrefs key, whose value 1, 2
 * or 3 means yellow, green or blue. Start repaints vela from the stored value. MudarCor advances
 * one step, 1→2→3→1, painting the new colour and saving the new value.
 */
using UnityEngine;

public class changeColor : MonoBehaviour
{
    /// <summary>
    /// The Image on vela is recoloured, not one on this object.
    /// </summary>
    public GameObject vela;
    //vela amarela
    Color amarelo = new Color(0.96f, 0.71f, 0.25f);

    //vela verde

    Color verde = new Color(0.51f, 0.654902f, 0f, 18f);

    //vela azul
    Color azul = new Color(0.27f, 0.69f, 1f);

    Color corAtual;

    /// <summary>
    /// The else-if chain is what limits a call to one step. After branch 1 saves 2, a plain if
    /// would then match 2 and advance again. For example, a stored 2 paints azul and saves 3.
    /// </summary>
    public void MudarCor(){
        // A stored value outside 1–3, including a key never set (GetInt returns 0), matches no
        // branch. In that case neither method changes the image or the value.
        if(gameObject.name == "vela1"){
            if(PlayerPrefs.GetInt("vela1") == 1){
                vela.GetComponent<UnityEngine.UI.Image>().color = verde;
                PlayerPrefs.SetInt("vela1", 2);
            }else if(PlayerPrefs.GetInt("vela1") == 2){
                vela.GetComponent<UnityEngine.UI.Image>().color = azul;
                PlayerPrefs.SetInt("vela1", 3);
            }else if(PlayerPrefs.GetInt("vela1") == 3){
                vela.GetComponent<UnityEngine.UI.Image>().color = amarelo;
                PlayerPrefs.SetInt("vela1", 1);
            }
        }
        if(gameObject.name == "vela2"){
            if(PlayerPrefs.GetInt("vela2") == 1){
                vela.GetComponent<UnityEngine.UI.Image>().color = verde;
                PlayerPrefs.SetInt("vela2", 2);
            }else if(PlayerPrefs.GetInt("vela2") == 2){
                vela.GetComponent<UnityEngine.UI.Image>().color = azul;
                PlayerPrefs.SetInt("vela2", 3);
            }else if(PlayerPrefs.GetInt("vela2") == 3){
                vela.GetComponent<UnityEngine.UI.Image>().color = amarelo;
                PlayerPrefs.SetInt("vela2", 1);
            }
        }
        if(gameObject.name == "vela3"){
            if(PlayerPrefs.GetInt("vela3") == 1){
                vela.GetComponent<UnityEngine.UI.Image>().color = verde;
                PlayerPrefs.SetInt("vela3", 2);
            }else if(PlayerPrefs.GetInt("vela3") == 2){
                vela.GetComponent<UnityEngine.UI.Image>().color = azul;
                PlayerPrefs.SetInt("vela3", 3);
            }else if(PlayerPrefs.GetInt("vela3") == 3){
                vela.GetComponent<UnityEngine.UI.Image>().color = amarelo;
                PlayerPrefs.SetInt("vela3", 1);
            }
        }
    }

    /// <summary>
    /// Uses the same 1/2/3 mapping that MudarCor writes, so reloading the scene shows the last
    /// chosen colour.
    /// </summary>
    void Start()
    {
        if(gameObject.name == "vela1"){
            if(PlayerPrefs.GetInt("vela1") == 1){
                vela.GetComponent<UnityEngine.UI.Image>().color = amarelo;
            }else if(PlayerPrefs.GetInt("vela1") == 2){
                vela.GetComponent<UnityEngine.UI.Image>().color = verde;
            }else if(PlayerPrefs.GetInt("vela1") == 3){
                vela.GetComponent<UnityEngine.UI.Image>().color = azul;
            }
        }
        if(gameObject.name == "vela2"){
            if(PlayerPrefs.GetInt("vela2") == 1){
                vela.GetComponent<UnityEngine.UI.Image>().color = amarelo;
            }else if(PlayerPrefs.GetInt("vela2") == 2){
                vela.GetComponent<UnityEngine.UI.Image>().color = verde;
            }else if(PlayerPrefs.GetInt("vela2") == 3){
                vela.GetComponent<UnityEngine.UI.Image>().color = azul;
            }
        }
        if(gameObject.name == "vela3"){
            if(PlayerPrefs.GetInt("vela3") == 1){
                vela.GetComponent<UnityEngine.UI.Image>().color = amarelo;
            }else if(PlayerPrefs.GetInt("vela3") == 2){
                vela.GetComponent<UnityEngine.UI.Image>().color = verde;
            }else if(PlayerPrefs.GetInt("vela3") == 3){
                vela.GetComponent<UnityEngine.UI.Image>().color = azul;
            }
        }
    }

    void Update()
    {
        
    }
}
