using UnityEngine;
using UnityEngine.UI;
using com.zibra.liquid.Manipulators;

//Dit script regelt de koeler:
//Wanneer de knop wordt ingedrukt, maken de Zibra Emitters een vast aantal deeltjes per seconden en laten ze deze vallen
//De waarden van de koeler kunnen ingevuld worden met het keyboard en worden daarna in de labels getoond

public class KoelerRegelaarScript : MonoBehaviour
{
    public bool KoelerStaatAan;

    [SerializeField] GameObject VloeistofE1;
    [SerializeField] GameObject VloeistofE2;
    [SerializeField] ZibraLiquidEmitter koelerIn;
    [SerializeField] ZibraLiquidEmitter koelerUit;
    [SerializeField] Button knop_hand;
    [SerializeField] InputField inputKoeler;
    [SerializeField] InputField spTekst;
    [SerializeField] InputField outTekst;
    [SerializeField] Sprite image_hand;
    private bool aan = false;

    // Start is called before the first frame update
    void Start()
    {
        koelerIn.VolumePerSimTime = 0 * Time.deltaTime;
        koelerUit.VolumePerSimTime = 0 * Time.deltaTime;
    }

    // Update is called once per frame
    void Update()
    {
        //Deze functie regelt de hoeveelheid deeltjes die geemit moet worden
        //De koelerwaardes worden hierna gecommuniceerd met de reactor scripts
        //Als de knop uitstaat, stoppen de emitters met het geneereren van de deeltjes
        if(aan)
        {
            // These are fixed volumes per sim time, not scaled by the entered value; any positive
            // input gives the same flow.
            KoelerStaatAan = true;
            koelerIn.VolumePerSimTime = 0.04f;
            koelerUit.VolumePerSimTime = 0.05f;
        }
        else
        {
            KoelerStaatAan = false;
            koelerIn.VolumePerSimTime = 0 * Time.deltaTime;
            koelerUit.VolumePerSimTime = 0 * Time.deltaTime;
            // Deactivated every frame while off, so only KoelerAan can show this liquid again.
            VloeistofE1.SetActive(false);
            VloeistofE2.SetActive(false);
        }
    }

    //Methode die de koeler aanzet als in de linker warmtewisselaar meer dan 0 l/s zit
    public void KoelerAan()
    {
        // float.Parse uses the current culture and throws on empty or non-numeric text, so an
        // empty field raises an exception here.
        if (float.Parse(inputKoeler.text) > 0)
        {
            VloeistofE1.SetActive(true);
            VloeistofE2.SetActive(true);
            aan = true;
        }
        else { aan = false;}
    }


    //Methode die de label met "." om kan zetten naar input met "," aangezien dit het enige is wat wordt geaccepteerd als cast naar floats (gehad met meerdere scripts en dit is de enige die werkt)
    //Vervolgens stelt deze de maxima en minima in waarbinnen de inputs mogen zitten
    public void BevestigingKlik()
    {
        // Dots become commas before parsing, and the value is read with a comma-decimal culture
        // whatever the machine's culture is.
        string verandering = "";
        foreach (char c in inputKoeler.text.ToCharArray())
        {
            if (c == '.')
            {
                verandering += ",";
            }

            else
            {
                verandering += c;
            }
        }

        // Input is clamped to 0..10; the field is only rewritten when out of range, so in-range
        // text keeps its original dot or comma.
        if (float.Parse(verandering, System.Globalization.CultureInfo.GetCultureInfo("nl-NL")) > 10)
        {
            inputKoeler.text = "10";
        }

        else if (float.Parse(verandering, System.Globalization.CultureInfo.GetCultureInfo("nl-NL")) < 0)
        {
            inputKoeler.text = "0";
        }

        // Both labels copy the field text after clamping, not the converted string.
        spTekst.text = inputKoeler.text;
        outTekst.text = inputKoeler.text;
    }
}
