/*
 * Plays a mini-map animation for a map id while holding script execution blocked. MiniMap starts a
 * coroutine that blocks the script and waits for Init to load the window size, background, point,
 * lines, line names and routes from MapData. It then runs _Draw, which opens the window and plays
 * the point, lines, line names and routes in that order before closing and unblocking. Everything
 * goes through the static Instance set in Awake, so the manager must exist in the scene before
 * MiniMap is called.
 */
using UnityEngine;
using System.Collections;

public class MiniMapWindowManager : MonoBehaviour {

	public struct RECT
	{
		public float height;
		public float width;
	}
	public enum eDir {
		YOKO,
		TATE,
	};
	public enum eMoveDir {
		eNONE,
		eDOWN,
		eUP,
		eRIGHT,
		eLEFT,
	}
	/// <summary>
	/// Fixed counts of pooled objects that Init fills. The serialized arrays and each map's data
	/// arrays need at least this many entries, while lineNum, lineNameNum and routeNum set how many
	/// are played.
	/// </summary>
	public const int LINE_MAX = 16;
	public const int LINE_NAME_MAX = 10;
	public const int ROUTE_MAX = 5;

	public static MiniMapWindowManager Instance;
	[SerializeField] FilmWindowBase m_window;
	[SerializeField] MiniMapBackGround m_backGround;
	[SerializeField] MiniMapPoint m_piont;
	[SerializeField] MiniMapLine[] m_line;
	[SerializeField] MiniMapLineName[] m_lineName;
	[SerializeField] MiniMapRoute[] m_route;
	[SerializeField] MapData m_mapData;
	private int m_lineNum = 1;
	private int m_lineNameNum = 0;
	private int m_routeNum = 0;
	private bool isInit;

	public MapDefine.eMap mapNo;

