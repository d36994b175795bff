/*
 * Continues the dialogue chain from group 14 to 18 in Update, starting each group once the bar is
 * closed and the step before it is done: vcam1 is live again, the task list is open, the reactor's
 * gewaarschuwd flag is set with the warning hidden, then the task list is closed. Along the way it
 * shows the task clipboard and the points text and moves the highlight circle.
 */
using UnityEngine;

public class DialogueTriggerTaken : MonoBehaviour
{
    public DialogueManager manager;
    public SwitchCamera maincamera;
    public VulReactorScript reactor;
    
    [SerializeField] private GameObject dialoogBalk;
    [SerializeField] private GameObject regelklep;
    [SerializeField] private GameObject takenclipBord;
    [SerializeField] private GameObject takenlijst;
    [SerializeField] private GameObject puntenTekst;
    [SerializeField] private GameObject cirkel;
    [SerializeField] private GameObject waarschuwing;

    private void Update()
    {
        // vcam1 at priority 1 is the state SwitchCamera leaves when switching back from vcam2, so
        // this waits for that camera.
        if (manager.index == 14 && !dialoogBalk.activeSelf && !regelklep.activeSelf && maincamera.vcam1.m_Priority == 1)
        {
            manager.index = 15;

            dialoogBalk.transform.localPosition = new Vector3(0, -6, 0);

            manager.StartDialogue();
        }

        if (manager.index == 15 && manager.activeLine == 1)
        {
            takenclipBord.SetActive(true);
            
            cirkel.SetActive(true);

            cirkel.transform.localScale = new Vector3(1f, 1f, 1f);
            cirkel.transform.localPosition = new Vector3(23.1f, 6f, 0);
        }

        if (manager.index == 15 && manager.activeLine == 1 && !dialoogBalk.activeSelf)
        {
            cirkel.SetActive(false);
        }
        
        if (manager.index == 15 && !dialoogBalk.activeSelf && takenlijst.activeSelf)
        {
            manager.index = 16;
            
            manager.StartDialogue();
        }
        
        if (manager.index == 16 && manager.activeLine == 1)
        {
            dialoogBalk.transform.localPosition = new Vector3(0, 6, 0);
            
            cirkel.SetActive(true);

            cirkel.transform.localScale = new Vector3(5f, 1.5f, 1f);
            cirkel.transform.localPosition = new Vector3(-2f, -4.5f, 0);
        }

        if (manager.index == 16 && manager.activeLine == 1 && dialoogBalk.activeSelf)
        {
            // Pressing 1 on either keyboard row closes the bar directly, without going through
            // NextLine, so activeLine stays 1 and isActive is unchanged.
            if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1))
            {
                dialoogBalk.SetActive(false);
            }
        }

        if (manager.index == 16 && manager.activeLine == 1 && !dialoogBalk.activeSelf)
        {
            cirkel.SetActive(false);
        }

        if (manager.index == 16 && !dialoogBalk.activeSelf && reactor.gewaarschuwd && !waarschuwing.activeSelf)
        {
            manager.index = 17;
            
            dialoogBalk.transform.localPosition = new Vector3(0, -6, 0);

            manager.StartDialogue();
        }

        if (manager.index == 17 && !dialoogBalk.activeSelf && !takenlijst.activeSelf)
        {
            puntenTekst.SetActive(true);
            
            cirkel.SetActive(true);

            cirkel.transform.localScale = new Vector3(0.45f, 0.45f, 1f);
            cirkel.transform.localPosition = new Vector3(0f, 7.8f, 0);
            
            // StartDialogue starts typing at once from messages[index], so the index must be
            // changed first.
            manager.index = 18;
            
            manager.StartDialogue();
        }

        if (manager.index == 18 && manager.activeLine == 1)
        {
            cirkel.SetActive(false);
        }
    }
}
