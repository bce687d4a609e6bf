// Stand-in for the Unity engine (not rebuilt): rendering, audio, camera and physics are plain state
// that the host's screen prints; nothing is drawn, heard or simulated.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        /// <summary>
        /// Unlike Unity, where reading material gives this renderer its own copy of the shared
        /// material, material and sharedMaterial here return the same first-slot object.
        /// </summary>
        public Material material { get { return materials[0]; } set { materials[0] = value; } }
        public Material sharedMaterial { get { return materials[0]; } set { materials[0] = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }
        /// <summary>
        /// These bodies are empty: unlike Unity, nothing is read from the screen and the texture
        /// holds no pixels.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying;
        public AudioClip lastOneShot;
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>A top-down orthographic camera: world x and z map onto the viewport.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 100;

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * orthographicSize) + 0.5f, (p.z - c.z) / (2 * orthographicSize) + 0.5f, c.y - p.y);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize, c.y - v.z, c.z + (v.y - 0.5f) * 2 * orthographicSize);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collider2D : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }
}
