/*
 * Keeps the object's RectTransform in a field, set in Awake and fetched again whenever the field
 * compares equal to null, so AnchoredPosition and other callers skip repeated GetComponent calls.
 */
using UnityEngine;

namespace Common
{
	/// <summary>
	/// MonoCached for UI objects: also keeps the RectTransform.
	/// </summary>
	public class MonoRectCached : MonoCached
	{
		private RectTransform _cRectTransform;

		public RectTransform cRectTransform
		{
			get
			{
				if (_cRectTransform == null)
				{
					_cRectTransform = GetComponent<RectTransform>();
				}
				return _cRectTransform;
			}
		}

		protected override void Awake()
		{
			base.Awake();
			_cRectTransform = GetComponent<RectTransform>();
		}

		public Vector2 AnchoredPosition
		{
			get { return cRectTransform.anchoredPosition; }
			set { cRectTransform.anchoredPosition = value; }
		}
	}
}
