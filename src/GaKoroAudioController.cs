/*
 * Switches between above-water and underwater ambient loops, with a splash one-shot on this
 * object's own AudioSource at each switch. The surface sound returns as soon as
 * Underwater.isUnderwater clears. The underwater sounds wait until the player is also 10 units
 * below the water level.
 */
using System;
using UnityEngine;

[Serializable]
public class GaKoroAudioController : MonoBehaviour
{
    [SerializeField]    
    public GameObject player;

    [SerializeField]    
    public Underwater underwater;

    [SerializeField]    
    public AudioSource underWaterAudio;

    [SerializeField]    
    public AudioSource underWaterBloop;

    [SerializeField]    
    public AudioSource aboveWaterAudio;

    [SerializeField]    
    public AudioClip splash;

    [SerializeField]    
    public float underWaterAdjustment;

    public virtual void Start()
    {
        // Computed once here, so later changes to waterLevel are ignored. For example, a
        // waterLevel of 50 gives a threshold of 40.
        underWaterAdjustment = underwater.waterLevel - 10;
        aboveWaterAudio.Play();
    }
    
    public virtual void Update()
    {
        if (!underwater.isUnderwater)
        {
            // The playing state of each loop serves as the transition flag, so the
            // stop/splash/play sequence runs once per crossing.
            if (!aboveWaterAudio.isPlaying)
            {
                underWaterAudio.Stop();
                underWaterBloop.Stop();
                audio.PlayOneShot(splash);
                aboveWaterAudio.Play();
            }
        }
        else
        {
            // A player exactly at the threshold counts as below it.
            if (!(player.transform.position.y > underWaterAdjustment) && !underWaterAudio.isPlaying)
            {
                aboveWaterAudio.Stop();
                audio.PlayOneShot(splash);
                underWaterAudio.Play();
                underWaterBloop.Play();
            }
        }
    }
}
