/*
 * Fades a mini-map line label in. Awake hides it with default data, and Init takes its text,
 * clears its colour and places it. StateStart then shows it, and the caller calls LineNameUpdate
 * each frame until GetState reports eFinish. Each instance keeps its state in its own
 * LINE_NAME_DATA.
 */
using UnityEngine;

public class MiniMapLineName : MonoBehaviour {

	public enum eLineNameState {
		eStandby,
		eStarted,
		eFinish,
	};
	//ライン名の構造体
	public struct LINE_NAME_DATA {
		public MiniMapWindowManager.eDir m_dir;
		public MiniMapWindowManager.eMoveDir m_moveDir;
		public Color m_color;
		public Vector2 m_pos;
		public string m_text;
		public eLineNameState m_isState;
	}
	LINE_NAME_DATA m_lineNameData;
	// Use this for initialization
	void Awake () {
		this.gameObject.SetActive (false);
		m_lineNameData = new LINE_NAME_DATA ();
		m_lineNameData.m_dir = MiniMapWindowManager.eDir.YOKO;
		m_lineNameData.m_moveDir = MiniMapWindowManager.eMoveDir.eNONE;
		m_lineNameData.m_pos = Vector2.zero;
		m_lineNameData.m_color = Color.clear;
		m_lineNameData.m_isState = eLineNameState.eStandby;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Init(LINE_NAME_DATA _data){
		//構造体を受け取る
		m_lineNameData = _data;
		// The incoming state is ignored, so every label starts from eStandby and only fades once
		// StateStart has run.
		m_lineNameData.m_isState = eLineNameState.eStandby;

		//透明にする
		this.gameObject.GetComponent<UnityEngine.UI.Text> ().color = new Color (0,0,0,0);

		//文字列を入れる
		this.gameObject.GetComponent<UnityEngine.UI.Text> ().text = m_lineNameData.m_text;
		//相対座標を入れる
		if (m_lineNameData.m_dir == MiniMapWindowManager.eDir.YOKO) {
			// The position is applied only to YOKO labels; labels in any other direction keep the
			// anchored position they already have.
			this.gameObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (m_lineNameData.m_pos.x, m_lineNameData.m_pos.y);
		}
	}
	public void LineNameUpdate() {
		float speed = (SilverInput.GetButton ("Submit")) ? SilverSettings.PropMoveSpeed.GetAccelSpeed() : 1.0f;
		// Alpha rises by three per second. At 60 frames (deltaTime about 0.0167) and speed 1, each
		// frame adds 0.05, so the fade takes about 20 frames. Holding Submit multiplies this by
		// the accel speed.
		float speedTime = Time.deltaTime * 3.0f * speed;
		switch (m_lineNameData.m_isState) {
		case eLineNameState.eStarted :
			//alpha値をじょじょに大きくする
			this.gameObject.GetComponent<UnityEngine.UI.Text> ().color = new Color (
				this.gameObject.GetComponent<UnityEngine.UI.Text> ().color.r, 
				this.gameObject.GetComponent<UnityEngine.UI.Text> ().color.g, 
				this.gameObject.GetComponent<UnityEngine.UI.Text> ().color.b, 
				this.gameObject.GetComponent<UnityEngine.UI.Text> ().color.a + speedTime);
			//alpha値が１になったら終わり
			if (this.gameObject.GetComponent<UnityEngine.UI.Text> ().color.a >= 1.0f ) {
				m_lineNameData.m_isState = eLineNameState.eFinish;
			}
			break;
		}
	}
	//使用可能になる
	public void StateStart (){
		m_lineNameData.m_isState = eLineNameState.eStarted;
		this.gameObject.SetActive (true);
	}
	public eLineNameState GetState(){
		return m_lineNameData.m_isState;
	}
}
