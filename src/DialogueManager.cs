/*
 * Types dialogue lines one character at a time into a TextMeshPro field, grouped into Messages
 * entries picked by index, with Space or a button to finish or advance a line; other scripts
 * change index and call StartDialogue to move through the groups.
 */
using UnityEngine;
using TMPro;
using System.Collections;

[System.Serializable]
public class Messages
{
    [TextArea(2,10)]
    public string[] message;
}
public class DialogueManager : MonoBehaviour
{
    [SerializeField] private GameObject dialoogBalk;
    [SerializeField] private GameObject nextButton;
    [SerializeField] private GameObject cirkel;
    /// <summary>
    /// Cleared when the last line of a group is passed.
    /// </summary>
    public static bool isActive = true;

    public Messages[] messages;

    public TextMeshProUGUI textComponent;
    public int index;
    public int activeLine;
    
    // Start is called before the first frame update
    void Start()
    {
        Invoke("StartDialogue", 2f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Space advances when the line is fully typed, except in group 19; otherwise it stops
            // the typing and shows the full line at once.
            if (textComponent.text == messages[index].message[activeLine] && index != 19)
            {
                NextLine();
            }
            else
            {
                StopAllCoroutines();
                textComponent.text = messages[index].message[activeLine];
                nextButton.SetActive(true);
            }
        }
    }

    public void StartDialogue()
    {
        dialoogBalk.SetActive(true);
        textComponent.text = string.Empty;
        activeLine = 0;
        StopAllCoroutines();
        StartCoroutine(TypeLine());
    }

    IEnumerator TypeLine()
    {
        nextButton.SetActive(false);
        bool isAddingRichTextTag = false;
        // Characters inside a <...> tag are added without delay, so a rich-text tag never shows
        // half typed; in "<b>Hi</b>" only H and i wait 0.04 s each.
        foreach(char c in messages[index].message[activeLine].ToCharArray())
        {
            //als hij een "<" vind typ hij alles met als resultaat dat er text staat gekleurt
            if (c == '<' || isAddingRichTextTag)
            {
                isAddingRichTextTag = true;
                textComponent.text += c.ToString();
                if (c == '>')
                {
                    isAddingRichTextTag = false;
                }
            }
            else
            {
                textComponent.text += c.ToString();
                yield return new WaitForSeconds(0.04f);
            }
        }
        
        nextButton.SetActive(true);
        
    }
    
    //klik functie

    public void ButtonNextClick() //meerdere regels
    {
            NextLine();
    }

    void NextLine() //meerdere regels
    {
        // Past the last line of the group, the circle and bar are hidden instead of advancing.
        if (activeLine < messages[index].message.Length - 1)
        {
            activeLine++;
            textComponent.text = string.Empty;
            StopAllCoroutines();
            StartCoroutine(TypeLine());
        }

        else
        {
            cirkel.SetActive(false);
            dialoogBalk.SetActive(false);
            isActive = false;
        }
    }
}
