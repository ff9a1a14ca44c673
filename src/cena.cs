/*
 * Per-scene bootstrap and play-time counter. Awake picks the music key from the active scene name,
 * and Start clears "WantQuit" and "MenuOpen" and records where the player is. Update adds elapsed
 * time to "TempoDeJogoTotal" every delay seconds, and OnDestroy adds whatever remains since the
 * last flush. Open sets show, which makes OnGUI draw an IMGUI dialog whose buttons either quit the
 * application or hide the dialog again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cena : MonoBehaviour
{
    private bool show;
    public float tempoFinal;
    public float tempoInicial;
    public string scene;
    /// <summary>
    /// Centres a 200×300 window using the screen size when the object is created.
    /// </summary>
    Rect windowRect = new Rect ((Screen.width - 200) / 2, (Screen.height - 300) / 2, 200, 300);
    private float delay = 5f;
    private float contador;

        void OnGUI (){
            if (show){
                windowRect = GUI.Window(0, windowRect, new GUI.WindowFunction(DialogWindow), "Sair do Jogo?");
            }
        }
    
        void DialogWindow (int windowID){
            // Rows step down by 25: the label sits at y 20, "Sair" at 45 and "Não" at 70, and each
            // button is 10 narrower than the window.
            float y = 20;

            GUI.Label(new Rect(5,y,windowRect.width,20), "Tem certeza que deseja sair?");
            y += 25;

            if(GUI.Button(new Rect(5,y,windowRect.width - 10,20),"Sair")){
                show = false;
                Application.Quit();
            }
            y += 25;

            if(GUI.Button(new Rect(5,y,windowRect.width - 10,20),"Não")){
                show = false;
            }
        }

        public void Open(){
            show = true;
        }
    
    void Start()
    {
        contador = delay;
        tempoInicial = Time.time;
        show = false;

        PlayerPrefs.SetInt("WantQuit", 0);
        // Zeroing "MenuOpen" here re-enables the zoom scripts, which act only while it is below 1.
        PlayerPrefs.SetInt("MenuOpen", 0);

        // An empty scene field falls back to the active scene's name, which also forms the
        // "<scene>Visitou" key (rezadeira's spelled "resadeiraVisitou", as Locate reads it).
        if(scene == ""){
            scene = SceneManager.GetActiveScene().name;
        }

        PlayerPrefs.SetString("Locate", scene);
        PlayerPrefs.SetInt(scene.Replace("rezadeira", "resadeira") + "Visitou", 1);

    }

    void Awake(){
        // cidade and mercado both map to musica3. Any scene name not listed leaves "musicaAtual"
        // and "mudarMusica" untouched.
        switch(SceneManager.GetActiveScene().name){
            case "cidade":
                PlayerPrefs.SetString("musicaAtual", "musica3");
                PlayerPrefs.SetInt("mudarMusica", 1);
                break;
            case "mercado":
                PlayerPrefs.SetString("musicaAtual", "musica3");
                PlayerPrefs.SetInt("mudarMusica", 1);
                break;
            case "rezadeira":
                PlayerPrefs.SetString("musicaAtual", "musica5");
                PlayerPrefs.SetInt("mudarMusica", 1);
                break;
            case "ilha":
                PlayerPrefs.SetString("musicaAtual", "musica4");
                PlayerPrefs.SetInt("mudarMusica", 1);
                break;
            case "templo":
                PlayerPrefs.SetString("musicaAtual", "musica1");
                PlayerPrefs.SetInt("mudarMusica", 1);
                break;
            case "barco":
                PlayerPrefs.SetString("musicaAtual", "musica2");
                PlayerPrefs.SetInt("mudarMusica", 1);
                break;
            case "orla":
                PlayerPrefs.SetString("musicaAtual", "musica6");
                PlayerPrefs.SetInt("mudarMusica", 1);
                break;
        }

    }

    void Update()
    {
        // tempoFinal is refreshed every frame so OnDestroy can flush using the last frame's time.
        tempoFinal = Time.time;

       contador -= Time.deltaTime;

        // Every 5 s, the elapsed time is added to the stored total and tempoInicial moves up to
        // now. Later flushes therefore count only new time.
        if (contador <= 0) {
				// For example, with tempoInicial at 10 and this frame at 15.02, 5.02 s are added
				// and tempoInicial becomes 15.02.
				PlayerPrefs.SetFloat("TempoDeJogoTotal", tempoFinal - tempoInicial + PlayerPrefs.GetFloat("TempoDeJogoTotal"));
            tempoInicial = tempoFinal;
            contador = delay;
        }
    }
    
    void OnDestroy() {
        // Adds only the time since the last five-second flush, because Update moved tempoInicial
        // forward at each flush.
        PlayerPrefs.SetFloat("TempoDeJogoTotal", tempoFinal - tempoInicial + PlayerPrefs.GetFloat("TempoDeJogoTotal"));
        
    }
}
