// Stand-in for UnityEngine.ParticleSystem: keeps its settings and playing state; simulates nothing.
namespace UnityEngine
{
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }
}
