// Stands in for the Unity engine: a movie shows nothing; it plays for as long as its sound track
// lasts on the stand-in's clock (a movie without one ends at once), or without end while it loops.
namespace UnityEngine {
	public class MovieTexture : Texture {
		bool playing;
		float startTime;

		public AudioClip audioClip { get; set; }
		public bool loop { get; set; }

		public bool isPlaying {
			get {
				if (playing && !loop && Time.time - startTime >= (audioClip != null ? audioClip.length : 0f)) {
					playing = false;
				}
				return playing;
			}
		}

		public void Play() {
			if (!playing) {
				playing = true;
				startTime = Time.time;
			}
		}

		public void Stop() {
			playing = false;
		}
	}
}
