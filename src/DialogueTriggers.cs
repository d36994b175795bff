/*
 * When any collider enters this trigger during group 0 with the dialogue box hidden, starts group
 * 1 and disables the glass reactor's BoxCollider; the index change keeps it from firing again.
 */
using UnityEngine;
using TMPro;

public class DialogueTriggers : MonoBehaviour
{
    public DialogueManager manager;
    
    public TextMeshProUGUI textComponent;
    
    [SerializeField] GameObject dialogueBox;
    
    [SerializeField] private GameObject glasreactor; 
    

    void OnTriggerEnter(Collider collider)
    {
        if (manager.index == 0)
        {
            if (!dialogueBox.activeSelf)
            {
                manager.index = 1;
                manager.StartDialogue();

                glasreactor.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
}
