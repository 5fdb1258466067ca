// Stands in for the Unity engine: Image and RawImage, holding what they would show.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		[SerializeField] private Sprite m_Sprite;
		[SerializeField] private float m_FillAmount = 1f;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}

		// The sprite's size in pixels becomes the rect's size.
		public void SetNativeSize()
		{
			if (m_Sprite == null) return;
			rectTransform.anchorMax = rectTransform.anchorMin;
			rectTransform.sizeDelta = m_Sprite.textureRect.size;
			SetAllDirty();
		}
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField] private Texture m_Texture;
		[SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

		public Texture texture
		{
			get { return m_Texture; }
			set { m_Texture = value; }
		}

		public Rect uvRect
		{
			get { return m_UVRect; }
			set { m_UVRect = value; }
		}
	}
}
