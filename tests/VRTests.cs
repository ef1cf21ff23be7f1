/*
 * Checks the VR side under SteamVR-style and Oculus input. It covers the gas detector on the left
 * hand, how hands map to primary and secondary controls, how Oculus poses are placed in the world,
 * and the laser pointer driving the menu. Each test loads the scene with --vr, adding --oculus for
 * Oculus, then reads VRControls' static flags and instance fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// Jobs 9, 13 and 14: the VR gas detector, the controls of both VR systems, the pointer and menu.
/// </summary>
public class VRTests
{
    [Fact]
    public void GasDetectorIsHeldWhileTheGripIsAndParkedOtherwise()
    {
        Mine("--vr");
        Transform detector = Find("VRGasDetector").transform;
        Assert.Equal(1, Count(Run("steam GrabGrip LeftHand true", "frames 5"), "sound: tabletOpen"));
        Assert.Equal(Find("LeftHand").transform.position, detector.position);
        Assert.StartsWith("O2: ", Get<Text>("VRGasDetector").text);
        Assert.Equal(1, Count(Run("steam GrabGrip LeftHand false", "frames 5"), "sound: tabletClose"));
        // When released, the detector is parked below the scene at y -100.
        Assert.Equal(new Vector3(0, -100, 0), detector.position);
        Run("click VRGasDetector isActive false", "steam GrabGrip LeftHand true");
        // With isActive false, a grip no longer picks the detector up.
        Assert.Equal(new Vector3(0, -100, 0), detector.position);
    }

    [Fact]
    public void SteamVRRightHandIsPrimaryUnlessFlippedAndPadsNeedAPress()
    {
        Mine("--vr");
        Run("steam GrabGrip RightHand true", "steam GrabPinch LeftHand true", "pose RightHand 1,2,3");
        // By default the right hand is primary, so its grip sets PrimaryGrip and the left pinch
        // sets SecondaryTrigger.
        Assert.True(VRControls.PrimaryGrip && VRControls.SecondaryTrigger && !VRControls.SecondaryGrip);
        Assert.Equal(new Vector3(1, 2, 3), VRControls.Instance.primaryPos);
        Run("click PlayerVR flippedControls true", "steam TouchpadTouch LeftHand 0.7,0.7");
        // Once flipped, the left hand is primary, and touching its pad without a press gives no
        // direction.
        Assert.True(VRControls.SecondaryGrip && VRControls.PrimaryTrigger && !VRControls.PrimaryPadUp);
        Assert.Equal(new Vector3(1, 2, 3), VRControls.Instance.secondaryPos);
        Run("steam Pad LeftHand true");
        // When pressed at 0.7,0.7, the pad reports both up and right.
        Assert.True(VRControls.PrimaryPadUp && VRControls.PrimaryPadRight);
        Run("steam TouchpadTouch LeftHand 0.3,-0.3", "steam MenuButton LeftHand true");
        Assert.False(VRControls.PrimaryPadDown || VRControls.PrimaryPadLeft || VRControls.PrimaryPadUp);
        Assert.True(VRControls.MenuButton);
    }

    [Fact]
    public void OculusPosesAreTurnedIntoTheWorldByTheRig()
    {
        Mine("--vr", "--oculus");
        Transform rig = Find("PlayerVR").transform;
        rig.position = new Vector3(10, 0, 0);
        rig.rotation = Quaternion.Euler(0, 90, 0);
        Run("pose RTouch 0,1,1");
        // Local (0,1,1) turned 90 degrees about y is (1,1,0), and adding the rig at (10,0,0) gives
        // (11,1,0).
        Assert.True((new Vector3(11, 1, 0) - VRControls.Instance.primaryPos).magnitude < 1e-4f);
        Assert.Equal(90, VRControls.Instance.primaryRot.eulerAngles.y, 3);
        Assert.Equal(OVRInput.Controller.LTouch, VRControls.Instance.secondaryController);
        // A second one removes itself
        Assert.True(Find("Laser").AddComponent<VRControls>() == null);
    }

    [Fact]
    public void MenuButtonShowsTheMenuAndTheLaser()
    {
        Mine("--vr");
        LineRenderer laser = Get<LineRenderer>("Laser");
        Run("steam MenuButton RightHand true", "frames 3");
        Assert.True(Find("MenuPanel").activeSelf);
        // From the right hand to the button's face, or 10 long when it hits nothing
        Assert.Equal(new Vector3(0.3f, 1, 0.3f), laser.GetPosition(0));
        // The ray from (0.3,1,0.3) along +z stops at the button's face at z 1.975.
        Assert.Equal(1.975f, laser.GetPosition(1).z, 3);
        Run("pose RightHand 0.3,1,0.3 0,90,0");
        // Turned to yaw 90, the ray runs along +x and hits nothing, so it ends 10 past x 0.3.
        Assert.Equal(10.3f, laser.GetPosition(1).x, 3);
        Assert.True(laser.enabled);
        // A release comes between the presses, so the second one counts as a new press and hides
        // both the menu and the laser.
        Run("steam MenuButton RightHand false", "steam MenuButton RightHand true");
        Assert.False(Find("MenuPanel").activeSelf || laser.enabled);
    }

    [Fact]
    public void TriggerFlipsAnOptionAndPressesAButtonFirst()
    {
        Mine("--vr", "--oculus");
        GameObject option = Find("OptionRoads");
        // The controller sits one unit behind the option, facing +z toward it.
        OVRInput.SetLocalControllerPose(OVRInput.Controller.RTouch, option.transform.position - Vector3.forward, Quaternion.identity);
        Run("click Laser forcePointer true", "trigger RTouch");
        Assert.True(option.GetComponent<Toggle>().isOn);
        option.AddComponent<VRPressButton>();
        Run("trigger RTouch");
        // With VRPressButton added, the trigger presses the button rather than flipping the
        // toggle, so the toggle stays on.
        Assert.True(option.GetComponent<Toggle>().isOn);
        // With the menu shown and the hand aimed as in the menu test, the trigger loads the
        // MainMenu scene.
        Run("click IngameMenu _visible true", "pose RTouch 0.3,1,0.3", "trigger RTouch");
        Assert.Equal("MainMenu", Engine.SceneName);
    }
}
