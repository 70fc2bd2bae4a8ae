// Stands in for the game engine's API: the base object, with a registry of the live scene objects.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static List<Object> mRegistry = new List<Object>();

        public Object()
        {
        }

        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            for (int i = mRegistry.Count - 1; i >= 0; i--)
            {
                T found = mRegistry[i] as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static Object Instantiate(Object original)
        {
            Object copy = (Object)original.MemberwiseClone();
            Register(copy);
            return copy;
        }

        internal static void Register(Object sceneObject)
        {
            mRegistry.Add(sceneObject);
        }

        // Player hook: the scene is unloaded.
        public static void DestroyAll()
        {
            mRegistry.Clear();
            MonoBehaviour.StopAllRoutines();
        }
    }
}
