/*
 * Shows the player's position on a map of eight locations. The current location is a PlayerPrefs
 * string stored under "Locate", and each location has its own PlayerPrefs int flag ending in
 * "Visitou" that records whether it was visited. Start copies three reference colors from template
 * Images and makes sure the "Locate" key exists. Every frame, Update reads "Locate", marks that
 * location visited, and repaints all eight location Images as visited or empty from their flags.
 * It then paints the current location with the current color and leaves only its Outline enabled.
 * Other code moves the marker just by writing a new "Locate" value, and the change appears on the
 * next frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Must sit on an active object for Update to run each frame. All state it reads from one frame to
/// the next lives in PlayerPrefs, so the map survives scene reloads as far as PlayerPrefs does.
/// </summary>
public class Locate : MonoBehaviour
{
    /// <summary>
    /// Map markers, one per location. Each needs both an Image and an Outline component, because
    /// every case in Update calls GetComponent for both on all eight, and a missing one throws a
    /// NullReferenceException there.
    /// </summary>
    public GameObject cidade;
    public GameObject orla;
    public GameObject rezadeira;
    public GameObject barco;
    public GameObject mercado;
    public GameObject ilha;
    public GameObject templo;
    public GameObject calabouco;

    /// <summary>
    /// Template objects whose Image colors serve only as a palette: atual for the current location,
    /// vazio for one never visited, and visitou for one already visited. They are read once in
    /// Start, so recoloring them at runtime does not change the map.
    /// </summary>
    public GameObject atual;
    public GameObject vazio;
    public GameObject visitou;

    /// <summary>
    /// Cached palette, copied from the templates in Start, so Update uses these values instead of
    /// querying the templates every frame.
    /// </summary>
    Color localAtual;
    Color localVazio;
    Color localVisitou;

    /// <summary>
    /// Runs before the first Update, so the palette is filled before any repaint uses it.
    /// </summary>
    void Start()
    {
        // Color is a struct, so each field holds a copy of the template color at this moment, not
        // a link to the template.
        localAtual = atual.GetComponent<Image>().color;
        localVazio = vazio.GetComponent<Image>().color;
        localVisitou = visitou.GetComponent<Image>().color;      

        // Seeds "Locate" with an empty string on the first run. An empty value matches no case in
        // Update, so the map keeps the colors and outlines set up in the scene until some other
        // code writes a location name.
        if(!PlayerPrefs.HasKey("Locate"))
        {
            PlayerPrefs.SetString("Locate", "");
        }
    }

    /// <summary>
    /// Rebuilds the whole map every frame from PlayerPrefs instead of reacting to changes, so the
    /// code that moves the player needs to send no event. Each frame that matches a case costs one
    /// flag write, eight flag reads, nine Image lookups and nine Outline lookups.
    /// </summary>
    void Update()
    {
        // The key is matched exactly and case-sensitively. Any value other than the eight names
        // below, including the empty seed from Start, matches nothing, and with no default branch
        // every marker keeps what it showed on the previous frame.
        switch(PlayerPrefs.GetString("Locate"))
        {
            // Each case runs the same three steps in the same order: set its own visited flag,
            // color all eight markers from their flags, then override its own marker and the
            // outlines. Because the flag is written first, the current marker takes localVisitou
            // in the middle step and is then overwritten with localAtual.
            case "ilha":
                // Written again on every frame while the player stays here, and writing 1 over 1
                // changes nothing. Nothing in this class ever clears a Visitou flag, so a location
                // visited once keeps at least the visited color from then on.
                PlayerPrefs.SetInt("ilhaVisitou", 1);

                //cor
                if(PlayerPrefs.GetInt("cidadeVisitou") == 1)
                {
                    // PlayerPrefs.GetInt returns 0 for a key that was never set, so a location
                    // with no flag yet takes the else branch and shows localVazio.
                    cidade.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    cidade.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("orlaVisitou") == 1)
                {
                    orla.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    orla.GetComponent<Image>().color = localVazio;
                }

                // The flag for the rezadeira marker is stored under "resadeiraVisitou". That exact
                // spelling is used where the rezadeira case writes it and in every read, so any
                // new code touching this flag must use the same key.
                if(PlayerPrefs.GetInt("resadeiraVisitou") == 1)
                {
                    rezadeira.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    rezadeira.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("barcoVisitou") == 1)
                {
                    barco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    barco.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("mercadoVisitou") == 1)
                {
                    mercado.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    mercado.GetComponent<Image>().color = localVazio;
                }

                // The ilha flag was set at the top of this case, so here this branch always takes
                // localVisitou. The value is replaced with localAtual a few steps later.
                if (PlayerPrefs.GetInt("ilhaVisitou") == 1)
                {
                    ilha.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    ilha.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("temploVisitou") == 1)
                {
                    templo.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    templo.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("calaboucoVisitou") == 1)
                {
                    calabouco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    calabouco.GetComponent<Image>().color = localVazio;
                }

                // Overrides the visited color given in the loop above, making ilha the only marker
                // in the current color. Example: with Locate = "ilha" and only cidadeVisitou = 1
                // stored, cidade ends visitou, ilha ends atual, and the other six end vazio.
                ilha.GetComponent<Image>().color = localAtual;
                // The ilha Outline is set to true here and again below, and the seven others are
                // set false, so after this block only ilha is outlined.
                ilha.GetComponent<Outline>().enabled = true;
                cidade.GetComponent<Outline>().enabled = false;
                orla.GetComponent<Outline>().enabled = false;
                rezadeira.GetComponent<Outline>().enabled = false;
                barco.GetComponent<Outline>().enabled = false;
                mercado.GetComponent<Outline>().enabled = false;
                ilha.GetComponent<Outline>().enabled = true;
                templo.GetComponent<Outline>().enabled = false;
                calabouco.GetComponent<Outline>().enabled = false;
                break;

            // Same three steps as the ilha case, with cidade as the current location.
            case "cidade":
                PlayerPrefs.SetInt("cidadeVisitou", 1);

                //cor
                if (PlayerPrefs.GetInt("cidadeVisitou") == 1)
                {
                    cidade.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    cidade.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("orlaVisitou") == 1)
                {
                    orla.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    orla.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("resadeiraVisitou") == 1)
                {
                    rezadeira.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    rezadeira.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("barcoVisitou") == 1)
                {
                    barco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    barco.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("mercadoVisitou") == 1)
                {
                    mercado.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    mercado.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("ilhaVisitou") == 1)
                {
                    ilha.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    ilha.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("temploVisitou") == 1)
                {
                    templo.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    templo.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("calaboucoVisitou") == 1)
                {
                    calabouco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    calabouco.GetComponent<Image>().color = localVazio;
                }

                // Placed after all eight flag checks so that localAtual wins over the localVisitou
                // that cidade got from its own just-set flag.
                cidade.GetComponent<Image>().color = localAtual;
                // Every Outline other than cidade's, ilha's included, ends this block disabled, so
                // the outline moves off whichever marker held it on the previous frame.
                ilha.GetComponent<Outline>().enabled = false;
                cidade.GetComponent<Outline>().enabled = true;
                orla.GetComponent<Outline>().enabled = false;
                rezadeira.GetComponent<Outline>().enabled = false;
                barco.GetComponent<Outline>().enabled = false;
                mercado.GetComponent<Outline>().enabled = false;
                ilha.GetComponent<Outline>().enabled = false;
                templo.GetComponent<Outline>().enabled = false;
                calabouco.GetComponent<Outline>().enabled = false;
                break;

            // Same pattern with barco. Example: Locate = "barco" with cidadeVisitou = 1 stored.
            // barcoVisitou becomes 1, and cidade and barco first get localVisitou while the other
            // six get localVazio. Then barco is repainted localAtual and is the only marker
            // outlined.
            case "barco":
                PlayerPrefs.SetInt("barcoVisitou", 1);

                //cor
                if (PlayerPrefs.GetInt("cidadeVisitou") == 1)
                {
                    cidade.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    cidade.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("orlaVisitou") == 1)
                {
                    orla.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    orla.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("resadeiraVisitou") == 1)
                {
                    rezadeira.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    rezadeira.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("barcoVisitou") == 1)
                {
                    barco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    barco.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("mercadoVisitou") == 1)
                {
                    mercado.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    mercado.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("ilhaVisitou") == 1)
                {
                    ilha.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    ilha.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("temploVisitou") == 1)
                {
                    templo.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    templo.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("calaboucoVisitou") == 1)
                {
                    calabouco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    calabouco.GetComponent<Image>().color = localVazio;
                }

                // Must stay after the flag checks. Moved before them, the barcoVisitou check would
                // repaint barco with localVisitou and the current location would not stand out.
                barco.GetComponent<Image>().color = localAtual;
                ilha.GetComponent<Outline>().enabled = false;
                cidade.GetComponent<Outline>().enabled = false;
                orla.GetComponent<Outline>().enabled = false;
                rezadeira.GetComponent<Outline>().enabled = false;
                // This is the only true value in the block, so barco alone keeps an Outline this
                // frame.
                barco.GetComponent<Outline>().enabled = true;
                mercado.GetComponent<Outline>().enabled = false;
                ilha.GetComponent<Outline>().enabled = false;
                templo.GetComponent<Outline>().enabled = false;
                calabouco.GetComponent<Outline>().enabled = false;
                break;

            // Same pattern with mercado as the current location. A stored mercadoVisitou of 1 from
            // an earlier visit changes nothing here, since the flag is set to 1 again.
            case "mercado":
                PlayerPrefs.SetInt("mercadoVisitou", 1);

                //cor
                if (PlayerPrefs.GetInt("cidadeVisitou") == 1)
                {
                    cidade.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    cidade.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("orlaVisitou") == 1)
                {
                    orla.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    orla.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("resadeiraVisitou") == 1)
                {
                    rezadeira.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    rezadeira.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("barcoVisitou") == 1)
                {
                    barco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    barco.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("mercadoVisitou") == 1)
                {
                    mercado.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    mercado.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("ilhaVisitou") == 1)
                {
                    ilha.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    ilha.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("temploVisitou") == 1)
                {
                    templo.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    templo.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("calaboucoVisitou") == 1)
                {
                    calabouco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    calabouco.GetComponent<Image>().color = localVazio;
                }

                // Current-color override for mercado. As in the other cases, it depends on coming
                // after the repaint of all eight markers.
                mercado.GetComponent<Image>().color = localAtual;
                ilha.GetComponent<Outline>().enabled = false;
                cidade.GetComponent<Outline>().enabled = false;
                orla.GetComponent<Outline>().enabled = false;
                rezadeira.GetComponent<Outline>().enabled = false;
                barco.GetComponent<Outline>().enabled = false;
                // Only mercado's Outline is enabled. The others are cleared so the outline left by
                // the previous location disappears on this frame.
                mercado.GetComponent<Outline>().enabled = true;
                ilha.GetComponent<Outline>().enabled = false;
                templo.GetComponent<Outline>().enabled = false;
                calabouco.GetComponent<Outline>().enabled = false;
                break;

            // The case label is "rezadeira", but the flag this marker writes and reads is
            // "resadeiraVisitou". These are separate strings, and the first one, used as the
            // "Locate" value, never serves as a flag key.
            case "rezadeira":
                PlayerPrefs.SetInt("resadeiraVisitou", 1);

                //cor
                if (PlayerPrefs.GetInt("cidadeVisitou") == 1)
                {
                    cidade.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    cidade.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("orlaVisitou") == 1)
                {
                    orla.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    orla.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("resadeiraVisitou") == 1)
                {
                    rezadeira.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    rezadeira.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("barcoVisitou") == 1)
                {
                    barco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    barco.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("mercadoVisitou") == 1)
                {
                    mercado.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    mercado.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("ilhaVisitou") == 1)
                {
                    ilha.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    ilha.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("temploVisitou") == 1)
                {
                    templo.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    templo.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("calaboucoVisitou") == 1)
                {
                    calabouco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    calabouco.GetComponent<Image>().color = localVazio;
                }

                // Override for rezadeira, after its flag check has already given it localVisitou.
                rezadeira.GetComponent<Image>().color = localAtual;
                ilha.GetComponent<Outline>().enabled = false;
                cidade.GetComponent<Outline>().enabled = false;
                orla.GetComponent<Outline>().enabled = false;
                // rezadeira is the only marker outlined after this block.
                rezadeira.GetComponent<Outline>().enabled = true;
                barco.GetComponent<Outline>().enabled = false;
                mercado.GetComponent<Outline>().enabled = false;
                ilha.GetComponent<Outline>().enabled = false;
                templo.GetComponent<Outline>().enabled = false;
                calabouco.GetComponent<Outline>().enabled = false;
                break;

            // Same pattern with orla. Example: a fresh save whose first location is "orla" sets
            // orlaVisitou to 1. The seven other flags read 0, so those markers show localVazio,
            // and orla shows localAtual with its Outline on.
            case "orla":
                PlayerPrefs.SetInt("orlaVisitou", 1);

                //cor
                if (PlayerPrefs.GetInt("cidadeVisitou") == 1)
                {
                    cidade.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    cidade.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("orlaVisitou") == 1)
                {
                    orla.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    orla.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("resadeiraVisitou") == 1)
                {
                    rezadeira.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    rezadeira.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("barcoVisitou") == 1)
                {
                    barco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    barco.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("mercadoVisitou") == 1)
                {
                    mercado.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    mercado.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("ilhaVisitou") == 1)
                {
                    ilha.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    ilha.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("temploVisitou") == 1)
                {
                    templo.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    templo.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("calaboucoVisitou") == 1)
                {
                    calabouco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    calabouco.GetComponent<Image>().color = localVazio;
                }

                // Override for orla. It must follow the eight flag checks, like the other
                // overrides.
                orla.GetComponent<Image>().color = localAtual;
                ilha.GetComponent<Outline>().enabled = false;
                cidade.GetComponent<Outline>().enabled = false;
                // orla's Outline is the only one enabled. Every other marker's Outline is cleared
                // in the same frame.
                orla.GetComponent<Outline>().enabled = true;
                rezadeira.GetComponent<Outline>().enabled = false;
                barco.GetComponent<Outline>().enabled = false;
                mercado.GetComponent<Outline>().enabled = false;
                ilha.GetComponent<Outline>().enabled = false;
                templo.GetComponent<Outline>().enabled = false;
                calabouco.GetComponent<Outline>().enabled = false;
                break;

            // Same pattern with templo as the current location.
            case "templo":
                PlayerPrefs.SetInt("temploVisitou", 1);

                //cor
                if (PlayerPrefs.GetInt("cidadeVisitou") == 1)
                {
                    cidade.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    cidade.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("orlaVisitou") == 1)
                {
                    orla.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    orla.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("resadeiraVisitou") == 1)
                {
                    rezadeira.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    rezadeira.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("barcoVisitou") == 1)
                {
                    barco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    barco.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("mercadoVisitou") == 1)
                {
                    mercado.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    mercado.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("ilhaVisitou") == 1)
                {
                    ilha.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    ilha.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("temploVisitou") == 1)
                {
                    templo.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    templo.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("calaboucoVisitou") == 1)
                {
                    calabouco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    calabouco.GetComponent<Image>().color = localVazio;
                }

                // Override for templo, after its just-set flag has given it localVisitou.
                templo.GetComponent<Image>().color = localAtual;
                ilha.GetComponent<Outline>().enabled = false;
                cidade.GetComponent<Outline>().enabled = false;
                orla.GetComponent<Outline>().enabled = false;
                rezadeira.GetComponent<Outline>().enabled = false;
                barco.GetComponent<Outline>().enabled = false;
                mercado.GetComponent<Outline>().enabled = false;
                ilha.GetComponent<Outline>().enabled = false;
                // Only templo keeps an Outline after this block.
                templo.GetComponent<Outline>().enabled = true;
                calabouco.GetComponent<Outline>().enabled = false;
                break;

            // Same pattern with calabouco. When the player arrives here after templo, templo keeps
            // localVisitou from its stored flag and loses its Outline, while calabouco turns
            // localAtual and is outlined.
            case "calabouco":
                PlayerPrefs.SetInt("calaboucoVisitou", 1);

                //cor
                if (PlayerPrefs.GetInt("cidadeVisitou") == 1)
                {
                    cidade.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    cidade.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("orlaVisitou") == 1)
                {
                    orla.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    orla.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("resadeiraVisitou") == 1)
                {
                    rezadeira.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    rezadeira.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("barcoVisitou") == 1)
                {
                    barco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    barco.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("mercadoVisitou") == 1)
                {
                    mercado.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    mercado.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("ilhaVisitou") == 1)
                {
                    ilha.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    ilha.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("temploVisitou") == 1)
                {
                    templo.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    templo.GetComponent<Image>().color = localVazio;
                }

                if (PlayerPrefs.GetInt("calaboucoVisitou") == 1)
                {
                    calabouco.GetComponent<Image>().color = localVisitou;
                }
                else
                {
                    calabouco.GetComponent<Image>().color = localVazio;
                }

                // Override for calabouco. It comes last among the color writes so it is not
                // repainted by its own flag check.
                calabouco.GetComponent<Image>().color = localAtual;
                ilha.GetComponent<Outline>().enabled = false;
                cidade.GetComponent<Outline>().enabled = false;
                orla.GetComponent<Outline>().enabled = false;
                rezadeira.GetComponent<Outline>().enabled = false;
                barco.GetComponent<Outline>().enabled = false;
                mercado.GetComponent<Outline>().enabled = false;
                ilha.GetComponent<Outline>().enabled = false;
                templo.GetComponent<Outline>().enabled = false;
                // calabouco is the only marker left with an enabled Outline.
                calabouco.GetComponent<Outline>().enabled = true;
                // After the last case the switch ends and Update does nothing more. A location
                // added to the map would need a marker field, a flag key, its own case here, and a
                // flag check and Outline line added to every other case.
                break;
        }
    }
}
