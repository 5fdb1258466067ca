using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// スクリプト制御管理クラス
/// 台詞送り・発動中スクリプトの管理
/// </summary>
public class ScriptManager : MonoBehaviour {

	#region 定数
	private const float SKIP_TIME = 0.5f;
	private const float NEXT_TIME = 0.5f;

	/// <summary>
	/// FlagManager value slots the scripts share: the save point reached, and two user values that
	/// routines hand over to each other (one writes a number, another waits for it).
	/// </summary>
	public const int FLAG_ID_SAVE = 5;
	public const int FLAG_ID_USERF00 = 6;
	public const int FLAG_ID_USERF01 = 7;

	/// <summary>The FlagManager value of the slot valueNum.</summary>
	public static int GetFlagValue(int valueNum)
	{
		return FlagManager.GetValue(valueNum);
	}

	/// <summary>Event ids the scripts raise by name (RKAScript's AddFunc numbers).</summary>
	public static class EVENT
	{
		public const int E_CHAPTER_END = 7;
	}

	/// <summary>Routine ids the scripts hand on to by name (RKAScript's AddFunc numbers).</summary>
	public enum FUNCTION
	{
		FUNC_NEXTCHAPTER_PREPARE = 25,
		FUNC_CONTINUE_CHECK = 26,
		FUNC_NEXTROUTE_PREPARE = 27,
	}

	/// <summary>アクターの向きを変える速さ(度/秒)</summary>
	private const float ACTOR_TURN_SPEED = 360f;
	#endregion

	#region メンバ
	/// <summary>自身の参照</summary>
	private static ScriptManager Instance;

	/// <summary>呼び出し予定のスクリプトを管理する関数のリスト</summary>
	private List<Func<IEnumerator>> FuncList;

	/// <summary>呼び出し中のスクリプトの管理番号基準で呼び出し中のスクリプトを登録したマップ</summary>
	private Dictionary<int, IEnumerator> callFuncDic;

	/// <summary>最後に実行した関数の番号</summary>
	private int nowFunc;

	/// <summary>呼び出し中のスクリプトでブロックしているスクリプトの管理番号を登録したマップ</summary>
	private Dictionary<int, int> blockCountDic;

	/// <summary>タスク処理用の通常関数型の引数配列</summary>
	public int[] taskParam;

	/// <summary>タスク処理用の定期呼び出しの引数配列</summary>
	public IEnumerator taskCoroutine;

	/// <summary>スキップボタン押下フラグ</summary>
	private static bool skip = false;
	/// <summary>スキップボタン押下のタイムアウトフラグ</summary>
	private static float skipTime = 0;

	/// <summary>ネクストボタン押下フラグ</summary>
	private static bool next = false;
	/// <summary>ネクストボタン押下要求フラグ</summary>
	private static bool nextReq = false;
	/// <summary>ネクストボタン押下のタイムアウトフラグ</summary>
	private static float nextTime = 0;

	/// <summary>
	/// Script ids that are started again after a load; a set, so adding an id twice keeps one
	/// entry.
	/// </summary>
	HashSet<int> onLoadfuncSet = new HashSet<int>(); 

	/// <summary>
	/// A figure the scripts number, place and move on the current base: where it stands, which way
	/// it faces, and the move or turn in progress. An actor not yet placed stands at the origin.
	/// </summary>
	class Actor
	{
		public Vector3 position = Vector3.zero;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 velocity;
		public float moveTime;
		public Quaternion turnTo = Quaternion.identity;
		public bool turning;
	}

	/// <summary>アクター番号で登録したアクター</summary>
	private Dictionary<int, Actor> actorDic = new Dictionary<int, Actor>();

	/// <summary>FadeIn・FadeOutの画面フェード中フラグ</summary>
	private bool fading = false;
	#endregion

	public static void OnLoadAddFunction(int funcId)
	{
		Instance.onLoadfuncSet.Add(funcId);
	}

	public static void OnLoadRemoveFunction(int funcId)
	{
		Instance.onLoadfuncSet.Remove(funcId);
	}

