// Stand-in for the Unity engine: audio holders (nothing is heard; a clip "plays" for its length).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        [System.NonSerialized] float startedAt;
        [System.NonSerialized] bool playing, paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying => playing && !paused && (loop || clip != null && Time.time - startedAt < clip.length / Mathf.Max(0.01f, Mathf.Abs(pitch)));
        public void Play() { playing = true; paused = false; startedAt = Time.time; }
        public void PlayDelayed(float delay) { Play(); startedAt += delay; }
        /// <summary>
        /// Does nothing here; Unity plays the clip once on this source.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() => playing = false;
        public void Pause() => paused = true;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) { }
    }

    public class AudioListener : Behaviour
    {
    }
}
