// Stand-in for the Unity engine's UI, scene and Input System modules: only the members the game's scripts call.
using System;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Load(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex);

        static void Load(object scene)
        {
            Console.WriteLine("load scene " + scene);
            Engine.Clear();
        }
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        public struct CallbackContext
        {
            readonly object value;
            public CallbackContext(object value) { this.value = value; }
            public T ReadValue<T>() => (T)value;
        }
    }
}
