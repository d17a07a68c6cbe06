// Stand-in for the Unity engine: the frame loop, scenes, input, time and a plain 2D physics step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Backspace, Return, Escape, UpArrow, DownArrow, RightArrow, LeftArrow, X, Z }

    public static class Input
    {
        internal static ICollection<KeyCode> held = new KeyCode[0], pressed = new KeyCode[0];
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
    }

    /// <summary>
    /// Every frame lasts a fixed 1/60 s here, unlike Unity, where deltaTime is the measured length
    /// of the last frame.
    /// </summary>
    public static class Time { public static float deltaTime => 1f / 60f; }

    public static class Mathf { public static float Abs(float f) { return Math.Abs(f); } }

    public static class Debug { public static void Log(object message) { Console.Error.WriteLine(message); } }

    /// <summary>
    /// This only sets the flag that the host's input loop checks, unlike Unity, where Quit ends the
    /// running player.
    /// </summary>
    public static class Application { public static void Quit() { Engine.quit = true; } }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1, gravityScale = 1, drag;
        public void AddForce(Vector2 force) { velocity = new Vector2(velocity.x + force.x / mass * 0.02f, velocity.y + force.y / mass * 0.02f); }
    }

    public class Collider2D : Component { public bool isTrigger; }

    public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>The host's side of the stand-in: the scenes it can build, the current scene's objects and the frame loop.</summary>
    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static int loads;
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static Dictionary<GameObject, float> timers = new Dictionary<GameObject, float>();
        internal static string pending;
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>A prefab: an object kept outside the scene, for Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Load(string name)
        {
            objects.Clear();
            timers.Clear();
            contacts.Clear();
            pending = null;
            scene = name;
            loads++;
            scenes[name]();
        }

        public static void Frame(ICollection<KeyCode> held, ICollection<KeyCode> pressed)
        {
            Input.held = held;
            Input.pressed = pressed;
            StartNew();
            foreach (var b in Behaviours().Where(b => b.started)) b.Call("Update", null);
            StartNew();
            Step();
            foreach (var o in timers.Keys.ToList())
                if (timers.ContainsKey(o) && (timers[o] -= Time.deltaTime) <= 0) Remove(o);
            if (pending != null) Load(pending);
        }

        static List<MonoBehaviour> Behaviours() { return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

        static void StartNew()
        {
            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0)
                foreach (var b in fresh) { b.started = true; b.Call("Start", null); }
        }

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            timers.Remove(o);
            foreach (var child in o.transform.children) Remove(child.gameObject);
        }

        static Vector2 Half(BoxCollider2D c)
        {
            var s = c.transform.localScale;
            return new Vector2(c.size.x * Math.Abs(s.x) / 2, c.size.y * Math.Abs(s.y) / 2);
        }

        // How far two boxes overlap along x and y; both positive when they overlap.
        static Vector2 Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector2 ha = Half(a), hb = Half(b), pa = a.transform.position, pb = b.transform.position;
            return new Vector2(ha.x + hb.x - Math.Abs(pa.x - pb.x), ha.y + hb.y - Math.Abs(pa.y - pb.y));
        }

        static void Step()
        {
            float dt = Time.deltaTime;
            var colliders = objects.SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
            foreach (var body in objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList())
            {
                float keep = 1 / (1 + body.drag * dt);
                body.velocity = new Vector2(body.velocity.x * keep, (body.velocity.y - 9.81f * body.gravityScale * dt) * keep);
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
                foreach (var c in colliders.Where(c => c.gameObject == body.gameObject && !c.isTrigger))
                    foreach (var ground in colliders.Where(g => !g.isTrigger && g.GetComponent<Rigidbody2D>() == null))
                        PushOut(body, c, ground);
            }
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    var overlap = Overlap(a, b);
                    if (a.gameObject == b.gameObject || overlap.x < -1e-4f || overlap.y < -1e-4f) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    touching.Add((a, b));
                    if (!contacts.Contains((a, b))) Enter(a, b);
                }
            contacts = touching;
        }

        static void PushOut(Rigidbody2D body, BoxCollider2D c, BoxCollider2D ground)
        {
            var overlap = Overlap(c, ground);
            if (overlap.x <= 0 || overlap.y <= 0) return;
            var p = body.transform.position;
            var g = ground.transform.position;
            if (overlap.y <= overlap.x)
            {
                body.transform.position = new Vector3(p.x, p.y + (p.y < g.y ? -overlap.y : overlap.y), p.z);
                body.velocity = new Vector2(body.velocity.x, 0);
            }
            else
            {
                body.transform.position = new Vector3(p.x + (p.x < g.x ? -overlap.x : overlap.x), p.y, p.z);
                body.velocity = new Vector2(0, body.velocity.y);
            }
        }

        static void Enter(Collider2D a, Collider2D b)
        {
            GameObject ga = a.gameObject, gb = b.gameObject;
            if (gb.GetComponent<ParticleSystem>() != null && ga.GetComponent<ParticleSystem>() == null) (ga, gb) = (gb, ga);
            if (ga.GetComponent<ParticleSystem>() != null)
            {
                ga.SendMessage("OnParticleCollision", gb);
                gb.SendMessage("OnParticleCollision", ga);
            }
            else if (a.isTrigger || b.isTrigger)
            {
                ga.SendMessage("OnTriggerEnter2D", b);
                gb.SendMessage("OnTriggerEnter2D", a);
            }
            else
            {
                ga.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = gb });
                gb.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = ga });
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pending = sceneName; }
    }
}
