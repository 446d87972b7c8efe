using UnityEngine;

/// <summary>
/// Plays one looping clip at a time on two sources, so a new clip can fade in while the old one
/// fades out. Volume fades move FadeSpeed per second.
/// </summary>
public class AudioMixer : MonoBehaviour
{
    public enum PlayMode
    {
        Immediate,
        Fade
    }

    private float fadeSpeed = 1.0f;
    private AudioSource current;
    private AudioSource fading;
    private bool stopping;
    private bool paused;

    public float FadeSpeed
    {
        get { return fadeSpeed; }
        set { fadeSpeed = value; }
    }

    void Awake()
    {
        current = NewSource();
        fading = NewSource();
    }

    private AudioSource NewSource()
    {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.loop = true;
        source.playOnAwake = false;
        return source;
    }

    /// <summary>
    /// Fade keeps a clip that is already playing and fades it back up; Immediate restarts the clip
    /// at full volume and cuts off the old one.
    /// </summary>
    public void PlayLooping(AudioClip clip, PlayMode mode)
    {
        stopping = false;
        if (mode == PlayMode.Fade && clip == current.clip)
        {
            return;
        }
        AudioSource old = current;
        current = fading;
        fading = old;
        if (mode == PlayMode.Immediate)
        {
            fading.Stop();
        }
        current.clip = clip;
        current.volume = mode == PlayMode.Fade ? 0.0f : 1.0f;
        current.Play();
        if (paused)
        {
            current.Pause();
        }
    }

    public void Stop(PlayMode mode)
    {
        if (mode == PlayMode.Immediate)
        {
            current.Stop();
            fading.Stop();
            current.clip = null;
        }
        else
        {
            stopping = true;
        }
    }

    public void Pause()
    {
        paused = true;
        current.Pause();
        fading.Pause();
    }

    public void Resume()
    {
        paused = false;
        current.UnPause();
        fading.UnPause();
    }

    void Update()
    {
        if (paused)
        {
            return;
        }
        float step = fadeSpeed * Time.deltaTime;
        fading.volume = Mathf.Max(fading.volume - step, 0.0f);
        if (fading.volume == 0.0f)
        {
            fading.Stop();
        }
        current.volume = stopping ? Mathf.Max(current.volume - step, 0.0f) : Mathf.Min(current.volume + step, 1.0f);
        if (stopping && current.volume == 0.0f)
        {
            current.Stop();
            current.clip = null;
            stopping = false;
        }
    }
}