	public class SaveData
	{
		public int[] funcId = null;
		public void Save()
		{
			// The order of ids copied out of the HashSet is not defined.
			funcId = new int[ScriptManager.Instance.onLoadfuncSet.Count];
			ScriptManager.Instance.onLoadfuncSet.CopyTo(funcId);
		}

		public void Load()
		{
			// Throws if funcId is null, as it is on a SaveData that was never saved.
			for (int i = 0, n = funcId.Length; i < n; ++i)
			{
				ScriptManager.EventCall(funcId[i]);
			}
		}
	}

	public static bool Skip
	{ 
		get
		{
			return skip;
		}

		set
		{
		}
	}

	/// <summary>
	/// Read-and-consume: the first read only arms the request and returns false. A later read
	/// returns true once, after a fresh press or a hold longer than NEXT_TIME, then disarms.
	/// </summary>
	public static bool Next
	{ 
		get
		{
			if (!nextReq)
			{
				// 送り要求を出して送りタイムとタイムフラグを初期化する
				nextReq = true;
				nextTime = 0.0f;
				return false;
			}
			else
			{
				// タイムアウトした場合はフラグを返し、処理要求中のフラグをリセットする
				if (next)
				{
					nextReq = false;
					next = false;
					return true;
				}
				else
				{
					
					return next;
				}
			}
		}

		set
		{
		}
	}

	void Awake()
	{
		// 自身の参照を代入
		Instance = this;
		// 各リストの準備
		FuncList = new List<Func<IEnumerator>>();
		callFuncDic = new Dictionary<int, IEnumerator>();
		blockCountDic = new Dictionary<int, int>();
		taskParam = new int[16];
	}

	void Update()
	{
		if (callFuncDic.Count > 0)
		{
			// Input is handled only while a script runs; otherwise every flag is cleared each
			// frame.
			if (SilverInput.GetButtonDown("Submit"))
			{
				// 決定ボタンが押された場合フラグを初期化する
				skipTime = 0.0f;
				nextTime = 0.0f;

				if (nextReq)
				{
					// 送り中の場合は送りキャンセルフラグを立てる
					next = true;
				}
			}
			else if (SilverInput.GetButton("Submit"))
			{
				// 決定ボタンが押され続けている場合はスキップ・送りの時間にゲームのポーズ以外の経過時間を加算していく
				skipTime += Time.deltaTime;
				// 起動ボタンが押されてからタイムアウトしている場合はスキップフラグを立てる
				if (skipTime > SKIP_TIME)
				{
					skip = true;
				}

				if (nextReq)
				{
					// 送り中の場合は送りタイムに加算、タイムアウトしている場合は送りフラグを立てる
					nextTime += Time.deltaTime;
					if (nextTime > NEXT_TIME)
					{
						next = true;
					}
				}
			}
			else if (SilverInput.GetButtonUp("Submit"))
			{
				// 決定ボタンが離された場合はスキップ、送りフラグを取り下げ、送り中フラグを取り下げ、送りリクエストフラグを取り消す
				skip = false;
				next = false;
				nextReq = false;
			}
		}
		else
		{
			// スクリプト未実行ならスキップ関連のフラグをすべて取り下げる
			skip = false;
			next = false;
			nextReq = false;
		}

		UpdateActors();
	}

	/// <summary>
	/// 呼び出し予定関数リストにスクリプト関数を登録する
	/// 登録可能な関数はIEnumerator型を返し、引数が無い関数
	/// </summary>
	/// <param name="func">スクリプト関数</param>
	public static int AddFunc(Func<IEnumerator> func)
	{
		int result = Instance.FuncList.Count;
		Instance._AddFunc(func);
		return result;
	}

	/// <summary>
	/// Pads the list with nulls so func lands exactly at index. If index is below the current
	/// count, func is appended at the end and the returned index does not point to it.
	/// </summary>
	public static int AddFunc(Func<IEnumerator> func, int index)
	{
		var list = Instance.FuncList;
		for (int i = list.Count; i < index; ++i)
		{
			list.Add(null);
		}
		list.Add(func);
		return index;
	}

