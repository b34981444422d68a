// Stand-in for Unity's AudioSource and AudioClip: they only keep their state (no sound device).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; } = 60f;
    }

    public class AudioSource : Behaviour
    {
        double startedAt;
        bool playing;

        public AudioClip clip { get; set; }
        public bool mute { get; set; }

        // True from Play until the clip's length has passed.
        public bool isPlaying
        {
            get { return playing && !(clip is null) && Time.now - startedAt < clip.length; }
        }

        public void Play()
        {
            playing = true;
            startedAt = Time.now;
        }
    }
}
