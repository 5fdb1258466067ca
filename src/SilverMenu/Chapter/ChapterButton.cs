/*
 * A chapter-menu button that shows a chapter's numbered caption and animates in two independent
 * ways. Pressing scales the root transform down and back, while Transform scales the button's own
 * RectTransform and fades its graphics. Alpha targets are relative to each graphic's alpha as
 * recorded in Awake.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using SilverMenu.Internal;
using UnityEngine;
using UnityEngine.UI;

namespace SilverMenu.Chapter
{
	public class ChapterButton : MenuButton<ChapterButton>
	{
		[SerializeField]
		private Text itemTitle;
		[SerializeField]
		private Graphic[] graphicsList;
		[SerializeField]
		private RectTransform root;

		private float[] graphicsInitAlphaList;
		private float[] graphicsAlphaBuffer;
		private SilverChapter.ChapterInfo chapterInfo;
		private Vector2 bounds;

		private Coroutine coroutScale;

		protected override void Awake()
		{
			base.Awake();

			var sizeFitter = GetComponent<LayoutElement>();

			// Exposed through GetBound. Awake needs a LayoutElement on the same object.
			bounds = new Vector2(sizeFitter.preferredWidth, sizeFitter.preferredHeight);

			graphicsInitAlphaList = new float[graphicsList.Length];

			for (int i = 0, max = graphicsInitAlphaList.Length; i < max; i++)
			{
				// These initial alphas are the base that later alpha targets multiply. For
				// example, a target of 0.5 on a graphic that started at 0.8 gives 0.4.
				graphicsInitAlphaList[i] = graphicsList[i].color.a;
			}

			graphicsAlphaBuffer = new float[graphicsList.Length];
		}

		protected override void OnExecute()
		{
			base.OnExecute();
		}

		private void ScaleBack()
		{
			if (coroutScale != null)
				StopCoroutine(coroutScale);

			coroutScale = StartCoroutine(AnimScaleToNormal(root));
		}

		protected override void SetDown(bool value)
		{
			base.SetDown(value);
			if (value)
			{
				// Any running scale-back is stopped so it cannot override the pressed scale.
				if (coroutScale != null)
				{
					StopCoroutine(coroutScale);
					coroutScale = null;
				}
				root.localScale = new Vector3(pressScale, pressScale, 1);
			}
			else
			{
				ScaleBack();
			}
		}

		public void SetData(SilverChapter.ChapterInfo chapterInfo)
		{
			this.chapterInfo = chapterInfo;
		    itemTitle.text = chapterInfo.GetChapterSelectionTitleXNumber();
		}

		public SilverChapter.ChapterInfo GetChapterInfo()
		{
			return chapterInfo;
		}

		public Vector2 GetBound()
		{
			return bounds;
		}

		public void Transform(float toScale, float toAlpha, float speed)
		{
			// Stops every coroutine on the button, the press scale-back included, so a new
			// Transform always replaces the one before it.
			StopAllCoroutines();

			if (speed < 0)
			{
				cRectTransform.localScale = new Vector3(toScale, toScale, 1);
				SetAlpha(toAlpha);
			}
			else
			{
				StartCoroutine(Anim(toScale, toAlpha, speed));
			}
		}

		private IEnumerator Anim(float toScale, float toAlpha, float speed)
		{
			// Starts from the current x scale and the current graphic alphas, so an interrupted
			// animation continues from where it stopped.
			float time = cRectTransform.localScale.x;

			float inv = 1;

			for (int i = 0, max = graphicsAlphaBuffer.Length; i < max; i++)
			{
				graphicsAlphaBuffer[i] = graphicsList[i].color.a;
			}

			while (inv >= 0)
			{
				// inv falls from 1 at speed per second, so a run lasts about 1/speed seconds, for
				// example 0.5 s at speed 2. The easing 1 - inv^4 front-loads the change: at inv
				// 0.5 it is already 0.9375. A speed of zero keeps the loop running until stopped.
				float a = 1 - inv * inv * inv * inv;

				float x = Mathf.Lerp(time, toScale, a);
				cRectTransform.localScale = new Vector3(x, x, 1);
				for (int i = 0, max = graphicsAlphaBuffer.Length; i < max; i++)
				{
					var col = graphicsList[i].color;
					col.a = Mathf.Lerp(graphicsAlphaBuffer[i], toAlpha * graphicsInitAlphaList[i], a);
					graphicsList[i].color = col;
				}

				yield return null;
				inv -= Time.deltaTime * speed;

			}
			// The loop exits with inv just below zero, so the exact targets are set afterwards.
			SetAlpha(toAlpha);
			cRectTransform.localScale = new Vector3(toScale, toScale, 1);
		}

		private void SetAlpha(float toAlpha)
		{
			for (int i = 0, max = graphicsAlphaBuffer.Length; i < max; i++)
			{
				var col = graphicsList[i].color;
				col.a = toAlpha * graphicsInitAlphaList[i];
				graphicsList[i].color = col;
			}
		}
	}
}
