// Stand-in for the game engine's drawing and sound parts (UnityEngine), kept as plain state that
// scripts set and tests read: nothing is drawn or heard. Not the engine.
namespace UnityEngine
{
    public class Texture : Object
    {
        // The picture number that the HUD scripts set.
        public int frame { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;

        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial { get => material; set => material = value; }
    }

    public class Camera : Behaviour
    {
        public float depth;
        public Rect rect = new Rect(0, 0, 1, 1);
        public float fieldOfView = 60;

        // Plain pinhole projection with a square view.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = transform.InverseTransformPoint(position);
            var half = (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return p.z == 0 ? new Vector3(0.5f, 0.5f, 0) : new Vector3(0.5f + p.x / (p.z * half) / 2, 0.5f + p.y / (p.z * half) / 2, p.z);
        }
    }

    public class GUIElement : Behaviour { }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Material material = new Material();
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        // How often Play was called, for tests and tries.
        public int playCount { get; private set; }

        public void Play() { isPlaying = true; playCount++; }
        public void Stop() => isPlaying = false;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }
}
