using UnityEngine;

/// <summary>
/// Empty component: Start and Update have no body, so attaching it changes nothing at runtime.
/// </summary>
public class AlgoritmeRegelKlep1Script : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
