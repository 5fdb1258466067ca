using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the mail list: date, sender, subject, and a green or yellow lamp.
/// </summary>
public class MailTitle : MonoBehaviour{
	//--------------------変数--------------------
	//----->コンポーネント
	[SerializeField]
	private Text date;
	[SerializeField]
	private Text sender;
	[SerializeField]
	private Text subject;
	[SerializeField]
	private Image greenLight;
	[SerializeField]
	private Image yellowLight;
	//----->終わり
	//--------------------

	//--------------------初期化--------------------
	void Start () {
	}
	//--------------------

	//--------------------ロジック--------------------
	void Update () {
	}
	//--------------------

	//--------------------セット系--------------------
	/// <summary>
	/// タイトルの受信日を設定
	/// </summary>
	/// <param name="_date"></param>
	//----->
	public void SetDateString(string _date){
		date.text = _date;
	}
	//----->終わり
	/// <summary>
	/// タイトルの差出人を設定
	/// </summary>
	/// <param name="_sender"></param>
	//----->
	public void SetSenderString(string _sender){
		sender.text = _sender;
	}
	//----->終わり
	/// <summary>
	/// タイトルの件名を設定
	/// </summary>
	/// <param name="_subject"></param>
	//----->
	public void SetSubjectString(string _subject){
		subject.text = _subject;
	}
	//----->終わり
	/// <summary>
	/// 黄色ランプ点灯
	/// </summary>
	//----->
	public void YellowLightVisible(){
		// Green is hidden whenever yellow is shown, so only one lamp is visible.
		greenLight.gameObject.SetActive(false);
		yellowLight.gameObject.SetActive(true);
	}
	//----->終わり
	/// <summary>
	/// 黄色ランプ透明度
	/// </summary>
	/// <param name="_a"></param>
	//----->
	public void SetYellowLightAlpha(float _a){
		// Only alpha changes; the lamp keeps its RGB. color is a struct property, so the whole
		// value is reassigned.
		yellowLight.color = new Color(yellowLight.color.r,yellowLight.color.g,yellowLight.color.b,_a);
	}
	//----->終わり
	/// <summary>
	/// 緑ランプ透明度
	/// </summary>
	/// <param name="_a"></param>
	//----->
	public void SetGrenLightAlpha(float _a){
		// This still applies while the green lamp is inactive, and shows once it is reactivated.
		greenLight.color = new Color(greenLight.color.r, greenLight.color.g, greenLight.color.b, _a);
	}
	//----->終わり
	//--------------------
}
