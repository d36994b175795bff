using UnityEngine;
using com.zibra.liquid.Manipulators;

//Dit script is een regelaar voor de rechterklep om vloeistof te laten vallen op bestemde locatie
//Wordt gebruikt voor trackdoeleinden om een checkpoint mee te kunnen gebruiken
public class RechterKlepRegelaar : MonoBehaviour
{
    [SerializeField] ZibraLiquidEmitter emitter;
    [SerializeField] ZibraLiquidVoid voids;
    public bool RechterklepVol;
    public bool vullen;

    // Start is called before the first frame update
    void Start()
    {
        voids.DeletePercentage = 0;
        emitter.VolumePerSimTime = 0 * Time.deltaTime;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Keypad3) || Input.GetKeyDown(KeyCode.Alpha3))
        {
            if(vullen == false)
            {
                vullen = true;
            }
            voids.DeletePercentage = 0;
            emitter.VolumePerSimTime = 0.01f;
        }
        // Same pattern as the left valve but full at only 500 live particles; RechterklepVol stays
        // true once set.
        if (emitter.CreatedParticlesTotal - voids.DeletedParticleCountTotal > 500)
        {
            vullen = false;
            RechterklepVol = true;
            emitter.VolumePerSimTime = 0 * Time.deltaTime;
        }
    }
}
