// Stand-in for Unity's AudioClip.
namespace UnityEngine;

/// <summary>
/// A sound, known by its name.
/// </summary>
public class AudioClip : Object
{
    public AudioClip(string name)
    {
        this.name = name;
    }
}
