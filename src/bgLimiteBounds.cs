using UnityEngine;

public class bgLimiteBounds : MonoBehaviour
{
    void Awake()
    {
        // Armazenar os limites do background
        Globals.WorldBounds = GetComponent<SpriteRenderer>().bounds;
    }
}
