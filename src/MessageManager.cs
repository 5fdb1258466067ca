using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using LitJson;
using UnityEngine;

/// <summary>
/// Singleton that owns the message table and the localized string table, both filled from one JSON
/// resource under MessageData/.
/// </summary>
public class MessageManager : MonoBehaviour
{
	public static MessageManager Instance;

	private const string RES_MESSAGE_FOLDER = "MessageData/";

	public struct MessageData
	{
		public string chrName;
		public string messageJP;
		public string messageEN;

		public int[] seList;
		public int[] pitchList;
		public int[] intervalList;

		public bool windowOpen;
		public bool windowClose;
		public bool yesnoWindowOpen;
		public bool messageConf;
		public bool scroll;
		public bool scrollOutDelete;
		public bool messageEndClear;
		public bool deletePeriod;

		public MessageData(string _chrName, string _messageJP, string _messageEN, int[] _seList, int[] _pitchList, int[] _intervalList, int _windowOpen, int _windowClose, int _yesnoWindowOpen, int _messageConf, int _scroll, int _scrollOutDelete, int _messageEndClear, int _deletePeriod)
		{
			chrName = _chrName;
			messageJP = _messageJP;
			messageEN = _messageEN;
			seList = _seList;
			pitchList = _pitchList;
			intervalList = _intervalList;
			windowOpen = _windowOpen == 1 ? true : false;
			windowClose = _windowClose == 1 ? true : false;
			yesnoWindowOpen = _yesnoWindowOpen == 1 ? true : false;
			messageConf = _messageConf == 1 ? true : false;
			scroll = _scroll == 1 ? true : false;
			scrollOutDelete = _scrollOutDelete == 1 ? true : false;
			messageEndClear= _messageEndClear == 1 ? true : false;
			deletePeriod= _deletePeriod == 1 ? true : false;
		}
	}


	public struct StringData
	{
		public string stringJP;
		public string stringEN;

		public StringData(string _stringJP, string _stringEN)
		{
			stringJP = _stringJP;
			stringEN = _stringEN;
		}
	}
	MessageData[] msgDataArray;
	
	public Dictionary<string, StringData> stringDic = new Dictionary<string, StringData>();
	
	Dictionary<string, int> tag2index = new Dictionary<string, int>();

	/// <summary>
	/// Tags added with AddTag and the message tag each one stands for.
	/// </summary>
	Dictionary<string, string> addedTagDic = new Dictionary<string, string>();

	/// <summary>
	/// Lines started by Run or RunCoroutine that are still being spoken.
	/// </summary>
	int runningLineCount;

	private void Awake()
	{
		// The last instance to wake wins; the static accessors below all go through it and fail
		// before Awake has run.
		Instance = this;
	}
	
	/// <summary>
	/// Throws KeyNotFoundException for an unknown tag, unlike GetString, which returns empty.
	/// </summary>
	public static MessageData GetData(string tag)
	{
		return Instance.msgDataArray[
			Instance.tag2index[tag]
		];
	}

	/// <summary>
	/// Overwrites the entry in place, so later GetData calls for the same tag see the new value;
	/// the tag must already exist.
	/// </summary>
	public static void SetData(string tag, MessageData msgData)
	{
		Instance.msgDataArray[
			Instance.tag2index[tag]
		] = msgData;
	}

	/// <summary>
	/// Returns empty for a null, empty or unknown tag; any language other than JP falls back to the
	/// English text.
	/// </summary>
	public static string GetString(string tag)
	{
		if (tag == null || tag == string.Empty)
		{
			return string.Empty;
		}

		if (!Instance.stringDic.ContainsKey(tag))
		{
			return string.Empty;
		}

		if (SystemManager.GetLanguage() == LanguageManager.LANGUAGE.JP)
		{
			return Instance.stringDic[tag].stringJP;
		}
		else
		{
			return Instance.stringDic[tag].stringEN;
		}
	}

