/*
 * Turns one line of script text into pooled per-character views and reveals them over time.
 * ParseString strips backslash commands and records where each one applies, as character indexes,
 * in three sets. SetData runs the parse and fills the character views, so it must come before
 * Draw. Draw is a coroutine that reveals characters at a rate set by the text speed setting and
 * plays typing sounds. NextCommand turns the recorded indexes back into pauses, waits and speed
 * changes. It also shows a cursor and an underline from shared pools and returns both when the
 * line ends.
 */
using Common;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Common.SimplePool;

namespace SilverMessage {
	public class SilverMessageLine : MonoBehaviour {

        enum Cmd { NextChar, Key, Delay, NoInterval }
		[SerializeField]
		SilverString stringRef;
		/// <summary>
		/// One SilverString per visible character, cloned from stringRef and indexed like
		/// strBuffer.
		/// </summary>
		MonoList<SilverString> stringList;

		[SerializeField, HideInInspector]
		string text;
		/// <summary>
		/// All three sets hold the index of the next character to draw when the command was read.
		/// </summary>
		private HashSet<int> cmdSetKeyWait;
		private HashSet<int> cmdSetIntervalZero;
		private HashSet<int> cmdSetDelay;
		/// <summary>
		/// Stays 0 when there is no LayoutElement.
		/// </summary>
		float lineHeight;
		bool isClearFlag;
		RectTransform rect;

		int chrNum;

		List<char> strBuffer;

		void Awake() {
			var layout = GetComponent<LayoutElement>();
			if (layout != null) {
				lineHeight = layout.preferredHeight;
            }
			rect = GetComponent<RectTransform>();
			stringList = new MonoList<SilverString>(stringRef);
			strBuffer = new List<char>();
			cmdSetKeyWait = new HashSet<int>();
			cmdSetIntervalZero = new HashSet<int>();
			cmdSetDelay = new HashSet<int>();
			Visible(false);
		}

		public char [] ParseString(string _text) {
			// Only English sets this spacing; other languages keep whatever spacing the layout
			// already has.
			if (SystemManager.GetLanguage() == SystemManager.Language.ENGLISH) {
				gameObject.GetComponent<HorizontalLayoutGroup>().spacing = 2;
			}
			text = _text;
			chrNum = 0;
			isClearFlag = false;
			cmdSetKeyWait.Clear();
			cmdSetIntervalZero.Clear();
			cmdSetDelay.Clear();
			strBuffer.Clear();
			// Output never outgrows the input, because each kept character consumes at least one
			// input character.
			strBuffer.Capacity = text.Length;
            if (!MessageWindowManager.IsStringWait())
            {
                // Without string wait, a NoInterval at index 0 makes Draw show the whole line in
                // the first frame.
                cmdSetIntervalZero.Add(0);
            }
			for (int i = 0; i < text.Length; i++) {
				char chr = text[i];
				switch (chr) {
					case '\\':
						// The backslash and the letter after it are both consumed, and neither
						// lands in strBuffer.
						i++;
						switch (text[i]) {
							case 'n' : break;
							case 'c' :
								isClearFlag = true;
								break;
							case 'k' :
								cmdSetKeyWait.Add(chrNum);
								break;
							case 's' :
								cmdSetDelay.Add(chrNum);
								break;
							case 'i':
								cmdSetIntervalZero.Add(chrNum);
                                break;
							default :
								Debug.Log(text[i]);
								break;
						}
						break;
					// These two full-width signs are replaced by other glyphs rather than shown as
					// typed.
					case '＄' :
                        strBuffer.Add('─');
                        break;
                    case '￥' :
                        strBuffer.Add('♡');
                        break;
					default:
						strBuffer.Add(chr);
						break;
				}
				// Example: for "ab\kc", \k is read when chrNum is 2, so the key wait falls after
				// 'b' and before 'c'.
				chrNum = strBuffer.Count;
			}
			return strBuffer.ToArray();
		}

		public void SetData(string _text) {
			ParseString (_text);
			stringList.Adjust (strBuffer.Count);
			for (int i = 0, iMax = strBuffer.Count; i < iMax; i++) {
				stringList [i].SetData (strBuffer[i]);
			}
		}

		public void DrawByCoroutine() {
			Visible(true);
			StartCoroutine(Draw());
		}

