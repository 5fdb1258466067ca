/*
 * Runs the player-name screen. It strips backslash and full-width yen characters, and switches the
 * OK button between active and inactive as text appears. Submitting takes two presses: the first
 * focuses OK, and the second saves the name and fades into the first chapter. Back also needs two
 * presses, and any text change resets both counts.
 */
using System;
using SilverMenu.Internal;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace SilverMenu{
/// <summary>
/// Initialization Menu.
/// </summary>
	public class ScreenNameEntry : MonoBehaviour{
#region Inspector
		[SerializeField] private InputField inputText;
		[SerializeField] private MenuButtonSimple ok;
		[SerializeField] private Font fontEN;
		[SerializeField] private Font fontJP;
#endregion
		
		
#region Local Variable
		/// <summary>
		/// 0 means the input field holds focus; 1 means a submit press has moved visual focus to
		/// OK.
		/// </summary>
		private int	submitButtonCounter	= 0;
		/// <summary>
		/// Counts back presses since the last text change; the second one leaves for the language
		/// screen.
		/// </summary>
		private int	exitButtonCounter	= 0;
#endregion

#region Ready
		private void Awake(){

            // adjust font base on language
            if (SilverSettings.PropLanguage.GetValue() == SystemManager.Language.JAPANESE)
            {
				inputText.textComponent.font = fontJP;
            }
            else
            {
				inputText.textComponent.font = fontEN;
            }

			// When editing ends with empty text and OK is not yet focused, the field is refilled
			// from the displayed text, so leaving the field does not wipe the shown name.
			inputText.onEndEdit.AddListener((arg0)=>{
				if(string.IsNullOrEmpty(arg0)){
					if(submitButtonCounter < 1){
						inputText.text	= ValidateString(inputText.textComponent.text);
					}
				}
			});
			inputText.onValueChanged.AddListener(OnChangeText);

			//Validate Prohibited Letters by languages
			inputText.onValidateInput += (string text, int charIndex, char addedChar)=>{
				// Returning '\0' makes the input field drop the typed character.
				return  addedChar != '\\' &&
						addedChar != '\uFFE5' ? 
						    				addedChar : '\0';
			};
		}
		
		private void Update(){
			if (SilverInput.GetButtonDown(MenuButtonId.movemenuback.ToString()))
			{
				if(exitButtonCounter>0){
					FullscreenFade.FadeOut(()=>ScreenLanguage.LoadScene());
				}else{
					exitButtonCounter++;
				}
			}
		}
		
		private void LateUpdate(){
			// While an IME is composing, its pending text is shown as if typed, and any difference
			// from the display sends focus back to the field.
			if(!string.IsNullOrEmpty(Input.compositionString)){
				if(inputText.textComponent.text != Input.compositionString){
					SetButtonCounter(0);
				}
				OnChangeText(Input.compositionString);
			}
			
			// Space is excluded in every state so it can be typed into the name without counting
			// as a submit.
			if(SilverInput.GetButtonDown("SubmitKeyOnly") && 
				!Input.GetKey(KeyCode.Space) && !Input.GetKeyDown(KeyCode.Space) && !Input.GetKeyUp(KeyCode.Space)){
				if(submitButtonCounter > 0 && ok.IsFocused()){
					ok.Execute();
				}
				
				SetButtonCounter(1);
			}else if(SilverInput.GetButtonDown("Cancel") || 
						SilverInput.GetButtonDown(MenuButtonId.up.ToString())){
				SetButtonCounter(0);
			}
		}
		
		private void SetButtonCounter(int value){
			//Validate character lenth
			string	validatedText	= ValidateString(inputText.textComponent.text);
			// Only a submit press trims. For example, with a limit of 10 and 12 validated
			// characters, the first 10 are kept.
			if(value > 0 && inputText.textComponent.text.Length > inputText.characterLimit){
				if(validatedText.Length > inputText.characterLimit){
					validatedText	= validatedText.Remove(inputText.characterLimit, 
														validatedText.Length-inputText.characterLimit);
				}
				inputText.text		= validatedText;
			}else if(validatedText.Length == 0){
				inputText.text					= string.Empty;
			}
			
			CheckOkButton(validatedText);
			if(validatedText.Length > 0){
				submitButtonCounter				= value;
				ok.SetVisualFocus(submitButtonCounter == 0?false:true);
			}else{
				submitButtonCounter				= 0;
			}
			
			//Set Focus
			if(submitButtonCounter == 0){
				inputText.ActivateInputField();
				inputText.MoveTextEnd(false);
			}
			
			inputText.selectionAnchorPosition	= inputText.text.Length;
		}
		
		private void OnChangeText(string text){
			string	validatedText				= ValidateString(text);
			CheckOkButton(validatedText);
			inputText.textComponent.text		= validatedText;
			
			//Reset status
			SetButtonCounter(0);
			// Any text change restarts the two-press exit.
			exitButtonCounter					= 0;
		}
		
		private void CheckOkButton(string text){
			if (!string.IsNullOrEmpty(text))
				ok.SetState(ButtonState.Active);
			else
				ok.SetState(ButtonState.Inactive);
		}

		private string ValidateString(string text){
			text	= text.Replace("\\", string.Empty);
			text	= text.Replace("\uFFE5", string.Empty);
			return text;
		}
		
		private void Start(){
			Open();
		}

		public static void LoadScene(){
			SceneManager.LoadSceneAsync("NameEntryMenu", LoadSceneMode.Single);
		}
#endregion
		
		
		
#region Open and Close
		private void Open(){
			FullscreenFade.FadeIn(()=>{});
			ok.onExecuteEvent	= ()=>{
				SoundPlayer.PlayOnceSE("SE_CONTSELECT", 1f, 1f);

				SilverUser.UserName.SetName(inputText.textComponent.text);
				inputText.DeactivateInputField();
				ok.BlockSet(this);//This should be last in statement to block other objects
				FullscreenFade.FadeOut(()=>SilverChapter.ChapterManager.PlayChapter(SystemManager.Chapter.T00_Lunatic));
			};

			inputText.Select();
			ok.SetState(ButtonState.Inactive);
		}
#endregion
	}
}
