// Stands in for the Unity engine: Canvas, CanvasRenderer and CanvasScaler. Nothing is drawn, so a
// canvas keeps the scale factor it is given (1 unless set) and a canvas renderer holds nothing.
namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		private float m_ScaleFactor = 1f;

		public float scaleFactor
		{
			get { return m_ScaleFactor; }
			set { m_ScaleFactor = value; }
		}
	}

	public sealed class CanvasRenderer : Component
	{
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	[RequireComponent(typeof(Canvas))]
	public class CanvasScaler : UIBehaviour
	{
		[SerializeField] protected Vector2 m_ReferenceResolution = new Vector2(800, 600);

		public Vector2 referenceResolution
		{
			get { return m_ReferenceResolution; }
			set { m_ReferenceResolution = value; }
		}
	}
}