	/// <summary>
	/// リソースフォルダから、メッセージファイルをロードして、データベースを作ります
	/// </summary>
	public static void LoadFromJson(string jsonFileName,Action onDone)
	{
		// Stopping every coroutine cancels a load still in flight, so only the latest request
		// calls its onDone.
		Instance.StopAllCoroutines();
		Instance.StartCoroutine(Instance.Load(
			RES_MESSAGE_FOLDER + jsonFileName,
			onDone
		));
	}
	/// <summary>
	/// Synchronous variant; a missing resource makes res null and throws here.
	/// </summary>
	public static void LoadFromJson(string jsonFileName)
	{
		string fullpath = RES_MESSAGE_FOLDER + jsonFileName;
		TextAsset res = Resources.Load<TextAsset>(fullpath);
		Instance.FillDictinary(res.text);
		Resources.UnloadAsset(res);
	}

	IEnumerator Load(string fullPath, Action onLoaded)
	{
		ResourceRequest resRequest =
			Resources.LoadAsync<TextAsset>(fullPath);
		while (!resRequest.isDone)
		{
			yield return null;
		}

		TextAsset res = resRequest.asset as TextAsset;
		string jsonText = res.text;
		bool isFinish = false;
		string exceptionMessage = null;
		MessageData[] newArray = null;
		Dictionary<string, int> newIndex = null;
		Dictionary<string, StringData> newStrings = null;
		// Parsing runs on a pool thread so a large JSON does not stall the frame; ParseTables
		// touches no Unity API and no shared table, which keeps that legal.
		ThreadPool.QueueUserWorkItem((stateInfo) =>
		{
			try
			{
				ParseTables(jsonText, out newArray, out newIndex, out newStrings);
			}
			catch (Exception e)
			{
				exceptionMessage = e.Message;
			}
			finally
			{
				isFinish = true;
			}
		});

		// Polls once per frame until the worker sets the flag in its finally block, so a parse
		// error still ends the wait.
		while (!isFinish)
		{

			yield return null;
			// isFinishを更新するために待ちます。
		}
		// The asset is unloaded only after the worker has finished reading its text.
		Resources.UnloadAsset(res);

		if (exceptionMessage != null)
		{
			Debug.LogError("LitJson.JsonMapper.ToObject<MessageData> error: " + exceptionMessage);
		}
		else
		{
			ApplyTables(newArray, newIndex, newStrings);
		}

		// onLoaded runs even after a parse error, so callers must cope with tables that still
		// hold the previous data.
		onLoaded();
	}

	/// <summary>
	/// Returns the entry for tag and each following one in file order, up to and including the
	/// first with windowClose set, or to the end of the table.
	/// </summary>
	public static MessageData[] GetMessageDataUntillWindowClose(string tag)
	{
		var array = Instance.msgDataArray;
		int index = Instance.tag2index[tag];
		List<MessageData> result = new List<MessageData>();
		int length = array.Length;

		for (int i = index; i < length; i++)
		{
			result.Add(array[i]);
			if (array[i].windowClose) break;
		}
		return result.ToArray();
	}

	void FillDictinary(string json)
	{
		MessageData[] newArray;
		Dictionary<string, int> newIndex;
		Dictionary<string, StringData> newStrings;
		ParseTables(json, out newArray, out newIndex, out newStrings);
		ApplyTables(newArray, newIndex, newStrings);
	}

	void ApplyTables(MessageData[] newArray, Dictionary<string, int> newIndex, Dictionary<string, StringData> newStrings)
	{
		msgDataArray = newArray;
		tag2index = newIndex;
		foreach (var pair in newStrings)
		{
			stringDic[pair.Key] = pair.Value;
		}
	}

