// Stand-in for Unity's legacy Animation and the Animator: named clips that play for their length
// on scaled time and call their animation events' methods on the scripts of their object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    public class AnimationClip : Object
    {
        public float length = 0.5f;
        public readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    public class AnimationState
    {
        public string name;
    }

    /// <summary>Plays one clip at a time and fires its events once the clip has played that long.</summary>
    internal class ClipPlayer
    {
        internal AnimationClip clip;
        float time;
        int fired;

        internal void Play(AnimationClip next) { clip = next; time = 0; fired = 0; }

        internal void Tick(GameObject go, float delta)
        {
            AnimationClip playing = clip;
            if (playing == null) return;
            time += delta;
            var events = playing.events.FindAll(e => true);
            events.Sort((a, b) => a.time.CompareTo(b.time));
            while (fired < events.Count && events[fired].time <= time + 1e-6f && clip == playing && !go.destroyed)
                Engine.SendToObject(go, events[fired++].functionName);
            if (clip == playing && time >= playing.length) clip = null;
        }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public List<AnimationClip> clips = new List<AnimationClip>();
        [NonSerialized] internal ClipPlayer player = new ClipPlayer();

        public void AddClip(AnimationClip newClip, string newName)
        {
            newClip.name = newName;
            clips.Add(newClip);
        }
        public AnimationState this[string name]
        {
            get { return clips.Exists(c => c.name == name) ? new AnimationState { name = name } : null; }
        }
        public bool isPlaying { get { return player.clip != null; } }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string name)
        {
            AnimationClip next = clips.Find(c => c.name == name) ?? (clip != null && clip.name == name ? clip : null);
            if (next == null) return false;
            if (player.clip != next) player.Play(next);
            return true;
        }
        public void Stop() { player.clip = null; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Stand-in only: which clip the state machine plays when a bool parameter takes a value.</summary>
        public class Rule { public string parameter; public bool value; public AnimationClip clip; }
        public List<Rule> rules = new List<Rule>();
        [NonSerialized] readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        [NonSerialized] internal ClipPlayer player = new ClipPlayer();

        public void PlayWhen(string parameter, bool value, AnimationClip clip)
        {
            rules.Add(new Rule { parameter = parameter, value = value, clip = clip });
        }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool v) && v; }
        /// <summary>
        /// Any name is accepted and stored here, and GetBool on a name that was never set quietly
        /// gives false. Unity's Animator only has the parameters defined in its controller and logs
        /// a warning for any other name.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            bool changed = GetBool(name) != value;
            parameters[name] = value;
            if (changed)
                foreach (Rule rule in rules)
                    if (rule.parameter == name && rule.value == value) player.Play(rule.clip);
        }
    }
}
