/*
 * Swaps the priorities of two Cinemachine virtual cameras each time the input action is performed,
 * so the one with the higher priority becomes live; eyeCamera records whether vcam1 is current.
 */
using UnityEngine.InputSystem;
using UnityEngine;
using Cinemachine;

public class SwitchCamera : MonoBehaviour
{
    [SerializeField] private InputAction action;
    [SerializeField] public CinemachineVirtualCamera vcam1;
    [SerializeField] private CinemachineVirtualCamera vcam2;
    [SerializeField] private GameObject player;

    private bool eyeCamera = true;
    private void Awake()
    {
    }

    private void OnEnable()
    {
        action.Enable();
    }

    private void OnDisable()
    {
        action.Disable();
    }
    // Start is called before the first frame update
    void Start()
    {
        // The callback ignores the input context, and each perform flips the cameras once.
        action.performed += _ =>
        {
            SwitchPriority();
        };
       
    }

    private void SwitchPriority()
    {
        if (eyeCamera)
        {
            // Leaving vcam1 also stops the player's rotating; switching back does not turn it on
            // again.
            player.GetComponent<PlayerController>().rotating = false;
            vcam1.Priority = 0;
            vcam2.Priority = 1;
        }
        else
        {
            vcam1.Priority = 1;
            vcam2.Priority = 0;
        }
        eyeCamera =  !eyeCamera;
    }
        
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