	public void _AddFunc(Func<IEnumerator> func)
	{
		FuncList.Add(func);
	}

	/// <summary>
	/// 外部から呼び出し予定関数リストに登録したスクリプト関数を実行呼び出しするメソッド
	/// </summary>
	/// <param name="funcNum">実行予定のスクリプトが登録されているindex値</param>
	public static void ExecFunc(int funcNum)
	{
		Instance._ExecFunc(funcNum);
	}

	// A routine named by RSPScript's FUNC, whose value is its number.
	public static void ExecFunc(FUNC func)
	{
		ExecFunc((int)func);
	}

	public void _ExecFunc(int funcNum)
	{
		// Only logs; EventCall still runs and throws for an index out of range or a null slot.
		if (funcNum >= FuncList.Count || FuncList[funcNum] == null)
		{
			// スクリプトが登録されていないことを報告する
			Debug.LogError("FuncList " + funcNum + " is nothing.");
		}
		EventCall(funcNum);
	}

	/// <summary>
	/// The form the chapters' openings call with a flag; the routine runs as ExecFunc(funcNum) runs it.
	/// </summary>
	public static void ExecFunc(int funcNum, bool flag)
	{
		Instance._ExecFunc(funcNum);
	}

	/// <summary>
	/// 呼び出し中のスクリプトでブロック状態のフラグを管理、更新する
	/// funcNoを初期値:-1とできるのは、実行中のスクリプトでのみ使用するという制限を加える意図がある
	/// </summary>
	/// <param name="flag">ブロック状態を設定する場合はtrue, ブロック状態を解除する場合はfalse</param>
	/// <param name="funcNo">ブロック状態を設定・解除を行うスクリプト関数の登録番号</param>
	/// <returns></returns>
	public static int SetBlock(bool flag, int funcNo = -1)
	{
		return Instance._SetBlock(flag, funcNo);
	}

	public int _SetBlock(bool flag, int funcNo)
	{
		// スクリプトが、自身をブロックする場合は実行中の自身を指すように指定する
		if (funcNo == -1)
		{
			// -1 refers to the script currently stepping, so it is meaningful only inside a
			// running script.
			if (!flag) { Debug.Log("SetBlock : funcNo == -1 && flag == false"); }
			funcNo = nowFunc;
		}

		// 呼び出し中
		if (blockCountDic.ContainsKey(funcNo))
		{
			// 呼び出し中スクリプト待ち管理マップの更新する
			if (flag)
			{
				// ブロックを要求された場合は待ちスクリプト数を加算する
				++(blockCountDic[funcNo]);
			}
			else
			{
				// ブロック解除要求された場合は待ちスクリプト数を減算する
				--(blockCountDic[funcNo]);
			}
		}

		// 実行中のスクリプトの管理番号を返す
		return funcNo;
	}

	/// <summary>
	/// 指定したスクリプト関数がブロック中かを確認して返す
	/// funcNumを初期値:-1とできるのは、実行中のスクリプトでのみ使用するという制限を加える意図がある
	/// </summary>
	/// <param name="funcNum">確認したいメソッドの管理番号</param>
	/// <returns></returns>
	public static bool GetBlock(int funcNum = -1)
	{
		return Instance._GetBlock(funcNum);
	}

	public bool _GetBlock(int funcNum)
	{		
		if (funcNum == -1)
		{
			funcNum = nowFunc;
		}
		// Throws KeyNotFoundException when funcNum is not running.
		return blockCountDic[funcNum] > 0;
	}

	/// <summary>
	/// True while a script is being stepped (what it calls runs inside it).
	/// </summary>
	public static bool IsStepping()
	{
		return Instance.nowFunc != -1;
	}

	/// <summary>
	/// The number of the script being stepped, -1 between steps.
	/// </summary>
	public static int GetNowFunc()
	{
		return Instance.nowFunc;
	}

