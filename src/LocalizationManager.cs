/*
 * Keeps the first LocalizationManager to wake as Instance, across scene loads; any later copy
 * destroys its object. CurrentLanguage starts as en and changes only through ChangeLanguge.
 */
using UnityEngine;

/// <summary>
/// Kept across scenes; holds the language the player chose.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager Instance { get; private set; }

    public string CurrentLanguage { get; private set; } = "en";

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ChangeLanguge(string languageCode)
    {
        CurrentLanguage = languageCode;
    }
}
