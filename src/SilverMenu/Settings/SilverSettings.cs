/*
 * Central store for game settings: each setting is a PropertyBase subclass registered under a
 * short string key, with a label, an option list and a default. The static constructor runs Init,
 * which merges the JSON string saved in PlayerPrefs over the defaults, keeping only registered
 * keys, and builds the OptionLine array the menus read. ApplyOption records a choice in both the
 * option array and the JSON, stores it in the property, calls its Apply, and fires the listeners
 * registered for that property type when the choice changed. Static readers such as PropCG.IsHD
 * look values up by type, so they reflect choices only after ApplyCurrentSettings or ApplyOption
 * has run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using SilverMenu.Settings;
using LitJson;

public class SilverSettings
{
	#region サウンドの固定値

	private const int VOL_STEP_COUNT = 21;
	/// <summary>
	/// PlayerPrefs key under which the whole settings object is stored as one JSON string.
	/// </summary>
	private const string PREF_KEY = "settings";

	#endregion

	#region プロパティのキー

	/// <summary>
	/// These keys are both JSON field names in the saved string and OptionLine ids. Renaming one
	/// makes Init drop the old saved value, and that setting falls back to its default.
	/// </summary>
	public const string KEY_LANG = "l";
	public const string KEY_FULLSCREEN = "f";
	public const string KEY_RESOLUTION = "r";
	public const string KEY_THREEDQUALITY = "3d";
	public const string KEY_CONTROLS = "ctrl";
	public const string KEY_SOUND = "s";
	public const string KEY_MUSIC = "m";
	public const string KEY_MOVE_SPEED = "mov";
	public const string KEY_TEXT_SPEED = "txt";
	public const string KEY_MUSIC_TYPE = "mt";
	public const string KEY_CG = "cg";
	public const string KEY_OPENING = "op";
	public const string KEY_UI = "ui";

	#endregion

	#region 変数

	/// <summary>格納しているオプション</summary>
	private static OptionLine[] options;

	/// <summary>保存用のデータ</summary>
	private static JsonData settingsJson = new JsonData();

	/// <summary>各プロパティで設定を変更したときに通知されるイベント</summary>
	private static Dictionary<Type, HashSet<Action>> eventDic = new Dictionary<Type, HashSet<Action>>();
	/// <summary>各プロパティを検索する用の配列</summary>
	private static Dictionary<string, PropertyBase> propDic = new Dictionary<string, PropertyBase>();
	/// <summary>プロパティの格納する入れ物</summary>
	private static Dictionary<Type, PropertyBase> propType = new Dictionary<Type, PropertyBase>();

	#endregion

	private SilverSettings()
	{
	}

	/// <summary>
	/// 静的初期化
	/// 初めて呼ばれたときに初期化処理を行う
	/// </summary>
	static SilverSettings()
	{
		// Runs on first access to any static member, so saved settings are loaded before anything
		// reads them.
		Init();
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private static void Init()
	{
		//クロスコンパイル用の初期化
		propDic.Clear();
		propDic.Clear();
		propType.Clear();
		new SilverSettings();
		//プロパティを楽しく追加する
		propDic.Add(KEY_LANG,           new PropLanguage());            //言語
		propDic.Add(KEY_FULLSCREEN,     new PropFullscreen());          //フルスクリーン
		propDic.Add(KEY_RESOLUTION,     new PropResolution());          //解像度
		propDic.Add(KEY_CONTROLS,       new PropControls());            //操作方法
		propDic.Add(KEY_THREEDQUALITY,  new Prop3DWindowTexture());     //3Dウインドウテクスチャ
		propDic.Add(KEY_MUSIC,          new PropMusic());               //音楽音量
		propDic.Add(KEY_SOUND,          new PropSound());               //効果音音量
		propDic.Add(KEY_MOVE_SPEED,     new PropMoveSpeed());           //操作速度
		propDic.Add(KEY_TEXT_SPEED,     new PropTextSpeed());           //テキスト速度
		propDic.Add(KEY_MUSIC_TYPE,     new PropMusicType());           //音楽タイプ
		propDic.Add(KEY_CG,             new PropCG());                  //CG
		propDic.Add(KEY_OPENING,        new PropOpening());             //オープニング
		propDic.Add(KEY_UI,             new PropUI());                  //UI

		//なので型で保存できるようにする
		foreach (var p in propDic)
		{
			// Type-keyed index behind PropertyBase.GetTypeValue.
			propType.Add(p.Value.GetType(), p.Value);
		}
		//プロパティをロードする
		string s = PlayerPrefs.GetString(PREF_KEY, string.Empty);
		JsonData jsonData = null;
		if (!string.IsNullOrEmpty(s))
		{
			try
			{
				// Saved text that fails to parse is swallowed and treated like no saved data, so
				// every setting falls back to its default.
				jsonData = JsonMapper.ToObject(s);
			}
			catch
			{
				jsonData = null;
			}
		}
		//読み込めなかったら新しく作る
		if (jsonData == null) jsonData = new JsonData();

		HashSet<string> keyList = new HashSet<string>();
		//デフォルト値を先に代入する
		foreach (KeyValuePair<string, PropertyBase> item in propDic)
		{
			string key = item.Key;
			//イベント登録
			if (!eventDic.ContainsKey(item.Value.GetType()))
			{
				// Init never clears eventDic, so listeners added before a re-Init, such as the one
				// ApplyCurrentSettings triggers, stay attached.
				eventDic.Add(item.Value.GetType(), new HashSet<Action>());
			}
			//キーを追加する
			keyList.Add(key);
			//値を保存する
			settingsJson[key] = (JsonData)propDic[key].GetDefaultValue();
		}
		//今とデフォルトのデータを混ぜる
		foreach (System.Collections.DictionaryEntry item in (System.Collections.IDictionary)jsonData)
		{
			// Saved keys that are no longer registered are skipped; registered keys missing from
			// the save keep the default written above.
			string key = item.Key.ToString();
			//キーを登録しているものだったら
			if (keyList.Contains(key))
			{
				//上書きする
				settingsJson[key] = jsonData[key];
			}
		}
		//常設のオプションの下敷きを作る
		options = Json2OptionLineArray(settingsJson);
	}

	/// <summary>
	/// 全てデフォルトの設定を作成する
	/// </summary>
	/// <returns>デフォルトの設定</returns>
	private static JsonData BuildDefaultOptions()
	{
		// Built only from the defaults, independent of both the saved and the current values.
		JsonData jsonData = new JsonData();
		//デフォルト値を先に代入する
		foreach (var item in propDic)
		{
			jsonData[item.Key] = (JsonData)propDic[item.Key].GetDefaultValue();
		}

		return jsonData;
	}

	private static OptionLine[] Json2OptionLineArray(JsonData jsonData)
	{
		var options = new OptionLine[jsonData.Count];
		var index = 0;
		foreach (System.Collections.DictionaryEntry item in (System.Collections.IDictionary)jsonData)
		{
			string key = item.Key.ToString();
			// curIndex is taken straight from the stored number, which is an option's index field;
			// in every shown property that field equals the option's array position.
			OptionLine option = new OptionLine(key, propDic[key].GetLabel(), propDic[key].GetOption(), (int)jsonData[key]);
			options[index] = option;
			index++;
		}
		return options;
	}

	/// <summary>
	/// 初期データを取得する
	/// </summary>
	/// <returns>初期化された設定</returns>
	public static OptionLine[] GetDefaultOptions()
	{
		return Json2OptionLineArray(BuildDefaultOptions());
	}

	/// <summary>
	/// 設定を取得する
	/// </summary>
	/// <returns>いまの設定</returns>
	public static OptionLine[] GetOptions()
	{
		// Returns a copy of the array, so replacing entries in the result does not change the
		// stored options.
		return (OptionLine[])options.Clone();
	}

	/// <summary>
	/// ゲームの保存データを削除する
	/// 削除後初期化されます
	/// </summary>
	public static void ClearPrefs()
	{
		// Removes only the saved string. In-memory values stay until Init runs again, as
		// ApplyCurrentSettings does after a reset.
		PlayerPrefs.DeleteKey(PREF_KEY);
	}

	/// <summary>
	/// 設定をまとめて反映させる
	/// </summary>
	/// <param name="optionInfo"></param>
	public static void SetSettings(OptionInfo[] optionInfo)
	{
		for (int i = 0, iLen = optionInfo.Length; i < iLen; i++)
		{
			var option = optionInfo[i];
			// Each option is applied and fires its own listeners; the result is written to
			// PlayerPrefs once, after the loop.
			ApplyOption(option.key, option.optionIndex);
		}

		SaveSettings();
	}

	/// <summary>
	/// 保存ファイルの作成
	/// 設定をリセットしたいときはClearPrefs()ですよ
	/// </summary>
	public static void SaveSettings()
	{
		// Serialises settingsJson, which ApplyOption keeps in step with every choice, then flushes
		// PlayerPrefs to storage.
		PlayerPrefs.SetString(PREF_KEY, JsonMapper.ToJson(settingsJson));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// 今の設定を反映させる
	/// </summary>
	public static void ApplyCurrentSettings()
	{
		// A stored index beyond the current option list makes this pass wipe the save, reload the
		// defaults and start over. For example, a saved resolution choice of 5 when only 4
		// resolutions are now offered.
		for (int i = 0, iLen = options.Length; i < iLen; i++)
		{
			//Firstバージョンでのオプションチェンジの処理
			if (options[i].curIndex >= options[i].options.Length)
			{
				//データを消す
				ClearPrefs();
				Init();
				ApplyCurrentSettings();
				return;
			}
			// Passes the option's index field, which ApplyOption then uses as a position in
			// GetOption().
			ApplyOption(options[i].id, options[i].options[options[i].curIndex].index);
		}

	}

	/// <summary>
	/// 適用する処理
	/// </summary>
	/// <param name="key">プロパティの名前</param>
	/// <param name="optionIndex">反映させる値のインデックス</param>
	public static void ApplyOption(string key, int optionIndex)
	{
		//オプションの設定を取りだす
		int index = Array.FindIndex(options, obj => obj.id == key);
		// An unknown key makes FindIndex return -1, and this access then throws
		// IndexOutOfRangeException.
		OptionLine option = options[index];
		//選択肢の変更が行われたか記録
		bool decisionChanged = option.curIndex != optionIndex;
		//今の選択肢を記録しておく
		option.curIndex = optionIndex;
		// Stored back into the array so that GetOptions reflects the new choice.
		options[index] = option;
		//コールバックして設定を反映させる
		PropertyBase p = propDic[key];
		// settingsJson keeps the option's index field; SaveSettings writes this value, and Init
		// reads it back as curIndex.
		settingsJson[key] = (JsonData)p.GetOption()[optionIndex].index;
		p.SetValue(optionIndex);
		// SetValue must precede Apply, because Apply reads values through GetTypeValue;
		// PropFullscreen and PropResolution each read the other's value when they call
		// Screen.SetResolution.
		p.Apply();

		//オプションの選択が反映されたら
		if (decisionChanged)
		{
			//イベントを呼ぶ
			var set = eventDic[p.GetType()];
			// Listeners are copied out first, so a listener can add or remove listeners without
			// changing the set during the loop.
			var actionArray = new Action[set.Count];
			set.CopyTo(actionArray);
			for (int i = 0, iLen = actionArray.Length; i < iLen; i++)
			{
				actionArray[i]();
			}
		}
	}

	/// <summary>
	/// 検索したクラスにアクションを登録する
	/// </summary>
	/// <typeparam name="T">検索する型</typeparam>
	/// <param name="action">登録するアクション</param>
	public static void AddListener<T> (Action action)
		where T : PropertyBase
	{
		// Throws KeyNotFoundException for a type that Init did not register, such as the abstract
		// Volume. The action runs once right away, so the caller starts in sync with the current
		// value.
		eventDic[typeof(T)].Add(action);
		//一度最初に呼ぶ
		action();
	}

	/// <summary>
	/// 検索したクラスに登録しているアクションを削除する
	/// </summary>
	/// <typeparam name="T">検索する型</typeparam>
	/// <param name="action">登録を解除するアクション</param>
	public static void RemoveListener<T>(Action action)
		where T : PropertyBase
	{
		eventDic[typeof(T)].Remove(action);
	}

	//**********************
	//各プロパティ
	//**********************

	public class Prop3DWindowTexture : PropertyBase
	{
		/// <summary>
		/// Seven options from 40% to 100%: option i shows round((0.4 + 0.6 * i / 6) * 100), so i =
		/// 3 gives 70.
		/// </summary>
		private const int QUALITY_STEP = 7;
		private const float MIN = 0.4f;

		public override string GetLabel()
		{
			return "Calidad 3D";
		}

		public override int GetDefaultValue()
		{
			return 6;
		}

		public override Option[] GetOption()
		{
			var opt = new Option[QUALITY_STEP];

			for (int i = 0, iLen = opt.Length, iMax = iLen - 1; i < iLen; i++)
			{
				float x = (float)i / (float)iMax;

				float r = MIN + (1f - MIN) * x;

				opt[i] = new Option(i, Mathf.RoundToInt(r * 100).ToString());
			}

			return opt;
		}

		public override void Apply()
		{
		}

		public static float GetQuality()
		{
			int v = GetTypeValue(typeof(Prop3DWindowTexture));
			// Same mapping as GetOption, where 6 is QUALITY_STEP - 1; the default 6 gives 1.0.
			return MIN + (v / 6f) * (1f - MIN);
		}
	}

	public class PropCG : PropertyBase
	{
		public override string GetLabel()
		{
			return "CG";
		}

		public override int GetDefaultValue()
		{
			return 1;
		}

		public override Option[] GetOption()
		{
			return new Option[]
		{
			new Option(0, "Original"),
			new Option(1, "HD")
		};
		}

		public override void Apply()
		{
		}

		public static bool IsHD()
		{
			return GetTypeValue(typeof(PropCG)) > 0;
		}

		public static bool IsOriginal()
		{
			return GetTypeValue(typeof(PropCG)) == 0;
		}
	}

	public class PropControls : PropertyBase
	{
		public enum ControlTypes
		{
			Original = 0,
			WASD = 1,
		}

		public override string GetLabel()
		{
			return "Controles";
		}

		public override int GetDefaultValue()
		{
			return 0;
		}

		public override void Apply()
		{
		}

		public override Option[] GetOption()
		{
			// The option index is the enum's position in Enum.GetValues. GetValue casts it back,
			// which matches while the values run 0, 1 in declaration order.
			Array array = Enum.GetValues(typeof(ControlTypes));
			Option[] options = new Option[array.Length];
			for (int i = 0, len = options.Length; i < len; i++)
			{
				ControlTypes type = (ControlTypes)array.GetValue(i);
				if (type != ControlTypes.Original)
				{
					options[i] = new Option(i, type.ToString());
				}
				else
				{
					options[i] = new Option(i, "Original");
				}
			}
			return options;
		}

		public static ControlTypes GetValue()
		{
			return (ControlTypes)SilverSettings.PropertyBase.GetTypeValue(typeof(PropControls));
		}

		public static bool IsWASD()
		{
			return GetTypeValue(typeof(PropControls)) == 1;
		}
	}

	public class PropFullscreen : PropertyBase
	{
		public override string GetLabel()
		{
			return "Pantalla completa";
		}

		public override int GetDefaultValue()
		{
			return 1;	//fullscreen = true;
		}

		public override Option[] GetOption()
		{
			return new Option[]
			{
				new Option(0, "OFF"),
				new Option(1, "ON")
			};
		}

		public override void Apply()
		{
			var r = PropResolution.GetScreenResolution(GetTypeValue(typeof(PropResolution)));
			// Re-applies the current resolution with the new fullscreen flag; 0 means windowed.
			Screen.SetResolution(r.width, r.height, Value != 0);
		}
	}

	public class PropLanguage : PropertyBase
	{
		public override string GetLabel()
		{
			return "Idioma";
		}

		public override int GetDefaultValue()
		{
			// A Japanese system language selects JAPANESE; any other language selects ENGLISH.
			SystemManager.Language lang = SystemManager.Language.ENGLISH;
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				lang = SystemManager.Language.JAPANESE;
			}
			return (int)lang;
		}

		public override void Apply()
		{
		}

		public override Option[] GetOption()
		{
			// Options use enum positions as indices, and SetLanguage passes (int)language as that
			// index, so the two agree only while enum values equal their positions.
			Array array = Enum.GetValues(typeof(SystemManager.Language));
			Option[] options = new Option[array.Length];

			for (int i = 0, len = options.Length; i < len; i++)
			{
				SystemManager.Language type = (SystemManager.Language)array.GetValue(i);
				switch (type)
				{
					case SystemManager.Language.ENGLISH:
						options[i] = new Option(i, "Español");
						break;

					case SystemManager.Language.JAPANESE:
						options[i] = new Option(i, "日本語");
						break;

					default:
						options[i] = new Option(i, type.ToString());
						break;
				}
			}
			return options;
		}

		public static SystemManager.Language GetValue()
		{
			return (SystemManager.Language)GetTypeValue(typeof(PropLanguage));
		}

		#region 文字列を返す

		public static void SetLanguage(SystemManager.Language language)
		{
			SilverSettings.ApplyOption(KEY_LANG, (int)language);
		}

		public static string GetLanguageName(SystemManager.Language language)
		{
			if (language != SystemManager.Language.JAPANESE) return "  Español";
			return "日本語";
		}

		#endregion

		#region 中心

		public class SaveData
		{
			//数は少ないので変数がそのまま保存される
			public int lang;

			/// <summary>
			/// Save copies the live value into lang. Load pushes it back through ApplyOption, which
			/// fires language listeners if the value differs but does not write PlayerPrefs.
			/// </summary>
			public void Save()
			{
				lang = (int)GetValue();
			}

			public void Load()
			{
				SetLanguage((SystemManager.Language)lang);
			}
		}

		#endregion

	}

	public class PropMoveSpeed : PropertyBase
	{
		private const float SPEED_ORIGINAL = 1f;
		private const float SPEED_HD = 2f;
		private const float ACCEL_SPEED_ORIGINAL = 2f;
		private const float ACCEL_SPEED_HD = 3f;

		public override string GetLabel()
		{
			return "Velocidad de movimiento";
		}

		public override int GetDefaultValue()
		{
			return 1;
		}

		public override Option[] GetOption()
		{
			return new Option[]
		{
			new Option(0, "Original"),
			new Option(1, "HD")
		};
		}

		public override void Apply()
		{
		}

		public static float GetSpeed()
		{
			var v = GetTypeValue(typeof(PropMoveSpeed));
			// Any value other than 0 selects the HD speeds.
			return (v == 0) ? SPEED_ORIGINAL : SPEED_HD;
		}

		public static float GetAccelSpeed()
		{
			var v = GetTypeValue(typeof(PropMoveSpeed));
			return (v == 0) ? ACCEL_SPEED_ORIGINAL : ACCEL_SPEED_HD;
		}

		public static bool IsOriginal()
		{
			return GetTypeValue(typeof(PropMoveSpeed)) == 0;
		}
	}

	public class PropMusicType : PropertyBase
	{
		public override string GetLabel()
		{
			return "Música";
		}

		public override int GetDefaultValue()
		{
			return 1;
		}

		public override Option[] GetOption()
		{
			return new Option[]
		{
			new Option(0, "Original"),
			new Option(1, "Remix")
		};
		}

		public override void Apply()
		{
		}

		public static bool IsHD()
		{
			return GetTypeValue(typeof(PropMusicType)) > 0;
		}
	}

	public class PropOpening : PropertyBase
	{
		public override string GetLabel()
		{
			return "Cinemática inicial";
		}

		public override int GetDefaultValue()
		{
			return 1;
		}

		public override Option[] GetOption()
		{
			return new Option[]
		{
			new Option(0, "Original"),
			new Option(1, "Nueva")
		};
		}

		public override void Apply()
		{
		}

		public static bool IsHD()
		{
			return GetTypeValue(typeof(PropOpening)) > 0;
		}

		public static bool IsOriginal()
		{
			return GetTypeValue(typeof(PropOpening)) == 0;
		}
	}

	public class PropResolution : PropertyBase
	{
		private const int MAX_ELEMENTS = 6;

		public override string GetLabel()
		{
			return "Resolución";
		}

		public override int GetDefaultValue()
		{
			// Defaults to the last offered option, which is the last entry of Screen.resolutions;
			// an empty list gives -1.
			return Mathf.Min(Screen.resolutions.Length, PropResolution.MAX_ELEMENTS) - 1;
		}

		public override void Apply()
		{
			Resolution r = GetScreenResolution(Value);
			Screen.SetResolution(r.width, r.height, GetTypeValue(typeof(PropFullscreen)) != 0);
		}

		public override Option[] GetOption()
		{
			Resolution[] resolutions = Screen.resolutions;
			// Keeps only the last MAX_ELEMENTS entries: reversing, truncating and reversing back
			// drops the front of the array. For example, 10 resolutions leave entries 4 to 9.
			if (resolutions.Length > PropResolution.MAX_ELEMENTS)
			{
				Array.Reverse(resolutions);
				Array.Resize(ref resolutions, PropResolution.MAX_ELEMENTS);
				Array.Reverse(resolutions);
			}
			Option[] options = new Option[resolutions.Length];
			for (int i = 0, len = options.Length; i < len; i++)
			{
				options[i] = new Option(i, resolutions[i].width.ToString() + "x" + resolutions[i].height.ToString());
			}
			return options;
		}

		public static Resolution GetResolution()
		{
			int value = GetTypeValue(typeof(PropResolution));
			return GetScreenResolution(value);
		}

		/// <summary>選択肢のインデックスから画面の解像度を取得する</summary>
		internal static Resolution GetScreenResolution(int value)
		{
			Resolution[] resolutions = Screen.resolutions;
			// Adds back the offset that GetOption dropped, so with 10 resolutions option 0 maps to
			// resolutions[4]; with 6 or fewer the offset is 0.
			return resolutions[value + Mathf.Max(0, resolutions.Length - PropResolution.MAX_ELEMENTS)];
		}
	}

	public class PropTextSpeed : PropertyBase
	{
		private const float SPEED_ORIGINAL = 1f;
		private const float SPEED_HD = 1.5f;

		public override string GetLabel()
		{
			return "Velocidad del texto";
		}

		public override int GetDefaultValue()
		{
			return 1;
		}

		public override Option[] GetOption()
		{
			return new Option[]
		{
			new Option(0, "Original"),
			new Option(1, "HD")
		};
		}

		public override void Apply()
		{
		}

		public static float GetSpeed()
		{
			return GetTypeValue(typeof(PropTextSpeed)) == 0 ? SPEED_ORIGINAL : PropTextSpeed.SPEED_HD;
		}

		public static bool IsOriginal()
		{
			return GetTypeValue(typeof(PropTextSpeed)) == 0;
		}
	}

	public class PropUI : PropertyBase
	{
		public override string GetLabel()
		{
			return "UI";
		}

		public override int GetDefaultValue()
		{
			return 1;
		}

		public override Option[] GetOption()
		{
			return new Option[]
		{
			new Option(0, "Original"),
			new Option(1, "Nueva")
		};
		}

		public override void Apply()
		{
		}

		public static bool IsNew()
		{
			return GetTypeValue(typeof(PropUI)) > 0;
		}

		public static bool IsOriginal()
		{
			return GetTypeValue(typeof(PropUI)) == 0;
		}
	}

	public abstract class Volume : PropertyBase
	{
		/// <summary>
		/// Volume options use this 11-step count, not the outer 21, giving labels 0, 10, ..., 100.
		/// </summary>
		private const int VOL_STEP_COUNT = 11;
		/// <summary>
		/// Built once by the static constructor and shared by PropMusic and PropSound; GetOption
		/// returns this same array each time.
		/// </summary>
		protected static Option[] optionList;

		static Volume()
		{
			optionList = new Option[VOL_STEP_COUNT];
			for (int i = 0, max = optionList.Length, n = max - 1; i < max; i++)
			{
				float proc = (float)i / (float)n;
				optionList[i] = new Option(i, Mathf.RoundToInt(proc * 100f).ToString());
			}
		}

		protected static int GetOptionIndex(float procentage)
		{
			//小数点を丸める
			int rounded = Mathf.RoundToInt((VOL_STEP_COUNT - 1) * procentage);
			return rounded;
		}

		protected static float GetOptionValue(int index)
		{
			// Inverse of GetOptionIndex: index 8 gives 0.8, and index 10 gives 1.0.
			return index / (float)(VOL_STEP_COUNT - 1);
		}

		public override void Apply()
		{
		}

		public override Option[] GetOption()
		{
			return optionList;
		}
	}

	public class PropMusic : Volume
	{
		public override string GetLabel()
		{
			return "Vol. música";
		}

		public override int GetDefaultValue()
		{
			// The default is the top step, index 10.
			return GetOptionIndex(1f);
		}

		public static float GetValue()
		{
			return GetOptionValue(GetTypeValue(typeof(PropMusic)));
		}
	}

	public class PropSound : Volume
	{
		public override string GetLabel()
		{
			return "Vol. sonido";
		}

		public override int GetDefaultValue()
		{
			return GetOptionIndex(0.8f);
		}

		public static float GetValue()
		{
			return GetOptionValue(GetTypeValue(typeof(PropSound)));
		}
	}

	public abstract class Property { }

	public abstract class PropertyBase : Property
	{
		/// <summary>
		/// Set only through SetValue, which ApplyOption calls, so it reads 0 until the first apply.
		/// </summary>
		public int Value { private set; get; }

		public void SetValue(int value)
		{
			this.Value = value;
		}

		/// <summary>
		/// プロパティのタイプからデータを検索する
		/// 指定されたクラスが存在しないとエラー
		/// </summary>
		/// <param name="type">検索するクラス</param>
		/// <returns>値</returns>
		protected static int GetTypeValue(Type type)
		{
			return SilverSettings.propType[type].Value;
		}
		
		/// <summary>プロパティのラベルを取得する</summary>
		/// <returns>プロパティの名前</returns>
		public abstract string GetLabel();

		/// <summary>プロパティの初期値を取得する</summary>
		/// <returns>初期値</returns>
		public abstract int GetDefaultValue();

		/// <summary>プロパティを決定するためのオプション一覧を取得する</summary>
		/// <returns>オプション一覧</returns>
		public abstract Option[] GetOption();

		/// <summary>値を反映させる</summary>
		public abstract void Apply();
	}
}

namespace SilverMenu.Settings
{
	/// <summary>
	/// A selectable choice: index is what gets stored and applied, and title is the label shown.
	/// Every shown GetOption sets index to the option's array position.
	/// </summary>
	public struct Option
	{
		public int index;
		public string title;

		public Option(int index, string title)
		{
			this.index = index;
			this.title = title;
		}
	}

}