	/// <summary>
	/// スクリプトが実行されているかを返す号
	/// </summary>
	public static bool IsRun()
	{
		return Instance.callFuncDic.Count > 0;
	}

	public static int GetExecEventCount()
	{
		return Instance.callFuncDic.Count;
	}

	/// <summary>
	/// Calling an id that is already running stops it and starts it again from the beginning with a
	/// block count of 0.
	/// </summary>
	public static void EventCall(int funcNum)
	{
		Debug.Log("EventCall: " + funcNum);
		if (Instance.callFuncDic.ContainsKey(funcNum))
		{
			Instance.StopCoroutine(Instance.callFuncDic[funcNum]);
			Instance.callFuncDic.Remove(funcNum);
			Instance.blockCountDic.Remove(funcNum);
		}

		Instance.nowFunc = funcNum;
		Instance.callFuncDic.Add(funcNum, Instance.FuncList[funcNum]());
		Instance.blockCountDic.Add(funcNum, 0);
		Instance.StartCoroutine(Instance.EventCallCoroutine(funcNum));
	}

	public static void EventStop(int funcNum)
	{
		if (!Instance.callFuncDic.ContainsKey(funcNum))
		{
			return;
		}

		// Does not stop the coroutine: the loop sees the missing block entry and exits on its next
		// frame.
		Instance.callFuncDic.Remove(funcNum);
		Instance.blockCountDic.Remove(funcNum);
	}

	IEnumerator EventCallCoroutine(int funcNum)
	{
		// The routine this loop steps: calling the number again starts a loop of its own, and
		// this one ends without another step.
		IEnumerator func = callFuncDic[funcNum];
		// スクリプトに終了フラグが立つまで実行を繰り返す
		bool flag = true;
		while (flag)
		{
			// A routine called again has a loop of its own: this one ends.
			if (callFuncDic.ContainsKey(funcNum) && callFuncDic[funcNum] != func) yield break;
			// スクリプトが実行中かを監視するメソッドを呼び出すコルーチン
			if (blockCountDic.ContainsKey(funcNum))
			{
				// 実行対象の関数がブロック中でないなら
				if (blockCountDic[funcNum] == 0)
				{
					// 実行状態を変更し
					nowFunc = funcNum;
					// One step per frame while unblocked; a blocked script is polled every frame
					// without advancing.
					if (callFuncDic.ContainsKey(funcNum) && !callFuncDic[funcNum].MoveNext())
					{
						// 返り値がfalseの時はflagをfalseにし登録されたスクリプトを呼び出しフラグを取り下げて関数終了
						flag = false;
					}
				}
			}
			else
			{
				yield break;
			}

			// 実行状態を初期化し
			nowFunc = -1;

			if(flag)
			{
				// 1フレーム休ませる
				yield return null;
			}
		}

		// This also runs after the loop exits, so the id is no longer reported as running.
		// A routine that called itself again as its last step keeps its new run.
		if (callFuncDic.ContainsKey(funcNum) && callFuncDic[funcNum] != func) yield break;
		callFuncDic.Remove(funcNum);
		blockCountDic.Remove(funcNum);
	}

	public static bool GetEventState(int funcNum)
	{
		return Instance.callFuncDic.ContainsKey(funcNum);
	}

	public static void TaskCall(IEnumerator coroutine)
	{
		Instance.taskCoroutine = coroutine;
		Instance.StartCoroutine(Instance.taskCoroutine);
	}

	public static void TaskStop()
	{
		Instance.StopCoroutine(Instance.taskCoroutine);
	}

	public static void SetTaskParam(int index, int param)
	{
		Instance.taskParam[index] = param;
	}

	public static int GetTaskParam(int index)
	{
		return Instance.taskParam[index];
	}

	/// <summary>
	/// Runs sub as a sub-routine of the script now stepping: that script is blocked until sub has
	/// ended, so a script that yields the result goes on only after it. Call it from a running
	/// script.
	/// </summary>
	public static Coroutine StartSub(Func<IEnumerator> sub)
	{
		int funcNo = SetBlock(true);
		return Instance.StartCoroutine(Instance.SubCoroutine(sub(), funcNo));
	}

