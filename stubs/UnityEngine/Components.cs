// Stand-in for the Unity engine's built-in components: colliders and raycasts (boxes at their
// object's position, no simulation), Rigidbody, NavMeshAgent (straight-line moves), Animator,
// audio (recorded, not heard), renderers, lights and particles (they keep their values; nothing is
// drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal virtual Vector3 Size { get { return Vector3.one; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 Size { get { return size; } }
    }

    public class CapsuleCollider : Collider { }

    public class Collision
    {
        internal Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; private set; }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>Nearest enabled collider of an active object on the ray; colliders the ray starts inside are passed over.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (Collider c in EngineHost.LiveColliders())
            {
                // Every collider is an axis-aligned box centred on its object's position, sized
                // Size times lossyScale. Rotation and a center offset are ignored, and any
                // collider but a BoxCollider is a unit cube, unlike Unity, which tests each
                // collider's real oriented shape.
                Vector3 half = Vector3.Scale(c.Size, c.transform.lossyScale) / 2f;
                Vector3 min = c.transform.position - half, max = c.transform.position + half;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
                    float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                    float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
                    float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                    if (Math.Abs(v) < 1e-8f)
                    {
                        miss = o < lo || o > hi;
                        continue;
                    }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (miss || near > far || near < 0f || near >= best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = c, point = origin + d * near, distance = near };
            }
            return hitInfo.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // Mass is taken as 1 and only Impulse skips the fixedDeltaTime factor, so
            // VelocityChange is scaled too. In Unity, Force and Impulse divide by mass and
            // VelocityChange adds the force as it is.
            velocity += mode == ForceMode.Impulse ? force : force * Time.fixedDeltaTime;
        }
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        Vector3 lastPosition;
        bool measured;

        /// <summary>How fast its object moved over the last frame.</summary>
        public Vector3 velocity { get; private set; }
        public AnimatorUpdateMode updateMode { get; set; }

        /// <summary>The state last asked for with Play.</summary>
        public string currentState { get; private set; }

        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char ch in name) h = (h ^ ch) * 16777619;
            return (int)h;
        }

        T Get<T>(int id)
        {
            object v;
            return parameters.TryGetValue(id, out v) && v is T t ? t : default(T);
        }

        public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; }
        public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
        public void SetTrigger(string name) { parameters[StringToHash(name)] = true; }
        public void SetInteger(string name, int value) { parameters[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { parameters[id] = value; }
        public int GetInteger(string name) { return Get<int>(StringToHash(name)); }
        public int GetInteger(int id) { return Get<int>(id); }
        public void SetFloat(string name, float value) { parameters[StringToHash(name)] = value; }
        public float GetFloat(string name) { return Get<float>(StringToHash(name)); }
        public void Play(string stateName) { currentState = stateName; }

        internal override void EngineUpdate()
        {
            Vector3 now = transform.position;
            velocity = measured && Time.deltaTime > 0f ? (now - lastPosition) / Time.deltaTime : Vector3.zero;
            lastPosition = now;
            measured = true;
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// This always returns true, and isPlaying then stays true. Unity returns false when there
        /// is no clip to play and clears isPlaying when the clip ends.
        /// </summary>
        public bool Play()
        {
            isPlaying = true;
            return true;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        float playedAt = float.NegativeInfinity;

        public AudioClip clip { get; set; }

        /// <summary>As in Unity, on by default: the source plays its clip each time its object becomes active.</summary>
        public bool playOnAwake { get; set; } = true;

        /// <summary>How many times this source played, and what it played last: recorded, not heard.</summary>
        public int timesPlayed { get; private set; }
        public AudioClip lastPlayed { get; private set; }

        public bool isPlaying { get { return clip != null && Time.time < playedAt + clip.length; } }

        public void Play()
        {
            if (!Playable()) return;
            playedAt = Time.time;
            Record(clip);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (Playable()) Record(oneShot);
        }

        internal void Awoken()
        {
            if (playOnAwake && enabled && clip != null) Play();
        }

        /// <summary>As in Unity, a disabled source or one on an inactive object plays nothing.</summary>
        bool Playable()
        {
            if (enabled && gameObject.activeInHierarchy) return true;
            Debug.LogWarning("Can not play a disabled audio source");
            return false;
        }

        void Record(AudioClip played)
        {
            timesPlayed++;
            lastPlayed = played;
            EngineHost.Output?.Invoke("(sound) " + (played == null ? "nothing" : played.name));
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }

        public Vector2 GetTextureOffset(string property)
        {
            Vector2 v;
            return offsets.TryGetValue(property, out v) ? v : new Vector2(0, 0);
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public class Light : Behaviour { }

    public class Sprite : Object { }

    public class ParticleSystem : Component
    {
        public float startRotation { get; set; }
        public int particleCount { get; private set; }

        /// <summary>
        /// Particles only add up and never die, unlike Unity, where particleCount falls as
        /// particles reach the end of their lifetime.
        /// </summary>
        public void Emit(int count) { particleCount += count; }
    }

    public class ParticleEmitter : Component
    {
        public int particleCount { get; private set; }

        public void Emit() { particleCount++; }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        bool hasPath;

        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool isStopped { get; set; }
        public Vector3 destination { get; private set; }
        public Vector3 steeringTarget { get { return destination; } }

        public bool SetDestination(Vector3 target)
        {
            // This always returns true, and the path is a straight line to target with no NavMesh
            // check, where Unity's agent can return false and follows the mesh.
            destination = target;
            hasPath = true;
            return true;
        }

        public void Resume() { isStopped = false; }

        public void Stop() { isStopped = true; }

        internal override void EngineUpdate()
        {
            if (!hasPath || isStopped) return;
            // As Unity's agent: a whole step a frame, never past the destination, until it is
            // closer than the stopping distance, so it ends inside it.
            Vector3 to = destination - transform.position;
            if (to.magnitude < stoppingDistance) return;
            transform.position += to.normalized * Math.Min(to.magnitude, speed * Time.deltaTime);
        }
    }
}