	void Awake(){
		Instance = this;
	}
	// Update is called once per frame
	void Update () {
	
	}
	//こっちが呼ばれる
	public static void MiniMap(MapDefine.eMap _id) {
		Instance.StartCoroutine (Instance._MiniMap (_id));
	}
	private IEnumerator _MiniMap(MapDefine.eMap _id) {

		// The returned id is kept so that the matching SetBlock(false, funcNum) at the end of
		// _Draw releases this block.
		int funcNum = ScriptManager.SetBlock( true, -1 );  // ブロック

		Instance.isInit = false;
		//必要な記述を入れる
		Instance.StartCoroutine (Instance.Init (_id));
		// isInit is cleared first and then polled once a frame; Init sets it as its last step.
		while (!Instance.isInit) {
			yield return null;
		}
		//次に進める
		Instance.Draw (funcNum);
	}
	//データの初期化を行う
	private IEnumerator Init(MapDefine.eMap _id){
		// One frame passes before the window is resized and one more before its contents are
		// initialised.
		yield return null;
		//ウィンドウの大きさを変える
		m_window._SetWH (m_mapData.GetData (_id).rect.width, m_mapData.GetData (_id).rect.height);
		yield return null;
		//構造体にバックグラウンドの情報を入れる
		m_backGround.Init(m_mapData.GetData(_id).rect);
		m_piont.Init(m_mapData.GetData (_id).pointData);
		//ラインを初期化
		for (int i = 0; i < LINE_MAX; i++) {
			m_line[i].Init(m_mapData.GetData(_id).lineData[i],m_mapData.GetData(_id).rect);
		}
		//ラインの名前を初期化
		for (int i = 0; i < LINE_NAME_MAX ; i++) {
			m_lineName[i].Init (m_mapData.GetData (_id).lineNameData [i]);
		}
		//ルートを初期化
		for (int i = 0; i < ROUTE_MAX;i++) {
			m_route [i].Init (m_mapData.GetData (_id).routeData [i]);
		}

		//使うぶんの個数を入れる
		m_lineNum = m_mapData.GetData (_id).lineNum;		//ラインの数
		m_lineNameNum = m_mapData.GetData (_id).lineNameNum;//ラインの名前の数
		m_routeNum = m_mapData.GetData (_id).routeNum;		//ルートの数
		isInit = true;

	}
	//マップの表示
	public void Draw(int funcNum){
		Instance.StartCoroutine(Instance._Draw (funcNum));
	}
	private IEnumerator _Draw(int funcNum){
 		Open ();

		// Open starts its own coroutine; this loop waits for the same opened state before anything
		// is shown.
		while (m_window.GetState () != FilmWindowBase.State.WINDOW_OPENED) {
			yield return null;
		}

		//ポイントをスタートする
		m_piont.StateStart();
		yield return null;

		//ポイントが使われていない場合はすぐ次に進める
		bool isPoint = true;
		// With an unused point the first line starts at once. Otherwise PointUpdate turns eStarted
		// into eFinish on its first pass, and the first line starts then.
		if (m_piont.GetState() == MiniMapPoint.ePointState.eNothing) {
			isPoint = false;
			//最初のラインの表示を開始する
			m_line [0].StateStart ();
			yield return null;
		}

		while (isPoint) {
			m_piont.PointUpdate ();
			if (m_piont.GetState () == MiniMapPoint.ePointState.eFinish) {
				isPoint = false;
				//最初のラインの表示を開始する
				m_line [0].StateStart ();
				yield return null;
			}
		}

		//ラインの表示をする
		bool isLine = true;
		while (isLine) {
			//ラインの更新処理
			for (int line = 0; line < m_lineNum; line++) {
				m_line [line].LineUpdate ();
				// Lines waiting in eStandby count frames and start once their frame count reaches
				// their own start frame.
				if (m_line [line].GetState () == MiniMapLine.eLineState.eStandby) {
					m_line [line].CountUpFrame ();
					if (m_line [line].GetFrame () >= m_line [line].GetStartFrame ()) {
						m_line [line].StateStart ();
					}
				}
			}
			//ライン全部が終わっているか確認する
			for (int line = 0; line < m_lineNum; line++) {
				if (m_line [line].GetState () != MiniMapLine.eLineState.eFinish) {
					break;
				} else if (line == m_lineNum - 1) {
					isLine = false;
				}
			}
			yield return null;
		}

		//ライン名の発動準備をする
		for (int lineName = 0; lineName < m_lineNameNum; lineName++) {
			m_lineName [lineName].StateStart ();
		}
		yield return null;

		//ライン名の発動制御
		bool isLineName = m_lineNameNum > 0;
		while (isLineName) {
			//ライン名の更新
			for (int lineName = 0; lineName < m_lineNameNum; lineName++) {
				m_lineName [lineName].LineNameUpdate ();
			}
			//全部終わっているか確認する
			for (int lineName = 0; lineName < m_lineNameNum; lineName++) {
				if (m_lineName [lineName].GetState () != MiniMapLineName.eLineNameState.eFinish) {
					break;
				} else if (lineName == m_lineNameNum - 1) {
					isLineName = false;
				}
			}
			yield return null;
		}

		//待機
		float splitWait = (SilverInput.GetButton ("Submit")) ? 0.0f : 1.0f;
		yield return new WaitForSeconds (splitWait);

		//ルートの発動制御
		int routeNum = 0;
		// Route 0 is started when the map has routes; segments then run strictly one after another.
		bool isRoute = m_routeNum > 0;
		if (isRoute) {
			m_route [routeNum].StateStart ();
		}
		yield return null;
		while (isRoute) {
			//ルートの更新
			m_route [routeNum].RouteUpdate ();
			//終わったら次に行く
			if (m_route [routeNum].GetState () == MiniMapRoute.eRouteState.eFinish) {
				//カウントを増やして次に行く
				routeNum++;	
				//終わったら終了
				if (routeNum == m_routeNum) {
					isRoute = false;	
				//終わっていなかったら次を開始する
				} else {
					m_route [routeNum].StateStart ();
				}
			}
			yield return null;
		}

		//ウィンドウの終了待ち
		float splitWaitWin = (SilverInput.GetButton ("Submit")) ? 0.0f : 2.0f;
		yield return new WaitForSeconds (splitWaitWin);
		Close ();
		while (m_window.GetState () != FilmWindowBase.State.WINDOW_NONE) {
			yield return null;
		}
		yield return null;

		ScriptManager.SetBlock( false, funcNum );  // ブロック解除

		yield break;

	}
	public static void Open() {
		Instance.StartCoroutine (OpenC ());
	}
	private static IEnumerator OpenC(){
		Instance.StartCoroutine(Instance.m_window._OpenB ());

		while (Instance.m_window.GetState () != FilmWindowBase.State.WINDOW_OPENED) {
			yield return null;
		}

		var rect = Instance.GetComponent<RectTransform> ();
		// Runs only after the window reports opened, lowering the manager's anchorMax by 0.0001 on
		// both axes.
		rect.anchorMax = rect.anchorMax + new Vector2(-0.0001f,-0.0001f);
	}
	public static void Close() {
		Instance.StartCoroutine(Instance.m_window._Close ());
	}
	public static void SetXY(int x, int y)      { Instance.m_window._SetXY(SilverCalc.AdjustX(x),SilverCalc.AdjustY(y,true)); }
	public static void SetAllocMode( FilmWindowManager.WIN_ALLOC alloc ) {
		// Each allocation mode sets the window's allocation position and auto-positioning; any
		// value not listed leaves the window unchanged.
		switch(alloc){
		case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE:
			Instance.m_window._SetAllocPos( FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE );
			Instance.m_window._SetAutoPosition(false);
			break;
		case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO:
			Instance.m_window._SetAllocPos( FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_FREE );
			Instance.m_window._SetAutoPosition(true);
			break;
		case FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE:
			Instance.m_window._SetAllocPos( FilmWindowBase.ALLOC_POS.WINDOW_ALLOC_POS_LU );
			Instance.m_window._SetAutoPosition(true);
			break;
		}
	}
}