	IEnumerator SubCoroutine(IEnumerator sub, int funcNo)
	{
		yield return sub;
		SetBlock(false, funcNo);
	}

	/// <summary>
	/// Goes to the script method name of type: it runs under the number it is registered with, or
	/// is entered at the end of the list first. The calling script ends itself after this.
	/// </summary>
	public static void EntryGoto(Type type, string name)
	{
		int funcNum = Instance.FindFunc(type, name);
		if (funcNum < 0)
		{
			var func = Instance.CreateFunc(type, name);
			if (func == null)
			{
				return;
			}
			funcNum = AddFunc(func);
		}
		EventCall(funcNum);
	}

	/// <summary>
	/// Enters the script method name of type under the number funcNum, in place of what was there;
	/// it runs when that number is next called.
	/// </summary>
	public static void EntryGotoSub(Type type, string name, int funcNum)
	{
		var func = Instance.CreateFunc(type, name);
		if (func == null)
		{
			return;
		}
		if (funcNum < Instance.FuncList.Count)
		{
			Instance.FuncList[funcNum] = func;
		}
		else
		{
			AddFunc(func, funcNum);
		}
	}

	int FindFunc(Type type, string name)
	{
		for (int i = 0, n = FuncList.Count; i < n; ++i)
		{
			var func = FuncList[i];
			if (func != null && func.Method.Name == name && type.IsInstanceOfType(func.Target))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Binds the method to the script object of type whose routines are already registered.
	/// </summary>
	Func<IEnumerator> CreateFunc(Type type, string name)
	{
		var method = type.GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		if (method != null && method.ReturnType == typeof(IEnumerator))
		{
			for (int i = 0, n = FuncList.Count; i < n; ++i)
			{
				var func = FuncList[i];
				if (func != null && type.IsInstanceOfType(func.Target))
				{
					return (Func<IEnumerator>)Delegate.CreateDelegate(typeof(Func<IEnumerator>), func.Target, method);
				}
			}
		}
		Debug.LogError("Script " + type + "." + name + " is nothing.");
		return null;
	}

	/// <summary>
	/// True while a running script is held by a block, as it is while a message is spoken.
	/// </summary>
	public static bool IsTalkRock()
	{
		foreach (var count in Instance.blockCountDic.Values)
		{
			if (count > 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Fades the screen out over time seconds: to black for color 0, to white otherwise.
	/// </summary>
	public static void FadeOut(float time, int color)
	{
		SystemWindowManager.ScreenSetFadeFrame((int)(time * 60));
		if (color == 0)
		{
			SystemWindowManager.ScreenFadeOut();
		}
		else
		{
			SystemWindowManager.ScreenFlushOutB();
		}
		Instance.StartCoroutine(Instance.FadeWait(time));
	}

	/// <summary>
	/// Fades the screen back in over time seconds, from black for color 0, from white otherwise.
	/// </summary>
	public static void FadeIn(float time, int color)
	{
		SystemWindowManager.ScreenSetFadeFrame((int)(time * 60));
		if (color == 0)
		{
			SystemWindowManager.ScreenFadeIn();
		}
		else
		{
			SystemWindowManager.ScreenFlushIn();
		}
		Instance.StartCoroutine(Instance.FadeWait(time));
	}

	IEnumerator FadeWait(float time)
	{
		fading = true;
		float elapsed = 0;
		while (elapsed < time)
		{
			yield return null;
			elapsed += Time.deltaTime;
		}
		fading = false;
	}

	public static bool IsFade()
	{
		return Instance.fading;
	}

	/// <summary>
	/// A figure's motion that waits for the fade-out goes on once the screen fade has ended.
	/// </summary>
	public static bool IsMotionWaitFadeOut(string name)
	{
		return Instance.fading;
	}

	/// <summary>
	/// Covers the background: its overlay turns opaque at once.
	/// </summary>
	public static void BG_close()
	{
		BackGroundManager.FadeOut(0);
	}

	/// <summary>
	/// The actors now stand on the named base; moves and turns in progress stop, as the actors are
	/// placed afresh there.
	/// </summary>
	public static void SetBase(string name)
	{
		foreach (var actor in Instance.actorDic.Values)
		{
			actor.moveTime = 0;
			actor.turning = false;
		}
	}

	Actor GetActor(int actorNo)
	{
		Actor actor;
		if (!actorDic.TryGetValue(actorNo, out actor))
		{
			actor = new Actor();
			actorDic.Add(actorNo, actor);
		}
		return actor;
	}

	/// <summary>
	/// Places the actor at position at once, ending its move.
	/// </summary>
	public static void ActorWarp(int actorNo, Vector3 position)
	{
		var actor = Instance.GetActor(actorNo);
		actor.position = position;
		actor.moveTime = 0;
	}

	/// <summary>
	/// Turns the actor to face rotation, at ACTOR_TURN_SPEED degrees a second.
	/// </summary>
	public static void ActorRotation(int actorNo, Quaternion rotation)
	{
		var actor = Instance.GetActor(actorNo);
		actor.turnTo = rotation;
		actor.turning = true;
	}

	/// <summary>
	/// Moves the actor distance units over time seconds, along axis 0 (x), 1 (y) or 2 (z); any
	/// other axis moves it the way it faces, so a negative distance moves it back.
	/// </summary>
	public static void ActorMove(int actorNo, int axis, float distance, float time)
	{
		var actor = Instance.GetActor(actorNo);
		Vector3 dir;
		switch (axis)
		{
			case 0: dir = Vector3.right; break;
			case 1: dir = Vector3.up; break;
			case 2: dir = Vector3.forward; break;
			default: dir = actor.rotation * Vector3.forward; break;
		}
		if (time > 0)
		{
			actor.velocity = dir * (distance / time);
			actor.moveTime = time;
		}
		else
		{
			actor.position += dir * distance;
			actor.moveTime = 0;
		}
	}

	public static bool IsActorMove(int actorNo)
	{
		Actor actor;
		return Instance.actorDic.TryGetValue(actorNo, out actor) && actor.moveTime > 0;
	}

	/// <summary>
	/// True while an actor is still turning to the facing ActorRotation gave it.
	/// </summary>
	public static bool IsActorFaceTo()
	{
		foreach (var actor in Instance.actorDic.Values)
		{
			if (actor.turning)
			{
				return true;
			}
		}
		return false;
	}

	public static Vector3 GetActorPosition(int actorNo)
	{
		return Instance.GetActor(actorNo).position;
	}

	/// <summary>
	/// Puts every actor back at the origin facing forward, with no move or turn.
	/// </summary>
	public static void ActorPosReset()
	{
		foreach (var actor in Instance.actorDic.Values)
		{
			actor.position = Vector3.zero;
			actor.rotation = Quaternion.identity;
			actor.moveTime = 0;
			actor.turning = false;
		}
	}

	/// <summary>
	/// How many actors are still moving or turning; 0 once every actor command has been carried out.
	/// </summary>
	public static int GetExecState()
	{
		int count = 0;
		foreach (var actor in Instance.actorDic.Values)
		{
			if (actor.moveTime > 0 || actor.turning)
			{
				++count;
			}
		}
		return count;
	}

	void UpdateActors()
	{
		float dt = Time.deltaTime;
		foreach (var actor in actorDic.Values)
		{
			if (actor.moveTime > 0)
			{
				// The last step is cut to the time left, so the move covers exactly its distance.
				float step = Mathf.Min(dt, actor.moveTime);
				actor.position += actor.velocity * step;
				actor.moveTime -= step;
			}
			if (actor.turning)
			{
				actor.rotation = Quaternion.RotateTowards(actor.rotation, actor.turnTo, ACTOR_TURN_SPEED * dt);
				if (actor.rotation == actor.turnTo)
				{
					actor.turning = false;
				}
			}
		}
	}
}
