/*
 * Resets the bottom valve and circulation pump panels to their off look when the drain button
 * shows its open drain sprite. Sprites double as state here, so each label and button gets both
 * sprite and overrideSprite written. If the drain sprite differs, nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Cinemachine;

//Dit script regelt de knoppen die bij de drainklep horen om te aan en uit te zetten aan de hand van de sprites.
public class DrainklepKlik : MonoBehaviour
{
    [SerializeField] Button knop_open_drain;
    [SerializeField] Button knop_open_bodem;
    [SerializeField] Button knop_open_rondpomp;
    [SerializeField] Button knop_dicht_bodem;
    [SerializeField] Button knop_dicht_rondpomp;

    [SerializeField] Image image_aan_bodem;
    [SerializeField] Image image_uit_bodem;
    [SerializeField] Image image_aan_rondpomp;
    [SerializeField] Image image_uit_rondpomp;

    [SerializeField] Image image_open_bodem;
    [SerializeField] Image image_dicht_bodem;
    [SerializeField] Image image_open_rondpomp;
    [SerializeField] Image image_dicht_rondpomp;

    [SerializeField] Sprite sprite_open_drain;
    [SerializeField] Sprite sprite_open;
    [SerializeField] Sprite sprite_dicht;
    [SerializeField] Sprite sprite_ON_aan;
    [SerializeField] Sprite sprite_ON_uit;
    [SerializeField] Sprite sprite_OFF_aan;
    [SerializeField] Sprite sprite_OFF_uit;
    

    //Methode die de labels en knoppen van de rondpomp en de bodemklep op uit zet wanneer de drainklep open wordt gezet
    public void KlikDrianAan()
    {
        // Only the stored sprite is compared, not overrideSprite, so a shown override does not
        // affect the check.
        if (knop_open_drain.GetComponent<Image>().sprite == sprite_open_drain)
        {
            // Flips the label pair: the ON image gets its inactive sprite and the OFF image its
            // active one.
            image_aan_bodem.sprite = sprite_ON_uit;
            // overrideSprite is set too, because an Image draws its overrideSprite whenever one is
            // set.
            image_aan_bodem.overrideSprite = sprite_ON_uit;
            image_uit_bodem.sprite = sprite_OFF_aan;
            image_uit_bodem.overrideSprite = sprite_OFF_aan;

            // The button images are reset as well, since the click methods in these scripts choose
            // on or off by comparing a button's sprite with an open sprite.
            knop_dicht_bodem.GetComponent<Image>().sprite = sprite_dicht;
            knop_dicht_bodem.GetComponent<Image>().overrideSprite = sprite_dicht;
            knop_open_bodem.GetComponent<Image>().sprite = sprite_open;
            knop_open_bodem.GetComponent<Image>().overrideSprite = sprite_open;

            // Same reset for the circulation pump, in the same order as the bottom valve.
            image_aan_rondpomp.sprite = sprite_ON_uit;
            image_aan_rondpomp.overrideSprite = sprite_ON_uit;
            image_uit_rondpomp.sprite = sprite_OFF_aan;
            image_uit_rondpomp.overrideSprite = sprite_OFF_aan;

            knop_dicht_rondpomp.GetComponent<Image>().sprite = sprite_dicht;
            knop_dicht_rondpomp.GetComponent<Image>().overrideSprite = sprite_dicht;
            knop_open_rondpomp.GetComponent<Image>().sprite = sprite_open;
            knop_open_rondpomp.GetComponent<Image>().overrideSprite = sprite_open;
        }
    }
}
