/*
 * Shows a chapter title card between scene loads. The card fades in from black, holds, waits for
 * the caller's fade-out trigger, then fades back to black and destroys itself. PlayChapter uses
 * the visible moment to load the Game scene behind the card.
 */
using System;
using System.Collections;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace SilverMenu.Chapter
{

	public class ChapterEventStartTitle : MonoCached
	{
		[SerializeField]
		private Image image;
		[SerializeField]
		private Image fade;
	    private bool fadeOut;
 
		public static void ShowUp(SystemManager.Chapter chapter, bool part2, Action onTitleVisible, out Action fadeOutTrigger, Action onDone)
		{
            var gameObject = Resources.Load<ChapterEventStartTitle>("LoadGame/ChapterTitle");
		    var instance = Instantiate(gameObject);

        
            string zId = string.Empty;

            int id = (int)chapter;

            // Negative ids give t_title plus |id + 1|, for example -3 gives t_title2; other ids
            // give p_title plus the id. P03_RPA alone adds _1 or _2 depending on part2.
            if (id < 0)
            {
                zId = "t_title" + Mathf.Abs(id + 1);
            }
            else
            {
                zId = "p_title" + id;
            }
			if (chapter == SystemManager.Chapter.P03_RPA)
			{
				if (part2)
				{
					zId += "_2";
				}
				else
				{
					zId += "_1";
				}

			}

		    // Kept across scene loads, since the card must stay up while the Game scene loads.
		    DontDestroyOnLoad(instance);
        
            var spriteImage = Resources.Load<Sprite>("Logo/" + zId);
            instance.image.sprite = spriteImage;
            instance.image.SetNativeSize();
        


            fadeOutTrigger = () => instance.fadeOut = true;
            instance.StartCoroutine(instance.ShowUpCoroutine(onTitleVisible, () =>
            {
                Destroy(instance.gameObject);
                onDone();
            }));
		}

		private IEnumerator ShowUpCoroutine(Action onTitleVisible, Action onDone)
		{
			fade.enabled = true;

			float time = 1;
			while (time >= 0)
			{
				fade.color = new Color(0, 0, 0, time);
				yield return null;
				time -= Time.unscaledDeltaTime;
			}
			fade.color = new Color(0, 0, 0, 0);

            onTitleVisible();

			time = 0;
			// Holds for at least two seconds, even if fadeOut was already set.
			while(time<2)
			{
				yield return null;
				time += Time.unscaledDeltaTime;
			}


		    while (!fadeOut)
		    {
                yield return null;
		    }
		    time = 0;

            while (time <= 1)
            {
                fade.color = new Color(0, 0, 0, time);
                yield return null;
                // The step is capped so that a long frame, such as one spent loading, cannot skip
                // the fade. The fade therefore takes at least sixteen frames.
                time += Mathf.Min(Time.unscaledDeltaTime, 0.0666f);
            }
            fade.color = new Color(0, 0, 0, 1);
			onDone();
		}
	}
}
