// Stand-in for Unity's audio, animation, video and line rendering: nothing is played or drawn,
// each call prints one short line instead.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float level = 1;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public float volume { get => level; set => level = Math.Clamp(value, 0, 1); }

        public void Play()
        {
            // isPlaying stays true here until Stop is called, since no clip ever plays out; in
            // Unity it turns false when the clip ends.
            isPlaying = true;
            Console.WriteLine($"[audio] play {clip?.name}");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine($"[audio] stop {clip?.name}");
        }

        public void PlayOneShot(AudioClip oneShot) => Console.WriteLine($"[audio] {oneShot?.name}");
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public void SetTrigger(string name) => Console.WriteLine($"[anim] {this.name} {name}");
        public void SetBool(string name, bool value) => Console.WriteLine($"[anim] {this.name} {name} {value}");
        public void SetInteger(string name, int value) => Console.WriteLine($"[anim] {this.name} {name} {value}");
    }

    public class LineRenderer : Behaviour
    {
        Vector3[] positions = new Vector3[0];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public string url;
        public void Play() => Console.WriteLine($"[video] {url}");
    }
}
