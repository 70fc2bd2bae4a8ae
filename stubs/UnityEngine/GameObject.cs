// Stands in for the game engine's API: a scene object that holds behaviours.
namespace UnityEngine
{
    public class GameObject : Object
    {
        public GameObject(string name)
        {
            this.name = name;
            Register(this);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            component.name = name;
            Register(component);
            return component;
        }
    }
}
