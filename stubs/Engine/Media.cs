// Stand-in for the game engine's sound and video (namespaces UnityEngine, UnityEngine.Video): nothing
// is heard or shown; a source plays from Play until its clip's length has passed (or Stop, when it
// loops), and a video player is prepared a frame after Prepare.
using StandIn;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool playOnAwake = true;
        bool playing;
        double startedAt;

        public void Play()
        {
            playing = clip != null;
            startedAt = Engine.realTime;
        }
        public void Stop() => playing = false;
        public bool isPlaying => playing && (loop || Engine.realTime - startedAt < clip.length);

        internal override void awakeInternal()
        {
            if (playOnAwake && enabled) Play();
        }
    }

    public class Texture : Object { }
    public class Sprite : Object { }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { }

    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public string url;
        int preparedAt = -1;
        bool playing;

        public void Prepare()
        {
            if (preparedAt < 0) preparedAt = Engine.frameCount + 1;
        }
        public bool isPrepared => preparedAt >= 0 && Engine.frameCount >= preparedAt && (clip != null || !string.IsNullOrEmpty(url));
        Texture frame;
        public Texture texture => isPrepared ? frame ??= new Texture { name = clip != null ? clip.name : url } : null;
        public void Play() => playing = isPrepared;
        public bool isPlaying => playing;
    }
}
