/*
 * Drives the main menu through Game's command strings, checking the sound lines printed to the
 * console, the loaded scene, which objects are active and the language that LocalizationManager
 * reports. The constructor calls Start, so each test begins from a reset engine with random seed
 * 7. xUnit builds a fresh instance for every test.
 */
using Obdeto;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Jobs 1-3: the main menu's scenes, languages and credits, and the managers it keeps.
/// </summary>
public class MenuTests
{
    public MenuTests()
    {
        Start();
    }

    [Fact]
    public void ChoosingAMineClicksThenBuildsIt()
    {
        // Run returns everything the command wrote to the console, so StartsWith checks that the
        // click's sound line comes before anything the new scene prints while it is built.
        Assert.StartsWith("sound: buttonClick", Run("click MainMenu OpenMining"));
        Assert.Equal("Mining", Engine.SceneName);
        Assert.True(Find("GasLevels").activeInHierarchy);
        // Loading a scene destroys every root object that is not kept, and Destroy takes it out of
        // Engine.Objects, so the menu must be gone rather than just inactive.
        Assert.DoesNotContain(Engine.Objects, g => g.name == "MainMenu");
        // Back in the menu, the kept managers stay one each
        Run("click Tablet2D ReturnToMenu");
        // Single checks that the return to the menu left no second active manager.
        // FindObjectsOfType skips inactive objects, so an inactive copy would not be counted here.
        Assert.Single(Object.FindObjectsOfType<UISoundManager>());
        Assert.Single(Object.FindObjectsOfType<LocalizationManager>());
    }

    [Fact]
    public void LanguagePanelSoundsItsStateAndAChoiceClosesIt()
    {
        GameObject panel = Find("LanguageButtons");
        // One button both opens and closes the panel. Equal, not Contains, also proves that each
        // click prints only its one sound line.
        Assert.Equal("sound: menuOpen\n", Run("click MainMenu OpenLanguageMenu"));
        Assert.Equal("sound: menuClose\n", Run("click MainMenu OpenLanguageMenu"));
        // The panel is reopened so that the choice below is made with it open, which the check
        // that the choice closes it relies on.
        Run("click MainMenu OpenLanguageMenu");
        Assert.Equal("sound: buttonClick\n", Run("click MainMenu ChangeToFi"));
        Assert.Equal("fi", LocalizationManager.Instance.CurrentLanguage);
        Assert.False(panel.activeSelf);
        // Switching back shows that the choice works both ways, not only that "fi" sticks.
        Run("click MainMenu ChangeToEn");
        Assert.Equal("en", LocalizationManager.Instance.CurrentLanguage);
    }

    [Fact]
    public void CreditsOpenAndCloseWithTheirSounds()
    {
        Assert.Equal("sound: menuOpen\n", Run("click MainMenu OpenCredits"));
        Assert.True(Find("Credits").activeSelf);
        Assert.Equal("sound: menuClose\n", Run("click MainMenu OpenCredits"));
        Assert.False(Find("Credits").activeSelf);
    }
}
