// Stand-in for UnityEngine's Animator, AnimatorStateInfo and Avatar (Unity engine, not rebuilt): parameters and the played state are kept; a state runs one second of game time.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Avatar : Object
    {
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public float normalizedTime { get; internal set; }
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        const float StateLength = 1f; // no clips here: every state lasts a second

        class Parameter
        {
            public string name;
            public object value;
        }

        List<Parameter> parameters = new List<Parameter>();
        List<float> layerWeights = new List<float>();
        string state;
        float stateStart, startTime;

        public Avatar avatar { get; set; }
        public float speed { get; set; } = 1f;

        void Set(string name, object value)
        {
            var p = parameters.Find(x => x.name == name);
            if (p == null) parameters.Add(p = new Parameter { name = name });
            p.value = value;
        }

        public void SetBool(string name, bool value) => Set(name, value);
        public void SetFloat(string name, float value) => Set(name, value);
        public void SetTrigger(string name) => Set(name, true);
        public bool GetBool(string name) => parameters.Find(x => x.name == name)?.value is bool b && b;

        public void SetLayerWeight(int layerIndex, float weight)
        {
            while (layerWeights.Count <= layerIndex) layerWeights.Add(0f);
            layerWeights[layerIndex] = weight;
        }

        // normalizedTime < 0 keeps the state's current time, as in Unity
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (normalizedTime < 0f && stateName == state) return;
            state = stateName;
            stateStart = Time.time;
            startTime = normalizedTime < 0f ? 0f : normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo
        {
            state = state,
            normalizedTime = state == null ? 0f : startTime + (Time.time - stateStart) * speed / StateLength
        };
    }
}
