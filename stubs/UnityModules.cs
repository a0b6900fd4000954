// Stand-in for the Unity engine's modules (time, saved settings, sound, animation, physics,
// rendering, UI): only the members that src/ uses. Nothing is heard or drawn; AudioSource,
// Animator and Animation remember what they last played, so the host can show it.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        // Every frame lasts 0.02 s of game time, scaled.
        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// In this stub, values live only in memory for the life of the process and only ints are
        /// kept, unlike Unity, which writes PlayerPrefs to disk so that they outlast the run.
        /// </summary>
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        // For the host: every saved key.
        public static IEnumerable<KeyValuePair<string, int>> all { get { return values; } }

        public static int GetInt(string key)
        {
            values.TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }

    public class SerializeField : System.Attribute { }
    public class HideInInspector : System.Attribute { }

    public class RequireComponent : System.Attribute
    {
        public RequireComponent(System.Type type) { }
    }

    public class AudioClip : Object { }
    public class Material : Object { }
    public class Sprite : Object { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public string lastPlayed;

        public void Play()
        {
            lastPlayed = clip.name;
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip.name;
        }
    }

    public struct AnimatorClipInfo { }

    public class Animator : Behaviour
    {
        public string lastPlayed;

        public void Play(string stateName)
        {
            lastPlayed = stateName;
        }

        public void SetBool(string name, bool value)
        {
            // The parameter is stored as text such as name=True in lastPlayed, replacing the last
            // state name, whereas Unity keeps parameters apart from the state it plays.
            lastPlayed = name + "=" + value;
        }
    }

    public enum PlayMode { StopSameLayer, StopAll }

    public class Animation : Behaviour
    {
        public string lastPlayed;

        public void Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            lastPlayed = animation;
        }

        public void PlayQueued(string animation)
        {
            lastPlayed = animation;
        }

        public void CrossFade(string animation, float fadeLength)
        {
            lastPlayed = animation;
        }

        public void Stop(string name)
        {
            if (lastPlayed == name)
                lastPlayed = null;
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }
    }

    // A box around the object's position, of the size the scene sets; turns are ignored.
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;

        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    // Moves its object; the ground is at y = 0, and touching it sets isGrounded.
    public class CharacterController : Collider
    {
        public bool isGrounded;

        /// <summary>
        /// Returns nothing here, unlike Unity, whose Move returns CollisionFlags; the only surface
        /// is the plane y = 0, so other colliders never stop the motion.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded)
                p.y = 0;
            transform.position = p;
        }

        // Speed in units a second; its height is ignored and gravity pulls down.
        public bool SimpleMove(Vector3 speed)
        {
            Move(new Vector3(speed.x, -9.81f, speed.z) * Time.deltaTime);
            return isGrounded;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // Hits the colliders of active objects, nearest first, and skips one that holds the origin.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            foreach (GameObject go in Engine.objects)
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Collider col in go.GetComponents<Collider>())
                {
                    Bounds b = col.bounds;
                    Vector3 min = b.center - b.size / 2;
                    Vector3 max = b.center + b.size / 2;
                    float enter = 0;
                    float exit = maxDistance;
                    bool inside = true;
                    for (int i = 0; i < 3; i++)
                    {
                        inside &= origin[i] >= min[i] && origin[i] <= max[i];
                        if (d[i] == 0)
                        {
                            if (origin[i] < min[i] || origin[i] > max[i])
                                exit = -1;
                            continue;
                        }
                        float t1 = (min[i] - origin[i]) / d[i];
                        float t2 = (max[i] - origin[i]) / d[i];
                        enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                        exit = System.Math.Min(exit, System.Math.Max(t1, t2));
                    }
                    if (!inside && enter <= exit && enter <= nearest)
                    {
                        nearest = enter;
                        hitInfo.collider = col;
                    }
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Rendering.AmbientMode ambientMode;
        public static float ambientIntensity;
    }

    // Declared by EnemyAI and never assigned there.
    public class NavMeshAgent : Behaviour
    {
        public Vector3 desiredVelocity;
    }
}

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox, Trilight, Flat }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
