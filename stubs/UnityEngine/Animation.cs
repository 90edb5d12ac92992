/*
 * Stand-in for the Unity engine (not Unity's code): the Animator. Its states are AnimationClips
 * (name, length, loop) with AnimationEvents that the host supplies, as Unity's assets would
 * (Engine.SetClips; the first clip is the default state, played again each time the object is
 * activated). Play(state) starts a state from its beginning unless it is already the
 * current one, as Unity's Play does; each frame an enabled Animator advances (on real frame time
 * when updateMode is UnscaledTime) and an event fires when the state's time passes it, sent to
 * the GameObject's behaviours like SendMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
        public float floatParameter;
        public int intParameter;
        public string stringParameter;
    }

    public sealed class AnimationClip : Object
    {
        public AnimationClip(string name, float length, bool loop, params AnimationEvent[] events)
        {
            this.name = name;
            this.length = length;
            isLooping = loop;
            this.events = events.OrderBy(e => e.time).ToArray();
        }

        public float length { get; private set; }
        public bool isLooping { get; private set; }
        public AnimationEvent[] events { get; private set; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) { return state == name; }
    }

    /// <summary>Legacy animation component; nothing here plays it.</summary>
    public class Animation : Behaviour { }

    public class Animator : Behaviour
    {
        internal Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        public AnimatorUpdateMode updateMode;
        internal string defaultState;
        string state;
        float stateTime;
        [NonSerialized] int plays;

        public void Play(string stateName)
        {
            if (stateName == state) return;
            if (clips.Count > 0 && !clips.ContainsKey(stateName))
            {
                Debug.Log("Animator.GotoState: State could not be found: " + stateName + " on " + name);
                return;
            }
            state = stateName;
            stateTime = 0f;
            plays++;
        }

        internal void Rebind()
        {
            state = defaultState;
            stateTime = 0f;
            plays++;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { state = state };
        }

        internal void Advance()
        {
            AnimationClip clip;
            if (!enabled || state == null || !clips.TryGetValue(state, out clip)) return;
            float dt = updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (dt <= 0f) return;
            float from = stateTime;
            stateTime += dt;
            int play = plays;
            int firstLoop = clip.isLooping && clip.length > 0 ? (int)(from / clip.length) : 0;
            int lastLoop = clip.isLooping && clip.length > 0 ? (int)(stateTime / clip.length) : 0;
            for (int loop = firstLoop; loop <= lastLoop; loop++)
            {
                foreach (AnimationEvent e in clip.events)
                {
                    float at = loop * clip.length + e.time;
                    if (!(at > from || (from == 0f && at == 0f)) || at > stateTime) continue;
                    Fire(e);
                    if (play != plays || !enabled || destroyed || !gameObject.activeInHierarchy) return;
                }
            }
        }

        void Fire(AnimationEvent e)
        {
            bool received = false;
            foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = EventMethod(b.GetType(), e.functionName);
                if (m == null) continue;
                received = true;
                ParameterInfo[] ps = m.GetParameters();
                object arg = null;
                if (ps.Length == 1)
                {
                    Type t = ps[0].ParameterType;
                    arg = t == typeof(float) ? e.floatParameter : t == typeof(int) ? e.intParameter : t == typeof(string) ? (object)e.stringParameter : e;
                }
                Engine.Invoke(b, m, arg);
            }
            if (!received) Debug.Log("AnimationEvent '" + e.functionName + "' on animation '" + state + "' has no receiver!");
        }

        static MethodInfo EventMethod(Type type, string name)
        {
            Type[] allowed = { typeof(float), typeof(int), typeof(string), typeof(AnimationEvent) };
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && (x.GetParameters().Length == 0 || (x.GetParameters().Length == 1 && allowed.Contains(x.GetParameters()[0].ParameterType))));
                if (m != null) return m;
            }
            return null;
        }
    }
}
