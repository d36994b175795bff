using UnityEngine;

/// <summary>
/// Spawns a throwaway AudioSource per effect so overlapping effects do not cut each other off.
/// </summary>
public class SoundFXManager : MonoBehaviour
{
    public static SoundFXManager instance;
    
    [SerializeField] private AudioSource soundFXObject;

    private void Awake()
    {
        // The first instance stays the static instance; later copies do not replace it.
        if (instance == null)
        {
            instance = this;
        }
    }
    
    public void PlaySoundEffect(AudioClip audioclip, Transform spawntransform, float volume)
    {
        //spawn in een gameobject
        AudioSource audioSource = Instantiate(soundFXObject, spawntransform.position, Quaternion.identity);
        
        //assign the audioclip 
        audioSource.clip = audioclip;
        
        //assign volume
        audioSource.volume = volume;
        
        //play the sound
        audioSource.Play();

        //get the length of sound fx clip
        float clipLength = audioSource.clip.length;
        
        //destroy the clip after it is done playing
        Destroy(audioSource.gameObject, clipLength);
    }
}
