/*
 * Exposes Clicou as a public callback whose body is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class click_in_object : MonoBehaviour
{
    public void Clicou(){
    }
}
