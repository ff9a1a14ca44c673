using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shared by sliders and sound objects. Each instance picks its role from its GameObject name, and
/// the volume passes between them as a string under the "volume" PlayerPrefs key.
/// </summary>
public class volume : MonoBehaviour
{
    
    public Slider slider;
    System.Random random = new System.Random();

    //variaveis de audio para comparar
    
    public AudioClip[] musicas;
    

    private void Start()
    {
        // No "volume" is saved before the first new game; it starts at the new game's 0.2.
        if (!PlayerPrefs.HasKey("volume"))
        {
            PlayerPrefs.SetString("volume", "0.2");
        }
        if(SceneManager.GetActiveScene().name == "calabouco" && name == "BossSound")
        {
            // The boss sound takes the saved volume as soon as the dungeon scene starts, before
            // the first Update runs.
            GetComponent<AudioSource>().volume = float.Parse(PlayerPrefs.GetString("volume"));
        }
        if (name == "Slider")
        {
            slider.value = float.Parse(PlayerPrefs.GetString("volume"));
        }

        //checa na cena atual se a música que está sendo tocada é a música que está salva no playerprefs (para manter a música em todas as cenas)
        if(PlayerPrefs.HasKey("musicaAtual"))
        {
            if(SceneManager.GetActiveScene().name != "telaInicial")
            {
                if (SceneManager.GetActiveScene().name != "calabouco")
                {
                    if (!(PlayerPrefs.GetString("musicaAtual") == ""))
                    {
                        // Plays the clip whose name matches the saved "musicaAtual". The start
                        // screen and "calabouco" keep their own music.
                        foreach (AudioClip i in musicas)
                        {
                            if (i.name == PlayerPrefs.GetString("musicaAtual"))
                            {
                                gameObject.GetComponent<AudioSource>().clip = i;
                                gameObject.GetComponent<AudioSource>().Play();
                            }
                        }
                    }
                }
            }
        }

        //criar playerprefs para guardar dados da música na troca de telas
        if (!PlayerPrefs.HasKey("musicaAtual"))
        {
            // Keys are created only when absent, so values saved in earlier scenes are kept.
            PlayerPrefs.SetString("musicaAtual", "");
        }

        if (!PlayerPrefs.HasKey("musicaNova"))
        {
            PlayerPrefs.SetString("musicaNova", "");
        }

        if (!PlayerPrefs.HasKey("mudarMusica"))
        {
            PlayerPrefs.SetInt("mudarMusica", 0);
        }
    }

    private void Awake()
    {
        //apaga a musica da tela incial dps de iniciar o jogo
        if(SceneManager.GetActiveScene().name == "telaInicial")
        {
            // This runs in Awake, so the music object from earlier scenes is gone before any Start
            // in this scene runs.
            Destroy(GameObject.FindGameObjectWithTag("Musica"));
        }
        
        //apaga os sons dos seres antigos e os não permite destruir
        if(name == "Seres")
        {
            // The count includes this object. More than one means a copy from an earlier scene is
            // still alive, so the newer copy removes itself and the older one keeps playing.
            if(GameObject.FindGameObjectsWithTag("SomSerEncontrado").Length > 1)
            {
                Destroy(gameObject);
            }
            DontDestroyOnLoad(gameObject);
        }

        //apaga os sons dos seres especiais antigos e os não permite destruir
        if (name == "SeresEspeciais")
        {
            if (GameObject.FindGameObjectsWithTag("SomSerEspecial").Length > 1)
            {
                Destroy(gameObject);
            }
            DontDestroyOnLoad(gameObject);
        }
    }
    
    


    private void Update()
    {
        if(SceneManager.GetActiveScene().name == "calabouco" && name == "BossSound")
        {
            GetComponent<AudioSource>().volume = float.Parse(PlayerPrefs.GetString("volume"));
            PlayerPrefs.SetString("volume", GetComponent<AudioSource>().volume.ToString());
        }

        //atualiza o volume 
        if (name == "Slider")
        {
            // The slider value is written every frame, so sources that read the key pick up slider
            // moves on the next frame.
            PlayerPrefs.SetString("volume", slider.value.ToString());
        }

        //verifica o volume de cada som na tela inicial
        if(SceneManager.GetActiveScene().name == "telaInicial")
        {
            if (name == "AudioSource")
            {
                gameObject.GetComponent<AudioSource>().volume = float.Parse(PlayerPrefs.GetString("volume"));
            }

            if (name == "Slider")
            {
                PlayerPrefs.SetString("volume", slider.value.ToString());
                slider.value = float.Parse(PlayerPrefs.GetString("volume"));
            }
        }

        //verifica o volume na hora de botar som
        if (GetComponent<AudioSource>())
        {
            // Every source takes the saved volume first. The name checks below must stay after
            // this line so they can override it.
            gameObject.GetComponent<AudioSource>().volume = float.Parse(PlayerPrefs.GetString("volume"));
        }

        //reduz o som dos seres
        if(name == "Seres")
        {
            // Creature and key sounds stay at half volume whatever the slider says.
            GetComponent<AudioSource>().volume = .5f;
        }

        //reduz o som dos seres especiais
        if (name == "SeresEspeciais")
        {
            GetComponent<AudioSource>().volume = .5f;
        }

        //reduz o som da chave
        if(name == "Chave")
        {
            GetComponent<AudioSource>().volume = .5f;
        }

        //reduz o som dos seres
        if(name == "Seres")
        {
            GetComponent<AudioSource>().volume = .5f;
        }
        
    }
}