	static void ParseTables(string json, out MessageData[] msgDataArray, out Dictionary<string, int> tag2index, out Dictionary<string, StringData> stringDic)
	{
		JsonData data = JsonMapper.ToObject(json);

		// The message index is rebuilt from scratch on each load, while stringDic entries are only
		// added or replaced, so strings from earlier files stay.
		tag2index = new Dictionary<string, int>();
		stringDic = new Dictionary<string, StringData>();
		// Array order follows the order LitJSON enumerates the "dic" object, which is what
		// GetMessageDataUntillWindowClose walks.
		msgDataArray = new MessageData[data["dic"].Count];

		int i = 0;
		foreach (DictionaryEntry pair in (IDictionary)data["dic"])
		{
			var val = JsonMapper.ToObject<MessageData>(((JsonData)pair.Value).ToJson());
			var key = pair.Key.ToString();
			msgDataArray[i] = val;
			// A duplicate key throws here, leaving the previous tables in use.
			tag2index.Add(key, i);
			i++;
		}

		foreach (DictionaryEntry pair in (IDictionary)data["stringDic"])
		{
			var val = JsonMapper.ToObject<StringData>(((JsonData)pair.Value).ToJson());
			stringDic[pair.Key.ToString()] = val;
		}

	}

	/// <summary>
	/// Lets tag stand for the message tag name, for RunCoroutine to speak after its line.
	/// </summary>
	public static void AddTag(string tag, string name)
	{
		Instance.addedTagDic[tag] = name;
	}

	/// <summary>
	/// Removes a tag added with AddTag and returns the message tag it stood for; empty for a tag
	/// that was never added.
	/// </summary>
	public static string RemoveTagName(string tag)
	{
		string name;
		if (!Instance.addedTagDic.TryGetValue(tag, out name))
		{
			return string.Empty;
		}
		Instance.addedTagDic.Remove(tag);
		return name;
	}

	/// <summary>
	/// Speaks the message tag in the message window; the caller goes on while it is spoken.
	/// </summary>
	public static void Run(string tag)
	{
		Instance.StartCoroutine(RunCoroutine(tag, null));
	}

	/// <summary>
	/// The form a sequencer's script speaks with: the tag is spoken as Run speaks it.
	/// </summary>
	public static void RunAwait(string tag)
	{
		Run(tag);
	}

	/// <summary>
	/// Speaks the message tag, followed by the message addTag stands for (or addTag itself when it
	/// was not added with AddTag), and ends once the line is spoken. The message window holds the
	/// running script while it speaks, and the line counts as spoken when no script is held.
	/// </summary>
	public static IEnumerator RunCoroutine(string tag, string addTag)
	{
		string[] added = null;
		if (!string.IsNullOrEmpty(addTag))
		{
			string name;
			added = new string[] { Instance.addedTagDic.TryGetValue(addTag, out name) ? name : addTag };
		}

		++Instance.runningLineCount;
		MessageWindowManager.Speak(tag, added);
		yield return null;
		while (ScriptManager.IsTalkRock())
		{
			yield return null;
		}
		// EndAll may have cleared the count while this ran on the caller's object.
		if (Instance.runningLineCount > 0)
		{
			--Instance.runningLineCount;
		}
	}

	public static bool IsEndCurrentLine()
	{
		return Instance.runningLineCount == 0;
	}

	/// <summary>
	/// Ends every line started by Run or RunCoroutine and closes the message window at once.
	/// </summary>
	public static void EndAll()
	{
		Instance.StopAllCoroutines();
		Instance.runningLineCount = 0;
		Common.WindowGeneric<MessageWindowManager.WindowType>.CloseIM();
	}

	/// <summary>
	/// Adds the messages of a block file under MessageData/ to the table beside those already
	/// loaded, so its tags can be run. A tag already in the table keeps its message unless
	/// overwrite is set.
	/// </summary>
	public static void Instantiate(string name, bool overwrite = false)
	{
		TextAsset res = Resources.Load<TextAsset>(RES_MESSAGE_FOLDER + name);
		JsonData data = JsonMapper.ToObject(res.text);
		Resources.UnloadAsset(res);
		List<MessageData> list = new List<MessageData>(Instance.msgDataArray);
		foreach (DictionaryEntry pair in (IDictionary)data["dic"])
		{
			var val = JsonMapper.ToObject<MessageData>(((JsonData)pair.Value).ToJson());
			var key = pair.Key.ToString();
			int index;
			if (!Instance.tag2index.TryGetValue(key, out index))
			{
				Instance.tag2index.Add(key, list.Count);
				list.Add(val);
			}
			else if (overwrite)
			{
				list[index] = val;
			}
		}
		Instance.msgDataArray = list.ToArray();
	}
}
