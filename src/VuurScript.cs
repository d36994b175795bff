/*
 * Drives a simulated fire's danger level from 0 to 8 and maps each level onto the smoke-and-fire
 * emitter, void and SDF settings, plus sound. Update reads a dosing, a cooler and a kill-valve
 * object every frame. A successful dose with the cooler and valve off raises the level every
 * fireTime seconds, the cooler lowers it every backTime seconds while it is below 7, and the kill
 * valve drops it to 0. Each change calls Vuur, which applies the look for the new level, and
 * fireWorse tells Vuur whether the step went up, which picks the sound.
 */
using UnityEngine;
using com.zibra.smoke_and_fire;
using com.zibra.smoke_and_fire.Manipulators;
using com.zibra.common.SDFObjects;

public class VuurScript : MonoBehaviour
{
    /// <summary>
    /// Update clamps this to the range 0 to 8 whenever it changes it.
    /// </summary>
    public int dangerNumber;
    private bool fireWorse;
    public bool explosie;
    private bool fireOut;

    [SerializeField] private ZibraSmokeAndFireEmitter fireEmitter;
    [SerializeField] private ZibraSmokeAndFireVoid fireVoid;
    [SerializeField] private SDFObject sDFObjectEmitter;
    [SerializeField] private SDFObject sdfObjectVoid;
    [SerializeField] private GameObject doseren;
    [SerializeField] private GameObject koeler;
    [SerializeField] private GameObject rondpomp;
    [SerializeField] private GameObject bodemklep;
    [SerializeField] private GameObject drainklep;
    [SerializeField] private GameObject killer;
    
    [SerializeField] private AudioClip veelVuurAudio;
    [SerializeField] private AudioClip explosieAudio;
    [SerializeField] private AudioClip sizzleAudio;
    [SerializeField] private AudioClip beginVuurAudio;
    [SerializeField] private AudioClip woosh1Audio;
    [SerializeField] private AudioClip woosh2Audio;
    [SerializeField] private AudioSource audioSourceFire;

    /// <summary>
    /// fireTime is the number of seconds between escalation steps, and backTime is the gap after
    /// each cooling step. nextTime is the Time.time after which the next step may happen, so the
    /// first escalation comes no earlier than 10 seconds in.
    /// </summary>
    public float fireTime = 15f;
    public float nextTime = 10f;
    public float backTime = 5f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Order matters here: this escalation branch returns before the kill-valve and cooling
        // checks, and it only runs while both the valve and the cooler are off.
        if(doseren.GetComponent<DoseringScript>().DoserenGelukt && !koeler.GetComponent<KoelerRegelaarScript>().KoelerStaatAan && !killer.GetComponent<KillerKlepRegelaarScript>().Killer && Time.time > nextTime)
        {
            fireWorse = true;
            // A ninth step sets explosie and pins dangerNumber at 8; Vuur then draws the stage
            // after the explosion.
            dangerNumber++;
            if (dangerNumber > 8)
            {
                explosie = true;
                dangerNumber = 8;
            }
            else 
            {
                Debug.Log("Gevaar erbij: " + dangerNumber);
            }      
            Vuur();
            // For example, a step at Time.time 12 sets nextTime to 27, so the next escalation
            // waits 15 seconds.
            nextTime = Time.time + fireTime;
            return;
        }
        
        // fireOut is set once and never cleared, so the kill valve can only put out the fire a
        // single time, and never once explosie is set.
        if(killer.GetComponent<KillerKlepRegelaarScript>().Killer && !fireOut && !explosie)
        {
            fireOut = true;
            dangerNumber = 0;
            SoundFXManager.instance.PlaySoundEffect(sizzleAudio, transform, 0.6f);
            Vuur();
            Debug.Log("Gevaar gestopt: " + dangerNumber);
            return;
        }

