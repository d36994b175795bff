using UnityEngine;
using UnityEngine.UI;
using com.zibra.liquid.Manipulators;
using UnityEngine.EventSystems;
using Cinemachine;

//Dit script regelt de drainklep:
//Wanneer de knop wordt ingedrukt, stoppen de Zibra Emitters en verwijderen de Zibra Voids de deeltjes. Ook het label verandert dan in "Aan"
//Zolang de drainklep aan staat, wordt de reactor als niet vol gemarkeerd en wordt deze gedraind


public class DrainKlepRegelaarScript : MonoBehaviour
{

    [SerializeField] GameObject VloeistofD1;
    [SerializeField] GameObject VloeistofD2;
    [SerializeField] GameObject vulreactor;
    [SerializeField] ZibraLiquidVoid voidC1;
    [SerializeField] ZibraLiquidVoid voidD1;
    [SerializeField] ZibraLiquidVoid voidD2;
    [SerializeField] ZibraLiquidEmitter emitterC1;
    [SerializeField] ZibraLiquidEmitter emitterD1;
    [SerializeField] ZibraLiquidEmitter emitterD2;
    [SerializeField] Button knop_open;
    [SerializeField] Image image_aan;
    [SerializeField] Image image_uit;
    [SerializeField] Sprite sprite_open;
    [SerializeField] Sprite sprite_ON_aan;
    [SerializeField] Sprite sprite_ON_uit;
    [SerializeField] Sprite sprite_OFF_aan;
    [SerializeField] Sprite sprite_OFF_uit;
    /// <summary>
    /// Starts true, so the reactor drains from the first frame until DrainKlepAanzetten turns it
    /// off.
    /// </summary>
    private bool aan = true;
    public bool drainKlepAan = false;

    // Start is called before the first frame update
    void Start()
    {
        // Only voidC1 is zeroed here; Update overwrites all three void percentages on the first
        // frame anyway.
        voidC1.DeletePercentage = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (aan)
        {
            // Rewritten every frame while open, so nothing else can mark the reactor full or stop
            // draining until the valve closes.
            vulreactor.GetComponent<VulReactorScript>().ReactievatVol = false;
            vulreactor.GetComponent<VulReactorScript>().drainen = true;
            drainKlepAan = true;

            // Zero times deltaTime is always zero, so these emitters simply stop.
            emitterC1.VolumePerSimTime = 0 * Time.deltaTime;
            emitterD1.VolumePerSimTime = 0 * Time.deltaTime;
            emitterD2.VolumePerSimTime = 0 * Time.deltaTime;
            voidC1.DeletePercentage = 0.3f;
            voidD1.DeletePercentage = 0.9f;
            voidD2.DeletePercentage = 0.3f;

            //Wanneer de vloeistof pijp leeg is dan stop deze met de vloeistof deleten zodat deze weer goed kan vloeien
            if (emitterD1.CreatedParticlesTotal - voidD1.DeletedParticleCountTotal < 10000)
            {
                voidD1.DeletePercentage = 0;
                VloeistofD1.SetActive(false);
            }
            // Thresholds differ per pipe: 10000 for D1, 100 for D2, 5 for the reactor.
            if (emitterD2.CreatedParticlesTotal - voidD2.DeletedParticleCountTotal < 100)
            {
                voidD2.DeletePercentage = 0;
                VloeistofD2.SetActive(false);
            }
            // Fewer than 5 live reactor particles ends draining, but drainKlepAan stays true while
            // the valve is open.
            if (emitterC1.CreatedParticlesTotal - voidC1.DeletedParticleCountTotal < 5)
            {
                vulreactor.GetComponent<VulReactorScript>().drainen = false;
            }
        }
        else
        {
            // Closing the valve stops draining at once and zeroes all three voids, so remaining
            // liquid stays put.
            vulreactor.GetComponent<VulReactorScript>().drainen = false;
            drainKlepAan = false;
            voidC1.DeletePercentage = 0f;
            voidD1.DeletePercentage = 0f;
            voidD2.DeletePercentage = 0f;
        }
    }

    //Methode die de drainklep aan en uit zet na een klik op de knop en de labels van deze klepen aanpast
    public void DrainKlepAanzetten()
    {
        // The button's current sprite is the on/off state, so whatever swaps that sprite must do
        // so before this handler reads it.
        if (knop_open.GetComponent<Image>().sprite == sprite_open)
        {
            image_aan.sprite = sprite_ON_aan;
            image_aan.overrideSprite = sprite_ON_aan;
            image_uit.sprite = sprite_OFF_uit;
            image_uit.overrideSprite = sprite_OFF_uit;

            aan = true;
        }

        else
        {
            image_aan.sprite = sprite_ON_uit;
            image_aan.overrideSprite = sprite_ON_uit;
            image_uit.sprite = sprite_OFF_aan;
            image_uit.overrideSprite = sprite_OFF_aan;

            aan = false;
        }
    }
}
