using UnityEngine;
using com.zibra.liquid.Manipulators;

//Dit script is een regelaar voor de linkerklep om vloeistof te laten vallen op bestemde locatie
//Zorgt dat de reactor wordt gevuld
//Wordt gebruikt voor trackdoeleinden om een checkpoint mee te kunnen gebruiken
public class LinkerKlepRegelaarScript : MonoBehaviour
{
    [SerializeField] ZibraLiquidEmitter emitter;
    [SerializeField] ZibraLiquidVoid voids;
    public bool LinkerklepVol;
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
        //Regelt het vullen van de reactor
        if (Input.GetKeyDown(KeyCode.Keypad2) || Input.GetKeyDown(KeyCode.Alpha2))
        {
            // Pressing 2 again while filling just restarts the emitter; it does not toggle.
            if (vullen == false)
            {
                vullen = true;
            }
            voids.DeletePercentage = 0;
            emitter.VolumePerSimTime = 0.01f;
        }

        //Checkt of de reactor gevuld is of niet
        if (emitter.CreatedParticlesTotal - voids.DeletedParticleCountTotal > 3500)
        {
            vullen = false;
            LinkerklepVol = true;
            emitter.VolumePerSimTime = 0 * Time.deltaTime;
        }
    }
}
