/*
 * Plays five sound effects as one-shots through the AudioSource on its own object. The last
 * instance to run Awake is kept in a static and returned by _instance.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound effects through the AudioSource on its object.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager soundManager;
    private AudioSource _audioSource;
    public AudioClip clickClip;
    public AudioClip coinClip;
    public AudioClip gameWinClip;
    public AudioClip winStarClip;
    public AudioClip blastClip;

    void Awake()
    {
        // Each Awake overwrites the static, so after a new scene builds its own SoundManager,
        // _instance returns that one.
        soundManager = this;
        // Build.Sound adds the AudioSource before this component, so the lookup finds it.
        _audioSource = GetComponent<AudioSource>();
    }

    public static SoundManager _instance
    {
        get
        {
            return soundManager;
        }
    }

    public void ClickSound()
    {
        // PlayOneShot lets clips overlap without replacing the source's own clip.
        _audioSource.PlayOneShot(clickClip);
    }

    public void PlayCoinSound()
    {
        _audioSource.PlayOneShot(coinClip);
    }

    public void GameWinSound()
    {
        _audioSource.PlayOneShot(gameWinClip);
    }

    public void PlayWinStar()
    {
        _audioSource.PlayOneShot(winStarClip);
    }

    public void blastSoundEffect()
    {
        _audioSource.PlayOneShot(blastClip);
    }
}
