// Stands in for the Unity engine: a particle system emits nothing; it keeps the module values the
// code sets.
namespace UnityEngine {
	public class ParticleSystem : Component {
		float shapeRadius = 1f;

		/// <summary>Like Unity's modules, a view onto its system: setting a value sets it on the system.</summary>
		public struct ShapeModule {
			readonly ParticleSystem system;

			internal ShapeModule(ParticleSystem system) {
				this.system = system;
			}

			public float radius {
				get { return system.shapeRadius; }
				set { system.shapeRadius = value; }
			}
		}

		public ShapeModule shape {
			get { return new ShapeModule(this); }
		}

		/// <summary>Nothing is emitted.</summary>
		public void Play() {
		}
	}
}
