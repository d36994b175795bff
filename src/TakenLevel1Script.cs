using UnityEngine;

//Dit script houdt de zes taken van level 1 bij aan de hand van de trackvlaggen van de installatie
//Een taak blijft afgevinkt zodra de stap een keer is gedaan
public class TakenLevel1Script : MonoBehaviour
{
    [SerializeField] GameObject vulreactor;
    [SerializeField] GameObject linkerklep;
    [SerializeField] GameObject rechterklep;
    [SerializeField] GameObject roerder;
    [SerializeField] GameObject rondpomp;
    [SerializeField] GameObject dosering;
    public bool aan1;
    public bool aan2;
    public bool aan3;
    public bool aan4;
    public bool aan5;
    public bool aan6;

    // Update is called once per frame
    void Update()
    {
        //Reactievat vullen, linkertank vullen en rechtertank vullen
        if (vulreactor.GetComponent<VulReactorScript>().ReactievatVol)
        {
            aan1 = true;
        }
        if (linkerklep.GetComponent<LinkerKlepRegelaarScript>().LinkerklepVol)
        {
            aan2 = true;
        }
        if (rechterklep.GetComponent<RechterKlepRegelaar>().RechterklepVol)
        {
            aan3 = true;
        }

        //Roerder aan, rondpompen en doseren
        if (roerder.GetComponent<RoerderRegelaarScript>().RoerderStaatAan)
        {
            aan4 = true;
        }
        if (rondpomp.GetComponent<RondpompScript>().RondpompStaatAan)
        {
            aan5 = true;
        }
        if (dosering.GetComponent<DoseringScript>().DoserenGelukt)
        {
            aan6 = true;
        }
    }
}
