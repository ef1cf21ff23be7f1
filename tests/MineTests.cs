/*
 * Loads the Drifting mine through Game.Mine with various arguments and checks the active player,
 * the air readings against their safe limits, the 2D gas detector and radio, and the machine's
 * looped sound. Readings come straight from the GasLevels component. Placements are checked by
 * playing frames and comparing an item with a point set relative to the camera. No constructor is
 * needed, because Mine resets the engine itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// Jobs 4, 7, 8, 10 and 12: the player type, the air and the 2D instruments, the machine's sound.
/// </summary>
public class MineTests
{
    [Fact]
    public void ExactlyOnePlayerAndOneTypeAreActive()
    {
        foreach (bool vr in new[] { false, true })
        {
            // Mine starts afresh on each pass, so the --vr pass builds a new scene rather than
            // switching the first one.
            Mine(vr ? new[] { "--vr" } : new string[0]);
            Assert.Equal(vr, Find("PlayerVR").activeSelf);
            Assert.Equal(!vr, Find("Player2D").activeSelf);
            Assert.Equal(vr, Find("TypeVR").activeSelf);
            Assert.Equal(!vr, Find("Type2D").activeSelf);
        }
    }

    [Fact]
    public void AirIsUnsafeWithAnAlarmOnlyWhenTheVentilationCardIsNotInOrder()
    {
        Assert.DoesNotContain("gas alarm", Mine());
        Assert.False(Unsafe());
        // A faulty ventilation card must make the mine sound the alarm as it loads.
        Assert.Contains("sound: gas alarm", Mine("--faulty", "Ventilation"));
        // Every unsafe draw spoils a gas; the alarm already sounding is not restarted
        for (int i = 0; i < 30; i++)
        {
            Assert.True(Unsafe());
            Assert.DoesNotContain("gas alarm", Run("click GasLevels SetGasValues false"));
        }
    }

    [Fact]
    public void GasDetector2DShowsTheReadingsAndFollowsTheCamera()
    {
        Mine();
        GasLevels gas = Object.FindObjectOfType<GasLevels>();
        // The expected text is built from the component's own values, so the check covers the
        // layout: a space before each unit and a newline between gases, whatever the draw gave.
        Assert.Equal($"O2: {gas.o2} % \nCO: {gas.co} ppm \nNO2: {gas.no2} ppm \nNH3: {gas.nh3} ppm", Get<Text>("GasDetector2D").text);
        // 40 frames of 0.02 s each give 0.8 s of play for the detector to reach its place before
        // Follows measures it.
        Run("click GasDetector2D ToggleVisiblity", "frames 40");
        Assert.True(Follows("GasDetector2D", 0.25f));
        Run("click GasDetector2D Hide", "frames 40");
        // Hidden, the detector sits 5 units straight below the camera instead of 0.25 ahead.
        Assert.True(Follows("GasDetector2D", 0, -5));
        // Destroying GasLevels must log this message; the "Error: " prefix comes from
        // Debug.LogError.
        Assert.Contains("Error: GasLevels gameobject is missing from the scene!", Run("destroy GasLevels"));
    }

    [Fact]
    public void RadioBarsFollowTheReceptionCard()
    {
        Mine();
        // The fill must be one of three bar levels. Which one depends on the reception that was
        // drawn.
        Assert.Contains(Get<Image>("Radio2D").fillAmount, new[] { 0.4f, 0.6f, 0.8f });
        Run("click Radio2D ToggleVisiblity", "frames 40");
        Assert.True(Follows("Radio2D", 0.25f));
        Mine("--faulty", "RadioReception");
        Assert.Equal(0, Get<Image>("Radio2D").fillAmount);
    }

    [Fact]
    public void MachineSoundLoopsWhileItsObjectIsEnabled()
    {
        Assert.Contains("sound: machine hum", Mine());
        // SetActive sends OnDisable and OnEnable to the object's scripts, so the sound must stop
        // and start with them.
        Assert.Contains("sound stopped: machine hum", Run("click Machine SetActive false"));
        Assert.Contains("sound: machine hum", Run("click Machine SetActive true"));
    }

    private static bool Unsafe()
    {
        GasLevels gas = Object.FindObjectOfType<GasLevels>();
        // Any one reading out of range is enough. For example, O2 at 20.95 % fails even with every
        // other gas fine, and so does CO at 21 ppm.
        return gas.o2 < 18 || gas.o2 > 20.9f || gas.co > 20 || gas.no2 > 0.5f || gas.nh3 > 20;
    }

    // Whether the item sits that far ahead of and above the camera
    private static bool Follows(string item, float ahead, float up = 0)
    {
        Transform camera = Find("Camera").transform;
        // The target is the camera position, plus forward times ahead, plus up on world y. With
        // the camera at the origin facing +z and ahead 0.25, the target is (0, 0, 0.25). Anything
        // within 0.01 units of it counts.
        return (camera.position + camera.forward * ahead + new Vector3(0, up, 0) - Find(item).transform.position).magnitude < 0.01f;
    }
}
