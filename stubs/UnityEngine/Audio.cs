// Stand-in for the Unity engine (UnityEngine): audio clips, sources and the listener. Nothing is heard;
// a source keeps its settings and reports playing for the clip's length in real time (pitch-scaled).
using System.Diagnostics;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip() { }
        public AudioClip(string name, int samples, int channels, int frequency)
        {
            this.name = name; this.samples = samples; this.channels = channels; this.frequency = frequency;
        }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip(name, lengthSamples, channels, frequency);

        public int samples { get; set; }
        public int channels { get; set; } = 1;
        public int frequency { get; set; } = 44100;
        public float length => frequency > 0 ? (float)samples / frequency : 0f;
        public bool isReadyToPlay { get; set; } = true;
    }

    public class AudioSource : Behaviour
    {
        static readonly Stopwatch _clock = Stopwatch.StartNew();
        static double Now => _clock.Elapsed.TotalSeconds;

        double _startAt, _oneShotEnd;
        bool _playing, _paused;
        float _pausedTime;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;

        float ClipSeconds => clip == null ? 0f : clip.length / (pitch > 0 ? pitch : 1f);

        public bool isPlaying
        {
            get
            {
                if (!_paused && Now < _oneShotEnd) return true;
                if (!_playing || _paused || clip == null) return false;
                if (loop || Now - _startAt < ClipSeconds) return true;
                _playing = false;
                return false;
            }
        }

        // Playback position in seconds of the clip.
        public float time
        {
            get
            {
                if (clip == null || !(_playing || _paused)) return 0f;
                if (_paused) return _pausedTime;
                float t = (float)(Now - _startAt) * pitch, len = clip.length;
                return len <= 0 ? 0 : loop ? t % len : Mathf.Min(t, len);
            }
            set { if (clip != null) _startAt = Now - value / (pitch > 0 ? pitch : 1f); }
        }

        public void Play()
        {
            if (clip == null) return;
            _startAt = Now; _playing = true; _paused = false;
        }
        public void Play(ulong delaySamples)
        {
            Play();
            // delaySamples is divided by the clip's own frequency here, while Unity counts it at
            // 44100 samples per second for any clip.
            if (clip != null && clip.frequency > 0) _startAt += (double)delaySamples / clip.frequency;
        }
        public void PlayDelayed(float delay) { Play(); _startAt += delay; }
        public void Stop() { _playing = false; _paused = false; _oneShotEnd = 0; }
        public void Pause()
        {
            if (!isPlaying) return;
            _pausedTime = time; _paused = true;
        }
        public void UnPause()
        {
            if (!_paused) return;
            _paused = false; _startAt = Now - _pausedTime / (pitch > 0 ? pitch : 1f);
        }
        // A one-shot plays over whatever the source is playing; it only extends isPlaying.
        public void PlayOneShot(AudioClip shot) => PlayOneShot(shot, 1f);
        /// <summary>
        /// volumeScale is ignored here, while Unity plays the shot at the source's volume times
        /// volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip shot, float volumeScale)
        {
            if (shot == null) return;
            double end = Now + shot.length / (pitch > 0 ? pitch : 1f);
            if (end > _oneShotEnd) _oneShotEnd = end;
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
