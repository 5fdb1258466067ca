/*
 * Plays the opening movie on a raw image. The HD or old clip is chosen by setting and loaded
 * asynchronously, and its audio runs through an AudioSource added at wake. The callback fires when
 * the movie ends or is skipped. FadeOut stops the playback coroutine and dims picture and volume
 * over about one second before stopping the movie.
 */
using System.Collections;
using UnityEngine;
using System;
using UnityEngine.UI;


namespace SilverMenu{
public class ScreenOpening : MonoBehaviour {
#region inspector
		[SerializeField] private RawImage videScreen;
#endregion
		
		
#region local variable
		private MovieTexture	movTexture;
		private AudioSource		audioSource;
#endregion

#region ready
		void Awake(){
			audioSource		= videScreen.gameObject.AddComponent<AudioSource>();
		}
#endregion
		
		
#region Play Video
		public void PlayVideo(Action onFinish, bool canSkip){
			StartCoroutine(ShowVideo(onFinish, canSkip));
		}

		public void FadeOut(Action onFinish){
			StopAllCoroutines();
			StartCoroutine(Fade(onFinish));
		}
		
		IEnumerator ShowVideo(Action onFinish, bool canSkip){

			ResourceRequest	req;
			if (SilverSettings.PropOpening.IsHD())
				req			= Resources.LoadAsync<MovieTexture>(SilverVideo.Video.GetFullVideoPath("op"));
			else
				req			= Resources.LoadAsync<MovieTexture>(SilverVideo.Video.GetFullVideoPath("old/op"));
			while(req.isDone == false){
				yield return null;
			}
			
			movTexture			= req.asset as MovieTexture;
			// Stopping first rewinds the loaded movie so playback starts from the beginning.
			movTexture.Stop();
			videScreen.color	= Color.white;
			videScreen.texture	= movTexture;
			audioSource.clip	= movTexture.audioClip;
            audioSource.volume  = SilverSettings.PropSound.GetValue();
			audioSource.Play();
			movTexture.Play();
			while(movTexture.isPlaying){
				// Skipping only works after five seconds of audio, so an early submit press is
				// ignored.
				if(canSkip && SilverInput.GetButtonDown("Submit") && audioSource.time>5){
					break;
				}else{
					yield return null;
				}
			}
			onFinish();
		}

		IEnumerator Fade(Action onFinish){
			float	progress			= 1;
			while(progress>0){
				videScreen.color		= Color.Lerp(Color.black, Color.white, progress);
				audioSource.volume		= SilverSettings.PropSound.GetValue()*progress;
				yield return null;
				progress				-= Time.deltaTime;
			}
			if(movTexture){
				movTexture.Stop();
			}
			onFinish();
		}
#endregion
	}
}
