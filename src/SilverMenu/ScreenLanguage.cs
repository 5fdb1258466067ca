/*
 * Shows the first-run language choice. On start it fades in, lists Japanese then English, and
 * focuses the entry for the device language. A choice is stored in player prefs and settings, then
 * input is blocked and the screen fades to name entry. The back button fades to the main menu
 * instead.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using SilverMenu.Internal;
using System.Collections.Generic;


namespace SilverMenu{
/// <summary>
/// Initialization Menu.
/// </summary>
	public class ScreenLanguage : ScreenButtonMenuList<MenuButtonSimple>{
		private const string PREF_KEY = "ScreenLanguage.Data";
		
#region Inspector Input
		[SerializeField] private MenuButtonSimple english;
		[SerializeField] private MenuButtonSimple japanese;
#endregion
		
		
		
#region Local Variable
		private List<MenuButtonSimple>	activeButtonList	= new List<MenuButtonSimple>();
#endregion
		
		
		
#region Ready
		protected override void Awake(){
			base.Awake();
			SetKeyId(MenuButtonId.left, MenuButtonId.right);
		}

		private void Start(){
			Open();
		}

		public static void LoadScene(){
			SceneManager.LoadSceneAsync("LanguageSelection", LoadSceneMode.Single);
		}
#endregion
		
		
#region Update
		protected override void Update(){
			base.Update();
			if (SilverInput.GetButtonDown(MenuButtonId.movemenuback.ToString()))
			{
				FullscreenFade.FadeOut(()=> {
					ScreenMainMenu.LoadScene();
				});
			}
		}
#endregion
		
		
		
#region Open and Close
		private void Open(){
			FullscreenFade.FadeIn(()=> {});
			activeButtonList.Clear();
			// This order decides which button each index passed to SetFocusOn selects.
			activeButtonList.Add(japanese);
			activeButtonList.Add(english);
			SetButtonList(activeButtonList);
			
			//Close Menu
			Action<SystemManager.Language>	close	= (SystemManager.Language lang)=>{
				// IsLanguageSelected only checks that this key exists, so any button press marks
				// the language as chosen.
				PlayerPrefs.SetInt(PREF_KEY, (int)lang);
				BlockAll(true);
				SilverSettings.PropLanguage.SetLanguage(lang);
				SilverSettings.SaveSettings();
				FullscreenFade.FadeOut(()=> {
					ScreenNameEntry.LoadScene();
				});
			};
			
			//Button Event
			english.onExecuteEvent		= ()=>{
				close(SystemManager.Language.ENGLISH);
			};
			japanese.onExecuteEvent		= ()=>{
				close(SystemManager.Language.JAPANESE);
			};
			SystemManager.Language systemLang	= SystemManager.Language.ENGLISH;
			// Any system language other than Japanese falls back to English.
			switch(Application.systemLanguage){
				case SystemLanguage.Japanese:
					systemLang					= SystemManager.Language.JAPANESE;
					break;
			}
			
			// The enum value is used directly as a button index, so its numbering must match the
			// list order above.
			SetFocusOn((int)systemLang);
		}

		public static bool IsLanguageSelected(){
			return PlayerPrefs.HasKey(PREF_KEY);
		}
#endregion
	}
}