        // Cooling cannot help once the level reaches 7 or 8. From 3 it steps to 2, then 1, then 0,
        // five seconds apart, and then stays clamped at 0.
        if(koeler.GetComponent<KoelerRegelaarScript>().KoelerStaatAan && dangerNumber < 7 && Time.time > nextTime)
        {
            fireWorse = false;
            dangerNumber--;
            if (dangerNumber < 0)
            {
                dangerNumber = 0;
            }
            Vuur();
            Debug.Log("Gevaar verminderd: " + dangerNumber);
            
            nextTime = Time.time + backTime;
        }

        

        
    }

    /// <summary>
    /// Each branch sets only some properties, so the result also depends on what earlier levels
    /// left behind. There is no branch for 5, so at 5 whatever the previous level set stays in
    /// place.
    /// </summary>
    public void Vuur()
    {
        if(dangerNumber == 0)
        {   
            fireEmitter.SmokeDensity = 0.0f;
            fireEmitter.EmitterTemperature = 0f;
            fireEmitter.EmitterFuel = 0f;

            sDFObjectEmitter.InvertSDF = false;
            
            fireVoid.ColorDecay = 0.0f;
            fireVoid.VelocityDecay = 0.0f;
            fireVoid.Pressure = 0.0f;
            
            sdfObjectVoid.InvertSDF = true;


        }

        if(dangerNumber == 1)
        {   
            // The sizzle plays only when cooling brings the level down to 1.
            if(!fireWorse){
                SoundFXManager.instance.PlaySoundEffect(sizzleAudio, transform, 0.6f);
            }
            
            

            fireEmitter.SmokeDensity = 0.07f;
            fireEmitter.EmitterTemperature = 0f;
            fireEmitter.EmitterFuel = 0f;
            

            sDFObjectEmitter.InvertSDF = false;
            
            fireVoid.ColorDecay = 0.95f;
            fireVoid.VelocityDecay = 0.95f;
            fireVoid.Pressure = -0.05f;

            sdfObjectVoid.InvertSDF = false;

        }

        if(dangerNumber == 2)
        {   
            if(fireWorse){
                SoundFXManager.instance.PlaySoundEffect(beginVuurAudio, transform, 0.6f);
            }
            
            // Levels 2 and 3 share their emitter and void values and differ only in emitter scale
            // and in the sound played on the way up.
            fireEmitter.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            fireEmitter.SmokeDensity = 0.4f;
            fireEmitter.EmitterTemperature = 0.6f;
            fireEmitter.EmitterFuel = 0.5f;
            

            
            fireVoid.ColorDecay = 0f;
            fireVoid.VelocityDecay = 3f;
            fireVoid.Pressure = 0f;

            
        }

        if(dangerNumber == 3)
        {
            if(fireWorse){
                SoundFXManager.instance.PlaySoundEffect(woosh1Audio, transform, 0.6f);
            }
            
            fireEmitter.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            fireEmitter.SmokeDensity = 0.4f;
            fireEmitter.EmitterTemperature = 0.6f;
            fireEmitter.EmitterFuel = 0.5f;
            

            
            fireVoid.ColorDecay = 0f;
            fireVoid.VelocityDecay = 3f;
            fireVoid.Pressure = 0f;
        }

        if(dangerNumber == 4)
        {
            fireVoid.ColorDecay = 0.5f;
            fireVoid.VelocityDecay = -5f;
            fireVoid.Pressure = -1f;
        }

        if(dangerNumber == 6)
        {
            if(fireWorse){
                SoundFXManager.instance.PlaySoundEffect(woosh2Audio, transform, 0.6f);
            }
            
            fireVoid.ColorDecay = 0.5f;
            fireVoid.VelocityDecay = -5f;
            fireVoid.Pressure = 0f;
        }

        if(dangerNumber == 7)
        {
            fireVoid.ColorDecay = 1f;
            fireVoid.VelocityDecay = -6f;
            fireVoid.Pressure = 0.5f;

            sDFObjectEmitter.InvertSDF = false;
        }
        
        // This runs on the step from 7 to 8, before explosie is set. It starts the looping fire
        // sound and plays the explosion sound once.
        if(dangerNumber == 8 && !explosie)
        {
            audioSourceFire.loop = true;
            audioSourceFire.clip = veelVuurAudio;
            audioSourceFire.Play();
            
            sDFObjectEmitter.InvertSDF = true;
            
            SoundFXManager.instance.PlaySoundEffect(explosieAudio, transform, 1f);
            
            
            return;
            
            
           
        }
        // This runs on every later escalation once explosie is set, because the level stays pinned
        // at 8. It resets the emitter to the values of level 2, and the looping audio source is
        // not stopped here.
        if (dangerNumber == 8 && explosie)
        {
            
            sDFObjectEmitter.InvertSDF = false;
            

            fireEmitter.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            fireEmitter.SmokeDensity = 0.4f;
            fireEmitter.EmitterTemperature = 0.6f;
            fireEmitter.EmitterFuel = 0.5f;
            

            
            fireVoid.ColorDecay = 0f;
            fireVoid.VelocityDecay = 3f;
            fireVoid.Pressure = 0f;
        }

        

    }
    
}
