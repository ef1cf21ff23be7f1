/*
 * Turns text commands into player input and reports what the scene shows. Run splits a line into
 * words and switches on the first. Most commands find a scene object with Find, act on it or on
 * the SteamVR or Oculus input state, then play one frame with Play. Click reaches members through
 * reflection, and Parse and Vector turn the remaining words into values. Show prints one line per
 * active object, which Describe fills from its components. An exception inside a command is
 * printed and the loop goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Valve.VR;

/// <summary>
/// The player's input, one command a line: what a touch, a UI button or a VR controller does.
/// Every command but frames and show is followed by one frame.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Runs one command line; false when the player quits.
    /// </summary>
    public static bool Run(string line)
    {
        // Empty entries are dropped, so extra spaces make no empty words and a blank line gives no
        // words, which FirstOrDefault turns into null.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return true;
                case "quit":
                    return false;
                case "show":
                    Show();
                    return true;
                case "frames":
                    // With no count one frame plays; a count that isn't a number throws and is
                    // reported by the catch below.
                    Play(words.Length > 1 ? int.Parse(words[1]) : 1);
                    return true;
                case "click":
                    // click NAME MEMBER ARGS: for example, click Credits SetActive true calls the
                    // GameObject's own SetActive with true.
                    Click(Find(words[1]), words[2], words.Skip(3).ToArray());
                    break;
                case "drag":
                    Find(words[1]).GetComponent<IDragHandler>().OnDrag(new PointerEventData { position = Vector(words[2]) });
                    break;
                case "release":
                    Find(words[1]).GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
                    break;
                // The value stays in SteamVR_Input until set again, so a button set true stays
                // down in every later frame until set false.
                case "steam":
                    // A button's true or false, or a touch's x,y
                    SteamVR_Input.Set(words[1], Enum.Parse<SteamVR_Input_Sources>(words[2]), words[3].Contains(',') ? (object)(Vector2)Vector(words[3]) : bool.Parse(words[3]));
                    break;
                case "pose":
                    // Angles are optional and default to 0,0, which Vector pads to (0,0,0), so the
                    // pose has no rotation.
                    Pose(words[1], Vector(words[2]), Vector(words.ElementAtOrDefault(3) ?? "0,0"));
                    break;
                case "destroy":
                    UnityEngine.Object.Destroy(Find(words[1]));
                    break;
                case "trigger":
                    // Press marks the button down for the next frame, which is the frame Play(1)
                    // below runs, so GetDown reads true there.
                    OVRInput.Press(OVRInput.Button.PrimaryIndexTrigger, Enum.Parse<OVRInput.Controller>(words[1]));
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    return true;
            }
        }
        catch (Exception e)
        {
            // Invoke and SetValue in Click wrap a member's own exception in another, so the inner
            // message is printed when there is one.
            Console.WriteLine("can't do that: " + (e.InnerException ?? e).Message);
            return true;
        }
        Play(1);
        return true;
    }

    /// <summary>
    /// Any object of the scene by name, inactive ones too.
    /// </summary>
    public static GameObject Find(string name)
    {
        // With duplicate names the first object in Engine.Objects wins; no match throws, which Run
        // reports.
        return Engine.Objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);
    }

    private static void Play(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.PlayFrame();
        }
    }

    // A public method, settable property or field of the object or one of its components
    private static void Click(GameObject go, string member, string[] args)
    {
        // The GameObject is tried before its components, in component order; the first whose type
        // has a public member of that name is used.
        foreach (object target in go.GetComponents<Component>().Prepend<object>(go))
        {
            switch (target.GetType().GetMember(member).FirstOrDefault())
            {
                case MethodInfo method:
                    // Each parameter takes the argument word at its own index; extra words are
                    // ignored and too few throw.
                    method.Invoke(target, method.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray());
                    return;
                case PropertyInfo property:
                    property.SetValue(target, Parse(args[0], property.PropertyType));
                    return;
                case FieldInfo field:
                    field.SetValue(target, Parse(args[0], field.FieldType));
                    return;
            }
        }
        throw new ArgumentException("no " + member + " on " + go.name);
    }

    // An Oculus controller's pose in tracking space, or a SteamVR hand's in the world
    private static void Pose(string name, Vector3 position, Vector3 angles)
    {
        Quaternion rotation = Quaternion.Euler(angles.x, angles.y, angles.z);
        if (Enum.TryParse(name, out OVRInput.Controller controller))
        {
            OVRInput.SetLocalControllerPose(controller, position, rotation);
            return;
        }
        Transform hand = Find(name).transform;
        hand.position = position;
        hand.rotation = rotation;
    }

    private static object Parse(string text, Type type)
    {
        // Vectors are read by Vector from x,y or x,y,z text rather than by Convert.
        if (type == typeof(Vector3))
        {
            return Vector(text);
        }
        // Invariant culture reads 0.5 with a dot whatever the machine's locale; enum names must
        // match their case.
        return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    // x,y or x,y,z
    private static Vector3 Vector(string text)
    {
        // The appended 0 supplies z for two parts: 3,4 gives [3,4,0] and so (3,4,0); with three
        // parts the 0 lands past index 2.
        float[] n = text.Split(',').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).Append(0).ToArray();
        return new Vector3(n[0], n[1], n[2]);
    }

    // What the screen and the speakers show: each active object with what it displays
    private static void Show()
    {
        Console.WriteLine($"scene {Engine.SceneName}, language {LocalizationManager.Instance?.CurrentLanguage}, frame {Time.frameCount}");
        foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            string line = $"  {go.name} at {go.transform.position} turned {go.transform.eulerAngles}";
            if (go.transform is RectTransform rect)
            {
                line += " anchored " + rect.anchoredPosition;
            }
            // Each component's description is appended in component order; kinds that Describe
            // doesn't report add an empty string.
            Console.WriteLine(go.GetComponents<Component>().Aggregate(line, (text, component) => text + Describe(component)));
        }
    }

    private static string Describe(Component component)
    {
        switch (component)
        {
            case Text text:
                return " text \"" + text.text.Replace("\n", " | ") + "\"";
            case Image image:
                return FormattableString.Invariant($" fill {image.fillAmount} colour {image.color}");
            case Toggle toggle:
                return toggle.isOn ? " ticked" : " unticked";
            case Scrollbar scrollbar:
                return FormattableString.Invariant($" scroll {scrollbar.value}");
            case Joystick stick:
                return " stick " + stick.JoystickInput;
            case LineRenderer laser:
                return laser.enabled ? $" laser from {laser.GetPosition(0)} to {laser.GetPosition(1)}" : " laser off";
            case AudioSource audio when audio.isPlaying:
                return " playing " + audio.clip.name;
            default:
                return "";
        }
    }
}
