/*
 * Each frame reads dangerNumber from the VuurScript on vuur and starts or stops three sounds from
 * it: the fire sound above 1, alarm 1 above 3 and below 7, and alarm 2 above 6.
 */
using UnityEngine;

public class AudioScriptVuur : MonoBehaviour
{
    [SerializeField] 
    private AudioSource audioSource1Alarm1;
    [SerializeField] 
    private AudioSource audioSource2Alarm2;
    [SerializeField] 
    private AudioSource audioSource3Vuur;
    [SerializeField] 
    private GameObject vuur;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //Vuur geluid
        if (vuur.GetComponent<VuurScript>().dangerNumber > 1)
        {
            // Play restarts a clip that is already running, so each start is guarded by isPlaying
            // to keep the sound from restarting every frame.
            if (!audioSource3Vuur.isPlaying)
            {
                audioSource3Vuur.Play();
            }
        }

        else
        {
            audioSource3Vuur.Stop();
        }
        
        //Alarm 1
        if (vuur.GetComponent<VuurScript>().dangerNumber > 3 && vuur.GetComponent<VuurScript>().dangerNumber < 7)
        {
            // With dangerNumber 5, the fire sound and alarm 1 play and alarm 2 is stopped; at 7
            // alarm 1 stops and alarm 2 starts.
            if (!audioSource1Alarm1.isPlaying)
            {
                audioSource1Alarm1.Play();
            }
        }
        else if (vuur.GetComponent<VuurScript>().dangerNumber < 4 || vuur.GetComponent<VuurScript>().dangerNumber > 6)
        {
            audioSource1Alarm1.Stop();
        }
        
        //Alarm 2
        if (vuur.GetComponent<VuurScript>().dangerNumber > 6)
        {
            if (!audioSource2Alarm2.isPlaying)
            {
                audioSource2Alarm2.Play();
                
            }
        }
        else if (vuur.GetComponent<VuurScript>().dangerNumber < 8)
        {
            audioSource2Alarm2.Stop();
        }
    }
}
