using UnityEngine;

/// <summary>
/// Toggle the looped sound effect depending on if the game object is activated or not.
/// </summary>
public class ToggleSoundByEnabled : MonoBehaviour
{
    /// <summary>
    /// Fetched in Awake, which runs before the first OnEnable, so OnEnable can use it.
    /// </summary>
    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    private void OnEnable()
    {
        Debug.Log("Toggling sound on when enabling gameobject " + gameObject.name);
        // Only starts if not playing, so re-enabling does not restart the loop.
        if (!source.isPlaying) 
        { 
            source.Play(); 
        }
    }

    private void OnDisable()
    {
        Debug.Log("Toggling sound off when disabling gameobject " + gameObject.name);
        if (source.isPlaying) 
        { 
            source.Stop(); 
        }
    }
}
