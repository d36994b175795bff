/*
 * Guides the player through eight reactor parts in a fixed order, using manager.index as the step
 * number. While the dialogue bar is hidden, Update gives the part for the current step a selection
 * material and puts the previous step's part back to its normal material. A left click is raycast
 * into the scene. Hitting the highlighted part disables its collider, writes the n/8 counter,
 * moves manager.index to the next step and starts the dialogue again. Step 9 ends the tour by
 * hiding the onderdelen object.
 */
using UnityEngine;
using TMPro;

public class DialogueTrigRunawayReactor : MonoBehaviour
{
    [SerializeField]
    private GameObject drainklep;
    [SerializeField]
    private GameObject drainklepA;
    [SerializeField]
    private GameObject drainklepB;
    //reactievat delen
    [SerializeField]
    private GameObject bodemklep;
    [SerializeField]
    private GameObject reactorvat;
    [SerializeField]
    private GameObject linkerklep;
    [SerializeField]
    private GameObject rechterklep;
    //roerder is verdeeld in delen
    [SerializeField]
    private GameObject roerderAs;
    [SerializeField]
    private GameObject roerderA;
    [SerializeField]
    private GameObject roerderB;
    [SerializeField]
    private GameObject roerderC;
    [SerializeField]
    private GameObject roerderD;
    [SerializeField]
    private GameObject roerderE;
    [SerializeField]
    private GameObject rondpompA;
    [SerializeField]
    private GameObject rondpompB;
    [SerializeField]
    private GameObject rondpompC;
    [SerializeField]
    private GameObject rondpompD;
    [SerializeField]
    private GameObject koelerA;
    [SerializeField]
    private GameObject koelerB;
    [SerializeField]
    private GameObject koelerC;
    /// <summary>
    /// Its active state gates the tour: highlights and clicks only take effect while this bar is
    /// hidden.
    /// </summary>
    [SerializeField]
    private GameObject dialoogBalk;
    [SerializeField]
    private GameObject onderdelen;
    [SerializeField]
    private Material glasMat;
    [SerializeField]
    private Material koelerMat; //om een onderdeel in te kleuren met de koeler-kleur
    [SerializeField]
    private Material roerderMat;
    [SerializeField]
    private Material bodemklepMat;
    [SerializeField]
    private Material drainklepMat;
    [SerializeField]
    private Material rondpompAMat;
    [SerializeField]
    private Material rondpompBMat;
    [SerializeField]
    private Material rondpompCMat;
    [SerializeField]
    private Material rondpompDMat;
    [SerializeField]
    private Material selecteerHalfMat; //wordt gebruikt om vóór eerste aanklik groen te maken
    [SerializeField]
    private Material selecteerMat; //wordt gebruikt om vóór eerste aanklik groen te maken
    [SerializeField]
    private TextMeshProUGUI onderdelenTekst; //checkpoint-teller

