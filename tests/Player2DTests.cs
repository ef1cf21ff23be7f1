/*
 * Drives the 2D player scene with scripted stick, click and frame commands, then checks the body
 * and camera transforms, the fade panel and the tablet. xUnit builds a new instance for each test,
 * so the constructor loads the scene again and looks up the body and camera for that test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// Jobs 5, 6 and 11: walking, looking and teleporting in 2D, and the checklist tablet.
/// </summary>
public class Player2DTests
{
    private readonly Transform body;
    private readonly Transform camera;

    public Player2DTests()
    {
        Mine("--faulty", "Roads");
        body = Find("Body").transform;
        camera = Find("Camera").transform;
    }

    [Fact]
    public void SticksWalkWithFootstepsAndTurnWithinLimits()
    {
        // A full stick for one second: 2 units along the facing, a step each half second
        string shown = Run("drag MoveStick 200,300", "frames 49", "release MoveStick");
        // The body moves 2 units a second along +z, its facing at yaw 0, and footsteps at 0.5 and
        // 1.0 seconds give the count of 2.
        Assert.Equal(2, body.position.z, 3);
        Assert.Equal(2, Count(shown, "sound: footstep"));
        // Half a stick right and up for 10 frames: yaw 10, pitch 5
        Run("drag LookStick 1770,250", "frames 9");
        Assert.Equal(10, body.eulerAngles.y, 3);
        // Pitching up is a negative x rotation, and Unity's eulerAngles reports it in the range 0
        // to 360, so -5 reads as 355.
        Assert.Equal(355, camera.eulerAngles.x, 3);
        // The stick reads at most 1, and the pitch stops at 90
        Run("drag LookStick 1720,600", "frames 99");
        // A drag beyond the stick's reach reads as length 1, here straight up.
        Assert.Equal(new Vector2(0, 1), Get<Joystick>("LookStick").JoystickInput);
        // At full stick the pitch would pass 90 within these frames without the stop, and -90
        // reads as 270.
        Assert.Equal(270, camera.eulerAngles.x, 1);
    }

    [Fact]
    public void OpenTabletFreezesAndCanMoveFalseOnlyLooks()
    {
        Run("click Tablet2D IsVisible true", "drag MoveStick 200,300", "drag LookStick 1820,200", "frames 10");
        // With the tablet open, neither stick moves or turns the body, and the move stick itself
        // reads zero.
        Assert.Equal(Vector3.zero, body.position);
        Assert.Equal(0, body.eulerAngles.y, 3);
        Assert.Equal(Vector2.zero, Get<Joystick>("MoveStick").JoystickInput);
        Run("click Body CanMove false", "click Tablet2D IsVisible false", "frames 9");
        Assert.Equal(Vector3.zero, body.position);
        // CanMove false stops walking but not looking. The look stick, still held, turns the body
        // 20 degrees, twice the half-stick turn over the same count of frames.
        Assert.Equal(20, body.eulerAngles.y, 3);
    }

    [Fact]
    public void TeleportFadesOutMovesThenClears()
    {
        Image fade = Get<Image>("FadePanel");
        Run("click Body TeleportPlayer 5,3,-2 90", "frames 11");
        Assert.Equal(1, fade.color.a);
        Assert.Equal(Vector3.zero, body.position);
        Run("frames 13");
        // The given y of 3 is not kept, so the body lands at height 0.
        Assert.Equal(new Vector3(5, 0, -2), body.position);
        Assert.Equal(90, body.eulerAngles.y, 3);
        Run("frames 13", "click Body SetMouseLook 45");
        Assert.Equal(0, fade.color.a);
        // SetMouseLook after the teleport overrides its yaw of 90.
        Assert.Equal(45, body.eulerAngles.y, 3);
    }

    [Fact]
    public void TabletSlidesUpAndChecksTheTicksAgainstTheCards()
    {
        RectTransform panel = (RectTransform)Find("TabletPanel").transform;
        Run("click Tablet2D IsVisible true", "frames 30", "click RowRoads isOn true", "click RowCleaning isOn true");
        // After 30 frames the panel has slid from -1080 up to 0.
        Assert.Equal(0, panel.anchoredPosition.y, 0);
        Assert.Equal("sound: buttonClick\n", Run("click Tablet2D CheckAnswers"));
        // A tick says "in order": right for Cleaning, wrong for Roads and for the unticked Drainage
        Assert.Equal(Color.green, Get<Image>("RowCleaning").color);
        Assert.Equal(Color.red, Get<Image>("RowRoads").color);
        Assert.Equal(Color.red, Get<Image>("RowDrainage").color);
        // After checking, Done is hidden, Continue is shown and the scrollbar is set to 1.
        Assert.False(Find("DoneButton").activeSelf);
        Assert.True(Find("ContinueButton").activeSelf);
        Assert.Equal(1, Get<Scrollbar>("Scrollbar").value);
        Run("click Tablet2D IsVisible false", "frames 30");
        Assert.Equal(-1080, panel.anchoredPosition.y, 0);
    }

    [Fact]
    public void CheckingSkipsACardWithNoRow()
    {
        // With no Roads row, the check skips that card and still colours the other rows and offers
        // Continue.
        Get<Tablet2D>("Tablet2D").CheckRoads = null;
        Run("click RowCleaning isOn true", "click Tablet2D CheckAnswers");
        Assert.Equal(Color.green, Get<Image>("RowCleaning").color);
        Assert.True(Find("ContinueButton").activeSelf);
    }
}
