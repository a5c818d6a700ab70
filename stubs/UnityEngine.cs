// A stand-in for the Unity engine: just the members that src/ and the example call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject copy = Copy(original as GameObject, new Dictionary<Object, Object>());
            copy.transform.parent = parent;
            return copy as T;
        }

        /// <summary>
        /// Only detaches the object from its parent, unlike Unity, which destroys it.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).transform.parent = null;

        // Children first, so that fields referring to them get their copies.
        private static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject();
            copies[original] = copy;
            foreach (Transform child in original.transform)
            {
                Copy(child.gameObject, copies).transform.parent = copy.transform;
            }
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                foreach (FieldInfo field in clone.GetType().GetFields())
                {
                    if (field.GetValue(clone) is Object target && copies.ContainsKey(target))
                    {
                        field.SetValue(clone, copies[target]);
                    }
                }
                copies[component] = clone;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            transform = new Transform { gameObject = this };
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Sends OnEnable or OnDisable on every call, even when the state does not change, unlike
        /// Unity, which reacts only to a change.
        /// </summary>
        public void SetActive(bool value) => components.ForEach(component => Send(component, value ? "OnEnable" : "OnDisable"));

        private static void Send(Component component, string message)
        {
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localEulerAngles;
        private Transform parentTransform;
        private List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public record struct Vector3(float x, float y, float z);

    /// <summary>
    /// Prints in record form, as Color { r = 1, … }, unlike Unity's RGBA text; the tests compare
    /// this form.
    /// </summary>
    public record struct Color(float r, float g, float b, float a = 1);

    public class Sprite : Object
    {
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory, unlike Unity, which keeps saved values between runs.
        /// </summary>
        private static Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount;
    }

    public class Text : Graphic
    {
        public string text;
    }
}
