using UnityEngine;

/// <summary>
/// A looping sound on this object's AudioSource that fades in and out over fadeTime seconds.
/// </summary>
public class AudioController : MonoBehaviour
{
    public float volume = 1.0f;
    public float fadeTime = 0.5f;

    private AudioSource source;
    private float targetVolume;

    void Awake()
    {
        source = GetComponent<AudioSource>();
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
        }
        source.loop = true;
    }

    /// <summary>
    /// Nothing plays while sound is switched off in the settings.
    /// </summary>
    public void FadeIn()
    {
        if (!Singleton<InventoryManager>.Instance.GetSoundOn())
        {
            return;
        }
        targetVolume = volume;
        if (!source.isPlaying)
        {
            source.volume = 0.0f;
            source.Play();
        }
    }

    public void FadeOut()
    {
        targetVolume = 0.0f;
    }

    void Update()
    {
        source.volume = Mathf.MoveTowards(source.volume, targetVolume, volume / fadeTime * Time.deltaTime);
        if (targetVolume == 0.0f && source.volume == 0.0f && source.isPlaying)
        {
            source.Stop();
        }
    }
}
