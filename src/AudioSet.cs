using UnityEngine;

/// <summary>
/// A set of clips played in turn, one per Play. An empty set, or sound switched off in the
/// settings, plays nothing.
/// </summary>
public class AudioSet : MonoBehaviour
{
    public AudioClip[] m_clips;

    private int m_next;
    private AudioClip m_current;
    private AudioSource m_source;

    /// <summary>
    /// Length of the clip the last Play started, 0 before any.
    /// </summary>
    public float CurrentClipLength
    {
        get { return m_current == null ? 0.0f : m_current.length; }
    }

    /// <summary>
    /// The clip whose turn it is; the turn moves on. Null for an empty set.
    /// </summary>
    public AudioClip GetNext()
    {
        if (m_clips.Length == 0)
        {
            return null;
        }
        m_next = m_next % m_clips.Length;
        return m_clips[m_next++];
    }

    public void Play()
    {
        Play(null);
    }

    /// <summary>
    /// With a transform the clip plays at its position, otherwise on this object's source.
    /// </summary>
    public void Play(Transform at)
    {
        m_current = GetNext();
        if (m_current == null || !Singleton<InventoryManager>.Instance.GetSoundOn())
        {
            return;
        }
        if (at != null)
        {
            AudioSource.PlayClipAtPoint(m_current, at.position);
            return;
        }
        if (m_source == null)
        {
            m_source = gameObject.AddComponent<AudioSource>();
            m_source.playOnAwake = false;
        }
        m_source.clip = m_current;
        m_source.Play();
    }
}
