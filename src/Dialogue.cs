/*
 * Shows a conversation one line at a time, typing each line character by character at textSpeed
 * and putting the speaker's name from faladorDaLinha at the same index. It hides canvasUi while
 * the conversation runs. A left click in Update either finishes the line being typed or moves to
 * the next line. Pointer presses that are not a left click advance through OnPointerDown. After
 * the last line, some PlayerPrefs flags are set, canvasUi is shown again and the conversation
 * canvas is hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class Dialogue : MonoBehaviour, IPointerDownHandler
{
    public TextMeshProUGUI textComponent;
    public GameObject canvasConversa;
    public GameObject canvasUi;
    public string[] lines;
    public string[] faladorDaLinha;
    public float textSpeed;
    private int index;
    public GameObject nome;

    void Start()
    {
        textComponent.text = string.Empty;
        StartDialogue();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Typing is known to be finished when the shown text equals the whole line. Otherwise
            // the click stops the typing coroutine and fills in the rest of the line.
            if (textComponent.text == lines[index])
            {
                NextLine();
            }
            else
            {
                StopAllCoroutines();
                textComponent.text = lines[index];
            }
        }
    }

    void OnMouseDown(PointerEventData eventData)
    {
        
    }

    void StartDialogue()
    {
        canvasUi.SetActive(false);
        index = 0;
        StartCoroutine(TypeLine());
    }

    System.Collections.IEnumerator TypeLine()
    {
        nome.GetComponent<TextMeshProUGUI>().text = faladorDaLinha[index];
        foreach (char c in lines[index].ToCharArray())
        {
            textComponent.text += c;
            yield return new WaitForSeconds(textSpeed);
        }
    }

    void NextLine()
    {
        if (index < lines.Length - 1)
        {
            index++;
            // TypeLine appends characters, so the text has to be empty before it starts, or the
            // new line would follow the old one.
            textComponent.text = string.Empty;
            StartCoroutine(TypeLine());
        }
        else
        {
            // Either conversation canvas in the "calabouco" scene sets conversa_2_ativa. Only
            // "CanvasConversa (2)" also sets etapaAtual to 2.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "calabouco" && canvasConversa.name == "CanvasConversa (1)")
            {
                PlayerPrefs.SetInt("conversa_2_ativa", 1);
            }
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "calabouco" && canvasConversa.name == "CanvasConversa (2)")
            {
                PlayerPrefs.SetInt("conversa_2_ativa", 1);
                PlayerPrefs.SetInt("etapaAtual", 2);
            }
            PlayerPrefs.SetInt("MenuOpen", 0);
            canvasUi.SetActive(true);
            canvasConversa.SetActive(false);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // A left click is already completed or advanced by Update in the same frame.
        if (!Input.GetMouseButtonDown(0)) NextLine();
    }
}
