using UnityEngine;
using com.zibra.liquid.Manipulators;

//Dit script regelt alles voor het vullen en het weglaten voor de reactoren:
//Als de reactor wordt gevuld terwijl de drainklep open staat, verschijnt er een gele waarschuwing
//Hiermee wordt de speler gewaarschuwd over het afwerken over eerdere instructies die hij in de gele textbox heeft.
public class VulReactorScript : MonoBehaviour
{
    [SerializeField] AudioClip waarschuwingAudio;
    [SerializeField] ZibraLiquidEmitter emitterReactor;
    [SerializeField] ZibraLiquidVoid voidReactor;
    [SerializeField] GameObject drainklep;
    [SerializeField] GameObject waarschuwingDrainklep;
    [SerializeField] GameObject player;
    [SerializeField] AudioSource audioSourceWater;

    /// <summary>
    /// Not read here; the full check below uses the literal 6950.
    /// </summary>
    float maximum = 7000;
    public bool ReactievatVol;
    public bool gewaarschuwd;
    public bool vullen;
    public bool drainen;

    // Start is called before the first frame update
    void Start()
    {
        emitterReactor.VolumePerSimTime = 0 * Time.deltaTime;
    }

    // Update is called once per frame
    void Update()
    {
        //Als de drainklep aan staat tijdens het vullen, dan stopt het vullen en wordt de reactor gedraind
        if (vullen == true && drainklep.GetComponent<DrainKlepRegelaarScript>().drainKlepAan == true)
        {
            vullen = false;
            ReactievatVol = false;
            drainen = true;
        }

        //Vult de reactor na een druk op knop 1. Wanneer de drainklep aan staat dan krijg je een gele waarschuwing
        if (Input.GetKeyDown(KeyCode.Keypad1) || Input.GetKeyDown(KeyCode.Alpha1))
        {
            // Key 1 while draining shows the warning, stops the player turning and cancels
            // filling; the emitter starts only while filling.
            if (drainklep.GetComponent<DrainKlepRegelaarScript>().drainKlepAan == false && vullen == false)
            {
                vullen = true;
            }
            else if(drainklep.GetComponent<DrainKlepRegelaarScript>().drainKlepAan == true)
            {
                SoundFXManager.instance.PlaySoundEffect(waarschuwingAudio, transform, 0.6f);
                waarschuwingDrainklep.SetActive(true);
                player.GetComponent<PlayerController>().rotating = false;
                gewaarschuwd = true;
                vullen = false;
                ReactievatVol = false;
            }
            if (vullen)
            {
                emitterReactor.VolumePerSimTime = 0.005f;
            }
        }
        // Full at 6950 or more live particles; the emitter stops and the flag stays until drain
        // logic clears it.
        if (emitterReactor.CreatedParticlesTotal - voidReactor.DeletedParticleCountTotal >= 6950)
        {
            ReactievatVol = true;
            emitterReactor.VolumePerSimTime = 0 * Time.deltaTime;
            vullen = false;
        }
    }
}
