// Stands in for the Unity engine: nothing is heard, so the spectrum of what plays is all zeros.
namespace UnityEngine {
	public enum FFTWindow {
		Rectangular = 0,
	}

	public class AudioListener : Behaviour {
		public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window) {
			return new float[numSamples];
		}
	}
}
