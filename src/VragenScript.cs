/*
 * Runs two multiple-choice quiz questions after the level 1 tasks. Update waits until the task
 * object reports three flags done and the dialogue bar is hidden, then starts a dialogue, shows
 * the answer panel and fills in four answer labels; the second question waits for three further
 * flags. Beantwoorden checks which answer button was clicked, starts the matching feedback
 * dialogue and adds 20 to PointsScript.punten for a correct answer.
 */
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;

// na level 1 checken wanneer velden juist zijn ingevuld en dan have questions, dat wordt weergegeven op scherm
public class VragenScript : MonoBehaviour
{
    [SerializeField]
    private GameObject takenlevel;
    [SerializeField]
    private GameObject dialoogbalk;
    [SerializeField]
    private GameObject vragen;
    [SerializeField]
    private GameObject volgendeKnop;
    [SerializeField]
    private TextMeshProUGUI textComponent;
    [SerializeField]
    private TextMeshProUGUI textAntwoord1;
    [SerializeField]
    private TextMeshProUGUI textAntwoord2;
    [SerializeField]
    private TextMeshProUGUI textAntwoord3;
    [SerializeField]
    private TextMeshProUGUI textAntwoord4;

    /// <summary>
    /// Question stage: 0 means none asked, 1 the first asked, 2 the second asked. Each Update block
    /// only fires from the stage before it, so each question is shown once and in order.
    /// </summary>
    private int vraag;
    public DialogueManager manager;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(takenlevel.GetComponent<TakenLevel1Script>().aan1 && takenlevel.GetComponent<TakenLevel1Script>().aan2 && takenlevel.GetComponent<TakenLevel1Script>().aan3 && !dialoogbalk.activeSelf && vraag == 0)
        {
            vraag = 1;
            manager.index = 19;
            manager.StartDialogue();
            dialoogbalk.transform.localPosition = new Vector3(0f, 6f, 0f);
            vragen.SetActive(true);
            textAntwoord1.text = "14,6 liter/minuut";
            textAntwoord1.fontSize = 18;
            textAntwoord2.text = "5 liter/minuut";
            textAntwoord2.fontSize = 18;
            textAntwoord3.text = "10 liter/minuut";
            textAntwoord3.fontSize = 18;
            textAntwoord4.text = "20,5 liter/minuut";
            textAntwoord4.fontSize = 18;
        }
        if (takenlevel.GetComponent<TakenLevel1Script>().aan4 && takenlevel.GetComponent<TakenLevel1Script>().aan5 && takenlevel.GetComponent<TakenLevel1Script>().aan6 && !dialoogbalk.activeSelf && vraag == 1)
        {
            vraag = 2;
            // Dialogue indices are paired with the questions: 19 and 22 ask, 20 and 23 follow a
            // correct answer, and 21 and 24 follow a wrong one.
            manager.index = 22;
            manager.StartDialogue();
            vragen.SetActive(true);
            textAntwoord1.text = "Een explosie";
            textAntwoord1.fontSize = 14;
            textAntwoord2.text = "Energie wordt opgenomen";
            textAntwoord2.fontSize = 13;
            textAntwoord3.text = "Daling van temperatuur";
            textAntwoord3.fontSize = 14;
            textAntwoord4.text = "Energie komt vrij";
            textAntwoord4.fontSize = 14;
        }
    }

    public void Beantwoorden()
    {
        // Answers are told apart by the name of the selected UI object, so the buttons must be
        // named Antwoord1 to Antwoord4. Antwoord1 is correct for question 1 and Antwoord4 for
        // question 2.
        string naam = EventSystem.current.currentSelectedGameObject.name; //uitvinde van welk antwoord-object de functie is opgeroepen
        
        if(vraag == 1)
        {
            if (naam == "Antwoord1")
            {
                manager.index = 20;
                manager.StartDialogue();
                PointsScript.punten += 20;
            }
            else
            {
                manager.index = 21;
                manager.StartDialogue();
            }
        }
        else if(vraag == 2)
        {
            if (naam == "Antwoord4")
            {
                manager.index = 23;
                manager.StartDialogue();
                PointsScript.punten += 20;
            }
            else
            {
                manager.index = 24;
                manager.StartDialogue();
            }
        }
        vragen.SetActive(false); //antwoordopties verdwijnen
    }
}
