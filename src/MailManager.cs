using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 依頼メール管理
/// </summary>
public class MailManager : MonoBehaviour {
	//--------------------データクラス--------------------
	//受信日					2010年2月5日		受信日の年月日
	//メール所有者			モリシマ			メールの送り手
	//件名					失礼しました		メールの内容
	//----->
	[System.Serializable]
	public class MailTitleData {
		/// <summary>
		/// funkNum is the key DblClick searches for. It is separate from the array index that the
		/// other accessors take.
		/// </summary>
		public int funkNum;
		public int LvNum;
		public string date;
		public string senderJP;
		public string senderEN;
		public string subjectJP;
		public string subjectEN;
		/// <summary>
		/// These four flags are independent fields; setting one never changes another.
		/// </summary>
		public bool isReceived;		//受信したかどうか
		public bool isOpened;		//メールを開いたことがあるかどうか
		public bool isDeleted;      //メールを削除したかどうか
		public bool isSended;       //メールを送信したかどうか
		public MailType type;
	}
	//----->終わり
	//--------------------
	/// <summary>
	/// 送信済み条件列挙型
	/// </summary>
	//----->
	public enum MailType{
		Trans,
		Receive
	}
	/// <summary>
	/// The mail types as the text mail window names them.
	/// </summary>
	public static class TMAIL_TYPE{
		public const MailType RECIEVE = MailType.Receive;
	}
	//----->終わり

    //--------------------定数--------------------
    public const float titleDX = 104.0f;
	public const float titleDY1 = -270.0f;
	public const float titleDY2 = -358.0f;
	public const float titleDY3 = -446.0f;
	public const float titleDY4 = -533.0f;
	public const float returnDY = -628.0f;
	public const float MARGIN = 88.0f;

    //読んでいるかどうか
    public const int MAILER_UNOPENED = 0;
    public const int RMAIL_RECEIVED = 1;
    public const int RMAIL_OPENED = 2;
    public const int RMAIL_DELETED = 3;
    public const int TMAIL_TRANS = 1;

    //メモを開いているかどうか
    public const int MEMO_OPENED = 1;

    //チャットを開いているかどうか
    public const int CHAT_OPENED = 1;

    //--------------------
    [SerializeField]
	private MailTitleData[] mailTitleData;

	/// <summary>
	/// Assigned in Awake. Every static accessor dereferences it, so calling one before this object
	/// has awoken throws.
	/// </summary>
	public static MailManager Instance;
	//差分データのセーブ用に差分行数だけアクセサを生成
	private int dNum;
	//初期化されたかどうか(タイトルからロードした時重複に初期化されないように)
	private bool isInit;
	private bool isTuto;

	//--------------------初期化--------------------
	private void Awake(){
		isInit = false;
		isTuto = false;
		Instance = this;
	}
	private void Start() {
	}
	//--------------------

	//--------------------ロジック--------------------
	private void Update() {
	}
	//--------------------

	//--------------------メール数返答--------------------
	public static int GetDataNum(){
		// Counts every mail entry, including ones not yet received, deleted or sent.
		return Instance.mailTitleData.Length;
	}
	//--------------------

	//--------------------タイトル系--------------------
	/// <summary>
	/// 受信日の文字列取得
	/// </summary>
	/// <param name="_index"></param>
	/// <returns></returns>
	//----->
	public static string GetMailTitleDate(int _index){
		return Instance.mailTitleData[_index].date;
	}
	//----->終わり
	/// <summary>
	/// 送信者の文字列取得
	/// </summary>
	/// <param name="_index"></param>
	/// <param name="_language"></param>
	/// <returns></returns>
	//----->
	public static string GetMailTitleSender(int _index,bool _language){
		if(_language){
			return Instance.mailTitleData[_index].senderJP;
		}else{
			return Instance.mailTitleData[_index].senderEN;
		}
	}
	//----->終わり
	/// <summary>
	/// 件名の文字列取得
	/// </summary>
	/// <param name="_index"></param>
	/// <param name="_language"></param>
	/// <returns></returns>
	//----->
	public static string GetMailTitleSubject(int _index,bool _language){
		if(_language){
			return Instance.mailTitleData[_index].subjectJP;
		}else{
			return Instance.mailTitleData[_index].subjectEN;
		}
	}
	//----->終わり
	/// <summary>
	/// 任意のメールを開く
	/// </summary>
	/// <param name="_funcNum"></param>
	//----->
	public static void DblClick(int _funcNum){
		Instance.StartCoroutine(Instance._DblClick(_funcNum));
	}
	/// <summary>
	/// Input is blocked for the whole sequence. The token from SetBlock is handed back at the end,
	/// so the two calls must stay paired.
	/// </summary>
	private IEnumerator _DblClick(int _funcnum){
		int block = ScriptManager.SetBlock(true);
		RMailWindowManager.SetIsOperate(true);
		RMailWindowManager.SetIsReturn(false);
		// select stays 0 when no listed mail has this funcnum, so the first row is opened instead.
		int select = 0;
		// i is the display position in the received list; GetMailDataIndex maps it to the index
		// into mailTitleData.
		for(int i = 0; i < RMailWindowManager.GetRMailNum();i++){
			int data = RMailWindowManager.GetMailDataIndex(i);
			if(_funcnum == MailManager.Instance.mailTitleData[data].funkNum){
				select = i;
				break;
			}
		}

		// These are row distances from the top title. With top 3 and select 5, subY is -2 and the
		// list scrolls by that.
		int subY = RMailWindowManager.GetTopTitleIndex() - select;
		int subN = RMailWindowManager.GetTopTitleIndex() - RMailWindowManager.GetLastSelectIndex();
		// The scroll and sound happen only if the target or the last selection is off the top row.
		// The code then waits until the lockon frame is drawn.
		if(subY != 0 || subN != 0){
			SoundPlayer.PlayOnceSE("SE_MAIL_SELECT");
			RMailWindowManager.MoveToTitle(subY);
			while(SilverLockonManager.GetState() != SilverLockonRect.State.Drawed){
				yield return null;
			}
		}

		RMailWindowManager.Instance.OnEnterTitleAuto(select, true);
		yield return null;
		while(RMailWindowManager.GetMailOpened()){
			yield return null;
		}
		// This is stored only after the mail closes, so the next call's subN is measured from this
		// row.
		RMailWindowManager.SetLastSelectIndex(select);
		RMailWindowManager.SetIsOperate(false);
		ScriptManager.SetBlock(false, block);
		yield return null;
	}
	//----->終わり
	//--------------------

