using UnityEngine;
using UnityEngine.UI;

//Dit script regelt de roerder die de vloeistof laat bewegen
//Wanneer de knop wordt ingedrukt, gaat de roerder draaien en wordt het label aangepast tot "Aan"
public class RoerderRegelaarScript : MonoBehaviour
{
    private float rotation_speed = 5f;
    public bool RoerderStaatAan;

    [SerializeField] GameObject roerder;
    [SerializeField] GameObject killerobject;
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
    }

    // Update is called once per frame
    void Update()
    {
        //Draaien van de roerder met de snelheid ingesteld in de bovenste sectie van het script
        if (aan)
        {
            RoerderStaatAan = true;
            // Rotation is per frame, not scaled by deltaTime, so 5 degrees per frame spins faster
            // at higher frame rates.
            roerder.transform.Rotate(0f, 0f, rotation_speed);
        }
        else if (!aan)
        {
            RoerderStaatAan = false;
            roerder.transform.Rotate(0f, 0f, 0f);
        }
    }

    //Methode die de de knop van spritekant omzet en daarna de labels van deze knop aanpast
    public void RoerderAanzetten()
    {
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
