/*
 * Plays interface sounds through the AudioSource on its own object, taken once in Awake. The first
 * instance to wake is kept across scene loads as instance, and later copies destroy their object.
 * Click and menu sounds play on every call.
 */
using UnityEngine;

namespace Obdeto;

/// <summary>
/// Kept across scenes; plays the UI sounds through one AudioSource.
/// </summary>
public class UISoundManager : MonoBehaviour
{
    public static UISoundManager instance;

    [SerializeField] private AudioClip buttonClickSound;
    [SerializeField] private AudioClip menuOpenSound;
    [SerializeField] private AudioClip menuCloseSound;
    [SerializeField] private AudioClip tabletOpenSound;
    [SerializeField] private AudioClip tabletCloseSound;

    private AudioSource audioSource;
    // The tablet sounds are asked for every frame, so they play only on a change
    private bool tabletOpen;

    private void Awake()
    {
        // A copy's Awake returns here, before taking an AudioSource.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayButtonClickSound()
    {
        audioSource.PlayOneShot(buttonClickSound);
    }

    public void PlayMenuOpenSound()
    {
        audioSource.PlayOneShot(menuOpenSound);
    }

    public void PlayMenuCloseSound()
    {
        audioSource.PlayOneShot(menuCloseSound);
    }

    public void PlayTabletOpenSound()
    {
        // Repeated open calls play once; only a close call rearms it, and the close sound likewise
        // plays only after an open.
        if (!tabletOpen)
        {
            tabletOpen = true;
            audioSource.PlayOneShot(tabletOpenSound);
        }
    }

    public void PlayTabletCloseSound()
    {
        if (tabletOpen)
        {
            tabletOpen = false;
            audioSource.PlayOneShot(tabletCloseSound);
        }
    }
}
