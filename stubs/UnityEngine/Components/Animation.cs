// Stands in for the Unity engine: legacy animation moves nothing; each clip's state keeps its
// time, which runs at the state's speed on the stand-in's clock, from 0 to the clip's length (or
// back from the length to 0 at a negative speed).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	[Serializable]
	public class AnimationState {
		float baseTime;
		float since;
		float stateSpeed = 1f;

		internal AnimationState(AnimationClip clip, string name) {
			this.clip = clip;
			this.name = name;
		}

		internal AnimationClip clip { get; }
		internal bool playing { get; set; }

		public string name { get; }

		public float length {
			get { return clip != null ? clip.length : 0f; }
		}

		public float time {
			get { return playing ? baseTime + (Time.time - since) * stateSpeed : baseTime; }
			set {
				baseTime = value;
				since = Time.time;
			}
		}

		public float speed {
			get { return stateSpeed; }
			set {
				time = time;
				stateSpeed = value;
			}
		}

		internal void Start() {
			since = Time.time;
			playing = true;
		}

		internal void Stop() {
			playing = false;
			baseTime = 0f;
		}

		internal bool Running() {
			if (playing && (stateSpeed > 0f && time >= length || stateSpeed < 0f && time <= 0f)) {
				baseTime = stateSpeed > 0f ? length : 0f;
				playing = false;
			}
			return playing;
		}
	}

	public class Animation : Behaviour, IEnumerable {
		readonly List<AnimationState> states = new List<AnimationState>();
		AnimationClip defaultClip;

		public bool playAutomatically { get; set; } = true;

		/// <summary>The default clip; it is one of the animation's states.</summary>
		public AnimationClip clip {
			get { return defaultClip; }
			set {
				defaultClip = value;
				if (value != null && this[value.name] == null) {
					states.Add(new AnimationState(value, value.name));
				}
			}
		}

		/// <summary>The clips it holds, in order, as the scene's component lists them (a prefab description
		/// gives them so); each is one of the animation's states.</summary>
		AnimationClip[] clips {
			set {
				foreach (AnimationClip c in value) {
					if (c != null && this[c.name] == null) {
						states.Add(new AnimationState(c, c.name));
					}
				}
			}
		}

		public AnimationState this[string name] {
			get { return states.Find(s => s.name == name); }
		}

		public bool isPlaying {
			get { return states.Exists(s => s.Running()); }
		}

		public int GetClipCount() {
			return states.Count;
		}

		/// <summary>Plays the named state from its present time, stopping the others; false without such a state.</summary>
		public bool Play(string animation) {
			var played = this[animation];
			if (played == null) {
				return false;
			}
			foreach (var state in states) {
				if (state != played) {
					state.Stop();
				}
			}
			if (!played.playing) {
				played.Start();
			}
			return true;
		}

		/// <summary>Stops every state and rewinds it.</summary>
		public void Stop() {
			foreach (var state in states) {
				state.Stop();
			}
		}

		public IEnumerator GetEnumerator() {
			return states.GetEnumerator();
		}
	}
}
