/*
 * Exposes VR controller input and poses as a singleton. It maps the right and left hardware
 * controllers to a primary and a secondary role, swapped when flippedControls is set. For the
 * Oculus environment, each Update reads controller positions and rotations through OVRInput and
 * converts them to world space through this object's transform. For the Valve environment, it
 * reads button, trigger, grip and touchpad states from SteamVR actions into static properties and
 * copies the poses from Hand transforms. Other scripts read these static properties and instance
 * fields such as primaryPos, primaryRot and primaryController. The static input properties are
 * written only in the Valve branch.
 */
using Valve.VR;
using UnityEngine;
using Valve.VR.InteractionSystem;
using OVR;
using OVR.OpenVR;

public class VRControls : MonoBehaviour
{

    /// <summary>
    /// Holds the first VRControls to wake. Any later one removes its own component in Awake.
    /// </summary>
    private static VRControls instance;

    public static VRControls Instance
    {
        get
        {
            return instance;
        }
    }

    public VREnvironment vREnvironment;

    /// <summary>
    /// The static setters are protected, so only this class or a subclass updates input state. The
    /// values stay at whatever the last Valve update wrote.
    /// </summary>
    public static bool PrimaryTrigger { get; protected set; }
    public static bool SecondaryTrigger { get; protected set; }

    public static bool PrimaryGrip { get; protected set; }
    public static bool SecondaryGrip { get; protected set; }

    public static Vector2 PrimaryTouch { get; protected set; }
    public static bool PrimaryPad { get; protected set; }

    // Flips between up/down/left/right on the touchpad
    public static bool PrimaryPadUp
    {
        get
        {
            // A touchpad direction needs the pad pressed and the touch past 0.5 on that axis. A
            // touch at (0.7, 0.6) reports both up and right, while one at (0.3, 0.2) reports no
            // direction.
            return PrimaryPad && PrimaryTouch.y > 0.5f;
        }
    }
    public static bool PrimaryPadDown
    {
        get
        {
            return PrimaryPad && PrimaryTouch.y < -0.5f;
        }
    }
    public static bool PrimaryPadLeft
    {
        get
        {
            return PrimaryPad && PrimaryTouch.x < -0.5f;
        }
    }
    public static bool PrimaryPadRight
    {
        get
        {
            return PrimaryPad && PrimaryTouch.x > 0.5f;
        }
    }


    public static Vector2 SecondaryTouch { get; protected set; }
    public static bool SecondaryPad { get; protected set; }

    // Flips between up/down/left/right on the touchpad
    public static bool SecondaryPadUp
    {
        get
        {
            // Uses the same 0.5 thresholds as the primary pad, but reads the secondary controller.
            return SecondaryPad && SecondaryTouch.y > 0.5f;
        }
    }
    public static bool SecondaryPadDown
    {
        get
        {
            return SecondaryPad && SecondaryTouch.y < -0.5f;
        }
    }
    public static bool SecondaryPadLeft
    {
        get
        {
            return SecondaryPad && SecondaryTouch.x < -0.5f;
        }
    }
    public static bool SecondaryPadRight
    {
        get
        {
            return SecondaryPad && SecondaryTouch.x > 0.5f;
        }
    }

    public static bool MenuButton { get; protected set; }

    public Vector3 primaryPos;
    public Vector3 secondaryPos;
    public Quaternion primaryRot;
    public Quaternion secondaryRot;
    /// <summary>
    /// Records which Oculus controller currently plays each role. VRPointer passes
    /// primaryController to OVRInput.GetDown.
    /// </summary>
    public OVRInput.Controller primaryController;
    public OVRInput.Controller secondaryController;

    public Hand rightHand;
    public Hand leftHand;
    public Transform primaryTransform;
    public Transform secondaryTransform;

    public GameObject leftController;
    public GameObject rightController;

