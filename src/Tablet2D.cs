/*
 * Runs the 2D checklist tablet. It holds one TabletObject per work-card check and maps a
 * WorkCardType to its check. Each frame it slides a UI container into or out of view according to
 * IsVisible. It also forwards the done, answer-check and return-to-menu button actions.
 * JoystickMovement reads IsVisible to freeze the player while the tablet is up. The container
 * starts 1080 units below its anchor and eases back there whenever the tablet is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Obdeto;

public class Tablet2D : MonoBehaviour
{
    // Checkboxes
    [SerializeField] private TabletObject checkPersonalSafety;
    [SerializeField] private TabletObject checkTrash;
    [SerializeField] private TabletObject checkRockQuality;
    [SerializeField] private TabletObject checkSupporting;
    [SerializeField] private TabletObject checkElectricity;
    [SerializeField] private TabletObject checkVentilation;
    [SerializeField] private TabletObject checkAccessRestriction;
    [SerializeField] private TabletObject checkRoads;
    [SerializeField] private TabletObject checkInstallations;
    [SerializeField] private TabletObject checkInstructions;
    [SerializeField] private TabletObject checkRadio;
    [SerializeField] private TabletObject checkWaterRemoval;

    // UI container, all the UI elements are added as children to this game object
    [SerializeField] private RectTransform uiContainer;
    // Done and continue buttons
    [SerializeField] private GameObject doneButton;
    [SerializeField] private GameObject continueButton;
    // Scrollbar for UI elements
    [SerializeField] private Scrollbar verticalScrollBar;

    // set this on|off to show|hide the UI on the canvas
    [SerializeField] private bool isVisible = false;

    private Canvas canvas;

    public TabletObject CheckPersonalSafety { get => checkPersonalSafety; set => checkPersonalSafety = value; }
    public TabletObject CheckTrash { get => checkTrash; set => checkTrash = value; }
    public TabletObject CheckRockQuality { get => checkRockQuality; set => checkRockQuality = value; }
    public TabletObject CheckSupporting { get => checkSupporting; set => checkSupporting = value; }
    public TabletObject CheckElectricity { get => checkElectricity; set => checkElectricity = value; }
    public TabletObject CheckVentilation { get => checkVentilation; set => checkVentilation = value; }
    public TabletObject CheckAccessRestriction { get => checkAccessRestriction; set => checkAccessRestriction = value; }
    public TabletObject CheckRoads { get => checkRoads; set => checkRoads = value; }
    public TabletObject CheckInstallations { get => checkInstallations; set => checkInstallations = value; }
    public TabletObject CheckInstructions { get => checkInstructions; set => checkInstructions = value; }
    public TabletObject CheckRadio { get => checkRadio; set => checkRadio = value; }
    public TabletObject CheckWaterRemoval { get => checkWaterRemoval; set => checkWaterRemoval = value; }
    /// <summary>
    /// Setting IsVisible is all that opening or closing the tablet takes, because Update animates
    /// the container to match.
    /// </summary>
    public bool IsVisible { get => isVisible; set => isVisible = value; }

    private void Start()
    {
        // Get canvas component, move the ui container out of the frame.
        canvas = GetComponent<Canvas>();
        // Places the container 1080 units below its anchor, the same spot it rests at when hidden.
        // The tablet therefore starts out of view without playing an animation.
        uiContainer.anchoredPosition =  Vector3.down * 1080;
    }

    private void Update()
    {
        UpdateMenuPosition();
    }

    /// <summary>
    /// Smoothly moves the ui object up or down depending on bool state.
    /// </summary>
    private void UpdateMenuPosition()
    {
        if (IsVisible)
        {
            // Each frame covers 25% of the remaining distance, so the motion starts fast and slows
            // down. From -1080 the container is at -810, then -607.5, then about -455.6 after
            // three frames. The factor ignores deltaTime, so the speed depends on frame rate.
            uiContainer.anchoredPosition = Vector3.Lerp(uiContainer.anchoredPosition, Vector3.zero, 0.25f);
        }
        else
        {
            uiContainer.anchoredPosition = Vector3.Lerp(uiContainer.anchoredPosition, Vector3.down * 1080, 0.25f);
        }
    }

    /// <summary>
    /// Get the corresponding tablet object by enum type
    /// </summary>
    /// <param name="workCardType"></param>
    /// <returns></returns>
    public TabletObject GetTabletObjectCheck(WorkCardType workCardType)
    {
        // Stays null for any WorkCardType not listed, so callers receive null for an unmapped
        // type.
        TabletObject toBeDone = null;
        switch (workCardType)
        {
            case WorkCardType.ProtectionEquipment:
                toBeDone = checkPersonalSafety;
                break;
            case WorkCardType.Cleaning:
                toBeDone = checkTrash;
                break;
            case WorkCardType.BedrockQuality:
                // The property reads and field reads in this switch return the same backing
                // fields, so mixing the two changes nothing.
                toBeDone = CheckRockQuality;
                break;
            case WorkCardType.Supporting:
                toBeDone = CheckSupporting;
                break;
            case WorkCardType.ElectricalSafety:
                toBeDone = CheckElectricity;
                break;
            case WorkCardType.Ventilation:
                toBeDone = checkVentilation;
                break;
            case WorkCardType.AccessRestrictions:
                toBeDone = checkAccessRestriction;
                break;
            case WorkCardType.Roads:
                toBeDone = checkRoads;
                break;
            case WorkCardType.Equipments:
                toBeDone = checkInstallations;
                break;
            case WorkCardType.Instructions:
                toBeDone = checkInstructions;
                break;
            case WorkCardType.RadioReception:
                toBeDone = checkRadio;
                break;
            case WorkCardType.Drainage:
                toBeDone = CheckWaterRemoval;
                break;
            default:
                break;
        }
        return toBeDone;
    }

    /// <summary>
    /// opens the continue button
    /// </summary>
    public void WorkCardDone()
    {
        // Swaps the done button for the continue button and moves the vertical scrollbar to the
        // end of its range (value 1).
        doneButton.SetActive(false);
        continueButton.SetActive(true);
        verticalScrollBar.value = 1;
    }

    /// <summary>
    /// Check player's answers
    /// </summary>
    public void CheckAnswers()
    {
        UISoundManager.instance.PlayButtonClickSound();
        // Answer checking is delegated to the TabletGameManager singleton, after the click sound
        // plays.
        TabletGameManager.Instance.CheckAnswers();
    }

    /// <summary>
    /// Close the checklist and return back to menu without checking
    /// </summary>
    public void ReturnToMenu()
    {
        UISoundManager.instance.PlayButtonClickSound();
        // Loads the main menu scene directly, without checking the answers.
        SceneManager.LoadScene("MainMenu");
    }
}
