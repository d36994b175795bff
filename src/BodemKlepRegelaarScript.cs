/*
 * Simulates a bottom valve that lets liquid flow from a reactor into two downstream vessels.
 * BodemKlepAanzetten is the button handler: it reads the sprite on knop_open, swaps the ON/OFF
 * indicator sprites and sets the private aan flag. Each frame, Update keeps the flow running only
 * while aan is set, the round pump reports it is on and the drain valve reports it is closed.
 * Otherwise it drains the D1 and D2 vessels and hides their liquid objects once few particles
 * remain.
 */
using UnityEngine;
using UnityEngine.UI;
using com.zibra.liquid.Manipulators;
using Image = UnityEngine.UI.Image;

public class BodemKlepRegelaarScript : MonoBehaviour
{
    [SerializeField]
    private GameObject VloeistofD1;
    [SerializeField]
    private GameObject VloeistofD2;
    [SerializeField]
    private GameObject rondPomp;
    [SerializeField]
    private GameObject drainKlep;
    [SerializeField]
    private ZibraLiquidEmitter emitterReactor;
    [SerializeField]
    private ZibraLiquidEmitter emitterD1;
    [SerializeField]
    private ZibraLiquidEmitter emitterD2;
    [SerializeField]
    private ZibraLiquidVoid voidReactor;
    [SerializeField]
    public ZibraLiquidVoid voidD1;
    [SerializeField]
    private ZibraLiquidVoid voidD2;
    [SerializeField]
    private Button knop_open;
    [SerializeField]
    private Image image_aan;
    [SerializeField]
    private Image image_uit;
    [SerializeField]
    private Sprite sprite_open;
    [SerializeField]
    private Sprite sprite_ON_aan;
    [SerializeField]
    private Sprite sprite_ON_uit;
    [SerializeField]
    private Sprite sprite_OFF_aan;
    [SerializeField]
    private Sprite sprite_OFF_uit;

    /// <summary>
    /// Public status flag. Update clears it whenever knop_open no longer shows sprite_open, and
    /// sets it while the flow conditions hold.
    /// </summary>
    public bool BodemKlepStaatAan;
    private bool aan;
    void Start()
    {
        emitterD1.VolumePerSimTime = 0f;
        emitterD2.VolumePerSimTime = 0f;
        voidReactor.DeletePercentage = 0f;
        voidD1.DeletePercentage = 0f;
        voidD2.DeletePercentage = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        // The button's current sprite is the open/closed state, so a sprite change cancels the
        // valve even when BodemKlepAanzetten is not called.
        if (knop_open.GetComponent<Image>().sprite != sprite_open)
        {
            aan = false;
            BodemKlepStaatAan = false;
        }
        if (aan && rondPomp.GetComponent<RondpompScript>().RondpompStaatAan && !drainKlep.GetComponent<DrainKlepRegelaarScript>().drainKlepAan)
        {
            BodemKlepStaatAan = true;
            emitterReactor.VolumePerSimTime = 0.007f;
            voidReactor.DeletePercentage = 0.02f;
            // The downstream vessels start only after the reactor emitter has produced more than
            // 300 particles, so liquid reaches them with a delay.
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
            //verschillende condities waarin vloeistof blijft doorstromen
            voidD1.DeletePercentage = 0.8f;
            // Remaining D1 liquid is created minus deleted. For example, 2000 created and 1300
            // deleted leaves 700, which is below 800, so deletion goes to full and the object is
            // hidden. With no particles yet the difference is 0, so D1 and D2 are hidden again on
            // the next frame unless the flow conditions hold.
            if (emitterD1.CreatedParticlesTotal - voidD1.DeletedParticleCountTotal < 800)
            {
                voidD1.DeletePercentage = 1f;
                VloeistofD1.SetActive(false);
            }
            if (emitterD2.CreatedParticlesTotal - voidD2.DeletedParticleCountTotal < 500)
            {
                voidD2.DeletePercentage = 1f;
                VloeistofD2.SetActive(false);
            }
        }
    }
    public void BodemKlepAanzetten()
    {
        if (knop_open.GetComponent<Image>().sprite == sprite_open)
        {
            image_aan.sprite = sprite_ON_aan;
            image_aan.overrideSprite = sprite_ON_aan;
            image_uit.sprite = sprite_OFF_uit;
            image_uit.overrideSprite = sprite_OFF_uit;
            VloeistofD1.SetActive(true);
            VloeistofD2.SetActive(true);
            BodemKlepStaatAan = true;
            aan = true;
        }
        else
        { 
            image_aan.sprite = sprite_ON_uit;
            image_aan.overrideSprite = sprite_ON_uit;
            image_uit.sprite = sprite_OFF_aan;
            image_uit.overrideSprite = sprite_OFF_aan;
            aan = false;
            emitterReactor.VolumePerSimTime = 0f;
            emitterD1.VolumePerSimTime = 0f;
            emitterD2.VolumePerSimTime = 0f;
            voidReactor.DeletePercentage = 0f;
            BodemKlepStaatAan = false;
        }
    }
}
