/*
 * Each frame polls flags from components on the reactor vessel, the klep objects, the rondpomp and
 * the dosing object, and starts or stops one AudioSource per sound to match. A sound is started
 * only when it is not already playing, so it runs on instead of restarting, and it is stopped as
 * soon as its condition fails. The pour sound is shared by the left and right klep, so its stop
 * rule needs both of them.
 */
using UnityEngine;

public class AudioScriptWater : MonoBehaviour

{
    [SerializeField] 
    private AudioSource audioSourceWaterVullen;
    [SerializeField] 
    private AudioSource audioSourceWaterPour;
    [SerializeField] 
    private AudioSource audioSourceWaterPomp;
    [SerializeField] 
    private AudioSource audioSourceWaterDoseren;
    [SerializeField] 
    private AudioSource audioSourceWaterDrain;
    
    [SerializeField] 
    private GameObject reactorvat;
    
    [SerializeField] 
    private GameObject linkerklep;
    [SerializeField] 
    private GameObject rechterklep;
    [SerializeField] 
    private GameObject rondpomp;
    [SerializeField] 
    private GameObject bodemklep;
    [SerializeField] 
    private GameObject drainklep;
    [SerializeField] 
    private GameObject doseer;
    
    // Update is called once per frame
    void Update()
    {
        
        //Reactievat vullen
        if (reactorvat.GetComponent<VulReactorScript>().vullen && !drainklep.GetComponent<DrainKlepRegelaarScript>().drainKlepAan)
        {
            if (!audioSourceWaterVullen.isPlaying)
            {
                audioSourceWaterVullen.Play();
            }
        }

        else if (reactorvat.GetComponent<VulReactorScript>().vullen == false || drainklep.GetComponent<DrainKlepRegelaarScript>().drainKlepAan)
        {
            // The filling sound stops whenever vullen is off or drainKlepAan is set, so a set
            // drain flag always silences it.
            audioSourceWaterVullen.Stop();
        }
        
        
        //Reactievat drainen
        if (reactorvat.GetComponent<VulReactorScript>().drainen)
        {
            if (!audioSourceWaterDrain.isPlaying)
            {
                audioSourceWaterDrain.Play();
            }
        }

        else if (reactorvat.GetComponent<VulReactorScript>().drainen == false)
        {
            audioSourceWaterDrain.Stop();
        }
        
        //Tanks vullen
        if (linkerklep.GetComponent<LinkerKlepRegelaarScript>().vullen)
        {
            if (!audioSourceWaterPour.isPlaying)
            {
                audioSourceWaterPour.Play();
            }
        }
        
        // Either side filling starts the shared pour sound; when both fill, this second check
        // finds it already playing.
        if (rechterklep.GetComponent<RechterKlepRegelaar>().vullen)

        {
            if (!audioSourceWaterPour.isPlaying)
            {
                audioSourceWaterPour.Play();
                
            }
        }
        
        
        // The pour sound stops only when both sides are done, each side counting as done when full
        // or not filling; for example, left full but right still filling keeps it playing.
        if (linkerklep.GetComponent<LinkerKlepRegelaarScript>().LinkerklepVol || linkerklep.GetComponent<LinkerKlepRegelaarScript>().vullen == false)
        {
            if (rechterklep.GetComponent<RechterKlepRegelaar>().RechterklepVol || rechterklep.GetComponent<RechterKlepRegelaar>().vullen == false)
            {
                audioSourceWaterPour.Stop();
            }
        }
        
        

        //Rondpomp
        if (rondpomp.GetComponent<RondpompScript>().RondpompStaatAan && bodemklep.GetComponent<BodemKlepRegelaarScript>().BodemKlepStaatAan && !drainklep.GetComponent<DrainKlepRegelaarScript>().drainKlepAan && reactorvat.GetComponent<VulReactorScript>().ReactievatVol)
        {
            // The pump sound needs all four conditions: rondpomp on, BodemKlep on, drain klep off
            // and vessel full; the else branch is their exact negation, so any one failing stops
            // it.
            if (!audioSourceWaterPomp.isPlaying)
            {
                audioSourceWaterPomp.Play();
            }
        }

        else if (rondpomp.GetComponent<RondpompScript>().RondpompStaatAan == false || bodemklep.GetComponent<BodemKlepRegelaarScript>().BodemKlepStaatAan == false || drainklep.GetComponent<DrainKlepRegelaarScript>().drainKlepAan || reactorvat.GetComponent<VulReactorScript>().ReactievatVol == false)
        {
            audioSourceWaterPomp.Stop();
        }
        
        //Doseren
        if (doseer.GetComponent<DoseringScript>().doseren && reactorvat.GetComponent<VulReactorScript>().drainen == false)
        {
            // Dosing is silenced while the vessel drains, even if doseren is set.
            if (!audioSourceWaterDoseren.isPlaying)
            {
                audioSourceWaterDoseren.Play();
            }
        }
        
        else
        {
            audioSourceWaterDoseren.Stop();
        }
    }
}