		public void Visible(bool value) {
			gameObject.SetActive(value);
		}
		public bool IsVisible() {
			return gameObject.activeSelf;;
		}

        public bool IsClearFlag() { return isClearFlag; }

		public IEnumerator Draw() {
			gameObject.SetActive(true);
			float time = 0f;
			int i = 0;
			// Characters per second; at a speed of 1, 20 characters appear per second.
			float frequency = SilverSettings.PropTextSpeed.GetSpeed() * 20f;
			bool noIntervalFlag = false;
			var under = PoolItemList<MessageUnderLine>.Fetch();
			under.SetParent(rect);
			SilverCursor cursor = null;
			if (MessageWindowManager.mode == MessageWindowManager.MODE.MAIL_WRITE) {
				cursor = PoolItemList<SilverCursor>.Fetch();
				cursor.SetParent(rect);
				cursor.Draw();
			}
			Cmd cmd = NextCommand(0);
			int r = 0;
			int teleSeNum = 0;
			// The loop also runs while a key wait or a delay is pending, so a \k at the very end
			// still waits for input and a \s there still leaves out the line's pause.
			while (i < chrNum || cmd == Cmd.Key || cmd == Cmd.Delay) {
				switch (cmd) {
					// Each frame without ScriptManager.Next breaks to the yield, so the line waits
					// here frame by frame.
					case Cmd.Key:
						if (ScriptManager.Next) {
							MessageWindowManager.TelePitchRand();
							if (MessageWindowManager.mode != MessageWindowManager.MODE.MAIL_WRITE && cursor != null) {
								cursor.Acquire();
								cursor = null;
							}
							cmd = Cmd.NextChar;
							continue;
						}
						break;
					case Cmd.Delay:
						// A delay only cancels the end-of-line pause.
						noIntervalFlag = true;
						cmd = Cmd.NextChar;
						continue;
					case Cmd.NoInterval:
						// This makes i / frequency almost zero, so every remaining character
						// passes the test below in the same frame.
						frequency = float.MaxValue / 2f;
						cmd = Cmd.NextChar;
						continue;
					case Cmd.NextChar:
						// Time only grows in NextChar frames, so time spent waiting for a key does
						// not make later characters burst out.
						time += Time.deltaTime * (ScriptManager.Skip ? 3f : 1f) * (MessageWindowManager.fastMode ? 1.5f : 1f);
						// Character i appears once time exceeds i / frequency; at 20 per second,
						// after 0.1 s characters 0 and 1 are shown.
						while (time > i / frequency && i < chrNum) {
							teleSeNum = MessageWindowManager.GetChrSENum();
							if (MessageWindowManager.IsStringWait()) {
								if (MessageWindowManager.mode == MessageWindowManager.MODE.WINDOW) {
									// Window mode cycles through four sounds, so every fourth
									// character repeats one.
									switch (r) {
										case 0:
											r++;
											SoundPlayer.PlayOnceSE("SE_TELE3", 1.0f, 1.0f + MessageWindowManager.GetTelePitch());
											break;
										case 1:
											r++;
											SoundPlayer.PlayOnceSE("SE_TELE3_2", 1.0f, 1.0f + MessageWindowManager.GetTelePitch());
											break;
										case 2:
											r++;
											SoundPlayer.PlayOnceSE("SE_TELE3_3", 1.0f, 1.0f + MessageWindowManager.GetTelePitch());
											break;
										case 3:
											r = 0;
											SoundPlayer.PlayOnceSE("SE_TELE3_4", 1.0f, 1.0f + MessageWindowManager.GetTelePitch());
											break;
									}
								}
								else if (MessageWindowManager.mode == MessageWindowManager.MODE.MAIL_WRITE) {
									if (!SoundPlayer.IsPlaySE("SE_MALE_TYPE")) {
										SoundPlayer.PlayLoopSE("SE_MALE_TYPE", 1f, 1.1f);
									}
								}
							}
							// GetChrSENum is a sound count for this character. For example, 3
							// gives one sound above and two more in the loop below, each after one
							// character interval.
							teleSeNum--;
							stringList[i].Draw();
							++i;
							cmd = NextCommand(i);
							while (MessageWindowManager.IsStringWait() && teleSeNum > 0 && !ScriptManager.Skip) {
								yield return new WaitForSeconds(1 / frequency / (MessageWindowManager.fastMode ? 1.5f : 1));
								if (MessageWindowManager.mode == MessageWindowManager.MODE.WINDOW) {
									switch (r) {
										case 0:
											r++;
											SoundPlayer.PlayOnceSE("SE_TELE3", 1.0f, 1.0f + MessageWindowManager.GetTelePitch());
											break;
										case 1:
											r++;
											SoundPlayer.PlayOnceSE("SE_TELE3_2", 1.0f, 1.0f + MessageWindowManager.GetTelePitch());
											break;
										case 2:
											r++;
											SoundPlayer.PlayOnceSE("SE_TELE3_3", 1.0f, 1.0f + MessageWindowManager.GetTelePitch());
											break;
										case 3:
											r = 0;
											SoundPlayer.PlayOnceSE("SE_TELE3_4", 1.0f, 1.0f + MessageWindowManager.GetTelePitch());
											break;
									}
								}
								teleSeNum--;
							}
							// When a key wait follows, the inner loop stops drawing this frame.
							// The line also loses its final pause, and outside mail writing a
							// cursor marks the wait.
							if (cmd == Cmd.Key) {
								noIntervalFlag = true;
								if (MessageWindowManager.mode != MessageWindowManager.MODE.MAIL_WRITE) {
									cursor = PoolItemList<SilverCursor>.Fetch();
									cursor.SetParent(rect);
									cursor.Draw();
								}
								else if (SoundPlayer.IsPlaySE("SE_MALE_TYPE")) {
									SoundPlayer.StopSE("SE_MALE_TYPE");
								}
								yield return new WaitForSeconds(1 / frequency / (MessageWindowManager.fastMode ? 1.5f : 1));
								break;
							}
						}
						break;
				}
				yield return null;
			}
			if (cursor != null) cursor.Acquire();
			if (SoundPlayer.IsPlaySE("SE_MALE_TYPE")) {
				SoundPlayer.StopSE("SE_MALE_TYPE");
			}
			if(!noIntervalFlag) {
				// GetLineInterval is divided by 60, so it is read as sixtieths of a second.
				yield return new WaitForSeconds(MessageWindowManager.GetLineInterval() / 60f / (MessageWindowManager.fastMode ? 1.5f : 1));
			}
			under.Acquire();
		}

