/*
 * Builds each scene's objects in code when Engine calls Build, the builder that Program registers
 * before loading MainMenu. The name MainMenu gets the kept managers and the menu; every other name
 * gets the mine: work cards, both players and the objects that choose between them. Make creates
 * named objects under a parent at a local position. Wire fills components' serialized fields by
 * name through reflection. Card gives each work card its type and, from Faulty, whether it is in
 * order. The order in which objects are made carries meaning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Obdeto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Valve.VR.InteractionSystem;

/// <summary>
/// Builds each scene's objects in code, as the scene file would hold them, when SceneManager asks.
/// </summary>
public static class Scenes
{
    // Set by the start's flags
    public static VREnvironment Environment = VREnvironment.Valve;
    /// <summary>
    /// Types named here get cards that are not in order; left empty, every card is in order.
    /// </summary>
    public static HashSet<WorkCardType> Faulty = new HashSet<WorkCardType>();

    public static void Build(string scene)
    {
        // Any other scene name builds the mine.
        if (scene == "MainMenu")
        {
            BuildMainMenu();
        }
        else
        {
            BuildMine();
        }
    }

    private static void BuildMainMenu()
    {
        // The kept managers; on a return to the menu their copies remove themselves
        Make("GameManager").AddComponent<GameManager>();
        Make("LocalizationManager").AddComponent<LocalizationManager>();
        // The AudioSource goes on first, since UISoundManager's Awake takes it with GetComponent.
        GameObject sounds = Make("UISoundManager");
        sounds.AddComponent<AudioSource>();
        UISoundManager soundManager = sounds.AddComponent<UISoundManager>();
        foreach (string sound in new[] { "buttonClick", "menuOpen", "menuClose", "tabletOpen", "tabletClose" })
        {
            // Each name plus Sound is a field of UISoundManager: buttonClick fills
            // buttonClickSound.
            Wire(soundManager, sound + "Sound", new AudioClip(sound));
        }
        GameObject menu = Make("MainMenu");
        GameObject languages = Make("LanguageButtons", menu);
        languages.SetActive(false);
        GameObject credits = Make("Credits", menu);
        credits.AddComponent<Text>().text = "Mine safety inspection training";
        credits.SetActive(false);
        Wire(menu.AddComponent<MainMenu2D>(), "languageButtons", languages, "credits", credits);
    }

    private static void BuildMine()
    {
        // Made first, so its Start picks the player before the players start
        GameObject select = Make("SelectPlayerType");
        GameObject gas = Make("GasLevels");
        Sound(gas, "gas alarm");
        Card(gas, WorkCardType.Ventilation);
        gas.AddComponent<GasLevels>();
        foreach (WorkCardType type in Enum.GetValues<WorkCardType>())
        {
            // Ventilation's card sits on GasLevels and RadioReception's on the 2D radio, so each
            // type has exactly one card in the mine.
            if (type != WorkCardType.Ventilation && type != WorkCardType.RadioReception)
            {
                Card(Make("Card" + type), type);
            }
        }
        GameObject selectType = Make("SelectType");
        Wire(selectType.AddComponent<SelectType>(), "typeVR", Make("TypeVR", selectType), "type2d", Make("Type2D", selectType));
        GameObject machine = Make("Machine", null, 3, 0, 5);
        Sound(machine, "machine hum");
        machine.AddComponent<ToggleSoundByEnabled>();
        Make("TabletGameManager").AddComponent<TabletGameManager>();
        // Arguments are evaluated left to right, so the VR rig is made, with its components added,
        // before the 2D player.
        Wire(select.AddComponent<SelectPlayerType>(), "playerVR", BuildPlayerVR(), "player2d", BuildPlayer2D());
    }

    private static GameObject BuildPlayer2D()
    {
        // The root stays put; the body moves, the canvas holds screen pixels
        GameObject player = Make("Player2D");
        GameObject body = Make("Body", player);
        Rigidbody rb = body.AddComponent<Rigidbody>();
        body.AddComponent<AudioSource>();
        Wire(body.AddComponent<MovementSound>(), "footstepSound", new AudioClip("footstep"));
        // Placed on the body at 1.6 m, so the camera moves with it.
        Camera camera = Make("Camera", body, 0, 1.6f, 0).AddComponent<Camera>();
        GameObject canvas = Make("Canvas", player);
        canvas.AddComponent<Canvas>();
        // The player and canvas both sit at the origin, so a stick's position is its pixel point:
        // a drag to 300,200 on MoveStick gives input (1,0) with the default radius of 100.
        Joystick move = Make("MoveStick", canvas, 200, 200).AddComponent<Joystick>();
        Joystick look = Make("LookStick", canvas, 1720, 200).AddComponent<Joystick>();
        Image fade = Make("FadePanel", canvas).AddComponent<Image>();
        Wire(body.AddComponent<JoystickMovement>(), "playerCamera", camera, "joystickMove", move, "joystickLook", look,
            "fadePanel", fade, "tablet", BuildTablet2D(canvas), "rb", rb);
        GameObject detector = Make("GasDetector2D", player);
        Wire(detector.AddComponent<gasDetector2d>(), "textComponent", detector.AddComponent<Text>(), "playerCamera", camera);
        GameObject radio = Make("Radio2D", player);
        Card(radio, WorkCardType.RadioReception);
        Wire(radio.AddComponent<Radio2d>(), "receptionMeter", radio.AddComponent<Image>(), "playerCamera", camera);
        return player;
    }

    private static Tablet2D BuildTablet2D(GameObject canvas)
    {
        GameObject tabletObject = Make("Tablet2D", canvas);
        tabletObject.AddComponent<Canvas>();
        // Made directly so it carries a RectTransform; SetParent with false keeps its local
        // placement.
        GameObject panel = new GameObject("TabletPanel", typeof(RectTransform));
        panel.transform.SetParent(tabletObject.transform, false);
        Tablet2D tablet = tabletObject.AddComponent<Tablet2D>();
        foreach (WorkCardType type in Enum.GetValues<WorkCardType>())
        {
            GameObject row = Make("Row" + type, panel);
            TabletObject tabletRow = row.AddComponent<TabletObject>();
            Wire(tabletRow, "toggle", row.AddComponent<Toggle>(), "resultImage", row.AddComponent<Image>());
            // Tablet2D declares its rows in the order of WorkCardType
            typeof(Tablet2D).GetProperties().Where(p => p.PropertyType == typeof(TabletObject)).ElementAt((int)type).SetValue(tablet, tabletRow);
        }
        GameObject continueButton = Make("ContinueButton", panel);
        continueButton.SetActive(false);
        Wire(tablet, "uiContainer", panel.transform, "doneButton", Make("DoneButton", panel), "continueButton", continueButton,
            "verticalScrollBar", Make("Scrollbar", panel).AddComponent<Scrollbar>());
        return tablet;
    }

    private static GameObject BuildPlayerVR()
    {
        // Made first, so VRControls reads the controllers before the items
        GameObject rig = Make("PlayerVR");
        VRControls controls = rig.AddComponent<VRControls>();
        controls.vREnvironment = Environment;
        // Hands start 0.3 m to either side, 1 m up and 0.3 m forward of the rig.
        controls.leftHand = Make("LeftHand", rig, -0.3f, 1, 0.3f).AddComponent<Hand>();
        controls.rightHand = Make("RightHand", rig, 0.3f, 1, 0.3f).AddComponent<Hand>();
        controls.leftController = Make("LeftController", rig);
        controls.rightController = Make("RightController", rig);
        GameObject detector = Make("VRGasDetector", rig);
        detector.AddComponent<AudioSource>();
        Wire(detector.AddComponent<GasDetector>(), "isActive", true, "textComponent", detector.AddComponent<Text>());
        GameObject tablet = Make("VRTablet", rig);
        tablet.AddComponent<Tablet>().isActive = true;
        foreach (WorkCardType type in Enum.GetValues<WorkCardType>())
        {
            // Four options a line, 10 cm apart, on the tablet's face
            int i = (int)type;
            // For Ventilation i is 5: x = -0.15 + 0.1 * 1 = -0.05 and y = 0.1 - 0.1 * 1 = 0; the
            // twelve types fill three lines at y 0.1, 0 and -0.1.
            GameObject option = Make("Option" + type, tablet, -0.15f + 0.1f * (i % 4), 0.1f - 0.1f * (i / 4), 0);
            // 8 cm boxes within the 10 cm spacing leave 2 cm between neighbours.
            option.AddComponent<BoxCollider>().size = new Vector3(0.08f, 0.08f, 0.02f);
            Wire(option.AddComponent<TabletOption>(), "toggle", option.AddComponent<Toggle>());
        }
        GameObject menu = Make("IngameMenu", rig);
        GameObject panel = Make("MenuPanel", menu, 0.3f, 1, 2);
        GameObject button = Make("ReturnButton", panel);
        button.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.2f, 0.05f);
        UnityEvent onPress = new UnityEvent();
        // Loading MainMenu makes Build rebuild the menu scene.
        onPress.AddListener(() => SceneManager.LoadScene("MainMenu"));
        Wire(button.AddComponent<VRPressButton>(), "onPress", onPress);
        // Hidden at start; IngameMenu's Update sets it from _visible every frame.
        panel.SetActive(false);
        Wire(menu.AddComponent<IngameMenu>(), "panel", panel);
        // Made last, so it sees this frame's items and menu
        GameObject laser = Make("Laser", rig);
        // _pointerLine is private; Wire reaches it because its lookup includes non-public fields.
        Wire(laser.AddComponent<VRPointer>(), "_pointerLine", laser.AddComponent<LineRenderer>());
        return rig;
    }

    /// <summary>
    /// A null parent leaves a root object; the position is set after parenting, so x, y and z are
    /// relative to the parent.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    private static void Sound(GameObject go, string clip)
    {
        // The clip is set, not played.
        go.AddComponent<AudioSource>().clip = new AudioClip(clip);
    }

    private static void Card(GameObject go, WorkCardType type)
    {
        WorkCardObjectInvisible card = go.AddComponent<WorkCardObjectInvisible>();
        card.workCardType = type;
        // isOk is false only for types named in Faulty.
        card.isOk = !Faulty.Contains(type);
    }

    // Sets the fields that the scene file would set, by name
    private static void Wire(Component target, params object[] fields)
    {
        // fields alternates names and values: Wire(t, "a", x, "b", y) sets a to x, then b to y. A
        // name with no field on the runtime type makes GetField return null, so the call throws.
        for (int i = 0; i < fields.Length; i += 2)
        {
            target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
        }
    }
}
