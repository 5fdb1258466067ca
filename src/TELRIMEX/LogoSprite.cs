/*
 * Logo effect: after two seconds it plays a sound, triggers a camera glitch and tweens the
 * material's _SliceAmount from 0 to 1 over one second. Three seconds later it fades the Image to
 * transparent over one second.
 */
using DG.Tweening;
using DG.Tweening.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace TELRIMEX
{
	public class LogoSprite : MonoBehaviour
	{
		[SerializeField]
		Material _mat = null;

		private void Start()
		{
			// Reset at start so the tween always begins from 0.
			_mat.SetFloat("_SliceAmount", 0);
			StartCoroutine(ChangeToSprite());
		}

		private IEnumerator ChangeToSprite()
		{
			yield return new WaitForSeconds(2);
			SoundPlayer.PlayOnce("Sound/SE_SEIKAI", 1f, 1f);
			GlitchEffectCameraTrig.StartGlitch();
			_mat.DOFloat(1, "_SliceAmount", 1f);

			yield return new WaitForSeconds(3);
			this.GetComponent<Image>().DOColor(new Color32(255, 255, 255, 0), 1);

		}
	}
}
