using UnityEngine;
using UnityEngine.UI;
using Obdeto;

/// <summary>
/// VR hand-held gas detector, shown while the secondary grip is held and the item is active.
/// </summary>
public class GasDetector : HandItem
{
    // Reference to the Text component
    [SerializeField] private Text textComponent;

    private float o2_level;
    private float co_level;
    private float no2_level;
    private float nh3_level;

    private GasLevels gasLevels;

    private AudioSource audioSource;

    void Start()
    {
        // Get GasLevels component
        gasLevels = FindObjectOfType<GasLevels>();
        // Get audiosource component
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        // Readings are copied before the isActive check, so they stay current even while inactive.
        GetGasValues();
        // Activate Gas Detector if GasDetectorActivate Action is pressed and if the gas detector
        // is currently visible or not
        _itemVisible = isActive ? VRControls.SecondaryGrip : false;
        // If the gas detector is not active, move it elsewhere
        if (!isActive)
        {
            // When inactive, the detector is parked 100 units below the origin rather than
            // disabled, so Update keeps running.
            transform.position = Vector3.down * 100f;
            return;
        }
        // If the gas detector is active update the location as well as
        // set the text values
        UpdateLocation();
        // Generate text that will be shown within the gas detector
        textComponent.text = GenerateText();
        if (_itemVisible == true)
        {
            // Play effect when opening the gas detector
            UISoundManager.instance.PlayTabletOpenSound();
        }
        else
        {
            // Play effect when closing the gas detector
            UISoundManager.instance.PlayTabletCloseSound();
        }
    }

    private string GenerateText()
    {
        // Return the text fields for the gas detector
        return "O2: " + o2_level + " % " +
            "\nCO: " + co_level + " ppm " +
            "\nNO2: " + no2_level + " ppm " +
            "\nNH3: " + nh3_level + " ppm";
    }

    private void GetGasValues()
    {
        if (gasLevels == null)
        {
            Debug.LogError("GasLevels gameobject is missing from the scene!");
            return;
        }

        o2_level = gasLevels.o2;
        co_level = gasLevels.co;
        no2_level = gasLevels.no2;
        nh3_level = gasLevels.nh3;
    }
}
