using UnityEngine;

/// <summary>
/// Sound effects by name from Resources/Sounds, and the background music.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioSource sfxSource;
    public AudioSource musicSource;
    public string[] pops = { "SFX_Pop1", "SFX_Pop2", "SFX_Pop3" };
    public string[] giggles = { "SFX_Giggle1", "SFX_Giggle2", "SFX_Giggle3" };

    void Awake()
    {
        instance = this;
    }

    public void PlaySound(string soundName)
    {
        sfxSource.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + soundName));
    }

    public void PlayRandomPop()
    {
        PlaySound(pops[Random.Range(0, pops.Length)]);
    }

    public void PlayRandomGiggle()
    {
        PlaySound(giggles[Random.Range(0, giggles.Length)]);
    }

    public void DisableBGMusic()
    {
        musicSource.Stop();
    }

    // The discovery screen stops the music; closing it brings the music back.
    public void EnableBGMusic()
    {
        if (!musicSource.isPlaying)
        {
            musicSource.Play();
        }
    }
}
