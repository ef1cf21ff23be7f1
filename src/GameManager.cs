using UnityEngine;
using UnityEngine.XR;

/// <summary>
/// Kept across scenes; remembers whether the game is played in VR.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }

    public bool isInVR;

    private void Awake()
    {
        // The first one is kept; a copy from a reloaded menu removes itself
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        isInVR = XRSettings.enabled;
    }
}
