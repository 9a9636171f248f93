// Stand-in for the Unity engine (UnityEngine components): Camera, Rigidbody, colliders, ParticleSystem,
// AudioSource, Animator, renderers, MeshFilter and Terrain keep their fields; nothing is drawn, simulated or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;

        /// <summary>Old name of farClipPlane.</summary>
        public float far
        {
            get { return farClipPlane; }
            set { farClipPlane = value; }
        }

        /// <summary>The first enabled camera on an active object tagged "MainCamera", or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.isActiveAndEnabled && camera.gameObject.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>No physics world: the body keeps what is set on it and never moves.</summary>
    public class Rigidbody : Component
    {
        Vector3 linearVelocity;
        Vector3 spin;
        bool sleeping;

        public Vector3 centerOfMass;
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;

        /// <summary>Setting a non-zero velocity wakes the body.</summary>
        public Vector3 velocity
        {
            get { return linearVelocity; }
            set
            {
                linearVelocity = value;
                if (value != Vector3.zero)
                {
                    sleeping = false;
                }
            }
        }

        public Vector3 angularVelocity
        {
            get { return spin; }
            set
            {
                spin = value;
                if (value != Vector3.zero)
                {
                    sleeping = false;
                }
            }
        }

        /// <summary>Sleeping stops the body.</summary>
        public void Sleep()
        {
            sleeping = true;
            linearVelocity = Vector3.zero;
            spin = Vector3.zero;
        }

        public void WakeUp()
        {
            sleeping = false;
        }

        public bool IsSleeping()
        {
            return sleeping;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
    }

    /// <summary>
    /// Emits nothing. isPlaying is true from Play until Stop, or (unless loop) until duration seconds of
    /// game time (Time.time) have passed.
    /// </summary>
    public class ParticleSystem : Component
    {
        bool playing;
        bool paused;
        float startTime;
        float pausedElapsed;

        public float duration { get; set; } = 5f;
        public bool loop { get; set; }
        public bool enableEmission { get; set; } = true;

        public bool isPlaying
        {
            get { return playing && !paused && (loop || Time.time - startTime < duration); }
        }

        public bool isPaused
        {
            get { return playing && paused; }
        }

        public bool isStopped
        {
            get { return !isPlaying && !isPaused; }
        }

        /// <summary>Starts (or resumes) this system and, by default, those of its children.</summary>
        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.PlayOne();
            }
        }

        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.playing = false;
                system.paused = false;
            }
        }

        public void Pause(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                if (system.isPlaying)
                {
                    system.paused = true;
                    system.pausedElapsed = Time.time - system.startTime;
                }
            }
        }

        void PlayOne()
        {
            if (playing && paused)
            {
                startTime = Time.time - pausedElapsed;
                paused = false;
                return;
            }
            if (isPlaying)
            {
                return;
            }
            playing = true;
            paused = false;
            startTime = Time.time;
        }

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            if (!withChildren)
            {
                return new[] { this };
            }
            List<ParticleSystem> all = new List<ParticleSystem> { this };
            foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
            {
                if (child != this)
                {
                    all.Add(child);
                }
            }
            return all;
        }
    }

    /// <summary>Plays nothing. PlayOneShot logs "[AudioSource] PlayOneShot clip-name".</summary>
    public class AudioSource : Behaviour
    {
        bool playing;
        float startTime;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;

        /// <summary>From Play until Stop, or (unless loop) until the clip's length has passed, when it has one.</summary>
        public bool isPlaying
        {
            get
            {
                if (!playing)
                {
                    return false;
                }
                if (loop || clip == null || clip.length <= 0f)
                {
                    return true;
                }
                return Time.unscaledTime - startTime < clip.length / Math.Max(Math.Abs(pitch), 0.01f);
            }
        }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            playing = true;
            startTime = Time.unscaledTime;
        }

        public void Stop()
        {
            playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("[AudioSource] PlayOneShot " + (clip != null ? clip.name : "(null)"));
        }
    }

    /// <summary>Runs no animation; it records the parameters set and the last state asked for.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, int> ints = new Dictionary<string, int>();

        public float speed = 1f;

        /// <summary>Stand-in addition: the state last passed to Play or CrossFade (null before any).</summary>
        public string LastState { get; private set; }

        public void Play(string stateName)
        {
            LastState = stateName;
        }

        public void Play(string stateName, int layer)
        {
            LastState = stateName;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            LastState = stateName;
        }

        public void CrossFade(string stateName, float transitionDuration)
        {
            LastState = stateName;
        }

        public void CrossFade(string stateName, float transitionDuration, int layer)
        {
            LastState = stateName;
        }

        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime)
        {
            LastState = stateName;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        /// <summary>Also answers whether a trigger is set.</summary>
        public bool GetBool(string name)
        {
            bool b;
            return bools.TryGetValue(name, out b) && b;
        }

        public void SetTrigger(string name)
        {
            bools[name] = true;
        }

        public void ResetTrigger(string name)
        {
            bools[name] = false;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float f;
            return floats.TryGetValue(name, out f) ? f : 0f;
        }

        public void SetInteger(string name, int value)
        {
            ints[name] = value;
        }

        public int GetInteger(string name)
        {
            int i;
            return ints.TryGetValue(name, out i) ? i : 0;
        }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];

        public bool enabled = true;

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set
            {
                // A new array each time, so a clone never shares this renderer's array.
                Material[] list = shared.Length > 0 ? (Material[])shared.Clone() : new Material[1];
                list[0] = value;
                shared = list;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = value != null ? (Material[])value.Clone() : new Material[0]; }
        }

        /// <summary>This renderer's own copy of its first material, made on first access.</summary>
        public Material material
        {
            get
            {
                if (shared.Length == 0)
                {
                    sharedMaterial = null;
                }
                Material[] list = (Material[])shared.Clone();
                list[0] = OwnCopy(list[0]);
                shared = list;
                return list[0];
            }
            set { sharedMaterial = value; }
        }

        /// <summary>This renderer's own copies of its materials, made on first access.</summary>
        public Material[] materials
        {
            get
            {
                Material[] list = (Material[])shared.Clone();
                for (int i = 0; i < list.Length; i++)
                {
                    list[i] = OwnCopy(list[i]);
                }
                shared = list;
                return (Material[])list.Clone();
            }
            set { sharedMaterials = value; }
        }

        Material OwnCopy(Material source)
        {
            if (source != null && ReferenceEquals(source.instanceOwner, this))
            {
                return source;
            }
            Material copy = source != null ? new Material(source) : new Material(Shader.Find("Standard"));
            copy.name = (source != null ? source.name : "Default-Material") + " (Instance)";
            copy.instanceOwner = this;
            return copy;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;

        /// <summary>This filter's own copy of its mesh, made on first access.</summary>
        public Mesh mesh
        {
            get
            {
                if (sharedMesh == null || !ReferenceEquals(sharedMesh.instanceOwner, this))
                {
                    Mesh copy = sharedMesh != null ? new Mesh(sharedMesh) : new Mesh();
                    copy.name = (sharedMesh != null ? sharedMesh.name : "") + " Instance";
                    copy.instanceOwner = this;
                    sharedMesh = copy;
                }
                return sharedMesh;
            }
            set { sharedMesh = value; }
        }
    }

    /// <summary>A flat terrain (see TerrainData).</summary>
    public class Terrain : Behaviour
    {
        public TerrainData terrainData;

        public static Terrain activeTerrain
        {
            get
            {
                foreach (Terrain terrain in FindObjectsOfType<Terrain>())
                {
                    if (terrain.isActiveAndEnabled)
                    {
                        return terrain;
                    }
                }
                return null;
            }
        }

        /// <summary>Height of the ground at a world point, measured from the terrain's own y as in Unity: always 0.</summary>
        public float SampleHeight(Vector3 worldPosition)
        {
            return 0f;
        }
    }
}
