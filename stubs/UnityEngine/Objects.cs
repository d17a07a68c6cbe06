// Stand-in for the Unity engine: objects, components and behaviours, with the messages Unity sends them by name.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            // Components are shallow-copied and children are not copied at all, unlike Unity,
            // which clones the whole hierarchy.
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        public static void Destroy(GameObject obj) { Destroy(obj, 0); }

        public static void Destroy(GameObject obj, float t)
        {
            Engine.timers[obj] = Engine.timers.TryGetValue(obj, out var left) ? System.Math.Min(left, t) : t;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }

        public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag); }

        internal void SendMessage(string method, object argument)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Call(method, argument);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string method, object argument)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A child keeps its own position when its parent moves, unlike Unity, where a child's
        /// world position follows its parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// Always the world x axis, unlike Unity, where right turns with the transform's rotation.
        /// </summary>
        public Vector3 right => new Vector3(1, 0, 0);
        public Vector3 up => new Vector3(0, 1, 0);
        public Transform root => parentTransform == null ? this : parentTransform.root;

        public Transform parent
        {
            get { return parentTransform; }
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public void Translate(float x, float y, float z) { position = new Vector3(position.x + x, position.y + y, position.z + z); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class SpriteRenderer : Component { public Color color = new Color(1, 1, 1, 1); }

    public class ParticleSystem : Component { }

    public class Animator : Component
    {
        public float speed = 1;
        /// <summary>
        /// Does nothing here, unlike Unity, which sets the trigger parameter on the animator.
        /// </summary>
        public void SetTrigger(string name) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public void Play() { PlayOneShot(clip); }
        /// <summary>
        /// Prints the clip's name instead of playing audio and ignores volume, unlike Unity, which
        /// plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { System.Console.WriteLine("♪ " + clip.name); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Slider : Component { public float value; }
}
