// Stand-in for the Unity engine (UnityEngine components): Camera, Rigidbody, colliders, ParticleSystem,
// AudioSource, Animator, renderers, MeshFilter and Terrain keep their fields; nothing is drawn, simulated or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float far = 1000f;

        // The first enabled camera on an active object tagged "MainCamera", or null.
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

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;

        bool sleeping;

        /// <summary>
        /// Sleep lasts here until WakeUp is called, and setting velocity does not wake the body; in
        /// Unity, a new velocity or the physics step wakes a sleeping Rigidbody.
        /// </summary>
        public void Sleep()
        {
            velocity = Vector3.zero;
            sleeping = true;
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
    }

    public class BoxCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    // Emits nothing. isPlaying is true from Play, unless loop, until duration seconds of Time.time.
    public class ParticleSystem : Component
    {
        bool playing;
        float startTime;

        public float duration = 5f;
        public bool loop;
        public bool enableEmission = true;

        public bool isPlaying => playing && (loop || Time.time - startTime < duration);

        /// <summary>
        /// Only Play starts a system here, but Unity also starts one whose playOnAwake is set (the
        /// default for a new system) when its object becomes active.
        /// </summary>
        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                if (!system.isPlaying)
                {
                    system.playing = true;
                    system.startTime = Time.time;
                }
            }
        }

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            yield return this;
            if (withChildren)
            {
                foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
                {
                    if (child != this)
                    {
                        yield return child;
                    }
                }
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("[AudioSource] PlayOneShot " + (clip != null ? clip.name : "(null)"));
        }
    }

    // Runs no animation.
    public class Animator : Behaviour
    {
        public float speed = 1f;

        public void CrossFade(string stateName, float transitionDuration)
        {
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;

        // This renderer's own copy of its material, made on first access (a clone makes its own).
        public Material material
        {
            get
            {
                if (sharedMaterial == null || !ReferenceEquals(sharedMaterial.instanceOwner, this))
                {
                    Material copy = new Material(sharedMaterial ?? new Material(Shader.Find("Standard")) { name = "Default-Material" });
                    copy.name += " (Instance)";
                    copy.instanceOwner = this;
                    sharedMaterial = copy;
                }
                return sharedMaterial;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;

        // This filter's own copy of its mesh, made on first access.
        public Mesh mesh
        {
            get
            {
                if (sharedMesh == null || !ReferenceEquals(sharedMesh.instanceOwner, this))
                {
                    Mesh copy = sharedMesh != null ? new Mesh(sharedMesh) : new Mesh();
                    copy.name += " Instance";
                    copy.instanceOwner = this;
                    sharedMesh = copy;
                }
                return sharedMesh;
            }
        }
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;
    }
}
