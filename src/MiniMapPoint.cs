/*
 * Holds the start marker of a mini-map. Init places it hidden and sets its state, StateStart shows
 * it only from eStandby, and one PointUpdate call then moves eStarted to eFinish.
 */
using UnityEngine;

public class MiniMapPoint : MonoBehaviour {

	//スタンバイ→スタート→終わりの状態
	public enum ePointState {
		eStandby,
		eStarted,
		eFinish,
		eNothing,
	};
	//ポイントの構造体
	public struct POINT_DATA {
		public Vector2 m_pos;
		public ePointState m_isState;
	};
	POINT_DATA m_pointData;
	// Use this for initialization
	void Awake () {
		this.gameObject.SetActive (false);
		m_pointData = new POINT_DATA ();
		m_pointData.m_pos = Vector2.zero;
		m_pointData.m_isState = ePointState.eStandby;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Init(POINT_DATA _data){
		//状態を受け取る
		m_pointData.m_isState = _data.m_isState;
		//相対位置をセットする
		this.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2( _data.m_pos.x,  _data.m_pos.y);
		//消しておく
		this.gameObject.SetActive (false);
	}
	public void PointUpdate() {
		switch(m_pointData.m_isState ) {
		case ePointState.eStarted :
			m_pointData.m_isState = ePointState.eFinish;
			break;
		// eNothing marks an unused point: StateStart ignores it, so the marker stays hidden and
		// the manager skips waiting for it.
		case ePointState.eNothing :
			break;
		
		}
	}
	//状態を返す
	public ePointState GetState(){
		return m_pointData.m_isState;
	}
	//開始する
	public void StateStart() {
		switch (m_pointData.m_isState) {
		case ePointState.eStandby :
			m_pointData.m_isState = ePointState.eStarted;
			this.gameObject.SetActive (true);
			break;
		}
	}
}
