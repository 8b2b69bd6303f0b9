// Stand-in for the game engine's built-in components (UnityEngine): sound, animation, physics
// bodies and colliders, renderers, lights and particles. Nothing is heard, drawn or simulated:
// each keeps the state that scripts set, for the host and the tests to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool loop, mute;
        public bool isPlaying { get; private set; }
        /// <summary>How many times the sound was started, for the host and the tests.</summary>
        public int timesPlayed;
        public void Play() { isPlaying = true; timesPlayed++; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        /// <summary>
        /// The trigger stays set until ResetTrigger is called; in Unity a trigger also clears
        /// itself once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }
        /// <summary>
        /// Layer weights are kept in the same parameter table, under "layer" followed by the layer
        /// number.
        /// </summary>
        public void SetLayerWeight(int layer, float weight) { parameters["layer" + layer] = weight; }
    }

    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16,
        FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    /// <summary>Keeps what it is given; nothing moves, as there is no simulation.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        public Vector3 totalForce, totalTorque;
        /// <summary>
        /// Forces and torques only add up here and are never applied or cleared, unlike Unity,
        /// which applies them at the next physics step.
        /// </summary>
        public void AddForce(Vector3 f) { totalForce += f; }
        public void AddRelativeForce(Vector3 f) { totalForce += transform.rotation * f; }
        public void AddTorque(Vector3 t) { totalTorque += t; }
    }

    public class PhysicMaterial : Object { }

    public class Collider : Component
    {
        internal bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public bool isTrigger;
        public PhysicMaterial material;
        /// <summary>The rigidbody on this object or the nearest parent, as physics attaches it.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
    }

    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }
    public struct RaycastHit
    {
        public Collider collider { get { return null; } }
        public Transform transform { get { return null; } }
        public float distance { get { return 0f; } }
    }
    /// <summary>No simulation: a ray finds nothing.</summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            return false;
        }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            return false;
        }
    }

    public class Sprite : Object { }
    public class Material : Object
    {
        public Color color = Color.white;
    }
    public class Renderer : Component
    {
        internal bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public Material material;
    }
    public class MeshRenderer : Renderer { }

    public enum LightType { Spot, Directional, Point, Area }
    public class Light : Behaviour
    {
        public float intensity = 1f;
        public LightType type = LightType.Point;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // This takes the Camera on the first object found with the MainCamera tag and does not
            // check that the camera is enabled, where Unity looks for an enabled camera with that
            // tag.
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1f;
        public Color startColor = Color.white;
        public bool isPlaying { get; private set; }
        public int timesPlayed;
        public void Play() { isPlaying = true; timesPlayed++; }
        public void Stop() { isPlaying = false; }
    }
}
