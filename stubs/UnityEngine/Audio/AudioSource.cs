// Stands in for the Unity engine: an audio source plays nothing aloud. Each sound started prints
// "[sound] CLIPNAME"; it counts as playing until its clip's length has passed on the stand-in's
// clock, or for as long as it loops.
using System;

namespace UnityEngine {
	public class AudioSource : Behaviour {
		bool playing;
		bool paused;
		float position;
		float since;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public float panStereo { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;

		/// <summary>Seconds into the clip; a looping clip starts over at its end.</summary>
		public float time {
			get {
				Advance();
				if (!playing || paused) {
					return position;
				}
				float t = position + (Time.time - since);
				float length = clip != null ? clip.length : 0f;
				return loop && length > 0f ? t % length : t;
			}
			set {
				position = value;
				since = Time.time;
			}
		}

		public bool isPlaying {
			get {
				Advance();
				return playing && !paused;
			}
		}

		/// <summary>
		/// Starts the clip from its beginning; without a clip, or on a disabled source or an
		/// inactive object, nothing plays.
		/// </summary>
		public void Play() {
			if (clip == null || !isActiveAndEnabled) {
				return;
			}
			playing = true;
			paused = false;
			position = 0f;
			since = Time.time;
			Console.WriteLine("[sound] " + clip.name);
		}

		public void Stop() {
			playing = false;
			paused = false;
			position = 0f;
		}

		public void Pause() {
			if (playing && !paused) {
				position = time;
				paused = true;
			}
		}

		public void UnPause() {
			if (paused) {
				paused = false;
				since = Time.time;
			}
		}

		/// <summary>
		/// A clip that does not loop stops once its length has passed; a source that is disabled
		/// or whose object is inactive stops, as in Unity.
		/// </summary>
		void Advance() {
			if (playing && !isActiveAndEnabled) {
				Stop();
			} else if (playing && !paused && !loop) {
				float length = clip != null ? clip.length : 0f;
				if (position + (Time.time - since) >= length) {
					Stop();
				}
			}
		}
	}
}
