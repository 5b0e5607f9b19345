// Stand-in for the Unity engine (not Unity's code): sprites, colliders, audio and legacy
// animation, kept as data (nothing draws); a sound prints its clip's name unless muted.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class BoxCollider2D : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip)
        {
            // Prints even while the source is disabled or its object inactive, unlike Unity, which
            // plays nothing from a disabled AudioSource.
            if (!mute) Console.WriteLine("[sound] " + clip.name);
        }
    }

    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
    }

    public class AnimationClip : Object
    {
        public bool legacy;
        public readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();

        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            if (!legacy)
            {
                Console.WriteLine("[error] SetCurve at run time needs a legacy clip");
                return;
            }
            curves[relativePath + "/" + type.Name + "." + propertyName] = curve;
        }
    }

    public class Animation : Behaviour
    {
        List<AnimationClip> clips = new List<AnimationClip>();

        /// <summary>How many times a clip was played.</summary>
        public int playCount { get; private set; }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (!clip.legacy)
            {
                Console.WriteLine("[error] the Animation component plays legacy clips only");
                return;
            }
            // The clip itself is renamed here, unlike Unity, which names only the new animation
            // state.
            clip.name = newName;
            clips.Add(clip);
        }

        public bool Play(string animation)
        {
            if (!clips.Exists(c => c.name == animation)) return false;
            playCount++;
            return true;
        }

        internal override void OnCopied() { clips = new List<AnimationClip>(clips); }
    }
}
