// Stand-in for the Unity engine, which can't run here: only the members that the scripts and the
// host's part call. What would show on screen is written to the console.
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        // Nothing is unloaded here, so there is nothing to keep.
        public static void DontDestroyOnLoad (Object target) {
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; } = new GameObject ();

        public static void print (object message) {
            Debug.Log (message);
        }

        public void Invoke (string methodName, float time) {
            // Calls back on a pool thread after a wall-clock delay, unlike Unity, which calls on
            // the main thread.
            Task.Delay ((int) (time * 1000)).ContinueWith (task => SendMessage (methodName));
        }

        public void SendMessage (string methodName) {
            // Reaches only this script, unlike Unity, which messages every script on its object.
            GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
        }
    }

    public class GameObject : Object
    {
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; } = new Transform ();

        public void SetActive (bool value) {
            activeSelf = value;
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString () {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class HideInInspector : System.Attribute
    {
    }

    public static class Debug
    {
        public static void Log (object message) {
            System.Console.WriteLine (message);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int> ();

        public static int GetInt (string key, int defaultValue) {
            return values.GetValueOrDefault (key, defaultValue);
        }

        public static void SetInt (string key, int value) {
            values[key] = value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name = "";
    }

    public static class SceneManager
    {
        static Scene active = new Scene ();

        public static Scene GetActiveScene () {
            return active;
        }

        public static void LoadSceneAsync (string sceneName) {
            // Switches at once, unlike Unity, which loads over later frames.
            active = new Scene { name = sceneName };
            Debug.Log ("Scene " + sceneName + " loaded");
        }
    }
}
