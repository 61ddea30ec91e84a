// Stand-in for the Unity engine's animation, audio, camera and asset types: they hold what the
// scripts set and read; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
        public static int StringToHash(string name) { return name.GetHashCode(); }
        public bool GetBool(int id) { return m_Bools.TryGetValue(id, out bool value) && value; }
        public void SetBool(int id, bool value) { m_Bools[id] = value; }
    }

    public class AudioClip : Object { public float length; }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public bool mute, loop;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Camera : Behaviour
    {
        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main { get { return Engine.FindFirst<Camera>(c => c.gameObject.tag == "MainCamera"); } }
    }

    public class Sprite : Object { }

    public class Renderer : Component { }
}
