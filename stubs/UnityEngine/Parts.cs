// Stand-in for Unity's built-in components (UnityEngine, UnityEngine.UI): camera, animator, particles,
// trail, audio, collider, materials and UI. No rendering, physics or sound: each keeps what the scripts set.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Animator : Behaviour
    {
        //---the last trigger or state asked for
        public string state;

        /// <summary>
        /// Both calls only record the name; Unity's Animator passes triggers and states through its
        /// controller.
        /// </summary>
        public void SetTrigger(string name) => state = name;
        public void Play(string stateName) => state = stateName;
    }

    public class ParticleSystem : Component
    {
        public float time;
        public bool isPlaying;
        public Burst[] bursts;

        public void Play() => isPlaying = true;
        public EmissionModule emission => new EmissionModule { ps = this };

        public struct EmissionModule
        {
            internal ParticleSystem ps;
            public void SetBursts(Burst[] bursts) => ps.bursts = bursts;
        }

        public struct Burst
        {
            public float time;
            public short count;
            public Burst(float _time, short _count) { time = _time; count = _count; }
        }
    }

    public class TrailRenderer : Component
    {
        public float time;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool loop, isPlaying;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Collider : Component { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color fogColor;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Material material = new Material();
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