		Cmd NextCommand(int charIndex) {
			// Only one command is returned per index, with key over delay over no-interval, so a
			// second command at the same index is never acted on.
			if(cmdSetKeyWait.Contains(charIndex)) {
				if(MessageWindowManager.mode == MessageWindowManager.MODE.WINDOW && MessageWindowManager.IsStringWait()) {
					SoundPlayer.PlayOnceSE("SE_CURSOR", 1f, 1f);
				}
				return Cmd.Key;
			}
			if(cmdSetDelay.Contains(charIndex)) {
				return Cmd.Delay;
			}
			if(cmdSetIntervalZero.Contains(charIndex)) {
				return Cmd.NoInterval;
			}
			return Cmd.NextChar;
		}

		public void TextVisible(bool value) {
			Visible(value);
			for (int i = 0, iMax = stringList.Count; i < iMax; i++) {
				stringList [i].Visible (value);
			}
		}

		public float GetLocalMinY() {
			return rect.anchoredPosition.y - rect.sizeDelta.y;
		}
		public float GetHight() {
			return lineHeight;
		}

		/// <summary>
		/// Measures with the stringRef template, overwriting its character. The total includes
		/// spacing after the last character, so 3 characters 10 wide with spacing 2 give 36.
		/// </summary>
		public float GetWidth(char [] str) {
			HorizontalLayoutGroup layout = GetComponent<HorizontalLayoutGroup>();
			float interval = layout.spacing;
			float result = 0;
			for(int i = 0, iMax = str.Length; i < iMax; ++i) {
				stringRef.SetData(str[i]);
				result += stringRef.GetPreferedWidth() + interval;
			}
			return result;
		}

		public int GetStringCount() { 
			return stringList.Count;
		}

        public void TextFadeOut(int i)
        {
            stringList[i].FadeOut();
        }

        public bool GetActive(int i)
        {
            return stringList[i].GetActive();
        }

        public bool GetIsFade(int i)
        {
            return stringList[i].GetIsFade();
        }
	}
}
