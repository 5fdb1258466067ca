using UnityEngine;

namespace SolneVik
{
	/// <summary>
	/// ステージのブロック
	/// One part of a stage scene that the scripts can show, move and colour. The colour is set on
	/// the block's renderers; with ColorMode.NORMAL they show their own material colours again.
	/// </summary>
	public class StageBlock : MonoBehaviour
	{
		//色の指定方法
		public enum ColorMode
		{
			NORMAL = 0,	//元の色
			COLOR,		//SetColorの色
		}

		private Renderer[] renderers;
		private Color[] defaultColors;

		private ColorMode colorMode = ColorMode.NORMAL;
		private Color32 color = new Color32(255, 255, 255, 255);

		protected virtual void Awake()
		{
			// Inactive children are included, so a part hidden in the scene still takes the colour.
			renderers = GetComponentsInChildren<Renderer>(true);
			defaultColors = new Color[renderers.Length];
			for (int i = 0; i < renderers.Length; i++) {
				defaultColors[i] = renderers[i].material.color;
			}
		}

		//表示フラグ
		public void MotionSetFlag(bool flag)
		{
			gameObject.SetActive(flag);
		}

		//座標
		public void MotionSetPos(Vector3 pos)
		{
			transform.localPosition = pos;
		}

		public void SetColorFlag(ColorMode mode)
		{
			colorMode = mode;
			ApplyColor();
		}

		public void SetColor(Color32 value)
		{
			color = value;
			ApplyColor();
		}

		//発光色
		public void SetEmissionColor(Color32 value)
		{
			for (int i = 0; i < renderers.Length; i++) {
				renderers[i].material.SetColor("_EmissionColor", value);
			}
		}

		private void ApplyColor()
		{
			for (int i = 0; i < renderers.Length; i++) {
				renderers[i].material.color = (colorMode == ColorMode.COLOR) ? (Color)color : defaultColors[i];
			}
		}
	}
}
