// Stand-in for the game engine's animator (namespace UnityEngine): each trigger name is a state of
// that name and the resting state is "idle". A trigger takes effect at the animator's next fixed
// step; a state other than idle lasts one game second and returns to idle. State behaviours get
// OnStateEnter, OnStateMove every fixed step and OnStateExit.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string state;
        internal float elapsed;
        public bool IsName(string name) => state == name;
        public float normalizedTime => elapsed;
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        public const string restingState = "idle";
        string state = restingState;
        float elapsed;
        readonly List<string> triggers = new List<string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, List<StateMachineBehaviour>> stateBehaviours = new Dictionary<string, List<StateMachineBehaviour>>();

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => new AnimatorStateInfo { state = state, elapsed = elapsed };

        /// <summary>The host's part (the engine's editor): a behaviour attached to a state.</summary>
        public void AddStateBehaviour(string stateName, StateMachineBehaviour behaviour)
        {
            if (!stateBehaviours.TryGetValue(stateName, out var list)) stateBehaviours[stateName] = list = new List<StateMachineBehaviour>();
            list.Add(behaviour);
        }
        List<StateMachineBehaviour> of(string s) => stateBehaviours.TryGetValue(s, out var l) ? l : new List<StateMachineBehaviour>();

        internal void step(float dt)
        {
            if (triggers.Count > 0)
            {
                string next = triggers[0];
                triggers.RemoveAt(0);
                if (!(next == restingState && state == restingState)) change(next);
            }
            if (state == restingState) return;
            elapsed += dt;
            string current = state;
            foreach (var b in of(current)) Engine.guard(() => b.OnStateMove(this, GetCurrentAnimatorStateInfo(0), 0));
            if (state == current && elapsed >= 1f - 1e-5f) change(restingState);
        }

        void change(string next)
        {
            var info = GetCurrentAnimatorStateInfo(0);
            foreach (var b in of(state)) Engine.guard(() => b.OnStateExit(this, info, 0));
            state = next;
            elapsed = 0;
            foreach (var b in of(next)) Engine.guard(() => b.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), 0));
        }
    }
}
