// Stand-in for the Unity engine's renderers, materials, audio sources and UI image: state only, nothing is drawn or heard.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        internal Material _material;
        // Copies the shared material once per renderer.
        public Material material
        {
            get { return _material ?? (_material = sharedMaterial = (Material)Object.Instantiate(sharedMaterial)); }
            set { _material = sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1, volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}
