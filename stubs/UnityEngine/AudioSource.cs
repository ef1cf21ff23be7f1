// Stand-in for Unity's AudioSource.
using System;

namespace UnityEngine;

/// <summary>
/// Plays clips: one console line a sound played. A played clip sounds until stopped.
/// </summary>
public class AudioSource : Behaviour
{
    public AudioClip clip;

    public bool isPlaying { get; private set; }

    public void Play()
    {
        isPlaying = true;
        Console.WriteLine("sound: " + clip?.name);
    }

    public void Stop()
    {
        isPlaying = false;
        Console.WriteLine("sound stopped: " + clip?.name);
    }

    public void PlayOneShot(AudioClip oneShot)
    {
        Console.WriteLine("sound: " + oneShot?.name);
    }
}
