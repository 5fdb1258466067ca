/*
 * Runs the title scene: it plays an opening video, then shows the title video and waits for a
 * click or any key. Input shakes and fades the start button, records in PlayerPrefs that the title
 * was passed, and fades the screen. The main menu then loads once the sound effect ends. Without
 * input for 60 seconds the scene returns to the logo scene. waitForInput gates both input paths so
 * GoNext runs once per wait.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnitySceneManagement = UnityEngine.SceneManagement;

namespace SilverMenu
{
	public class SceneTitle : MonoBehaviour, IPointerClickHandler
	{
		/// <summary>
		/// PlayerPrefs key set to 1 once the player has moved past the title.
		/// </summary>
		private const string	PREF_KEY	=	"Title.Data";
		
		[SerializeField]
		private ScreenOpening	opening;

		[SerializeField]
		private GameObject titleVideo;

		[SerializeField]
		private GameObject startGameButton;

		[SerializeField]
		TELRIMEX.TitleScreenVideo titleScreenVideo;

		[SerializeField]
		List<Image> _go = new List<Image>();
		
		private bool	waitForInput;

		void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
		{
			if (waitForInput)
				GoNext();
		}

		void Awake ()
		{
		}
		
		void Start ()
		{
			PlayVideo ();
		}
		
		private void PlayVideo ()
		{
			waitForInput	=	false;
			
			titleVideo.SetActive(false);
			opening.gameObject.SetActive(true);
      
			// The second argument is true when the stored value is 1, meaning the title was passed
			// before.
			opening.PlayVideo( ()=>
			                  {
				                  opening.FadeOut(()=> {
					                  opening.gameObject.SetActive(false);
                            titleVideo.SetActive(true);
                            titleScreenVideo.PlayTittle();
					                  waitForInput	=	true;
					
					                  // Clears any earlier timer so only one 60-second countdown
					                  // runs.
					                  StopAllCoroutines();
					                  StartCoroutine( Wait() );
				                  } );
			                  }, PlayerPrefs.GetInt(PREF_KEY, 0) == 1 );
		}
		
		private IEnumerator Wait ()
		{
			yield return new WaitForSeconds(60);
			UnitySceneManagement.SceneManager.LoadScene("Logo");
		}
		
		void Update ()
		{
			if ( waitForInput && Input.anyKeyDown )
			{
				GoNext();
			}
		}

		private void GoNext ()
		{			

			// Cleared first so another key or click during the fade doesn't call GoNext again.
			waitForInput	=	false;

			SoundPlayer.PlayOnceSE("SE_TITLEBUNRI", 1f, 1f);
			DG.Tweening.ShortcutExtensions.DOShakePosition(startGameButton.transform, 1f, 100, 10, 190, false).OnComplete(() =>
			{
				startGameButton.SetActive(false);
			});

			RemoveStartButton(startGameButton);

			PlayerPrefs.SetInt(PREF_KEY, 1);
			FullscreenFade.FadeOut( ()=>
			                       {			   
												StartCoroutine(WaitSEAndNextScene());
			                       } );
		}

		private void RemoveStartButton(GameObject go)
		{
			// Walks the button's hierarchy depth-first, collecting every descendant Image into
			// _go.
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Image goImage = go.transform.GetChild(i).gameObject.GetComponent<Image>();
				if (goImage != null)
				{
					_go.Add(goImage);
				}
				if (go.transform.GetChild(i).gameObject.transform.childCount > 0)
				{
					RemoveStartButton(go.transform.GetChild(i).gameObject);
				}
			}

			// Runs at every recursion level over all Images gathered so far, fading each to
			// transparent black over half a second.
			for (int i = 0; i < _go.Count; i++)
			{
				_go[i].DOColor(new Color32(0, 0, 0, 0), 0.5f);
			}
		}

		private IEnumerator WaitSEAndNextScene()
		{
			// Polls each frame until the sound effect finishes, so the scene switch doesn't cut it
			// off.
			while (SoundPlayer.IsPlaySE("SE_TITLEBUNRI"))
			{
				yield return null;
			}

			ScreenMainMenu.LoadScene();
		}

		public static void LoadScene ()
		{
			UnitySceneManagement.SceneManager.LoadSceneAsync( "Title", UnitySceneManagement.LoadSceneMode.Single );
		}
	}
}
