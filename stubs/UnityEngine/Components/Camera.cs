// Stands in for the Unity engine: a camera holds its settings and does the plain projection
// math; it draws nothing.
using System;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float depth { get; set; }
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0.019607844f);
		public RenderTexture targetTexture { get; set; }

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main {
			get {
				foreach (var camera in FindObjectsOfType<Camera>()) {
					if (camera.enabled && camera.gameObject.tag == "MainCamera") {
						return camera;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Viewport coordinates of a world point: (0,0) bottom left to (1,1) top right, z the
		/// distance in front of the camera along its view.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 position) {
			var local = InverseRotate(transform.rotation, new Vector3(position.x - transform.position.x,
				position.y - transform.position.y, position.z - transform.position.z));
			float tanHalf = (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
			float aspect = targetTexture != null && targetTexture.height > 0
				? (float)targetTexture.width / targetTexture.height
				: (float)Screen.width / Screen.height;
			float x = 0.5f + 0.5f * local.x / (local.z * tanHalf * aspect);
			float y = 0.5f + 0.5f * local.y / (local.z * tanHalf);
			return new Vector3(x, y, local.z);
		}

		/// <summary>v turned by the inverse of the unit quaternion q.</summary>
		static Vector3 InverseRotate(Quaternion q, Vector3 v) {
			float qx = -q.x, qy = -q.y, qz = -q.z, qw = q.w;
			// t = 2 * cross(q.xyz, v); v' = v + w * t + cross(q.xyz, t)
			float tx = 2f * (qy * v.z - qz * v.y);
			float ty = 2f * (qz * v.x - qx * v.z);
			float tz = 2f * (qx * v.y - qy * v.x);
			return new Vector3(v.x + qw * tx + (qy * tz - qz * ty),
				v.y + qw * ty + (qz * tx - qx * tz),
				v.z + qw * tz + (qx * ty - qy * tx));
		}
	}
}
