/*
 * Draws one route segment as a UI Image that grows along its length. Init copies the ROUTE_DATA,
 * rotates and places the image by move direction, sizes it to m_rect and hides it. StateStart
 * shows it, and each RouteUpdate call then lengthens it through Move until it reaches m_maxLen and
 * reports eFinish.
 */
using UnityEngine;

public class MiniMapRoute : MonoBehaviour {

	//　ルート本体の状態
	public enum eRouteState {
		eStandby,
		eStarted,
		eFinish,
	};
	//ルート本体の構造体
	public struct ROUTE_DATA {
		public MiniMapWindowManager.eDir m_dir;
		public MiniMapWindowManager.eMoveDir m_moveDir;
		public MiniMapWindowManager.RECT m_rect;
		public Color m_color;
		public Vector2 m_pos;
		public float m_nowLen;
		public float m_maxLen;
		public eRouteState m_isState;
	};
	ROUTE_DATA m_routeData;
	/// <summary>
	/// Growth of the image height in units per second before the Submit multiplier; set in Init.
	/// </summary>
	private float m_speed;

	// Use this for initialization
	void Awake () {
		this.gameObject.SetActive (false);
		m_routeData = new ROUTE_DATA ();
		m_routeData.m_dir = MiniMapWindowManager.eDir.YOKO;
		m_routeData.m_color = Color.clear;
		m_routeData.m_rect.height = 0.0f;
		m_routeData.m_rect.width = 0.0f;
		m_routeData.m_pos = Vector2.zero;
		m_routeData.m_moveDir = MiniMapWindowManager.eMoveDir.eNONE;
		m_routeData.m_isState = eRouteState.eStandby;
		m_routeData.m_nowLen = 0.0f;
		m_routeData.m_maxLen = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Init(ROUTE_DATA _data){
		// The whole struct is copied, state included; StateStart later sets eStarted whatever
		// state was passed in.
		m_routeData = _data;

		//移動方向によって角度と位置を変える
		switch (m_routeData.m_moveDir) {
		case MiniMapWindowManager.eMoveDir.eUP :
			this.gameObject.transform.eulerAngles = new Vector3 (0, 0, 180);	
			// The rotated cases eUP and eRIGHT offset the anchor by the rect width (x plus for
			// eUP, y minus for eRIGHT), while eDOWN and eLEFT use m_pos unchanged.
			this.gameObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (m_routeData.m_pos.x + m_routeData.m_rect.width, m_routeData.m_pos.y);	
			break;
		case MiniMapWindowManager.eMoveDir.eDOWN :
			this.gameObject.GetComponent<RectTransform> ().eulerAngles = new Vector3 (0, 0, 0);	
			this.gameObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (m_routeData.m_pos.x, m_routeData.m_pos.y);
			break;
		case MiniMapWindowManager.eMoveDir.eRIGHT :
			this.gameObject.transform.eulerAngles = new Vector3 (0, 0, 90);	
			this.gameObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (m_routeData.m_pos.x, m_routeData.m_pos.y - m_routeData.m_rect.width);
			break;
		case MiniMapWindowManager.eMoveDir.eLEFT :
			this.gameObject.transform.eulerAngles = new Vector3 (0, 0, -90);	
			this.gameObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (m_routeData.m_pos.x, m_routeData.m_pos.y);
			break;
		}

		// The starting length is m_rect.height, and Move grows the y size from here.
		this.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (m_routeData.m_rect.width, m_routeData.m_rect.height);
		//色を変更する
		this.gameObject.GetComponent<UnityEngine.UI.Image> ().color = m_routeData.m_color;
		//消しておく
		this.gameObject.SetActive (false);
		//スピードをセット
		m_speed = 718;
	}
	public void RouteUpdate() {
		switch (m_routeData.m_isState) {
		case eRouteState.eStarted :
			Move ();
			break;
		}
	}
	//使用可能にする
	public void StateStart(){
		m_routeData.m_isState = eRouteState.eStarted;
		this.gameObject.SetActive (true);
	}
	public eRouteState GetState() {
		return m_routeData.m_isState;
	}
	//移動する
	public void Move() {
		float speed = (SilverInput.GetButton ("Submit")) ? SilverSettings.PropMoveSpeed.GetAccelSpeed() : 1.0f;
		float speedTime = Time.deltaTime * speed;
		// At 60 frames and speed 1, each call adds 718 × 0.0167 ≈ 12 units to the height.
		this.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, 
			this.gameObject.GetComponent<RectTransform> ().sizeDelta.y + m_speed * speedTime);
		if (this.gameObject.GetComponent<RectTransform> ().sizeDelta.y >= m_routeData.m_maxLen) {
			// The final step is clamped so the height ends at exactly m_maxLen even when the last
			// increment overshoots. If the starting height is already at or above m_maxLen, the
			// first call finishes the route.
			this.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.gameObject.GetComponent<RectTransform> ().sizeDelta.x, m_routeData.m_maxLen);
			m_routeData.m_isState = eRouteState.eFinish;
		}
		this.transform.localScale = new  Vector3 (1, 1, 0.9f);
	}
}
