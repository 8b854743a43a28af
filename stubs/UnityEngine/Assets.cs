// A stand-in for the Unity engine (not the engine): saved settings, scenes, resources and materials.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    // Reads Resources/<path>.txt beside the running program.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
            // Any type but TextAsset comes back null here, unlike Unity, which loads assets of
            // other types such as textures.
            return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T : null;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active = new Scene { name = string.Empty };

        public static Scene GetActiveScene() => active;

        // The objects of the scene before are destroyed, as no object here is kept across loads.
        public static void LoadScene(string sceneName)
        {
            // The change takes effect at once and adds no objects, unlike Unity, which loads the
            // scene's saved objects in the next frame.
            foreach (GameObject go in GameObject.scene)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            GameObject.scene = new List<GameObject>();
            active = new Scene { name = sceneName };
        }
    }
}
