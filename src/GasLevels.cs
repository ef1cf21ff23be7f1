using UnityEngine;

/// <summary>
/// Scene-wide source of gas readings; detectors find it with FindObjectOfType.
/// </summary>
public class GasLevels : MonoBehaviour
{
    private float o2_level;
    private float co_level;
    private float no2_level;
    private float nh3_level;

    // sound for when a value is over threshhold
    private AudioSource audioSource;

    public float o2 => o2_level;
    public float co => co_level;
    public float no2 => no2_level;
    public float nh3 => nh3_level;

    /// <summary>
    /// Values are generated in Awake, so they exist before any detector's Update reads them.
    /// </summary>
    private void Awake()
    {
        // Get audiosource component
        audioSource = GetComponent<AudioSource>();
        // Generate random gas values
        SetGasValues(true);
    }

    private void Start()
    {
        // The Ventilation card on this GameObject decides whether the air is safe
        SetGasValues(GetComponent<WorkCardObjectInvisible>().isOk);
    }

    public void SetGasValues(bool isOk)
    {
        // Generate safe gas values to start with
        o2_level = RoundToTwoDecimals(Random.Range(18f, 20.9f));
        co_level = RoundToTwoDecimals(Random.Range(0f, 20f));
        no2_level = RoundToTwoDecimals(Random.Range(0f, 0.5f));
        nh3_level = RoundToTwoDecimals(Random.Range(0f, 20f));
        // If set to "not ok", generate values that are not safe to work in
        if (!isOk)
        {
            // Randomly select whether some or all values are not safe to work in
            switch (Random.Range(0, 5))
            {
                // The integer Range gives 0–4. Cases 1–4 spoil one gas each; 0 falls to default
                // and spoils all four, a 1-in-5 chance.
                case 1:
                    o2_level = RoundToTwoDecimals(Random.Range(10f, 18f));
                    break;
                case 2:
                    co_level = RoundToTwoDecimals(Random.Range(20f, 75f));
                    break;
                case 3:
                    no2_level = RoundToTwoDecimals(Random.Range(1f, 2f));
                    break;
                case 4:
                    nh3_level = RoundToTwoDecimals(Random.Range(20f, 50f));
                    break;
                default:
                    o2_level = RoundToTwoDecimals(Random.Range(10f, 18f));
                    co_level = RoundToTwoDecimals(Random.Range(20f, 75f));
                    no2_level = RoundToTwoDecimals(Random.Range(1f, 2f));
                    nh3_level = RoundToTwoDecimals(Random.Range(20f, 50f));
                    break;
            }
            // Alert player of unsafe gas levels
            Alert();
        }
    }

    /// <summary>
    /// Rounds the input to two decimals
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private float RoundToTwoDecimals(float value)
    {
        // Rounds to the nearest hundredth: 19.456 → 1945.6 → 1946 → 19.46.
        return Mathf.RoundToInt(value * 100) / 100f;
    }

    /// <summary>
    /// Alerts a faulty work place by playing a sound
    /// </summary>
    private void Alert()
    {
        bool alert = false;

        // Limits match the range edges. A value landing exactly on an edge, e.g. O2 rounded to
        // 18.00 or CO to 20.00, does not trigger the alarm.
        if (o2_level < 18 || co_level > 20 || no2_level > 1 || nh3_level > 20)
        {
            alert = true;
        }

        // An alarm already playing is not restarted; a missing AudioSource means no sound.
        if (alert && audioSource != null && !audioSource.isPlaying)
        {
            audioSource.Play();
        }
    }
}