    /// <summary>
    /// index is read and written here as the tour step and is set before each StartDialogue call.
    /// activeLine is compared with fixed values to time when the parts are shown.
    /// </summary>
    public DialogueManager manager;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This sits outside the chain below: onderdelen appears while step 1 is at activeLine 11,
        // whether or not the dialogue bar shows.
        if(manager.index == 1 && manager.activeLine == 11) //laat de onderdelen zien
        {
            onderdelen.SetActive(true);
        }
        // Only one index matches per frame, so only the current step's materials change. Because
        // the branches run only while the bar is hidden, a highlight moves on only after the
        // player closes the dialogue.
        if(manager.index == 1 && !dialoogBalk.activeSelf) //verander de kleur om nieuw onderdeel om aan te kunnen klikken
        {
            reactorvat.GetComponent<Renderer>().material = selecteerHalfMat;
        }
        else if(manager.index == 2 && !dialoogBalk.activeSelf)
        {
            reactorvat.GetComponent<Renderer>().material = glasMat;
            roerderA.GetComponent<Renderer>().material = selecteerMat;
            roerderB.GetComponent<Renderer>().material = selecteerMat;
            roerderC.GetComponent<Renderer>().material = selecteerMat;
            roerderD.GetComponent<Renderer>().material = selecteerMat;
            roerderE.GetComponent<Renderer>().material = selecteerMat;
        }
        else if(manager.index == 3 && !dialoogBalk.activeSelf)
        {
            roerderA.GetComponent<Renderer>().material = roerderMat;
            roerderB.GetComponent<Renderer>().material = roerderMat;
            roerderC.GetComponent<Renderer>().material = roerderMat;
            roerderD.GetComponent<Renderer>().material = roerderMat;
            roerderE.GetComponent<Renderer>().material = roerderMat;
            bodemklep.GetComponent<Renderer>().material = selecteerHalfMat;
        }
        else if(manager.index == 4 && !dialoogBalk.activeSelf)
        {
            bodemklep.GetComponent<Renderer>().material = bodemklepMat;
            rondpompA.GetComponent<Renderer>().material = selecteerMat;
            rondpompB.GetComponent<Renderer>().material = selecteerMat;
            rondpompC.GetComponent<Renderer>().material = selecteerMat;
            rondpompD.GetComponent<Renderer>().material = selecteerMat;
        }
        else if (manager.index == 5 && !dialoogBalk.activeSelf)
        {
            rondpompA.GetComponent<Renderer>().material = rondpompAMat;
            rondpompB.GetComponent<Renderer>().material = rondpompBMat;
            rondpompC.GetComponent<Renderer>().material = rondpompCMat;
            rondpompD.GetComponent<Renderer>().material = rondpompDMat;
            drainklepA.GetComponent<Renderer>().material = selecteerMat;
            drainklepB.GetComponent<Renderer>().material = selecteerMat;
        }
        else if (manager.index == 6 && !dialoogBalk.activeSelf)
        {
            drainklepA.GetComponent<Renderer>().material = drainklepMat;
            drainklepB.GetComponent<Renderer>().material = drainklepMat;
            koelerA.GetComponent<Renderer>().material = selecteerHalfMat;
            koelerB.GetComponent<Renderer>().material = selecteerHalfMat;
            koelerC.GetComponent<Renderer>().material = selecteerHalfMat;
        }
        else if (manager.index == 7 && !dialoogBalk.activeSelf)
        {
            koelerA.GetComponent<Renderer>().material = koelerMat;
            koelerB.GetComponent<Renderer>().material = glasMat;
            koelerC.GetComponent<Renderer>().material = glasMat;
            linkerklep.GetComponent<Renderer>().material = selecteerHalfMat;

        }
        else if (manager.index == 8 && !dialoogBalk.activeSelf)
        {
            linkerklep.GetComponent<Renderer>().material = glasMat;
            rechterklep.GetComponent<Renderer>().material = selecteerHalfMat;
        }
        else if (manager.index == 9 && !dialoogBalk.activeSelf)
        {
            rechterklep.GetComponent<Renderer>().material = glasMat;
            onderdelen.SetActive(false);
        }
        else if(manager.index == 9 && !dialoogBalk.activeSelf || ((manager.index == 9 || manager.index == 10) && manager.activeLine == 8) && (Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift)))
        {
            rechterklep.GetComponent<Renderer>().material = glasMat;
            onderdelen.SetActive(false);
            // The same Shift makes DialogueTriggerBesturing start dialogue 10 two seconds later,
            // whichever of the two scripts runs first (index 10 if it ran before this one).
        }
        RaycastHit hit;
        // Casts from the main camera through the cursor, up to 100 units; the first collider hit
        // decides which part was clicked.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100f)) //detecteert welk object er is aangeklikt
        {
            // Clicks count only after the tour has started and while no dialogue is showing, so a
            // click during dialogue changes nothing.
            if (hit.transform != null && manager.index > 0 && !dialoogBalk.activeSelf)
            {
                // Each step pairs one object with one index, so clicking parts out of order does
                // nothing. The collider is disabled so the part cannot be hit again, and return
                // leaves Update right after the dialogue starts.
                if (hit.transform.gameObject == reactorvat && manager.index == 1)
                {
                    onderdelenTekst.text = "1/8";
                    Debug.Log("Reactorvat clicked");
                    reactorvat.GetComponent<BoxCollider>().enabled = false;
                    manager.index = 2;
                    manager.StartDialogue();
                    return;
                }

                else if (hit.transform.gameObject == roerderAs && manager.index == 2)
                {
                    onderdelenTekst.text = "2/8";
                    Debug.Log("Roerder clicked");
                    roerderAs.GetComponent<BoxCollider>().enabled = false;
                    manager.index = 3;
                    manager.StartDialogue();
                    return;
                }

                else if (hit.transform.gameObject == bodemklep && manager.index == 3)
                {
                    onderdelenTekst.text = "3/8";
                    Debug.Log("Bodemklep clicked");
                    bodemklep.GetComponent<BoxCollider>().enabled = false;
                    manager.index = 4;
                    manager.StartDialogue();
                    return;
                }
                else if (hit.transform.gameObject == rondpompA && manager.index == 4)
                {
                    onderdelenTekst.text = "4/8";
                    Debug.Log("Rondpomp clicked");
                    rondpompA.GetComponent<BoxCollider>().enabled = false;
                    manager.index = 5;
                    manager.StartDialogue();
                    return;
                }
                else if (hit.transform.gameObject == drainklep && manager.index == 5)
                {
                    onderdelenTekst.text = "5/8";
                    Debug.Log("Drainklep clicked");
                    drainklep.GetComponent<BoxCollider>().enabled = false;
                    manager.index = 6;
                    manager.StartDialogue();
                    return;
                }
                else if (hit.transform.gameObject == koelerA || hit.transform.gameObject == koelerB || hit.transform.gameObject == koelerC)
                {
                    if(manager.index == 6)
                    {
                        onderdelenTekst.text = "6/8";
                        Debug.Log("Koeler clicked");
                        koelerA.GetComponent<BoxCollider>().enabled = false;
                        koelerB.GetComponent<BoxCollider>().enabled = false;
                        koelerC.GetComponent<BoxCollider>().enabled = false;
                        manager.index = 7;
                        manager.StartDialogue();
                        return;
                    }
                }
                else if (hit.transform.gameObject == linkerklep && manager.index == 7)
                {
                    onderdelenTekst.text = "7/8";
                    Debug.Log("Linkerklep clicked");
                    linkerklep.GetComponent<BoxCollider>().enabled = false;
                    manager.index = 8;
                    manager.StartDialogue();
                    return;
                }
                else if (hit.transform.gameObject == rechterklep && manager.index == 8)
                {
                    onderdelenTekst.text = "8/8";
                    Debug.Log("Rechterklep clicked");
                    rechterklep.GetComponent<BoxCollider>().enabled = false;
                    manager.index = 9;
                    manager.StartDialogue();
                    return;
                }
            }
        }
    }
}
