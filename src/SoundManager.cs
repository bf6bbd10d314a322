using UnityEngine;

/// <summary>
/// Plays the named sound effects from its clip list on its AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;

    public AudioClip[] clips;

    private AudioSource audioSource;

    void Awake()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public static void PlaySfx(string name)
    {
        foreach (AudioClip clip in instance.clips)
        {
            if (clip.name == name)
            {
                instance.audioSource.PlayOneShot(clip);
                return;
            }
        }
    }
}