    /// <summary>
    /// When true, the left controller becomes primary and the right one secondary, in both
    /// environments.
    /// </summary>
    public bool flippedControls;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // Destroy(this) removes only this component and leaves its GameObject in place.
            Destroy(this);
        }
    }

    void Update()
    {
        // Any other environment value leaves every output unchanged for the frame.
        if (vREnvironment == VREnvironment.Oculus)
        {
            if (flippedControls)
            {
                // OVRInput reports poses relative to the tracking space. TransformPoint and
                // multiplying by this transform's rotation treat this object as that space, which
                // yields world-space values.
                primaryPos = transform.TransformPoint(OVRInput.GetLocalControllerPosition(OVRInput.Controller.LTouch));
                primaryRot = transform.rotation * OVRInput.GetLocalControllerRotation(OVRInput.Controller.LTouch);
                secondaryPos = transform.TransformPoint(OVRInput.GetLocalControllerPosition(OVRInput.Controller.RTouch));
                secondaryRot = transform.rotation * OVRInput.GetLocalControllerRotation(OVRInput.Controller.RTouch);
                primaryController = OVRInput.Controller.LTouch;
                secondaryController = OVRInput.Controller.RTouch;

                // leftController and rightController must be assigned for the Oculus branch,
                // because their transforms are read here every frame.
                primaryTransform = leftController.transform;
                secondaryTransform = rightController.transform;
            }
            else
            {
                primaryPos = transform.TransformPoint(OVRInput.GetLocalControllerPosition(OVRInput.Controller.RTouch));
                primaryRot = transform.rotation * OVRInput.GetLocalControllerRotation(OVRInput.Controller.RTouch);
                secondaryPos = transform.TransformPoint(OVRInput.GetLocalControllerPosition(OVRInput.Controller.LTouch));
                secondaryRot = transform.rotation * OVRInput.GetLocalControllerRotation(OVRInput.Controller.LTouch);
                primaryController = OVRInput.Controller.RTouch;
                secondaryController = OVRInput.Controller.LTouch;

                primaryTransform = rightController.transform;
                secondaryTransform = leftController.transform;
            }
        }
        else if (vREnvironment == VREnvironment.Valve)
        {
            Hand primaryHand;
            Hand secondaryHand;

            if (flippedControls)
            {
                primaryHand = leftHand;
                secondaryHand = rightHand;
            }
            else
            {
                primaryHand = rightHand;
                secondaryHand = leftHand;
            }

            // The menu button accepts the action from any source, while the other inputs each read
            // one specific hand.
            MenuButton = SteamVR_Input.GetState("default", "MenuButton", SteamVR_Input_Sources.Any);

            // Each hand source repeats the flippedControls choice made above for the Hand objects,
            // so input and pose come from the same physical controller.
            PrimaryGrip = SteamVR_Input.GetState("default", "GrabGrip", flippedControls ? SteamVR_Input_Sources.LeftHand : SteamVR_Input_Sources.RightHand);
            PrimaryTrigger = SteamVR_Input.GetState("default", "GrabPinch", flippedControls ? SteamVR_Input_Sources.LeftHand : SteamVR_Input_Sources.RightHand);
            PrimaryTouch = SteamVR_Input.GetVector2("default", "TouchpadTouch", flippedControls ? SteamVR_Input_Sources.LeftHand : SteamVR_Input_Sources.RightHand);
            PrimaryPad = SteamVR_Input.GetState("default", "Pad", flippedControls ? SteamVR_Input_Sources.LeftHand : SteamVR_Input_Sources.RightHand);

            SecondaryGrip = SteamVR_Input.GetState("default", "GrabGrip", flippedControls ? SteamVR_Input_Sources.RightHand : SteamVR_Input_Sources.LeftHand);
            SecondaryTrigger = SteamVR_Input.GetState("default", "GrabPinch", flippedControls ? SteamVR_Input_Sources.RightHand : SteamVR_Input_Sources.LeftHand);
            SecondaryTouch = SteamVR_Input.GetVector2("default", "TouchpadTouch", flippedControls ? SteamVR_Input_Sources.RightHand : SteamVR_Input_Sources.LeftHand);
            SecondaryPad = SteamVR_Input.GetState("default", "Pad", flippedControls ? SteamVR_Input_Sources.RightHand : SteamVR_Input_Sources.LeftHand);

            // Valve poses are copied straight from the Hand transforms, which are already in world
            // space.
            primaryTransform = primaryHand.transform;
            secondaryTransform = secondaryHand.transform;

            primaryPos = primaryTransform.position;
            primaryRot = primaryTransform.rotation;

            secondaryPos = secondaryTransform.position;
            secondaryRot = secondaryTransform.rotation;
        }
    }

}
