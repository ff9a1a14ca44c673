/*
 * Each frame, picks the music for this object's AudioSource: fim while canvaEncerramento is
 * active, boss otherwise. The clip is switched and restarted only when the current clip's name
 * differs from the name expected for that state, so a matching track keeps playing.
 */
using UnityEngine;

public class encerramento : MonoBehaviour
{
    public GameObject canvaEncerramento;
    public AudioClip boss;
    public AudioClip fim;
    void Start()
    {
    }

    void Update()
    {
        if (canvaEncerramento.activeSelf)
        {
            if (GetComponent<AudioSource>().clip.name != "Pretty")
            {
                GetComponent<AudioSource>().clip = fim;
                GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            if (GetComponent<AudioSource>().clip.name != "Chefao")
            {
                GetComponent<AudioSource>().clip = boss;
                GetComponent<AudioSource>().Play();
            }
        }
    }
}
