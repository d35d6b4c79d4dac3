// Stand-in for the Unity engine: time, input, saved prefs, the application and its scenes, logging,
// resources, and the components whose physics, sound and rendering are not simulated (they hold the values set on them).
// Only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public static class Time {
        public static float deltaTime, timeScale = 1;
        /// <summary>
        /// A constant here, while Unity's Time.fixedDeltaTime is a property that can be set.
        /// </summary>
        public const float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input {
        // True in the frame the host presses the key.
        public static bool GetKeyDown(KeyCode key) {
            return Host.keys.Contains(key);
        }

        /// <summary>
        /// Same as GetKeyDown here: true only in the frame the host presses the key. Unity's GetKey
        /// stays true for every frame the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) {
            return Host.keys.Contains(key);
        }

        public static float GetAxis(string axisName) {
            float value;
            return Host.axes.TryGetValue(axisName, out value) ? value : 0;
        }
    }

    public static class PlayerPrefs {
        /// <summary>
        /// Kept only in memory for this run, while Unity's PlayerPrefs are saved to disk and
        /// survive a restart.
        /// </summary>
        internal static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value) {
            values[key] = value;
        }
    }

    public class AsyncOperation {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public class WaitForSeconds {
        internal float left;

        public WaitForSeconds(float seconds) {
            left = seconds;
        }
    }

    public static class Application {
        public static string loadedLevelName { get; internal set; }

        // The scene changes at the end of the frame.
        public static void LoadLevel(string name) {
            Host.levelToLoad = name;
        }

        public static AsyncOperation LoadLevelAsync(string name) {
            Host.levelToLoad = name;
            return Host.loading = new AsyncOperation();
        }

        public static void Quit() {
            Host.quitCancelled = false;
            foreach (GameObject g in Host.objects.ToArray()) g.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
            if (!Host.quitCancelled) Host.quit = true;
        }

        public static void CancelQuit() {
            Host.quitCancelled = true;
        }

        // There is no browser here: the address is logged.
        public static void OpenURL(string url) {
            Debug.Log("OpenURL " + url);
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message) {
            Console.WriteLine("Warning: " + message);
        }
    }

    public static class Resources {
        // An asset the game ships under Assets/Resources: "key: value" lines, m_Script naming its class.
        public static Object Load(string path) {
            Object asset;
            if (Host.assets.TryGetValue(path, out asset)) return asset;
            string file = Directory.Exists(Host.resourcesFolder) ? Directory.GetFiles(Host.resourcesFolder, path + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            Dictionary<string, string> values = File.ReadLines(file).Select(l => l.Split(':', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => p[1].Trim());
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(values["m_Script"])).First(t => t != null);
            asset = (Object)Activator.CreateInstance(type);
            asset.name = path;
            foreach (var f in type.GetFields()) {
                string value;
                if (values.TryGetValue(f.Name, out value)) f.SetValue(asset, Convert.ChangeType(value, f.FieldType));
            }
            return Host.assets[path] = asset;
        }
    }

    public class Rigidbody : Component {
        public Vector3 velocity, centerOfMass;
        public bool useGravity = true, isKinematic;
        public float mass = 1;
    }

    public class Collider : Component {
        public bool isTrigger;
    }

    public class SphereCollider : Collider {
        public float radius = 0.5f;
    }

    public class WheelCollider : Collider {
        public float motorTorque, steerAngle, brakeTorque;
    }

    public class CharacterController : Collider {
        public Vector3 velocity;
    }

    public class Collision {
        public ContactPoint[] contacts;
        public Vector3 relativeVelocity;
    }

    public struct ContactPoint {
        public Vector3 point;
        public Collider thisCollider;
    }

    public class Camera : Behaviour {
        public float fieldOfView = 60;
    }

    public class Animator : Behaviour {
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) {
            floats[name] = value;
        }

        public float GetFloat(string name) {
            float value;
            return floats.TryGetValue(name, out value) ? value : 0;
        }
    }

    public class AudioSource : Behaviour {
        /// <summary>
        /// Starts true without playing anything, whereas Unity's isPlaying is true only while a
        /// clip is actually playing.
        /// </summary>
        public bool isPlaying = true;

        public void Stop() {
            isPlaying = false;
        }
    }

    public class Renderer : Component {
        public bool enabled = true;
    }

    public class Sprite : Object {
    }

    public enum Space { World, Self }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class HideInInspector : Attribute {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        /// <summary>
        /// The type is ignored, unlike Unity, where adding a script also adds the components it
        /// requires.
        /// </summary>
        public RequireComponent(Type type) {
        }
    }
}
