using UnityEngine;
using UnityEngine.UI;
using com.zibra.liquid.Manipulators;


//Dit script regelt de rondpomp:
//Wanneer de knop wordt ingedrukt, maken de Zibra Emitters zoveel het bijbehorende aantal deeltjes per seconden en laten ze deze vallen. Ook het label verandert dan in "Aan"
//Het script voert ook de rondpomp functie uit door vloeistof te emitten
//Wanneer de reactor leeg is dat zal deze stoppen met deze functie
//Zodra de drainklep aan staat, gaat de rondpomp uit en wordt de reactor gedraind
public class RondpompScript : MonoBehaviour
{
    public bool RondpompStaatAan;

    [SerializeField] GameObject VloeistofD1;
    [SerializeField] GameObject VloeistofD2;
    [SerializeField] GameObject bodemKlep;
    [SerializeField] GameObject drainKlep;
    [SerializeField] GameObject vulreactor;
    [SerializeField] ZibraLiquidEmitter emitterReactor;
    [SerializeField] ZibraLiquidEmitter emitterD1;
    [SerializeField] ZibraLiquidEmitter emitterD2;
    [SerializeField] ZibraLiquidVoid voidReactor;
    [SerializeField] public ZibraLiquidVoid voidD1;
    [SerializeField] ZibraLiquidVoid voidD2;
    [SerializeField] Button knop_open;
    [SerializeField] Image image_aan;
    [SerializeField] Image image_uit;
    [SerializeField] Sprite sprite_open;
    [SerializeField] Sprite sprite_ON_aan;
    [SerializeField] Sprite sprite_ON_uit;
    [SerializeField] Sprite sprite_OFF_aan;
    [SerializeField] Sprite sprite_OFF_uit;
    private bool aan;

    // Start is called before the first frame update
    void Start()
    {
        emitterD1.VolumePerSimTime = 0 * Time.deltaTime;
        emitterD2.VolumePerSimTime = 0 * Time.deltaTime;
        voidReactor.DeletePercentage = 0;
        voidD1.DeletePercentage = 0;
        voidD2.DeletePercentage = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //De reactor wordt rondgepompt wanneer de rondpomp en bodemklep aan staan en de reactor vol is. Vervolgens worden de leidingen gevuld
        if (knop_open.GetComponent<Image>().sprite != sprite_open)
        {
            aan = false;
        }
        // Circulation needs all four: pump on, bottom valve open, drain closed and reactor marked
        // full. If any drops, the else branch empties the pipes.
        if (aan == true && bodemKlep.GetComponent<BodemKlepRegelaarScript>().BodemKlepStaatAan == true && drainKlep.GetComponent<DrainKlepRegelaarScript>().drainKlepAan == false && vulreactor.GetComponent<VulReactorScript>().ReactievatVol == true)
        {
            RondpompStaatAan = true;
            emitterReactor.VolumePerSimTime = 0.007f;
            voidReactor.DeletePercentage = 0.02f;

            // Pipes D1 and D2 start filling only after the reactor emitter has made more than 300
            // particles in total, a count that never resets.
            if (emitterReactor.CreatedParticlesTotal > 300)
            {
                emitterD1.VolumePerSimTime = 0.1f;
                voidD1.DeletePercentage = 0.5f;
                emitterD2.VolumePerSimTime = 0.01f;
                voidD2.DeletePercentage = 0.8f;
            }
        }
        else
        {
            RondpompStaatAan = false;
            // Set to 0.8 each frame, then raised to 1 below the 800-particle mark; D2 keeps its
            // last rate until it drops below 500.
            voidD1.DeletePercentage = 0.8f;
            if (emitterD1.CreatedParticlesTotal - voidD1.DeletedParticleCountTotal < 800)
            {
                voidD1.DeletePercentage = 1;
                VloeistofD1.SetActive(false);
            }
            if (emitterD2.CreatedParticlesTotal - voidD2.DeletedParticleCountTotal < 500)
            {
                voidD2.DeletePercentage = 1;
                VloeistofD2.SetActive(false);
            }
            // Draining ends below 5 live reactor particles, matching the drain valve's threshold.
            if(emitterReactor.CreatedParticlesTotal - voidReactor.DeletedParticleCountTotal < 5)
            {
                vulreactor.GetComponent<VulReactorScript>().drainen = false;
            }
        }
        // Opening the drain switches the pump off and marks the reactor not full and draining; the
        // label is not changed here.
        if(aan == true && drainKlep.GetComponent<DrainKlepRegelaarScript>().drainKlepAan == true)
        {
            aan = false;
            vulreactor.GetComponent<VulReactorScript>().ReactievatVol = false;
            vulreactor.GetComponent<VulReactorScript>().drainen = true;
        }
    }

    //Methode die de rondpomp aan en uit zet na een klik op de knop en de labels van deze klepen aanpast
    public void RondpompAanzetten()
    {
        if (knop_open.GetComponent<Image>().sprite == sprite_open)
        {
            image_aan.sprite = sprite_ON_aan;
            image_aan.overrideSprite = sprite_ON_aan;
            image_uit.sprite = sprite_OFF_uit;
            image_uit.overrideSprite = sprite_OFF_uit;

            VloeistofD1.SetActive(true);
            VloeistofD2.SetActive(true);

            aan = true;
            RondpompStaatAan = true;
        }

        else
        {
            image_aan.sprite = sprite_ON_uit;
            image_aan.overrideSprite = sprite_ON_uit;
            image_uit.sprite = sprite_OFF_aan;
            image_uit.overrideSprite = sprite_OFF_aan;

            aan = false;
            emitterReactor.VolumePerSimTime = 0 * Time.deltaTime;
            emitterD1.VolumePerSimTime = 0 * Time.deltaTime;
            emitterD2.VolumePerSimTime = 0 * Time.deltaTime;
            voidReactor.DeletePercentage = 0;
            RondpompStaatAan = false;
        }
    }
}
