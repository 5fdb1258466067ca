/*
 * Saves and loads the game as JSON files under the app's persistent data folder. Each save is a
 * meta file, which holds the number, player name, chapter, place and thumbnail shown in the save
 * list, plus a data file holding every subsystem's SaveData; end-of-chapter saves have no data
 * file. Every read and write runs on a thread-pool thread through DoJob. A coroutine on a
 * temporary GameObject polls a ThreadWait flag each frame, so callbacks run on the main thread,
 * after an on-screen message when the job threw. SaveNew numbers from a counter that listing
 * raises, and Restore replays the stored state through nested callbacks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SilverMenu;
using SilverMenu.Internal;
using SilverChapter;
using SilverUser;
using static SilverSettings;
using Common;
using LitJson;

namespace SilverSaveLoad
{
	public static class SaveLoad
	{
#region Data
	/// <summary>
	/// One id names both files of a save: id + ".meta" and id + ".data".
	/// </summary>
	const string FILE_EXT_META = ".meta";
	const string FILE_EXT_DATA = ".data";
	static string SaveDirectory;
	/// <summary>
	/// SaveNew increments this before use, so without a listing first the first new save gets
	/// number 2.
	/// </summary>
	static int nextNumber = 1;

	/// <summary>
	/// Runs before any other member, so the folder exists before FullPath builds a path into it.
	/// </summary>
	static SaveLoad()
	{
		SaveDirectory = Application.persistentDataPath + "/save";
		if (!Directory.Exists(SaveDirectory))
		{
			Directory.CreateDirectory(SaveDirectory);
		}
	}

	public static void GetSaveFileMetaList(Action<List<SaveMeta>, bool> callback)
	{
		var saveMetaFilesList = new List<SaveMeta>();

		// Runs on a worker thread and fills saveMetaFilesList there; the callback reads the list
		// only after the job has finished.
		Action job = () =>
		{
			var files = Directory.GetFiles(SaveDirectory);
			for (int i = 0, n = files.Length; i < n; ++i)
			{
				var path = files[i];
				var ex = Path.GetExtension(path);
				switch (ex)
				{
					// Only meta files are read. A file that fails to read or parse is skipped, so
					// one damaged save leaves the rest listed.
					case FILE_EXT_META:
						try
						{
							var json = File.ReadAllText(path);
							var save = JsonMapper.ToObject<SaveMeta>(json);
							// The autosave's number, int.MaxValue, is left out here; otherwise
							// SaveNew's increment would overflow.
							saveMetaFilesList.Add(save);
							// Raises nextNumber to the highest number seen, so SaveNew after
							// listing gives a number above every numbered save.
							if (nextNumber < save.number && save.number != int.MaxValue) { nextNumber = save.number; }
						}
						catch (Exception)
						{
							// ignore error
						}
						break;
				}
			}
			// Ascending by number, so the autosave, numbered int.MaxValue, always sorts last.
			saveMetaFilesList.Sort((x, y) =>
				{
					if (x.number > y.number) { return 1; }
					else if (x.number < y.number) { return -1; }
					else { return 0; }
				}
			);
		};

		DoJob(job, isSuccses =>
		{
			callback(saveMetaFilesList, isSuccses);
		});
	}

	public static void SaveNew(bool endOfChapter, Action<string, SaveMeta, bool> onDone)
	{
		++nextNumber;
		
		string saveMetaFileId;
		do
		{
			// The number followed by a fresh GUID, for example "5" plus the GUID text. This
			// retries only if a meta file with that id already exists.
			saveMetaFileId = nextNumber + Guid.NewGuid().ToString();
		}
		while (File.Exists(FullPath(saveMetaFileId, FILE_EXT_META)));

		Save(saveMetaFileId, nextNumber, endOfChapter, onDone);
	}

	/// <summary>
	/// Keeps the old number and id, so the save stays in its place in the sorted list. The id
	/// passed back is dropped.
	/// </summary>
	public static void SaveOverride(string saveMetaFileId, SaveMeta meta, bool endOfChapter, Action<SaveMeta, bool> onDone)
	{
		Save(saveMetaFileId, meta.number, endOfChapter, (saveId, savedMeta, result) =>
		{
			onDone(savedMeta, result);
		});
	}

	/// <summary>
	/// Builds a screenshot, saves it under the fixed id "AutoSave" with number int.MaxValue, so
	/// every autosave overwrites the last one, then loads that file and restores it straight away.
	/// </summary>
	public static void AutoSaveLoad(Action onDone)
	{
		ScreenShotManager.BuildScreenShot(4, () =>
		{
			Save("AutoSave", int.MaxValue, false, (fileId, arg2, arg3) =>
			{
				ScreenShotManager.ReleaseScreenShot();
				Load(fileId, (file) => 
				{
					file.Restore(onDone);	
				});
			});
		});
	}

	static void Save(string saveMetaFileId, int number, bool endOfChapter, Action<string, SaveMeta, bool> onDone)
	{
		SaveFile saveData = null;
		if (!endOfChapter)
		{
			saveData = new SaveFile();
			// The game state is captured here on the main thread; the worker only serializes what
			// was captured.
			saveData.Store();
		}
		
		var saveMeta = new SaveMeta();
		// Store may wait for the thumbnail resize, so the paths and the write job are built inside
		// its callback.
		saveMeta.Store(saveMetaFileId, number, endOfChapter, () =>
		{
			var pathData = FullPath(saveMetaFileId, FILE_EXT_DATA);
			var pathMeta = FullPath(saveMetaFileId, FILE_EXT_META);

			Action job = () =>
			{
				try
				{
					// The data file is written before the meta file, so a meta file, which is what
					// listing finds, is written only after its data. Only IOException deletes the
					// partial files before the rethrow that DoJob turns into a failure.
					if (!endOfChapter)
					{
						var saveFileJson = JsonMapper.ToJson(saveData);
						File.WriteAllText(pathData, saveFileJson);
					}
					var saveMetaJson = JsonMapper.ToJson(saveMeta);
					File.WriteAllText(pathMeta, saveMetaJson);
				}
				catch (IOException e)
				{
					// もし途中で失敗した場合生成に使ったファイルは削除
					if (File.Exists(pathData)) { File.Delete(pathData); }
					if (File.Exists(pathMeta)) { File.Delete(pathMeta); }
					// 再スロー
					throw e;
				}
			};

			DoJob(job, result =>
			{
				// セーブ終了
				onDone(saveMetaFileId, saveMeta, result);
			});
		});
	}

	/// <summary>
	/// Reads only the data file. An end-of-chapter save has none, so the read throws and onDone
	/// gets null after the error message.
	/// </summary>
	public static void Load(string saveMetaFileId, Action<SaveFile> onDone)
	{
		SaveFile saveFile = null;
		Action job = () =>
		{
			var json = File.ReadAllText(FullPath(saveMetaFileId, FILE_EXT_DATA));
			saveFile = JsonMapper.ToObject<SaveFile>(json);
		};

		DoJob(job, isOK => 
		{
			// ロード終了
			if (isOK)
			{
				onDone(saveFile);
			}
			else
			{
				onDone(null);
			}
		});
    }

    /// <summary>
    /// Removes the meta file, then the data file. A missing file does not throw, so a save without
    /// data still returns true; any exception gives false.
    /// </summary>
    public static bool Delete(string dataId)
    {
        try
        {
            var path = FullPath(dataId, FILE_EXT_META);
            Debug.Log(path);
                File.Delete(FullPath(dataId, FILE_EXT_META));
                File.Delete(FullPath(dataId, FILE_EXT_DATA));
        }
        catch
        {
            return false;
        }
        return true;
    }

    static string FullPath(string id, string extension)
	{
		return SaveDirectory + "/" + id + extension;
	}

	/// <summary>
	/// The worker stores the exception message in err and sets the flag in finally, so the wait
	/// ends on failure too. On success the screen message is hidden and onDone(true) runs at once;
	/// on failure onDone(false) runs only after the shown message is dismissed.
	/// </summary>
	static void DoJob(Action job, Action<bool> onDone)
	{
		var flag = new ThreadWait();
		string err = null;
		ThreadPool.QueueUserWorkItem(state =>
		{
			try
			{
				job();
			}
			catch (Exception e)
			{
				// 失敗した場合はエラーメッセージをメインスレッドに表示し、セーブ失敗を報告
				err = e.Message;
			}
			finally
			{
				// ロードフラグをオンにする
				flag.Set();
			}
		});

		// フラグがオンになるまで処理を待つ
		var mono = new GameObject("saveFile").AddComponent<MonoEmpty>();
		// A static class cannot start coroutines, so a throwaway GameObject hosts the wait and is
		// destroyed before onDone runs.
		mono.StartCoroutine(Wait(flag, () =>
		{
			UnityEngine.Object.Destroy(mono.gameObject);

			if (err == null)
			{
				ScreenMessage.Hide();
				onDone(true);
			}
			else
			{
				Debug.LogError("File error: " + err);
				ScreenMessage.Show("File error: " + err, () =>
				{
					ScreenMessage.Hide();
					onDone(false);
				});
			}
		}));
	}

	static IEnumerator Wait(ThreadWait flag, Action onDone)
	{
		while (!flag.IsDone)
		{
			yield return null;
		}

		onDone();
	}

	/// <summary>
	/// One-way flag from 0 to 1. It uses Interlocked so the main thread sees the worker's write,
	/// and it is never reset, so each job needs a new one.
	/// </summary>
	public class ThreadWait
	{
		const long NO = 0;
		const long YES = 1;
		long _state;

		public ThreadWait()
		{

		}

		public bool IsDone
		{
			get
			{
				return Interlocked.Read(ref _state) == YES;
			}
		}

		public void Set()
		{
			Interlocked.Exchange(ref _state, YES);
		}
	}
#endregion	

#region Save Func

	public class SaveMeta
	{
		public int version = 1;									// バージョン情報、データセーブ仕様が更新されたら数値を加算していく

		public bool endOfChapter;								// データがEndChapterで作成されたか
		public int number;										// 連番

		public string playerName;								// プレイヤー名
		public string chapterTitle;								// 現在プレイ中のSilverMenuサイドに分類されているチャプター名

		public string location;									// 現在地

		public string icon;										// 着せ替え名
        public SystemManager.Chapter chapterId;					// チャプターID

        public float time;
        public SystemManager.Language language;

        public string id;
        public int commonSaveValue;

		public ChapterManager.SaveData chapterData;				// チャプターデータ
        
		public TextureUtil.TextTexture textTexture;				// セーブ画像のサムネイル画像とテキスト表示

		/// <summary>
		/// With a thumbnail, the screenshot is resized asynchronously and onDone runs later. The
		/// resized texture is destroyed once it is copied into the TextTexture. End-of-chapter
		/// saves get an empty TextTexture and finish at once.
		/// </summary>
		public void Store(string id, int number, bool endOfChapter, Action onDone)
		{
			this.id	= id;
			this.number = number;

            playerName = UserName.Value;
			chapterId = ChapterManager.GetCurrentPlayingChapter();
			chapterTitle = ChapterManager.GetCurrentChapterMenuTitle();

            location = SystemWindowManager.GetLocationPlace();
            language = PropLanguage.GetValue();
            time = UserPregress.GetPlayTime();
			this.endOfChapter = endOfChapter;

            commonSaveValue = SaveLoad.GetCommonValue();

			chapterData = new ChapterManager.SaveData();
			chapterData.Save();

			if (!endOfChapter)
			{
				TextureUtil.Resize(ScreenShotManager.GetScreenShot(), 4, resizedScreenShot =>
				{
					// セーブ画像をサムネイルサイズにしてセーブ
					textTexture = new TextureUtil.TextTexture(resizedScreenShot);
					UnityEngine.Object.Destroy(resizedScreenShot);
					onDone();
				});
			}
			else
			{
				textTexture = new TextureUtil.TextTexture();
				onDone();
			}
		}

		public void Load()
		{
			chapterData.LoadChapterData();

            UserName.SetName(playerName);
            UserPregress.SetPlayTime(time);
            PropLanguage.SetLanguage(language);
            SaveLoad.SetCommonValue(commonSaveValue);
        }

		/// <summary>
		/// Gives each chapter its pair of colors; a chapter not listed keeps the default, all-zero
		/// colors.
		/// </summary>
		public ColorTuple GetColor()
		{
			ColorTuple result = new ColorTuple();
            switch (chapterId)
			{
				case SystemManager.Chapter.T00_Lunatic:
					result = new ColorTuple(new Color32(253, 109, 0, 255), new Color32(167, 213, 255, 255));
					break;
				case SystemManager.Chapter.T01_Decoyman:
				case SystemManager.Chapter.P01_RDE:
					result = new ColorTuple(new Color32(137, 12, 0, 255), new Color32(255, 255, 255, 255));
					break;
				case SystemManager.Chapter.T02_Spectoram:
				case SystemManager.Chapter.P02_RSP:
					result = new ColorTuple(new Color32(192, 186, 0, 255), new Color32(90, 100, 160, 255));
					break;
				case SystemManager.Chapter.T03_Parade:
				case SystemManager.Chapter.P03_RPA:
					result = new ColorTuple(new Color32(51, 51, 51, 255), new Color32(164, 46, 50, 255));
					break;
				case SystemManager.Chapter.T04_Kamuidrome:
				case SystemManager.Chapter.P04_RKA:
					result = new ColorTuple(new Color32(4, 123, 4, 255), new Color32(60, 30, 110, 255));
					break;
				case SystemManager.Chapter.T05_Lifecut:
				case SystemManager.Chapter.P05_RLI:
					result = new ColorTuple(new Color32(104, 104, 104, 255), new Color32(216, 216, 131, 255));
					break;
				case SystemManager.Chapter.T06_Danwa:
				case SystemManager.Chapter.T07_Whiteout:
				case SystemManager.Chapter.P06_YAMI:
					result = new ColorTuple(new Color32(0, 0, 0, 255), new Color32(255, 255, 255, 255));
					break;
				default: break;
			}

			// Any chapter id whose value is above 0 gets the two colors swapped. For example,
			// P01_RDE then gets a white bg and text of (137, 12, 0).
			if (chapterId > 0) result = new ColorTuple(result.text, result.bg);

			return result;
		}

		public struct ColorTuple
		{
			public Color bg, text;

			public ColorTuple(Color bg, Color text)
			{
				this.bg		= bg;
				this.text	= text;
			}
		}
    }

    public class SaveFile
	{
		public int version = 1;									// バージョン情報、データセーブ仕様が更新されたら数値を加算していく
		
		public SolneVik.Window3DGeneric<int>.SaveData window3DData;						// 3Dウィンドウ

		public SilverChapter.ChapterManager.SaveData chapterData;						// チャプター

		public SilverMenu.Menu.SaveData menuSaveData;									// 3D見取り図
		public SilverMenu.Internal.MenuMovementCompass.SaveData compassData = new SilverMenu.Internal.MenuMovementCompass.SaveData();
		public FlagManager.SaveData flagData;
		public FaceContact.SaveData faceSaveData;
		public SilverMenu.MenuTool.SaveData toolMenuData;
		public SystemWindowManager.SaveData infoData;
		public BGMManager.SaveData bgmData;
		public SoundPlayer.SaveData loopSndData;
		public VisualSceneManager.SaveData visualData;
		public ScriptManager.SaveData scriptData;

		public SilverUser.UserName.SaveData			userDataName;						// ユーザーデータ
		public SilverSettings.PropLanguage.SaveData	settingsLanguage;
		public SilverUser.UserPregress.SaveData		userProgress;
		
		/// <summary>
		/// Each subsystem's SaveData is created and filled from live state. Store must run on the
		/// main thread before serialization.
		/// </summary>
		public void Store()
		{
            userDataName = new UserName.SaveData();
            userDataName.Save();
            userProgress = new UserPregress.SaveData();
            userProgress.Save();

            settingsLanguage = new PropLanguage.SaveData();
            settingsLanguage.Save();

            window3DData = new SolneVik.Window3DGeneric<int>.SaveData();
			window3DData.Save();

            chapterData = new SilverChapter.ChapterManager.SaveData();
			chapterData.Save();

			menuSaveData = new SilverMenu.Menu.SaveData();
			menuSaveData.Save();
			flagData = new FlagManager.SaveData();
			flagData.Save();

			faceSaveData = new FaceContact.SaveData();
			faceSaveData.Save();
			toolMenuData = new SilverMenu.MenuTool.SaveData();
			toolMenuData.Save();
			infoData = new SystemWindowManager.SaveData();
			infoData.Save();
			bgmData = new BGMManager.SaveData();
			bgmData.Save();
			loopSndData = new SoundPlayer.SaveData();
			loopSndData.Save();
			visualData = new VisualSceneManager.SaveData();
			visualData.Save();
			scriptData = new ScriptManager.SaveData();
			scriptData.Save();

            compassData = new MenuMovementCompass.SaveData();
            compassData.Save();
        }

        public void Restore(Action onDone)
        {
            userDataName.Load();
            settingsLanguage.Load();
            userProgress.Load();

            // Read from the saved data before either is loaded: true only when the chapter id is 3
            // and flag slot 3 holds 2.
            var isRestoreFromFffChapter = chapterData.id == 3 && flagData.value[3] == 2;
            // The chapter loads asynchronously. Flags, the 3D window and everything after them
            // load only inside its callback, and the rest inside the window's callback.
            chapterData.Load(isRestoreFromFffChapter, () =>
			{
				flagData.Load();

				window3DData.Load(() =>
				{
                    SystemWindowManager.ScreenSetFadeFrame(60);
                    SystemWindowManager.ScreenFadeInB();

                    infoData.Load();

                    // The menu's flags are back before OperateEnable, whose first enable shows them.
                    menuSaveData.Load();

                    // The face data loads in OperateEnable's callback, which the following lines
                    // do not wait for.
                    Menu.OperateEnable(() =>
					{
						faceSaveData.Load();
					});

                    compassData.Load();

                    bgmData.Load();
                    toolMenuData.Load();
                        loopSndData.Load();
                        visualData.Load();
                        // Restarts every script id recorded at save time through
                        // ScriptManager.EventCall.
                        scriptData.Load();
                        onDone();
                });
			});
			
		}
	}
#endregion
		/// <summary>
		/// Pre-increment, so it returns the new value: from 0 it returns 1. The counter goes out
		/// with each save's meta and comes back through SaveMeta.Load.
		/// </summary>
		public static int AddCommonValue() => ++commonValue;

		public static int commonValue;
		public static int SetCommonValue(int value) => commonValue = value;
		public static int GetCommonValue() => commonValue;
	}
}
