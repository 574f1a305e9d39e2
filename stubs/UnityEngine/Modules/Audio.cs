// Stand-in for UnityEngine's AudioSource and AudioClip (Unity engine, not rebuilt): no sound; a played sound counts as playing for one second of game time.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        const float SoundLength = 1f; // clips carry no data here
        float startedAt = float.NegativeInfinity;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying => Time.time - startedAt < SoundLength;

        public void Play() => startedAt = Time.time;
        public void Stop() => startedAt = float.NegativeInfinity;
    }
}
