// Plays Unity's part for the game: it starts at FirstScene, then takes the player's input as typed
// commands, one a line (see README.md), each but "show" followed by one frame of 0.02 s.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// One PointerEventData per touch name given in the commands. An entry exists from a "touch"
/// command until the "release" with the same name, so a second "touch" with that name moves the
/// existing pointer instead of starting a new one.
/// </summary>
public static class Program {
    static Dictionary<string, PointerEventData> touches = new Dictionary<string, PointerEventData>();

    public static void Main() {
        Start();
        string line;
        // The loop reads one command per input line. It stops at end of input, or as soon as a
        // command sets Host.quit. If a command throws, for example a missing word or a number that
        // does not parse, the exception is printed and the next line is still read.
        while (!Host.quit && (line = Console.ReadLine()) != null) {
            try {
                Do(line);
            } catch (Exception e) {
                Console.WriteLine(e);
            }
        }
        if (Host.quit) Console.WriteLine("quit");
    }

    public static void Start() {
        // Clearing the touches first means calling Start again does not carry pointers held over
        // from an earlier run. The order of Host.scenes fixes each scene's index, so FirstScene is
        // 0 and LevelSelectScene is 1.
        touches.Clear();
        Host.build = Scenes.Build;
        Host.scenes = new List<string> { "FirstScene", "LevelSelectScene", "Level1", "Level2", "Level3", "Level4", "Level5" };
        Host.Start("FirstScene");
        Host.Frame();
    }

    public static void Do(string line) {
        // Runs of spaces count as one separator. A command with too few words throws when a
        // missing word is indexed, and Main then prints the exception.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        if (w[0] == "show") {
            Console.WriteLine("scene " + Application.loadedLevelName);
            foreach (Transform root in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null)) Show(root, "");
            return;
        }
        if (w[0] == "wait") {
            // The count is seconds divided by 0.02, rounded. The loop stops at 1 because the last
            // frame comes from the Frame call at the end of Do. For "wait 1": i runs 50 down to 2,
            // giving 49 frames here plus 1 at the end, 50 in all.
            for (int i = (int)Math.Round(Number(w[1]) / 0.02f); i > 1 && !Host.quit; i--) Host.Frame();
        } else if (w[0] == "key") {
            // The key name must match a KeyCode member exactly, as in "key Escape". Any other name
            // throws and is printed by Main.
            Host.Press(Enum.Parse<KeyCode>(w[1]));
        } else {
            GameObject target = Find(w[1]);
            // Only "enter" and "leave" name a second object: the first receives the trigger
            // message, carrying the second one's Collider. The other commands reuse the target, so
            // the null check below covers just the names given.
            GameObject other = w[0] == "enter" || w[0] == "leave" ? Find(w[2]) : target;
            if (target == null || other == null) return;
            PointerEventData pointer;
            if (w[0] == "click") {
                // w[2] is the method name. An optional fourth word becomes the argument, typed by
                // Value, so "click Btn SetLevel 3" passes the int 3.
                target.SendMessage(w[2], w.Length > 3 ? Value(w[3]) : null);
            } else if (w[0] == "touch") {
                // down is true only when this touch name is not already held. OnPointerDown
                // therefore fires on the first touch only; later touches with the same name just
                // update the position.
                bool down = !touches.TryGetValue(w[1], out pointer);
                if (down) touches[w[1]] = pointer = new PointerEventData();
                pointer.position = new Vector2(Number(w[2]), Number(w[3]));
                IPointerDownHandler handler = target.GetComponent<IPointerDownHandler>();
                if (down && handler != null) handler.OnPointerDown(pointer);
            } else if (w[0] == "release") {
                IPointerUpHandler handler = target.GetComponent<IPointerUpHandler>();
                // The held touch is removed even when the target has no IPointerUpHandler.
                // OnPointerUp fires only for a name that was actually held.
                if (touches.Remove(w[1], out pointer) && handler != null) handler.OnPointerUp(pointer);
            } else if (w[0] == "enter" || w[0] == "leave") {
                target.SendMessage(w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
            } else if (w[0] == "hit") {
                // The collision is built at the target's own position. Only the x part of
                // relativeVelocity is set, taken from the third word.
                ContactPoint contact = new ContactPoint { point = target.transform.position, thisCollider = target.GetComponent<Collider>() };
                Collision collision = new Collision { contacts = new[] { contact }, relativeVelocity = new Vector3(Number(w[2]), 0, 0) };
                target.SendMessage("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
            } else {
                Console.WriteLine("unknown command " + w[0]);
                return;
            }
        }
        // Unknown commands return before this line and get no frame. No frame is run either once a
        // command has asked to quit.
        if (!Host.quit) Host.Frame();
    }

    static void Show(Transform t, string indent) {
        // An inactive object is skipped together with all of its children, even active ones.
        if (!t.gameObject.activeSelf) return;
        Text text = t.GetComponent<Text>();
        Console.WriteLine(indent + t.gameObject.name + (text != null ? ": " + text.text : ""));
        foreach (Transform child in t) Show(child, indent + "  ");
    }

    static GameObject Find(string name) {
        // Looks up by exact name. When several objects share a name, the first one
        // FindObjectsOfType returns wins.
        Transform found = Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.gameObject.name == name);
        if (found == null) Console.WriteLine("no active object " + name);
        return found == null ? null : found.gameObject;
    }

    static float Number(string s) {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static object Value(string s) {
        int i;
        float f;
        // The int parse is tried first, so "3" gives an int and "3.5" a float. Anything else is
        // passed on as the string itself.
        if (int.TryParse(s, out i)) return i;
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
        return s;
    }
}
