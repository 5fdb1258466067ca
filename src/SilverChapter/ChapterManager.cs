/*
 * Keeps chapter progress in static state: the opened chapters in the order they were opened, the
 * finished chapters, and the chapter the menu selects first. ScenarioStart and ScenarioClear
 * update that state as chapters are played. ScenarioClear also opens follow-up chapters, unlocks
 * Steam achievements and then sends the player through the save screen back to the menu. SaveData
 * copies the state out to arrays and later writes it back before replaying the saved chapter.
 * PlayChapter drives the scene sequence Empty, title card, Game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SilverMenu;
using SilverMenu.Chapter;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SilverChapter
{
	public class ChapterManager
	{
		/// <summary>
		/// Snapshot of the static progress as plain arrays. Save fills it from ChapterManager, and
		/// LoadChapterData writes it back, replacing the current lists.
		/// </summary>
		public struct SaveData
		{
			public int id;
			public SystemManager.Chapter[] chapterListOpened;
			public SystemManager.Chapter[] chapterListFinished;

			public void Save()
			{
				id = (int)SystemManager.GetChapter();
				chapterListOpened = ChapterManager.GetOpenedChapterList();
				chapterListFinished = ChapterManager.GetFinishedChapterList();
			}

			public void Load(bool part2, Action onDone)
			{
				// Progress is restored before PlayChapter starts loading any scene.
				LoadChapterData();
				ChapterManager.PlayChapter((SystemManager.Chapter)id, part2, onDone);
			}

			public void LoadChapterData()
			{
				// A missing or empty opened list is treated as a fresh game: only the default
				// chapter is opened, nothing is finished, and any finished data in the snapshot is
				// ignored.
				if (chapterListOpened == null || chapterListOpened.Length == 0)
				{
					ChapterManager.SetOpenedChapterList(defaultOpendScene);
					ChapterManager.SetFinishedChapterList(new SystemManager.Chapter[0]);
				}
				else
				{
					ChapterManager.SetOpenedChapterList(chapterListOpened);
					// When the opened list is non-empty, the finished array must not be null,
					// since a HashSet cannot be built from null.
					ChapterManager.SetFinishedChapterList(chapterListFinished);

					// This is the same rule ScenarioClear applies after T06_Danwa, so a snapshot
					// holding that chapter as finished also gets P06_YAMI opened.
					if (chapterSetFinished.Contains(SystemManager.Chapter.T06_Danwa))
					{
						OpenChapter(SystemManager.Chapter.P06_YAMI);
					}
				}
			}

			public float GetProgress()
			{
				// For example, 3 finished chapters with a ChapterCount of 12 give 0.25. A null
				// list gives 0.
				if (chapterListFinished == null) return 0;
				return (float)chapterListFinished.Length / ChapterManager.ChapterCount;
			}
		}

        static SystemManager.Chapter [] defaultOpendScene = new[]
        {
            SystemManager.Chapter.T00_Lunatic
        };

		static SystemManager.Chapter [] allChapterArray;
		/// <summary>
		/// GetChapterList keeps this opening order when it filters by section.
		/// </summary>
		static List<SystemManager.Chapter> chapterListOpened = new List<SystemManager.Chapter>();
		/// <summary>
		/// A set, so a chapter cleared twice counts once in GetProgress.
		/// </summary>
		static HashSet<SystemManager.Chapter> chapterSetFinished = new HashSet<SystemManager.Chapter>();
		static SystemManager.Chapter selectedChapter;

		public static int ChapterCount
		{
			get { return allChapterArray.Length; }
		}

		/// <summary>
		/// Set by Load and read back by the menu through GetSaveMetaFileId. It is null when the
		/// menu was opened without a save id.
		/// </summary>
		static private string saveMetaFileId;
        static Action gameClearTrigger;

        static ChapterManager()
        {
            // Every enum member except NONE goes into allChapterArray, which fixes ChapterCount.
            // Until Reset or LoadChapterData runs, all of them also count as opened.
            var chapterValues = Enum.GetValues(typeof(SystemManager.Chapter));
            List<SystemManager.Chapter> tempList = new List<SystemManager.Chapter>();

            for (int i = 0, max = chapterValues.GetLength(0); i < max; i++)
            {
				var value = (SystemManager.Chapter)chapterValues.GetValue(i);

				if (value != SystemManager.Chapter.NONE)
				{
					tempList.Add(value);
				}
			}

			allChapterArray = tempList.ToArray();

			chapterListOpened = new List<SystemManager.Chapter>(allChapterArray);
		}

		public static SystemManager.Chapter[] GetChapterList(Section section)
		{
			var result = new List<SystemManager.Chapter>();

			for (int i = 0, max = chapterListOpened.Count; i < max; i++)
			{
			    // Membership is decided only by the sign of the chapter value; see GetSection.
			    var getSection = GetSection(chapterListOpened[i]);
				if (getSection == section)
				{
					result.Add(chapterListOpened[i]);
				}
			}

			return result.ToArray();
		}

		private static void SetOpenedChapterList(SystemManager.Chapter[] chapterList)
		{
			chapterListOpened = new List<SystemManager.Chapter>(chapterList);
		}

		private static void SetFinishedChapterList(SystemManager.Chapter[] chapterList)
		{
			chapterSetFinished = new HashSet<SystemManager.Chapter>(chapterList);
		}

		private static SystemManager.Chapter[] GetOpenedChapterList()
		{
			return chapterListOpened.ToArray();
		}

		private static SystemManager.Chapter[] GetFinishedChapterList()
		{
			var arr = new SystemManager.Chapter[chapterSetFinished.Count];
			chapterSetFinished.CopyTo(arr);
			return arr;
		}

		public static void Reset()
		{
			selectedChapter = SystemManager.Chapter.NONE;
			saveMetaFileId = null;

			SetOpenedChapterList(defaultOpendScene);
			SetFinishedChapterList(new SystemManager.Chapter[0]);
		}

		public static ChapterInfo[] GetOpenChapterInfo(Section section)
		{
			ChapterInfo[] result = null;

			var chaptersArray = GetChapterList(section);

			result = new ChapterInfo[chaptersArray.Length];

			// Only Transmitter and Placebo fill the array. For any other section the entries keep
			// the default ChapterInfo value.
			switch (section)
			{
			    case Section.Transmitter:
			        for (int i = 0, max = chaptersArray.Length; i < max; i++)
			        {
			            var info = result[i] = new ChapterInfo(chaptersArray[i]);
			            
			        }
			        break;
			    case Section.Placebo:
			        for (int i = 0, max = chaptersArray.Length; i < max; i++)
			        {
			            var info = result[i] = new ChapterInfo(chaptersArray[i]);

			        }
                    break;
			}

			return result;
		}

		public static string GetCurrentChapterMenuTitle()
		{
			return new ChapterInfo(GetCurrentPlayingChapter()).titleEN;
		}

		public static SystemManager.Chapter GetCurrentPlayingChapter()
		{
			return SystemManager.GetChapter();
		}

		public static SystemManager.Chapter GetDefaultSelectedChapter()
		{
			return selectedChapter;
		}

		public static Section GetSection(SystemManager.Chapter chapter)
		{
		    // The sign of the enum value alone decides the section. ChapterInfo's "caso"/"informe"
		    // prefix uses the same split.
		    if ((int)chapter > 0)
		    {
		        return Section.Placebo;

            }
            if ((int)chapter < 0)
            {
                return Section.Transmitter;

            }
			return Section.None;
		}

		public static void PlayChapter(SystemManager.Chapter id, bool part2, Action onComplete)
		{
		    PlayChapter(id, part2, s => onComplete());
		}

		public static void PlayChapter(SystemManager.Chapter chapterId)
		{
		    PlayChapter(chapterId, false, silverChapter =>
		    {
		        // When the chapter object is null, nothing is launched and an error is logged.
		        if (silverChapter != null)
		            silverChapter.Launch();
		        else
		        {
		            Debug.LogError("Chapter: " + chapterId + " not loaded");
		        }
            });
		}

		public static string GetSaveMetaFileId()
		{
			return saveMetaFileId;
		}

		public static void PlayChapter(SystemManager.Chapter chapterId, bool part2, Action<ISilverChapter> onComplete)
		{
            // The loader object hosts the coroutines. DontDestroyOnLoad keeps it alive across both
            // scene loads below, and it is destroyed once the Game scene is in.
            var loader = new GameObject(typeof(ChapterManager).ToString()).AddComponent<MonoEmpty>();
			UnityEngine.Object.DontDestroyOnLoad(loader);

			loader.StartCoroutine(LoadScene("Empty", () =>
			{
				// ShowUp fills this through its out parameter before it returns. The card only
				// reports itself visible after its first fade, so the trigger is set by the time
				// the lambda below calls it.
				Action chapterEventFadeOutTrigger = null;
				ChapterEventStartTitle.ShowUp(
				    chapterId,
				    part2,
					() => {
						// Runs once the title card has faded in. The Game scene loads behind the
						// card, the chapter is set, and only then is the card told to fade out.
						// When that fade ends, onComplete receives the result of
						// SystemManager.LoadChapterData.
						loader.StartCoroutine(LoadScene("Game", () => {
                            SystemManager.SetChapter(chapterId);
                            UnityEngine.Object.Destroy(loader.gameObject);
						    chapterEventFadeOutTrigger();
                        }));
				    },
				    out chapterEventFadeOutTrigger,
				    () => onComplete(SystemManager.LoadChapterData()));

			}));

		}
	
		private static IEnumerator LoadScene(string scene, Action onComplete)
		{
			// Polls the async operation once per frame and calls onComplete after the scene is
			// loaded. A null callback is allowed.
			var op = SceneManager.LoadSceneAsync(scene);

			while(!op.isDone)
			{
				yield return null;
			}

			if (onComplete != null)
			{
				onComplete();
			}
		}

		public static void Load()
		{
			Load(null);
		}

		public static void Load(string saveFileId)
		{
			saveMetaFileId = saveFileId;
			SceneManager.LoadSceneAsync("ChapterMenu");
		}

        /// <summary>
        /// Called when a chapter's scenario begins: the chapter counts as opened and becomes the
        /// one the chapter menu selects first.
        /// </summary>
        public static void ScenarioStart()
        {
            var chapter = SystemManager.GetChapter();

            selectedChapter = chapter;
            OpenChapter(chapter);
        }

        /// <summary>
        /// Handles a finished chapter: it opens follow-ups, unlocks achievements, records the
        /// chapter as finished and opens the save screen, after which the chapter menu is loaded.
        /// </summary>
        public static void ScenarioClear()
        {
            var chapter = SystemManager.GetChapter();

            selectedChapter = chapter;

            // Each Transmitter chapter from T00_Lunatic to T05_Lifecut opens the next Transmitter
            // one, and from T01_Decoyman on also one Placebo chapter. T06_Danwa opens P06_YAMI,
            // and P06_YAMI opens T07_Whiteout; other chapters open nothing. For example, clearing
            // T02_Spectoram opens T03_Parade and P02_RSP.
            switch (chapter)
            {
                case SystemManager.Chapter.T00_Lunatic:
                    OpenChapter(SystemManager.Chapter.T01_Decoyman);
                    break;
                case SystemManager.Chapter.T01_Decoyman:
                    OpenChapter(SystemManager.Chapter.T02_Spectoram);
                    OpenChapter(SystemManager.Chapter.P01_RDE);break;
                case SystemManager.Chapter.T02_Spectoram:
                    OpenChapter(SystemManager.Chapter.T03_Parade);
                    OpenChapter(SystemManager.Chapter.P02_RSP);break;
                case SystemManager.Chapter.T03_Parade:
                    OpenChapter(SystemManager.Chapter.T04_Kamuidrome);
                    OpenChapter(SystemManager.Chapter.P03_RPA);break;
                case SystemManager.Chapter.T04_Kamuidrome:
                    OpenChapter(SystemManager.Chapter.T05_Lifecut);
                    OpenChapter(SystemManager.Chapter.P04_RKA);break;
                case SystemManager.Chapter.T05_Lifecut:
                    OpenChapter(SystemManager.Chapter.T06_Danwa);
                    OpenChapter(SystemManager.Chapter.P05_RLI);break;
                case SystemManager.Chapter.T06_Danwa:OpenChapter(SystemManager.Chapter.P06_YAMI);break;
                case SystemManager.Chapter.P06_YAMI:
                   OpenChapter(SystemManager.Chapter.T07_Whiteout);break;
            }

			// Each listed chapter unlocks its own end achievement, passed by the enum member's
			// name.
			switch (chapter)
			{
				case SystemManager.Chapter.T00_Lunatic:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_TRANSMITTER_0_END.ToString());break;
				case SystemManager.Chapter.T01_Decoyman:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_TRANSMITTER_1_END.ToString());break;
				case SystemManager.Chapter.T02_Spectoram:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_TRANSMITTER_2_END.ToString());break;
				case SystemManager.Chapter.T03_Parade:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_TRANSMITTER_3_END.ToString());break;
				case SystemManager.Chapter.T04_Kamuidrome:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_TRANSMITTER_4_END.ToString());break;
				case SystemManager.Chapter.T05_Lifecut:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_TRANSMITTER_5_END.ToString());break;
				case SystemManager.Chapter.T06_Danwa:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_TRANSMITTER_6_END.ToString());break;
				case SystemManager.Chapter.T07_Whiteout:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_TRANSMITTER_7_END.ToString());break;
				case SystemManager.Chapter.P01_RDE:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_PLACEBO_1_END.ToString());break;
				case SystemManager.Chapter.P02_RSP:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_PLACEBO_2_END.ToString());break;
				case SystemManager.Chapter.P03_RPA:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_PLACEBO_3_END.ToString());break;
				case SystemManager.Chapter.P04_RKA:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_PLACEBO_4_END.ToString());break;
				case SystemManager.Chapter.P05_RLI:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_PLACEBO_5_END.ToString());break;
				case SystemManager.Chapter.P06_YAMI:SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_PLACEBO_6_END.ToString());break;
			}



			// This extra achievement unlocks only when all five settings are still at their
			// original values at the moment a chapter is cleared.
			if (SilverSettings.PropMoveSpeed.IsOriginal() && SilverSettings.PropTextSpeed.IsOriginal() && SilverSettings.PropCG.IsOriginal() && SilverSettings.PropOpening.IsOriginal() && SilverSettings.PropUI.IsOriginal())
			{
				SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_ORIGINAL_SETTINGS.ToString());
			}

			chapterSetFinished.Add(chapter);

			ScreenSaveLoad.OpenSaveChapterEnd(() =>
			{
				Load();
			});
		}

		private static void OpenChapter(SystemManager.Chapter chapter)
		{
			// Keeps the opened list free of duplicates; new chapters go to the end.
			if (!chapterListOpened.Contains(chapter))
			{
				chapterListOpened.Add(chapter);
			}
		}

		private static void GameOver()
		{
		}

		/// <summary>
		/// The scene object of that name, for a script to call its components' methods by name.
		/// </summary>
		public static Target Get(string name)
		{
			// GameObject.Find returns null when no active object has that name, and Target then
			// answers every Call with null.
			return new Target(GameObject.Find(name));
		}

		public class Target
		{
			readonly GameObject gameObject;

			public Target(GameObject gameObject)
			{
				this.gameObject = gameObject;
			}

			/// <summary>
			/// Runs the first component method of that name and returns its result; null when the
			/// object or the method is missing.
			/// </summary>
			public object Call(string method, object[] args)
			{
				if (gameObject == null) return null;
				// The first component, in GetComponents order, that has a public method of that
				// name is invoked. GetMethod by name throws when that name is overloaded, and a
				// void method also yields null.
				foreach (var component in gameObject.GetComponents<MonoBehaviour>())
				{
					var info = component.GetType().GetMethod(method);
					if (info != null) return info.Invoke(component, args);
				}
				return null;
			}
		}
	}
}
