/*
 * Handles the main menu button events. They load one of two scenes by name, switch the
 * localization language, and show or hide the language and credits panels, with a UI sound played
 * on each action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Obdeto;

public class MainMenu2D : MonoBehaviour
{
    [SerializeField] GameObject languageButtons;
    [SerializeField] GameObject credits;

    public void OpenDrifting()
    {
        UISoundManager.instance.PlayButtonClickSound();
        SceneManager.LoadScene("Drifting");
    }

    public void OpenMining()
    {
        UISoundManager.instance.PlayButtonClickSound();
        SceneManager.LoadScene("Mining");
    }

    public void OpenLanguageMenu()
    {
        // The sound is chosen from the panel's state before the toggle. A visible panel therefore
        // plays the close sound and is then hidden.
        if(languageButtons.activeInHierarchy)
        {
            UISoundManager.instance.PlayMenuCloseSound();
        }
        else
        {
            UISoundManager.instance.PlayMenuOpenSound();
        }
        languageButtons.SetActive(!languageButtons.activeInHierarchy);
    }

    public void ChangeToFi()
    {
        UISoundManager.instance.PlayButtonClickSound();
        LocalizationManager.Instance.ChangeLanguge("fi");
        // Picking a language also closes the language panel, without playing the menu close sound.
        languageButtons.SetActive(false);
    }

    public void ChangeToEn()
    {
        UISoundManager.instance.PlayButtonClickSound();
        LocalizationManager.Instance.ChangeLanguge("en");
        languageButtons.SetActive(false);
    }

    public void OpenCredits()
    {
        if (credits.activeInHierarchy)
        {
            UISoundManager.instance.PlayMenuCloseSound();
        }
        else if (!credits.activeInHierarchy)
        {
            UISoundManager.instance.PlayMenuOpenSound();
        }
        credits.SetActive(!credits.activeInHierarchy);
    }
}
