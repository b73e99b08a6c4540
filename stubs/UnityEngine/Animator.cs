// Stand-in for the game engine's Animator. There are no clips: the scene gives each state a length,
// the state that follows when it ends (none: it holds) and timed events, which are sent to the
// object with SendMessage when the state's clock passes them.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		class State
		{
			public float length;
			public string next;
			public (float time, string method)[] events;
		}

		Dictionary<string, State> states = new Dictionary<string, State>();
		string first, current;
		float clock;
		public float speed = 1;

		// For the scene builders: a state, its length, the state after it and its events.
		public Animator AddState(string name, float length, string next = null, params (float time, string method)[] events)
		{
			states[name] = new State { length = length, next = next, events = events };
			if (first == null) first = current = name;
			return this;
		}

		public override bool enabled
		{
			get { return base.enabled; }
			set
			{
				if (value && !base.enabled) { current = first; clock = 0; }
				base.enabled = value;
			}
		}

		internal override void Copied() { clock = 0; current = first; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = current }; }

		public void Play(string stateName) { Play(stateName, -1, 0); }

		public void Play(string stateName, int layer, float normalizedTime)
		{
			if (!states.TryGetValue(stateName, out State state)) {
				Debug.Log("Animator.GotoState: State could not be found: " + stateName);
				return;
			}
			current = stateName;
			clock = normalizedTime * state.length;
		}

		internal void Tick(float deltaTime)
		{
			if (current == null) return;
			State state = states[current];
			string playing = current;
			float from = clock, to = clock + deltaTime * speed;
			clock = to;
			foreach (var e in state.events) {
				bool due = e.time >= state.length ? from < state.length && to >= state.length : e.time >= from && e.time < to;
				if (due && current == playing && !destroyed) {
					if (!Engine.Send(gameObject, e.method, null)) Debug.Log("'" + name + "' AnimationEvent '" + e.method + "' has no receiver!");
				}
			}
			if (current == playing && to >= state.length && state.next != null) Play(state.next);
		}
	}
}
