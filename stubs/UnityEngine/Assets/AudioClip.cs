// Stands in for the Unity engine: a sound holds no samples, only its length.
namespace UnityEngine {
	public class AudioClip : Object {
		public delegate void PCMReaderCallback(float[] data);
		public delegate void PCMSetPositionCallback(int position);

		int samples;
		int frequency;

		/// <summary>Seconds; a blank clip lasts 0.</summary>
		public float length {
			get { return frequency > 0 ? (float)samples / frequency : 0f; }
		}

		/// <summary>A streamed clip: nothing is played aloud, so the callbacks are never asked for samples.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream,
			PCMReaderCallback pcmreadercallback, PCMSetPositionCallback pcmsetpositioncallback) {
			var clip = new AudioClip();
			clip.name = name;
			clip.samples = lengthSamples;
			clip.frequency = frequency;
			return clip;
		}
	}
}
