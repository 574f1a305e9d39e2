// Stand-in for UnityEngine.ParticleSystem (Unity engine, not rebuilt): nothing is emitted; a played effect runs for one second of game time, its main module keeps start colour and size.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        const float EffectLength = 1f; // no effect data here
        float startedAt = float.NegativeInfinity;
        MinMaxGradient color = new MinMaxGradient { color = Color.white };
        float size = 1f;

        public bool isStopped => Time.time - startedAt >= EffectLength;
        public MainModule main => new MainModule(this);

        public void Play() => startedAt = Time.time;
        public void Stop() => startedAt = float.NegativeInfinity;

        // a view on its particle system, as in Unity: setting a copy's value sets the system's
        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }

            public MinMaxGradient startColor { get => system.color; set => system.color = value; }
            public float startSize { get => system.size; set => system.size = value; }
        }

        public struct MinMaxGradient
        {
            public Color color { get; set; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient { color = color };
        }
    }
}
