// Stands in for the Unity engine: an animator moves nothing; it keeps which state plays and its
// normalized time, which runs from the state's start at one state length (1 s) per second on the
// stand-in's clock.
namespace UnityEngine {
	public struct AnimatorStateInfo {
		public float normalizedTime { get; internal set; }
	}

	public class Animator : Behaviour {
		bool hasState;
		int state;
		float startNormalizedTime;
		float since;
		float speedValue = 1f;

		/// <summary>A change keeps the time reached so far and runs on at the new speed.</summary>
		public float speed {
			get { return speedValue; }
			set {
				if (hasState) {
					startNormalizedTime = GetCurrentAnimatorStateInfo(0).normalizedTime;
					since = Time.time;
				}
				speedValue = value;
			}
		}

		public static int StringToHash(string name) {
			unchecked {
				int hash = (int)2166136261;
				foreach (char c in name) {
					hash = (hash ^ c) * 16777619;
				}
				return hash;
			}
		}

		/// <summary>
		/// normalizedTime negative infinity keeps the state's time when it is already playing,
		/// else it starts from 0.
		/// </summary>
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity) {
			if (float.IsNegativeInfinity(normalizedTime)) {
				if (hasState && state == stateNameHash) {
					return;
				}
				normalizedTime = 0f;
			}
			hasState = true;
			state = stateNameHash;
			startNormalizedTime = normalizedTime;
			since = Time.time;
		}

		/// <summary>The stand-in has no controller whose transitions a trigger would take.</summary>
		public void SetTrigger(int id) {
		}

		/// <summary>Before any state has played the time is 0.</summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			var info = new AnimatorStateInfo();
			if (hasState) {
				info.normalizedTime = startNormalizedTime + (Time.time - since) * speedValue;
			}
			return info;
		}
	}
}
