/*
 * Each frame watches the dialogue manager's group index and active line to place a highlight
 * circle and the dialogue bar over the parts of the screen each line talks about, and advances the
 * index from 9 up to 14 when the player completes each step. A step counts as complete when the
 * bar is closed and some UI state shows the action was done: a button appears, a button image
 * changes sprite, or an input field holds the expected value. Advancing sets the new index, moves
 * the bar to y 6 and calls StartDialogue, so the later blocks in the same Update already see the
 * new group.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueTriggerBesturing : MonoBehaviour
{
    public DialogueManager manager;
    
    [SerializeField] private GameObject cirkel;
    [SerializeField] private GameObject drainklepKnop;
    [SerializeField] private GameObject regelklep2Knop;
    [SerializeField] private GameObject dialoogBalk;
    [SerializeField] private InputField inputRegelKlep2;

    [SerializeField] private Button drainHandKnop; 
    [SerializeField] private Sprite drainHandSprite;
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (manager.index == 9 && manager.activeLine == 8)
        {
            if (Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift))
            {
                manager.index = 10;
                Invoke("Starten", 2f);

                cirkel.SetActive(false);

                cirkel.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
        
        if(manager.index == 10 && dialoogBalk.activeSelf)
        {
            if(manager.activeLine == 0 || manager.activeLine == 1 || manager.activeLine == 2)
            {
                cirkel.SetActive(false);

                dialoogBalk.transform.localPosition = new Vector3(0, -6, 0);
            }
            
            if(manager.activeLine == 3)
            {
                cirkel.SetActive(true);

                cirkel.transform.localScale = new Vector3(1f, 1f, 1f);
                cirkel.transform.localPosition = new Vector3(-10.85f, -3.28f, 0);

                dialoogBalk.transform.localPosition = new Vector3(0, 6, 0);
            }

            else if(manager.activeLine == 4)
            {
                cirkel.transform.localPosition = new Vector3(7.55f, -1.8f, 0);
            }

            else if(manager.activeLine == 5)
            {
                cirkel.transform.localPosition = new Vector3(-6f, 1.2f, 0);
                cirkel.transform.localScale =  new Vector3(3.5f, 0.45f, 1f);

                dialoogBalk.transform.localPosition = new Vector3(0, -6, 0);
            }

            else if(manager.activeLine == 6)
            {
                cirkel.transform.localPosition = new Vector3(10.2f, -2.4f, 0);
                cirkel.transform.localScale =  new Vector3(0.4f, 0.4f, 1f);

                dialoogBalk.transform.localPosition = new Vector3(0, 6, 0);
            }

            else if(manager.activeLine == 7)
            {
                cirkel.transform.localPosition = new Vector3(-14.8f, 2.8f, 0);
                cirkel.transform.localScale =  new Vector3(0.35f, 0.35f, 1f);

                dialoogBalk.transform.localPosition = new Vector3(0, -6, 0);
            }
            
            else if(manager.activeLine == 8)
            {
                cirkel.transform.localPosition = new Vector3(-5.35f, 2.8f, 0);
            }

            else if(manager.activeLine == 9)
            {
                cirkel.transform.localScale =  new Vector3(0.4f, 0.4f, 1f);
                
                cirkel.transform.localPosition = new Vector3(-1.5f, -7.9f, 0);
                
                dialoogBalk.transform.localPosition = new Vector3(0, 6, 0);
            }
            
        }

        // Group 10 ends once its bar is closed and the drain klep button is showing.
        if (manager.index == 10 && !dialoogBalk.activeSelf && drainklepKnop.activeSelf)
        {
            manager.index = 11;

            dialoogBalk.transform.localPosition = new Vector3(0, 6, 0);

            manager.StartDialogue();
        }


        if (manager.index == 11 && dialoogBalk.activeSelf)
        {
            if (manager.activeLine == 2)
            {
                cirkel.SetActive(true); 

                cirkel.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                cirkel.transform.localPosition = new Vector3(1.5f, -7.9f, 0);
            }

            else if (manager.activeLine == 3)
            {
                cirkel.transform.localScale = new Vector3(0.7f, 0.85f, 1f);
                cirkel.transform.localPosition = new Vector3(-0.71f, -4.3f, 0);
            }

            else if (manager.activeLine == 4)
            {
                cirkel.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
                cirkel.transform.localPosition = new Vector3(1.5f, -7.7f, 0);
            }

            else if (manager.activeLine == 5 || manager.activeLine == 6)
            {
                cirkel.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
                cirkel.transform.localPosition = new Vector3(0.37f, -7.7f, 0);
            }

            else if (manager.activeLine == 7)
            {
                cirkel.SetActive(false);
            }
        }
        
        // Group 11 ends when the drain hand button's Image shows drainHandSprite, compared by
        // reference to the assigned sprite.
        if (manager.index == 11 && !dialoogBalk.activeSelf && drainHandKnop.GetComponent<Image>().sprite == drainHandSprite)
        {
            manager.index = 12;

            dialoogBalk.transform.localPosition = new Vector3(0, 6, 0);
            
            manager.StartDialogue();
        }

        if (manager.index == 12 && dialoogBalk.activeSelf)
        {
            if (manager.activeLine == 0)
            {
                cirkel.SetActive(true);
                
                cirkel.transform.localScale = new Vector3(0.4f, 0.2f, 1f);
                cirkel.transform.localPosition = new Vector3(1f, -8.3f, 0);
            }

            else if (manager.activeLine == 1)
            {
                cirkel.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
                cirkel.transform.localPosition = new Vector3(0.37f, -8.3f, 0);
            }

            else if (manager.activeLine == 2)
            {
                cirkel.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
                cirkel.transform.localPosition = new Vector3(1.5f, -8.3f, 0);
            }

            else if (manager.activeLine == 3)
            {
                cirkel.transform.localScale = new Vector3(0.2f, 0.3f, 1f);
                cirkel.transform.localPosition = new Vector3(2.7f, -8f, 0);
            }

            else if (manager.activeLine == 4)
            {
                cirkel.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
                cirkel.transform.localPosition = new Vector3(2.85f, -1.3f, 0);
            }

            else if (manager.activeLine == 5)
            {
                cirkel.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
                cirkel.transform.localPosition = new Vector3(10.25f, -2.5f, 0);
            }
        }
        
        // Group 12 ends when the drain klep button has been hidden and the regelklep 2 button
        // shown, with the bar closed.
        if (manager.index == 12 && !dialoogBalk.activeSelf && !drainklepKnop.activeSelf && regelklep2Knop.activeSelf)
        {
            manager.index = 13;

            dialoogBalk.transform.localPosition = new Vector3(0, 6, 0); 
            
            manager.StartDialogue();
        }
        
        if (manager.index == 13 && dialoogBalk.activeSelf)
        {
            if (manager.activeLine == 1)
            {
                cirkel.SetActive(true);

                cirkel.transform.localScale = new Vector3(0.15f, 0.15f, 1f);
                cirkel.transform.localPosition = new Vector3(12.9f, -2.8f, 0);
            }

            if (manager.activeLine == 2)
            {
                cirkel.SetActive(false);
            }
        }

        // The field must hold exactly 5.5 with either a point or a comma as separator; "5.50", "
        // 5.5" or "5" leave the index at 13.
        if (manager.index == 13 && !dialoogBalk.activeSelf)
        {
            if (inputRegelKlep2.text == "5.5" || inputRegelKlep2.text == "5,5")
            {
                manager.index = 14;
                
                dialoogBalk.transform.localPosition = new Vector3(0, 6, 0);

                manager.StartDialogue();
            }
        }

        if (manager.index == 14 && dialoogBalk.activeSelf)
        {
            if (manager.activeLine == 0)
            {
                cirkel.transform.localScale = new Vector3(0.5f, 0.25f, 1f);
                cirkel.transform.localPosition = new Vector3(15.55f, -3.6f, 0);
            }

            else if (manager.activeLine == 1)
            {
                cirkel.SetActive(false);
            }
        }
    }
    
    private void Starten() //meerdere regels
    {
    
        dialoogBalk.SetActive(true);
        manager.textComponent.text = string.Empty;
        manager.activeLine = 0;
        manager.StartDialogue();
    }
}
