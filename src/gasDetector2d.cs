/*
 * Shows a 2D gas detector. Each frame it copies the four gas readings from the scene's GasLevels
 * component and writes them out as text. In FixedUpdate it floats in front of the player camera
 * while isVisible is set, or sinks toward 5 units below it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class gasDetector2d : MonoBehaviour
{
    [SerializeField] private Text textComponent;
    
    private float o2_level;
    private float co_level;
    private float no2_level;
    private float nh3_level;
    
    private GasLevels gasLevels;
    [SerializeField] private Camera playerCamera;
    public bool isVisible;

    public void ToggleVisiblity()
    {
        isVisible = !isVisible;
    }

    public void Hide()
    {
        isVisible = false;
    }

    void Start()
    {
        // Get GasLevels component
        gasLevels = FindObjectOfType<GasLevels>();
    }

    void Update()
    {
        // Readings are re-read every frame, so a later GasLevels.SetGasValues call shows up on the
        // next frame.
        GetGasValues();
        // Generate text that will be shown within the gas detector
        textComponent.text = GenerateText();
    }

    private void FixedUpdate()
    {
        if (isVisible)
        {
            // Each physics step closes 25% of the gap to a point 0.25 units in front of the
            // camera, with the detector's forward axis pointing away from the camera.
            Vector3 targetPosition = playerCamera.transform.position + playerCamera.transform.forward * 0.25f;
            transform.position = Vector3.Lerp(transform.position, targetPosition, 0.25f);
            transform.rotation = Quaternion.LookRotation(transform.position - playerCamera.transform.position);
            return;
        }
        transform.position = Vector3.Lerp(transform.position, playerCamera.transform.position + Vector3.down * 5f, 0.25f);
    }

    /// <summary>
    /// Values are printed with default float formatting. GasLevels has already rounded them to two
    /// decimals, so for example 19.456 shows as 19.46.
    /// </summary>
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
        // A missing GasLevels logs an error every frame and leaves the readings at their previous
        // values, which are zero if they were never read.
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
