/*
 * Captures the current screen into one shared texture. A throwaway coroutine host waits for the
 * frame to finish, reads the pixels, removes itself, then calls back. The texture stays available
 * from the getter until it is released or replaced by the next capture.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Common{
	public static class ScreenShotManager {
		private static Texture2D screenShot;
		
		public static void BuildScreenShot(int sizeDivider, Action onDone){
			MonoEmpty	mono = new GameObject().AddComponent<MonoEmpty>();
			ReleaseScreenShot();
			screenShot					= new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
			mono.StartCoroutine(TakeScreen(screenShot, ()=>{
				UnityEngine.Object.Destroy(mono);
				onDone();
			}));
		}
		
		private static IEnumerator TakeScreen(Texture2D tex, Action onDone){
			// Reading pixels earlier in the frame would copy an unfinished image.
			yield return new WaitForEndOfFrame();
			tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			
			onDone();
		}
		
		public static void ReleaseScreenShot(){
			if(screenShot){
				UnityEngine.Object.Destroy(screenShot);
			}
		}
		
		public static Texture2D GetScreenShot(){
			return screenShot;
		}
	}
}
