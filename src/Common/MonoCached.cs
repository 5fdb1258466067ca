using UnityEngine;

namespace Common
{
	/// <summary>
	/// MonoBehaviour that keeps its Transform after the first look-up; subclasses that override
	/// Awake call base.Awake first.
	/// </summary>
	public class MonoCached : MonoBehaviour
	{
		private Transform _cTransform;

		/// <summary>
		/// Also valid before Awake, for objects that were never active.
		/// </summary>
		public Transform cTransform
		{
			get
			{
				if (_cTransform == null)
				{
					_cTransform = transform;
				}
				return _cTransform;
			}
		}

		protected virtual void Awake()
		{
			_cTransform = transform;
		}
	}
}
