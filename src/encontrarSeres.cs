/*
 * Records which beings the player has found in each scene and keeps each being's before and after
 * objects in step with that record. The two public methods append this GameObject's name to a
 * comma-separated PlayerPrefs string chosen by scene, playing a tagged sound only when the name is
 * new. Update rereads the same strings every frame and swaps antes for depois once the name
 * appears. The calabouco scene instead keeps one list per stage, chosen by etapaAtual, and also
 * counts a per-stage counter down. These PlayerPrefs strings are the only link between the
 * recording methods and Update.
 */
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class encontrarSeres : MonoBehaviour
{
    /// <summary>
    /// Set by tag lookup in Start and played when a visible being is recorded for the first time,
    /// so the recording methods need Start to have run first.
    /// </summary>
    private GameObject somDeSeres;
    /// <summary>
    /// Set by tag lookup in Start and played when an invisible being is recorded for the first
    /// time.
    /// </summary>
    private GameObject somDeEspeciais;
    /// <summary>
    /// Shown while this being is not yet recorded; Update hides it once the name is in the scene's
    /// list.
    /// </summary>
    public GameObject antes;
    /// <summary>
    /// Shown by Update once this being's name is found in the scene's visible or invisible list.
    /// </summary>
    public GameObject depois;
    string nameScene;
    char[] aux;
    string[] seres;

    /// <summary>
    /// Records this object as a found visible being for the current scene. The scene name picks the
    /// PlayerPrefs key; if the name already matches, nothing happens, so repeated calls neither
    /// duplicate entries nor replay the sound. Otherwise the name is appended and somDeSeres plays.
    /// Example: with "A" stored, calling on object "B" saves "A,B" and plays once; calling on "B"
    /// again changes nothing.
    /// </summary>
    public void EncontrarSeresVisiveis()
    {
        // Uses the loaded scene's name, whereas EncontrarSeresInvisiveis reads the Locate
        // preference, so the two can pick different keys if Locate disagrees with the active
        // scene.
        var scene = SceneManager.GetActiveScene().name;
        // A scene name with no matching case falls through, leaving PlayerPrefs unchanged and
        // playing no sound.
        switch (scene)
        {
            case "cidade":
                var seresVisiveis = PlayerPrefs.GetString("SeresVisiveis_Cidade");

                // The object's name is used as a regular-expression pattern searched anywhere in
                // the stored string, so any entry that contains the name, or text the pattern
                // matches, counts as already recorded. An unset key reads as an empty string,
                // which matches only an empty name.
                if (Regex.Match(seresVisiveis, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    // Entries are joined with commas; only a non-empty list gets a separator
                    // before the new name.
                    if (seresVisiveis.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Cidade", seresVisiveis + "," + this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                    else if(seresVisiveis.Length == 0)
                    {
                        // An empty list stores the bare name, so the string never begins with a
                        // comma. This branch is the only remaining case, since a length cannot be
                        // negative.
                        PlayerPrefs.SetString("SeresVisiveis_Cidade", this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                }
                
                break;

            // The key ends in Rezadeiras, not the scene name; Update reads the same key for this
            // scene.
            case "rezadeira":
                var seresVisiveis_r = PlayerPrefs.GetString("SeresVisiveis_Rezadeiras");

                if (Regex.Match(seresVisiveis_r, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    if (seresVisiveis_r.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Rezadeiras", seresVisiveis_r + "," + this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                    else if (seresVisiveis_r.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Rezadeiras", this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                }    
                break;

            case "calabouco":
                // The dungeon keeps a separate list per stage; any etapaAtual other than 1 or 2
                // records nothing.
                if (PlayerPrefs.GetInt("etapaAtual") == 1)
                {
                    var listadeSeres = PlayerPrefs.GetString("fase1ListadeSeres");

                    if (Regex.Match(listadeSeres, this.gameObject.name).Success)
                    {
                        
                    }
                    else
                    {
                        if (listadeSeres.Length > 0)
                        {
                            // The per-stage counter goes down by one for each newly recorded
                            // being. If the key was never set, GetInt returns 0, so the first find
                            // stores -1.
                            PlayerPrefs.SetInt("fase1seresEncontrados", PlayerPrefs.GetInt("fase1seresEncontrados") - 1);

                            PlayerPrefs.SetString("fase1ListadeSeres", listadeSeres + "," + this.gameObject.name);

                            somDeSeres.GetComponent<AudioSource>().Play();
                        }
                        else if (listadeSeres.Length == 0)
                        {
                            PlayerPrefs.SetInt("fase1seresEncontrados", PlayerPrefs.GetInt("fase1seresEncontrados") - 1);

                            PlayerPrefs.SetString("fase1ListadeSeres", this.gameObject.name);

                            somDeSeres.GetComponent<AudioSource>().Play();
                        }
                    }     
                }
                else if(PlayerPrefs.GetInt("etapaAtual") == 2)
                {
                    // Stage 2 repeats the stage 1 steps with its own fase2 list and counter.
                    var listadeSeres = PlayerPrefs.GetString("fase2ListadeSeres");

                    if (Regex.Match(listadeSeres, this.gameObject.name).Success)
                    {
                        
                    }
                    else
                    {
                        if (listadeSeres.Length > 0)
                        {
                            PlayerPrefs.SetInt("fase2seresEncontrados", PlayerPrefs.GetInt("fase2seresEncontrados") - 1);

                            PlayerPrefs.SetString("fase2ListadeSeres", listadeSeres + "," + this.gameObject.name);

                            somDeSeres.GetComponent<AudioSource>().Play();
                        }
                        else if (listadeSeres.Length == 0)
                        {
                            PlayerPrefs.SetInt("fase2seresEncontrados", PlayerPrefs.GetInt("fase2seresEncontrados") - 1);

                            PlayerPrefs.SetString("fase2ListadeSeres", this.gameObject.name);

                            somDeSeres.GetComponent<AudioSource>().Play();
                        }
                    }
                }
                break;

            // The remaining visible-being cases repeat the cidade steps, each with its own
            // SeresVisiveis key.
            case "ilha":
                var seresVisiveis_i = PlayerPrefs.GetString("SeresVisiveis_Ilha");

                if (Regex.Match(seresVisiveis_i, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    if (seresVisiveis_i.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Ilha", seresVisiveis_i + "," + this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                    else if (seresVisiveis_i.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Ilha", this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                }
                break;

            case "barco":
                var seresVisiveis_b = PlayerPrefs.GetString("SeresVisiveis_Barco");

                if (Regex.Match(seresVisiveis_b, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    if (seresVisiveis_b.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Barco", seresVisiveis_b + "," + this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                    else if (seresVisiveis_b.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Barco", this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                }     
                break;

            case "templo":
                var seresVisiveis_t = PlayerPrefs.GetString("SeresVisiveis_Templo");

                if (Regex.Match(seresVisiveis_t, this.gameObject.name).Success)
                {
                   
                }
                else
                {
                    if (seresVisiveis_t.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Templo", seresVisiveis_t + "," + this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                    else if (seresVisiveis_t.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Templo", this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                }
                break;

            case "mercado":
                var seresVisiveis_m = PlayerPrefs.GetString("SeresVisiveis_Mercado");

                if (Regex.Match(seresVisiveis_m, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    if (seresVisiveis_m.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Mercado", seresVisiveis_m + "," + this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                    else if (seresVisiveis_m.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Mercado", this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                }
                break;

            case "orla":
                var seresVisiveis_o = PlayerPrefs.GetString("SeresVisiveis_Orla");

                if (Regex.Match(seresVisiveis_o, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    if (seresVisiveis_o.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Orla", seresVisiveis_o + "," + this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                    else if (seresVisiveis_o.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresVisiveis_Orla", this.gameObject.name);

                        somDeSeres.GetComponent<AudioSource>().Play();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Records this object as a found invisible being, using SeresInvisiveis keys and the
    /// somDeEspeciais sound. The key is chosen from the Locate preference rather than the loaded
    /// scene, and there is no calabouco case, so calling it there, or with Locate empty, does
    /// nothing.
    /// </summary>
    public void EncontrarSeresInvisiveis()
    {
        var scene = PlayerPrefs.GetString("Locate");
        switch (scene)
        {
            case "cidade":
                var seresInvisiveis = PlayerPrefs.GetString("SeresInvisiveis_Cidade");

                if (Regex.Match(seresInvisiveis, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    if (seresInvisiveis.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Cidade", seresInvisiveis + "," + this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                    else if (seresInvisiveis.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Cidade", this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                }   
                break;

            case "rezadeira":
                var seresInvisiveis_r = PlayerPrefs.GetString("SeresInvisiveis_Rezadeiras");

                if (Regex.Match(seresInvisiveis_r, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    if (seresInvisiveis_r.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Rezadeiras", seresInvisiveis_r + "," + this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                    else if (seresInvisiveis_r.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Rezadeiras", this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                }
                break;

            case "ilha":
                var seresInvisiveis_i = PlayerPrefs.GetString("SeresInvisiveis_Ilha");

                if (Regex.Match(seresInvisiveis_i, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    if (seresInvisiveis_i.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Ilha", seresInvisiveis_i + "," + this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                    else if (seresInvisiveis_i.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Ilha", this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                }
                break;

            case "barco":
                var seresInvisiveis_b = PlayerPrefs.GetString("SeresInvisiveis_Barco");

                if (Regex.Match(seresInvisiveis_b, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    if (seresInvisiveis_b.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Barco", seresInvisiveis_b + "," + this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                    else if (seresInvisiveis_b.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Barco", this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                }
                break;

            case "templo":
                // Writes a line to the console only in the templo case before recording.
                print("Clicou");
                var seresInvisiveis_t = PlayerPrefs.GetString("SeresInvisiveis_Templo");

                if (Regex.Match(seresInvisiveis_t, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    if (seresInvisiveis_t.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Templo", seresInvisiveis_t + "," + this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                    else if (seresInvisiveis_t.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Templo", this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                }
                break;

            case "mercado":
                var seresInvisiveis_m = PlayerPrefs.GetString("SeresInvisiveis_Mercado");

                if (Regex.Match(seresInvisiveis_m, this.gameObject.name).Success)
                {
                    
                }
                else
                {
                    if (seresInvisiveis_m.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Mercado", seresInvisiveis_m + "," + this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                    else if (seresInvisiveis_m.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Mercado", this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                }
                break;

            case "orla":
                var seresInvisiveis_o = PlayerPrefs.GetString("SeresInvisiveis_Orla");

                if (Regex.Match(seresInvisiveis_o, this.gameObject.name).Success)
                {
                   
                }
                else
                {
                    if (seresInvisiveis_o.Length > 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Orla", seresInvisiveis_o + "," + this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                    else if (seresInvisiveis_o.Length == 0)
                    {
                        PlayerPrefs.SetString("SeresInvisiveis_Orla", this.gameObject.name);

                        somDeEspeciais.GetComponent<AudioSource>().Play();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Looks up the two sound objects by tag. FindGameObjectWithTag returns null when no active
    /// object has the tag, and a later recording call would then fail at Play.
    /// </summary>
    void Start()
    {
        somDeSeres=GameObject.FindGameObjectWithTag("SomSerEncontrado");
        somDeEspeciais = GameObject.FindGameObjectWithTag("SomSerEspecial");
        nameScene = PlayerPrefs.GetString("Locate");
    }
    private void Awake()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // Recomputes this being's visuals every frame from PlayerPrefs, so a recording method's
        // change shows on the next frame. Within each scene case, the visible list is checked
        // before the invisible one.
        var scene = SceneManager.GetActiveScene().name;

        switch (scene)
        {
            case "cidade":
                var seresVisiveis = PlayerPrefs.GetString("SeresVisiveis_Cidade");
                var seresInvisiveis = PlayerPrefs.GetString("SeresInvisiveis_Cidade");

                // Once the name is recorded as visible, antes is hidden and depois shown.
                if (Regex.Match(seresVisiveis, this.gameObject.name).Success)
                {
                    antes.SetActive(false);
                    depois.SetActive(true);
                }
                else
                {
                    // When not recorded, the pair is reset only if antes is still active; if antes
                    // is already hidden, both objects are left as they are.
                    if (antes.activeSelf)
                    {
                        antes.SetActive(true);
                        depois.SetActive(false);
                    }
                }
                // In cidade, a match in the invisible list always ends with antes hidden and
                // depois shown, whatever state antes was in.
                if (Regex.Match(seresInvisiveis, this.gameObject.name).Success)
                {
                    if (!antes.activeSelf)
                    {
                        depois.SetActive(true);
                    }
                    else
                    {
                        antes.SetActive(false);
                        depois.SetActive(true);
                    }
                }
                break;

            case "rezadeira":
                var seresVisiveis_r = PlayerPrefs.GetString("SeresVisiveis_Rezadeiras");

                var seresInvisiveis_r = PlayerPrefs.GetString("SeresInvisiveis_Rezadeiras");

                if (Regex.Match(seresVisiveis_r, this.gameObject.name).Success)
                {
                    antes.SetActive(false);
                    depois.SetActive(true);
                }
                else
                {
                    if (antes.activeSelf)
                    {
                        antes.SetActive(true);
                        depois.SetActive(false);
                    }
                    
                }
                // Outside cidade, an invisible match only turns depois on when antes is already
                // hidden; with antes active it changes nothing here.
                if (Regex.Match(seresInvisiveis_r, this.gameObject.name).Success && antes.activeSelf == false)
                {
                    depois.SetActive(true);
                }
                break;

            case "ilha":
                var seresVisiveis_i = PlayerPrefs.GetString("SeresVisiveis_Ilha");

                var seresInvisiveis_i = PlayerPrefs.GetString("SeresInvisiveis_Ilha");

                if (Regex.Match(seresVisiveis_i, this.gameObject.name).Success)
                {
                    antes.SetActive(false);
                    depois.SetActive(true);
                }
                else
                {
                    if (antes.activeSelf)
                    {
                        antes.SetActive(true);
                        depois.SetActive(false);
                    }
                }
                if (Regex.Match(seresInvisiveis_i, this.gameObject.name).Success && antes.activeSelf == false)
                {
                    depois.SetActive(true);
                }
                break;

            case "barco":
                var seresVisiveis_b = PlayerPrefs.GetString("SeresVisiveis_Barco");

                var seresInvisiveis_b = PlayerPrefs.GetString("SeresInvisiveis_Barco");

                if (Regex.Match(seresVisiveis_b, this.gameObject.name).Success)
                {
                    antes.SetActive(false);
                    depois.SetActive(true);
                }
                else
                {
                    if (antes.activeSelf)
                    {
                        antes.SetActive(true);
                        depois.SetActive(false);
                    }
                }
                if (Regex.Match(seresInvisiveis_b, this.gameObject.name).Success && antes.activeSelf == false)
                {
                    depois.SetActive(true);
                }
                break;

            case "templo":
                var seresVisiveis_t = PlayerPrefs.GetString("SeresVisiveis_Templo");

                var seresInvisiveis_t = PlayerPrefs.GetString("SeresInvisiveis_Templo");

                if (Regex.Match(seresVisiveis_t, this.gameObject.name).Success)
                {
                    antes.SetActive(false);
                    depois.SetActive(true);
                }
                else
                {
                    if (antes.activeSelf)
                    {
                        antes.SetActive(true);
                        depois.SetActive(false);
                    }
                }
                if (Regex.Match(seresInvisiveis_t, this.gameObject.name).Success && antes.activeSelf == false)
                {
                    depois.SetActive(true);
                }
                break;

            case "mercado":
                var seresVisiveis_m = PlayerPrefs.GetString("SeresVisiveis_Mercado");

                var seresInvisiveis_m = PlayerPrefs.GetString("SeresInvisiveis_Mercado");

                if (Regex.Match(seresVisiveis_m, this.gameObject.name).Success)
                {
                    antes.SetActive(false);
                    depois.SetActive(true);
                }
                else
                {
                    if (antes.activeSelf)
                    {
                        antes.SetActive(true);
                        depois.SetActive(false);
                    }
                }
                if (Regex.Match(seresInvisiveis_m, this.gameObject.name).Success && antes.activeSelf == false)
                {
                    depois.SetActive(true);
                }
                break;

            case "orla":
                var seresVisiveis_o = PlayerPrefs.GetString("SeresVisiveis_Orla");

                var seresInvisiveis_o = PlayerPrefs.GetString("SeresInvisiveis_Orla");

                if (Regex.Match(seresVisiveis_o, this.gameObject.name).Success)
                {
                    antes.SetActive(false);
                    depois.SetActive(true);
                }
                else
                {
                    if (antes.activeSelf)
                    {
                        antes.SetActive(true);
                        depois.SetActive(false);
                    }
                }
                if (Regex.Match(seresInvisiveis_o, this.gameObject.name).Success && antes.activeSelf == false)
                {
                    depois.SetActive(true);
                }
                break;

            // Both stage lists are read every frame, but only the one chosen by etapaAtual is
            // used.
            case "calabouco":
                var listadeSeres_f1 = PlayerPrefs.GetString("fase1ListadeSeres");
                var listadeSeres_f2 = PlayerPrefs.GetString("fase2ListadeSeres");
                if (PlayerPrefs.GetInt("etapaAtual") == 1)
                {
                    // Stage 1 behaves like the other scenes: a match swaps to depois, and a
                    // non-match only reasserts the pair while antes is active.
                    if (Regex.Match(listadeSeres_f1, this.gameObject.name).Success)
                    {
                        antes.SetActive(false);
                        depois.SetActive(true);
                    }
                    else
                    {
                        if (antes.activeSelf)
                        {
                            antes.SetActive(true);
                            depois.SetActive(false);
                        }
                    }
                    // Ends the switch here, so the stage 2 test is skipped once stage 1 has run.
                    break;
                }
                else if(PlayerPrefs.GetInt("etapaAtual") == 2)
                {
                    if (Regex.Match(listadeSeres_f2, this.gameObject.name).Success)
                    {
                        antes.SetActive(false);
                        depois.SetActive(true);
                    }
                    else
                    {
                        // Unlike stage 1, a non-match in stage 2 always restores antes and hides
                        // depois, even when antes was hidden.
                        antes.SetActive(true);
                        depois.SetActive(false);
                    }
                    break;
                }
                // Reached when etapaAtual is neither 1 nor 2; the visuals are then left unchanged.
                break;
        }
    }
}
