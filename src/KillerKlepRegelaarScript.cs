using UnityEngine;
using UnityEngine.UI;
using com.zibra.liquid.Manipulators;
using com.zibra.liquid.DataStructures;

//Dit script regelt de killerklep:
//Wanneer de knop wordt ingedrukt, gaat de Zibra Void deeltjes verwijderen en gaat de vloeistof stromen. Ook het label verandert dan in "Aan"
//Zodra genoeg vloeistof is gegoten, stoppen de emitters en verandert de kleur van de vloeistof lineair
public class KillerKlepRegelaarScript : MonoBehaviour
{
    /// <summary>
    /// Set once more than 900 particles have come from the right emitter; nothing in this script
    /// sets it back to false.
    /// </summary>
    public bool Killer;

    [SerializeField] GameObject VloeistofB;
    [SerializeField] GameObject VloeistofC3;
    [SerializeField] ZibraLiquidVoid voidRechts;
    [SerializeField] ZibraLiquidVoid voidReactievat;
    [SerializeField] ZibraLiquidVoid voidD1;
    [SerializeField] ZibraLiquidVoid voidD2;
    
    [SerializeField] ZibraLiquidEmitter emitterRechts;
    [SerializeField] ZibraLiquidEmitter emitterReactievat1;
    [SerializeField] ZibraLiquidEmitter emitterReactievat2;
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
    [SerializeField] GameObject roerder;
    [SerializeField] ZibraLiquidMaterialParameters material;
    [SerializeField] ZibraLiquidSolverParameters parameters;
    [SerializeField] Color[] colors;
    [SerializeField] float time;

    private int currentColorIndex;
    private int targetColorIndex = 1;
    private float targetPoint = 0;
    private bool transition;

    // Start is called before the first frame update
    void Start()
    {
        voidRechts.DeletePercentage = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //Wanneer de vloeistof pijp leeg is dan stop deze met de vloeistof deleten zodat deze weer goed kan vloeien
        if (voidRechts.DeletedParticleCountTotal > 30)
        {
            emitterRechts.VolumePerSimTime = 0.005f;
            voidReactievat.DeletePercentage = 0.7f;
            emitterReactievat1.VolumePerSimTime = 0 * Time.deltaTime;
            emitterReactievat2.VolumePerSimTime = 0 * Time.deltaTime;
        }

        //Een transitie met kleurverandering voordat er benzeen en aceton begint met gieten
        if (emitterRechts.CreatedParticlesTotal > 700 && transition == false)
        {
            Transition();
        }

        //Zodra er benzeen wordt gegoten gaan de emitters stoppen met het maken van vloeistof deeltjes en gaan de nodige componenten veranderen
        if (emitterRechts.CreatedParticlesTotal > 900)
        {
            Killer = true;
            emitterRechts.VolumePerSimTime = 0 * Time.deltaTime;
            emitterD1.VolumePerSimTime = 0 * Time.deltaTime;
            emitterD2.VolumePerSimTime = 0 * Time.deltaTime;
            voidD1.DeletePercentage = 0.8f;
            voidD2.DeletePercentage = 0.8f;
            // Rotating by zero degrees leaves the stirrer unchanged.
            roerder.transform.Rotate(0f, 0f, 0f);
            // Writes to the shared solver parameters asset, so the 0.1 velocity cap affects all
            // liquid that uses it.
            parameters.MaximumVelocity = 0.1f;
            VloeistofB.SetActive(false);
        }
    }

    //Transitie regelt de kleurverandering van de vloeistof en stopt zodra het doel is bereikt
    void Transition()
    {
        // Progress grows by deltaTime/time per frame; with time = 2 and 60 fps one colour step
        // takes about 120 frames. A time of zero yields infinity and jumps straight to the end
        // colour.
        targetPoint += Time.deltaTime / time;
        material.Color = Color.Lerp(colors[currentColorIndex], colors[targetColorIndex], targetPoint);

        // After each reached colour it moves to the next pair; with 3 colours it fades 0→1 then
        // 1→2 and stops when targetColorIndex reaches 3. colors needs at least two entries.
        if(targetPoint >= 1)
        {
            targetPoint = 0;
            currentColorIndex = targetColorIndex;
            targetColorIndex++;
            if(targetColorIndex == colors.Length)
            {
                transition = true;
            }
        }
    }

    //Methode die de killerklep aan en uit zet na een klik op de knop en de labels van deze klepen aanpast
    public void Killen()
    {
        if (knop_open.GetComponent<Image>().sprite == sprite_open)
        {
            image_aan.sprite = sprite_ON_aan;
            image_aan.overrideSprite = sprite_ON_aan;
            image_uit.sprite = sprite_OFF_uit;
            image_uit.overrideSprite = sprite_OFF_uit;

            VloeistofC3.SetActive(true);
            // Opening the killer valve starts deleting at the right void, which is what triggers
            // the flow checks in Update.
            voidRechts.DeletePercentage = 0.9f;
        }

        else
        {
            image_aan.sprite = sprite_ON_uit;
            image_aan.overrideSprite = sprite_ON_uit;
            image_uit.sprite = sprite_OFF_aan;
            image_uit.overrideSprite = sprite_OFF_aan;

            VloeistofC3.SetActive(false);
            voidRechts.DeletePercentage = 0;
        }
    }
}
