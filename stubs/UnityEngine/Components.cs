// Stand-in for the Unity engine (UnityEngine): physics, rendering, audio, camera and animation
// components. No renderer, mixer or collision detection runs here: these keep what the scripts set,
// bodies move in plain fixed steps, and contacts come from the host (Engine.Collide / Trigger).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class Rigidbody : Component
    {
        internal Vector3 force;
        public Vector3 velocity;
        public bool useGravity = true;

        public void AddForce(Vector3 f) => force = force + f;

        internal void Step(float dt)
        {
            velocity = velocity + force * dt + (useGravity ? Physics.gravity * dt : Vector3.zero);
            force = Vector3.zero;
            transform.position = transform.position + velocity * dt;
        }
    }

    public class Rigidbody2D : Component
    {
        internal Vector2 force;
        public Vector2 velocity;

        public void AddForce(Vector2 f) => force = force + f;

        internal void Step(float dt)
        {
            // There is no gravity term in this stub, unlike Unity, where a Rigidbody2D falls under
            // Physics2D.gravity by default.
            velocity = velocity + force * dt;
            force = Vector2.zero;
            transform.position = transform.position + (Vector3)(velocity * dt);
        }
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class Collider2D : Component { public bool enabled = true; }
    public class CircleCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored in this stub, unlike Unity, which allocates a texture of
        /// that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = new Color(1, 1, 1);
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = new Vector2(1, 1);
    }

    public class Renderer : Component
    {
        Material own;
        public bool enabled = true;
        public Material material { get => own ?? (own = new Material { name = name }); set => own = value; }
    }

    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1);
    }

    public class LineRenderer : Renderer
    {
        public readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = lengthSamples / (float)frequency };
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Every clip that Play or PlayOneShot played, in order (there is no mixer).</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public AudioClip clip;
        public bool loop;
        public float pitch = 1, volume = 1;

        public void Play() { if (clip != null) played.Add(clip); }
        public void PlayOneShot(AudioClip clip) { if (clip != null) played.Add(clip); }
        /// <summary>
        /// volumeScale is ignored in this stub, while Unity scales the one-shot's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => PlayOneShot(clip);
    }

    public enum FFTWindow { Rectangular }

    public static class AudioListener
    {
        public static float volume = 1;

        /// <summary>Silence: there is no mixer, so every band is 0.</summary>
        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) => System.Array.Clear(samples, 0, samples.Length);
    }

    public class Animator : Behaviour
    {
        /// <summary>The triggers set, in order (no animation runs).</summary>
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Camera : Behaviour
    {
        const float HalfHeight = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.Live())
                    if (go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // A fixed half-height of 5 world units is used whatever the camera's settings, while
            // Unity derives this mapping from the camera's projection and size.
            return new Vector3(c.x + (p.x - 0.5f) * 2 * HalfHeight * Screen.width / Screen.height, c.y + (p.y - 0.5f) * 2 * HalfHeight, c.z + p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));

        internal Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / (2 * HalfHeight * Screen.width / Screen.height) + 0.5f) * Screen.width, ((w.y - c.y) / (2 * HalfHeight) + 0.5f) * Screen.height, w.z - c.z);
        }
    }
}