	//--------------------データ系--------------------
	/// <summary>
	/// メールの種類を取得
	/// </summary>
	/// <param name="_index"></param>
	/// <returns></returns>
	//----->
	public static MailType GetMailType(int _index){
		return Instance.mailTitleData[_index].type;
	}
	//----->終わり
	/// <summary>
	/// メールを開けるようにする
	/// </summary>
	/// <param name="_index"></param>
	/// <param name="_opened"></param>
	//----->
	public static void SetRMailOpened(int _index,bool _opened){
		Instance.mailTitleData[_index].isOpened = _opened;
	}
	//----->終わり
	/// <summary>
	/// メールを開けたかどうか
	/// </summary>
	/// <param name="_index"></param>
	/// <returns></returns>
	//----->
	public static bool GetRMailOpened(int _index){
		return Instance.mailTitleData[_index].isOpened;
	}
	//----->終わり
	/// <summary>
	/// メールを送信できるようにする
	/// </summary>
	/// <param name="_index"></param>
	/// <param name="_sended"></param>
	//----->
	public static void SetTMailSended(int _index,bool _sended){
		Instance.mailTitleData[_index].isSended = _sended;
	}
	//----->終わり
	/// <summary>
	/// メールを送信できたかどうか
	/// </summary>
	/// <param name="_index"></param>
	/// <returns></returns>
	//----->
	public static bool GetTmailSended(int _index){
		return Instance.mailTitleData[_index].isSended;
	}
	//----->終わり
	/// <summary>
	/// メールを受信できるようにする
	/// </summary>
	/// <param name="_index"></param>
	/// <param name="_received"></param>
	//----->
	public static void SetRMailReceived(int _index,bool _received){
		Instance.mailTitleData[_index].isReceived = _received;
	}
	//----->終わり
	/// <summary>
	/// メールを受信できたかどうか
	/// </summary>
	/// <param name="_index"></param>
	/// <returns></returns>
	//----->
	public static bool GetRMailReceived(int _index){
		return Instance.mailTitleData[_index].isReceived;
	}
	//----->終わり
	public static void SetRMailDeleted(int _index,bool _deleted){
		Instance.mailTitleData[_index].isDeleted = _deleted;
	}
	public static bool GetRMailDeleted(int _index){
		return Instance.mailTitleData[_index].isDeleted;
	}
    //--------------------

    //--------------------メール派生情報取得--------------------
    public static int GetMailFuncNum(int _index) {
		return Instance.mailTitleData[_index].funkNum;
	}
	/// <summary>
	/// dNum is only stored here; its range is not checked.
	/// </summary>
	public static void SetDifferenceNum(int _num){
		Instance.dNum = _num;
	}
	/// <summary>
	/// 差分行数取得
	/// </summary>
	/// <returns></returns>
	//----->
	public static int GetDifferenceNum(){
		return Instance.dNum;
	}
	//----->終わり
	/// <summary>
	/// ローカルデータ取得
	/// </summary>
	/// <param name="_index"></param>
	/// <returns></returns>
	//----->
	public static int GetMailLocalValue(int _index){
		return Instance.mailTitleData[_index].LvNum;
	}
	//----->終わり
	//--------------------

	//--------------------初期化呼び出し--------------------
	/// <summary>
	/// 初期化されているか
	/// </summary>
	/// <returns></returns>
	//----->
	public static bool GetIsInit(){
		return Instance.isInit;
	}
	//----->終わり
	/// <summary>
	/// 初期化を設定
	/// </summary>
	/// <param name="_init"></param>
	//----->
	public static void SetIsInit(bool _init){
		Instance.isInit = _init;
	}
	//----->終わり
	//--------------------

	//-----チュートリアル
	public static void SetIsTuto(bool _tuto){
		Instance.isTuto = _tuto;	
	}
	public static bool GetIsTuto(){
		return Instance.isTuto;
	}
}
