using System.Collections;
using UnityEngine;

namespace Obdeto;

/// <summary>
/// Footsteps for the 2D player: one step sounds at a time while the player moves.
/// </summary>
public class MovementSound : MonoBehaviour
{
    [SerializeField] private AudioClip footstepSound;
    [SerializeField] private float stepInterval = 0.5f;
    // Below this squared speed the player stands still
    [SerializeField] private float minSqrSpeed = 0.1f;

    private AudioSource audioSource;
    private bool stepSounding;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public IEnumerator PlayFootstep(float sqrMagnitude)
    {
        if (sqrMagnitude < minSqrSpeed || stepSounding)
        {
            yield break;
        }
        stepSounding = true;
        audioSource.PlayOneShot(footstepSound);
        yield return new WaitForSeconds(stepInterval);
        stepSounding = false;
    }
}
