/*
 * Keeps one object across scene loads and plays, stops or sets the volume of sounds by the name of
 * the child holding each AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    //---tiap suara ada di child dengan nama suara itu
    AudioSource cariAudio(string nama)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.name == nama)
            {
                return transform.GetChild(i).GetComponent<AudioSource>();
            }
        }
        return null;
    }

    public void PlayAudioSFX(string nama)
    {
        // A name with no matching child makes cariAudio return null, and this call then throws
        // NullReferenceException.
        cariAudio(nama).Play();
    }

    public void StopAudioSFX(string nama)
    {
        cariAudio(nama).Stop();
    }

    public void SetVolAudioSFX(string nama, float vol)
    {
        cariAudio(nama).volume = vol;
    }
}
