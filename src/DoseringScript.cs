/*
 * Simulates dosing liquid into a reaction vessel and recolours the liquid during the run. Doseren
 * starts the flow when the entered rate is positive, by showing VloeistofA and letting voidLinks
 * delete particles. Once that void has deleted more than 30 particles, Update starts the emitters.
 * Past 2000 emitted particles the liquid colours blend through the colors array, and past 2500 the
 * flow stops and DoserenGelukt is set. BevestigingKlik clamps the typed rate and copies it to the
 * two display fields.
 */
using UnityEngine;
using UnityEngine.UI;
using com.zibra.liquid.Manipulators;
using com.zibra.liquid.DataStructures;

public class DoseringScript : MonoBehaviour
{
    [SerializeField]
    private GameObject VloeistofA;
    [SerializeField]
    private ZibraLiquidEmitter emitterLinks;
    [SerializeField]
    private ZibraLiquidVoid voidLinks;
    [SerializeField]
    private ZibraLiquidEmitter emitterReactievat;
    [SerializeField]
    private ZibraLiquidVoid voidReactievat;
    [SerializeField]
    private Button knop_hand;
    [SerializeField]
    private InputField inputKlep1;
    [SerializeField]
    private InputField spTekst;
    [SerializeField]
    private InputField outTekst;
    [SerializeField]
    private Sprite image_hand;
    [SerializeField]
    private ZibraLiquidMaterialParameters materialA;
    [SerializeField]
    private ZibraLiquidMaterialParameters materialB;
    [SerializeField]
    private ZibraLiquidMaterialParameters materialC;
    [SerializeField]
    private Color[] colors;
    [SerializeField]
    private float time;

    /// <summary>
    /// Blend state for Transition: the pair of colors entries being blended, the 0..1 progress
    /// between them, and a flag set once the last entry is reached, which stops further calls.
    /// </summary>
    private int currentColorIndex = 0;
    private int targetColorIndex = 1;
    private float targetPoint = 0.0f;
    private bool transition = false;

    public bool DoserenGelukt;
    public bool doseren;

    private float debiet;
    void Start()
    {
        emitterLinks.VolumePerSimTime = 0f;
        voidLinks.DeletePercentage = 0f;
        emitterReactievat.VolumePerSimTime = 0f;
        voidReactievat.DeletePercentage = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        // This block runs every frame before the 2500 check, so after completion the stop block
        // below sets the emitter rates back to 0 within the same frame.
        if(voidLinks.DeletedParticleCountTotal > 30)
        { 
            emitterLinks.VolumePerSimTime = 0.005f;
            voidReactievat.DeletePercentage = 0.7f;
            emitterReactievat.VolumePerSimTime = 0.8f;
        }
        if(emitterLinks.CreatedParticlesTotal > 2000 && !transition)
        {
            Transition();
        }
        if (emitterLinks.CreatedParticlesTotal > 2500) //vloeistof is voldoende door liquid-void gestroomt, HO gedaan
        { 
            VloeistofA.SetActive(false);
            DoserenGelukt = true;
            emitterLinks.VolumePerSimTime = 0f;
            emitterReactievat.VolumePerSimTime= 0f;
            doseren = false;
            return;
        }
        DoserenGelukt = false;
    }
    private void Transition() //interpoleert tussen reeks van kleuren (array) om kleur te wijzigen naar medische noodkleur
    {
        // Each pair of colors takes time seconds. For example, with three colors and time 2,
        // colors[1] is reached after 2 s and colors[2] after 4 s; targetColorIndex then becomes 3
        // and transition is set. colors needs at least two entries.
        targetPoint += Time.deltaTime/time;
        materialA.Color = Color.Lerp(colors[currentColorIndex], colors[targetColorIndex], targetPoint);
        materialB.Color = Color.Lerp(colors[currentColorIndex], colors[targetColorIndex], targetPoint);
        materialC.Color = Color.Lerp(colors[currentColorIndex], colors[targetColorIndex], targetPoint);
        if(targetPoint >= 1f)
        {
            targetPoint = 0f;
            currentColorIndex = targetColorIndex;
            targetColorIndex++;
            if(targetColorIndex == colors.Length)
            {
                transition = true;
            }
        }
    }
    public void Doseren() //doseren geeft uitstromingsdebiet
    {
        if (float.Parse(inputKlep1.text) > 0)
        {
            doseren = true;
            debiet = float.Parse(inputKlep1.text);
            VloeistofA.SetActive(true);
            voidLinks.DeletePercentage = 0.8f;
        }
    }
    public void BevestigingKlik()
    {
        //iets zou verkeerd kunnen gaan bij toekenning, daarom wordt enkelen punten vervangs door kolom
        string verandering = "";
        // Dots become commas, and the value is read with a comma-decimal culture whatever the
        // machine's culture is.
        foreach (char letter in inputKlep1.text.ToCharArray())
        {
            if (letter == '.')
            {
                verandering += ",";
            }
            else
            {
                verandering += letter.ToString();
            }
        }
        // Values over 14.6 are rewritten to "14.6" and negatives to "0". Anything in range keeps
        // its typed text, so "7.5" stays "7.5" even though "7,5" was parsed.
        if (float.Parse(verandering, System.Globalization.CultureInfo.GetCultureInfo("nl-NL")) > 14.6f)
            inputKlep1.text = "14.6";
        else if (float.Parse(verandering, System.Globalization.CultureInfo.GetCultureInfo("nl-NL")) < 0)
            inputKlep1.text = "0";

        spTekst.text = inputKlep1.text;
        outTekst.text= inputKlep1.text;
    }
}
