/*
 * Declares one static class that holds compile-time constants and nothing else: it has no mutable
 * fields, no methods and no shared state, so no call order applies. The integers fall into
 * separate numbering spaces, each marked by a name prefix: event IDs (E_ and the COMIC entries),
 * flag indices (LF_), value indices (LV_), a short DF_ set, scene IDs (SC_), per-scene CA_, MM_,
 * MA_, VP_, BL_ and SM_ indices, and VS groups. Most spaces restart at 0, so equal numbers under
 * different prefixes are unrelated, and a constant only has meaning together with its own group.
 * String constants supply short English location labels and per-event text.
 */
using UnityEngine;
using System.Collections.Generic;//配列にリストを使用するため使用
using LitJson;//JSONファイルを使用するため使用。このスクリプトだけでは使わないが、ほとんどのスクリプトでこのスクリプトを参照しているので最初に記述しておく。

/// <summary>
/// The class is static and has only const members, so it has no instances. C# copies each const
/// value into the code that uses it at compile time, so a change here only takes effect in code
/// that is recompiled against it.
/// </summary>
public static class LifConst{	// めざせ居住地定数郡
	//イベントID
	public const int E_LOAD				= 0;	// デバッグ用ダミーイベント
	/// <summary>
	/// Event IDs run one apart in listing order, from E_LOAD at 0 to USE_COMIC_2 at 128. The values
	/// are typed literals, so inserting a new ID in the middle means retyping every later value to
	/// keep the run unbroken. The next free value after the run is 129.
	/// </summary>
	public const int E_1_1 				= 1;	// 2004調査イベント
	public const int E_2_1				= 2;	// 書類棚(12F)
	public const int E_2_2				= 3;	// 挿絵
	public const int E_3_1				= 4;	// メール
	public const int E_3_2				= 5;	// マンツーマンコテハンカキコ
	public const int E_3_3				= 6;	// ロビー登場
	public const int E_3_3_1F			= 7;	// ロビー１Ｆ経過
	public const int E_3_3_1F_LS		= 8;	// ロビー１Ｆ経過０
	public const int E_3_3_1F_1			= 9;	// ロビー１Ｆ経過１
	public const int E_3_3_1F_2			= 10;	// ロビー１Ｆ経過２
	public const int E_3_3_1F_3			= 11;	// ロビー１Ｆ経過３
	public const int E_3_3_1F_E			= 12;	// ロビー１Ｆ経過終了
	/// <summary>
	/// The suffix digits on these lobby IDs are not their values. For example, E_3_3_C_2 is 15 and
	/// E_3_3_C_19 is 20, so always refer to an ID by name.
	/// </summary>
	public const int E_3_3_C			= 13;	// ロビー凸経過
	public const int E_3_3_C_LS			= 14;	// ロビー凸経過０
	public const int E_3_3_C_2			= 15;	// ロビー凸経過２
	public const int E_3_3_C_4			= 16;	// ロビー凸経過４
	public const int E_3_3_C_7			= 17;	// ロビー凸経過７
	public const int E_3_3_C_11			= 18;	// ロビー凸経過１１
	public const int E_3_3_C_17			= 19;	// ロビー凸経過１７
	public const int E_3_3_C_19			= 20;	// ロビー凸経過１９－１
	public const int E_3_3_6F			= 21;	// ロビー６Ｆ経過
	public const int E_3_3_6F_1			= 22;	// ロビー６Ｆ経過１
	public const int E_3_3_6F_2			= 23;	// ロビー６Ｆ経過２
	public const int E_3_3_19F_1		= 24;	// ロビー１９Ｆ経過１
	public const int E_3_3_19F_2		= 25;	// ロビー１９Ｆ経過２
	public const int E_3_3_35F_1		= 26;	// ロビー３５Ｆ経過１
	public const int E_3_3_35F_2		= 27;	// ロビー３５Ｆ経過
	public const int E_3_3_47F_1		= 28;	// ロビー４７Ｆ経過１
	public const int E_3_3_47F_2		= 29;	// ロビー４７Ｆ経過２
	public const int E_3_3_52F_1		= 30;	// ロビー５２Ｆ経過１
	public const int E_3_3_52F_2		= 31;	// ロビー５２Ｆ経過２
	public const int E_3_3_E			= 32;	// ロビー凸経過終了
	public const int E_4_1				= 33;	// 帰宅・両親
	/// <summary>
	/// E_4_2_AK (34), E_4_2_MAIL (35) and E_4_2_AK_LS (36) all come before E_4_2 at 37. Within a
	/// family the plain name is therefore not always the lowest ID, and range checks should be
	/// written from the values.
	/// </summary>
	public const int E_4_2_AK			= 34;	// PC告発経過０
	public const int E_4_2_MAIL			= 35;	// :MAIL<_:>
	public const int E_4_2_AK_LS		= 36;	// PC告発経過２
	public const int E_4_2				= 37;	// PC告発経過
	public const int E_4_2_1F			= 38;	// PC告発１Ｆ経過
	public const int E_4_2_1F_LS		= 39;	// PC告発１Ｆ経過０
	public const int E_4_2_1F_EX		= 40;	// PC告発１Ｆ外経過
	public const int E_4_2_1F_IN		= 41;	// PC告発１Ｆ中経過
	public const int E_4_2_2F			= 42;	// PC告発２Ｆ経過
	public const int E_4_2_2F_EX		= 43;	// PC告発２Ｆ外経過
	public const int E_4_2_3F			= 44;	// PC告発３Ｆ経過
	public const int E_4_2_3F_EX		= 45;	// PC告発３Ｆ外経過
	public const int E_4_2_4F			= 46;	// PC告発４Ｆ経過
	public const int E_4_2_4F_EX		= 47;	// PC告発４Ｆ外経過
	public const int E_4_2_4F_R			= 48;	// PC告発４Ｆ外経過
	public const int E_4_2_E			= 49;	// PC告発経過終了
	public const int E_4_3				= 50;	// 帰宅・前夜
	public const int E_5_1				= 51;	// いつもの混信
	public const int E_5_2				= 52;	// 屋外経過
	public const int E_5_2_LS			= 53;	// 屋外経過０
	public const int E_5_2_AK_ROOM		= 54;	// 屋外ＰＣ告発部屋
	public const int E_5_2_MAIL			= 55;	// 屋外経過メール送信
	public const int E_5_2_T			= 56;	// 屋外終了後タバコ屋
	public const int E_5_3				= 57;	// 屋外経過３（TV砲）
	public const int E_5_4				= 58;	// 屋外経過４
	public const int E_6_1				= 59;	// 砂嵐
	public const int E_7_1				= 60;	// なかったことにしたい
	public const int E_7_1_LOOP			= 61;	// なかったことにしたいループ
	public const int E_7_1_TASK			= 62;	// なかったことにしたいタスク
	public const int E_7_2				= 63;	// 迷路
	public const int E_7_2_LS			= 64;	// 迷路経過０
	public const int E_7_2_SE			= 65;	// 迷路（一人目）
	public const int E_7_2_S_NEW		= 66;	// 迷路（一人目）初回起動
	public const int E_7_2_S_LS			= 67;	// 迷路（一人目）チュートリアル
	public const int E_7_2_S_SEL		= 68;	// 迷路（一人目）初回選択画面
	public const int E_7_2_S_CP			= 69;	// 迷路（一人目）初回選択完了
	public const int E_7_2_S_1			= 70;	// 迷路（一人目）十回経過１
	public const int E_7_2_S_2			= 71;	// 迷路（一人目）十回経過２
	public const int E_7_2_S_3			= 72;	// 迷路（一人目）十回経過３
	public const int E_7_2_S_4			= 73;	// 迷路（一人目）十回経過４
	public const int E_7_2_S_5			= 74;	// 迷路（一人目）十回経過５
	public const int E_7_2_S_6			= 75;	// 迷路（一人目）十回経過６
	public const int E_7_2_S_7			= 76;	// 迷路（一人目）十回経過７
	public const int E_7_2_S_8			= 77;	// 迷路（一人目）十回経過８
	public const int E_7_2_S_9			= 78;	// 迷路（一人目）十回経過９
	public const int E_7_2_S_10			= 79;	// 迷路（一人目）十回経過１０
	public const int E_7_2_S			= 80;	// 迷路（一人目）迷路経過
	public const int E_7_2_S_WIN		= 81;	// 迷路（一人目）開催ゲーム数設定
	public const int E_7_2_S_IN			= 82;	// 迷路（一人目）迷路入る
	public const int E_7_2_S_INEND		= 83;	// 迷路（一人目）迷路入る終り
	public const int E_7_2_B			= 84;	// 迷路（まとめ）
	public const int E_7_2_B_SPADE		= 85;	// 迷路（まとめ）スペード完了
	public const int E_7_2_B_DIA		= 86;	// 迷路（まとめ）ダイヤ完了
	public const int E_7_2_B_HART		= 87;	// 迷路（まとめ）ハート完了
	public const int E_7_2_B_CLOVER		= 88;	// 迷路（まとめ）クローバー完了
	public const int E_7_2_B_KUSABI		= 89;	// 迷路（まとめ）草火完了
	public const int E_7_2_B_6			= 90;	// 迷路（まとめ）
	public const int E_7_2_B_8			= 91;	// 迷路（まとめ）
	public const int E_7_2_B_10			= 92;	// 迷路（まとめ）
	public const int E_7_2_B_OUT		= 93;	// 迷路（まとめ）
	public const int E_7_2_S_E			= 94;	// 迷路（一人目）迷路経過終わり
	public const int E_7_2_E			= 95;	// 迷路（一人目）迷路経過終わり
	public const int E_8_1				= 96;	// 二人で迷路
	public const int E_8_2				= 97;	// 朝飯前
	public const int E_8_2_LS			= 98;	// 朝飯前経過０
	public const int E_8_2_MARK_LS		= 99;	// 朝飯前経過０
	public const int E_8_2_MARK			= 100;	// 朝飯前経過１＊
	public const int E_8_2_SCOPE		= 101;	// 朝飯前経過スコープ
	public const int E_8_2_STAIR		= 102;	// 朝飯前階段
	public const int E_8_2_STAIRUP		= 103;	// 朝飯前階段昇り
	public const int E_8_2_E			= 104;	// 朝飯前経過終わり
	public const int E_9_1				= 105;	// マンルイ
	public const int E_9_1_EVENT1		= 106;	// マンルイイベント１使用后
	public const int E_10_1				= 107;	// ロビー
	public const int E_10_2				= 108;	// 導入
	public const int E_DEBUG			= 109;	// デバッグ暫回避
	public const int E_SAKURA_CONTACT	= 110;	// 桜エンディング接触
	public const int E_KUSABI_CONTACT	= 111;	// 草火エンディング接触
	/// <summary>
	/// E_5_2_REMINDA through E_5_3_PERIOD (112–124) carry the 5_2 and 5_3 names but sit after the
	/// two CONTACT IDs, far from E_5_2 at 52 and E_5_3 at 57. A check over the range 52–58 does not
	/// include them.
	/// </summary>
	public const int E_5_2_REMINDA		= 112;	// 屋外経過RemindA再生
	public const int E_5_2_REMINDB		= 113;	// 屋外経過RemindB再生
	public const int E_5_2_ROKA_WALK	= 114;	// 廊下を歩く
	public const int E_5_2_ROKA_EXIT	= 115;	// 廊下玄関
	public const int E_5_2_KAIDAN_WALK	= 116;	// 階段を降りる
	public const int E_5_2_KAIDAN_EXIT	= 117;	// 階段玄関
	public const int E_5_2_ODORIBA_WALK	= 118;	// 踊場へ降りる
	public const int E_5_2_ODORIBA_EXIT	= 119;	// 踊場玄関
	public const int E_5_3_KUSABI_POINT	= 120;	// 病院草火で立ち止まる
	public const int E_5_3_PERIOD_DOWN	= 121;	// 公衆会館画像拡大
	public const int E_5_3_YAKEI		= 122;	// 夜景
	public const int E_5_3_DOC			= 123;	// ターンテーブルのドクドク
	public const int E_5_3_PERIOD		= 124;	// 公衆会館
	/// <summary>
	/// GET_COMIC_ and USE_COMIC_ share the event numbering even though they lack the E_ prefix.
	/// Each USE_ value is its GET_ counterpart plus two: 125 pairs with 127, and 126 pairs with
	/// 128.
	/// </summary>
	public const int GET_COMIC_1		= 125;	// ピッケル
	public const int GET_COMIC_2		= 126;	// 広報
	public const int USE_COMIC_1		= 127;	// ピッケル
	public const int USE_COMIC_2		= 128;	// 広報
	
	//フラグ
	public const int LF_9_1_1			= 0;	// マンルイ会話１
	/// <summary>
	/// Flag indices form their own space, starting at 0. LF_9_1_1 takes 0, and the 3_3 floor flags
	/// follow at 1–13, so flag numbers do not follow the chapter digits in their names.
	/// </summary>
	public const int LF_3_3_1F_1		= 1;	// 1F_1開始
	public const int LF_3_3_1F_2		= 2;	// 1F_2開始
	public const int LF_3_3_1F_3		= 3;	// 1F_3開始
	public const int LF_3_3_6F_1		= 4;	// 6F_1開始
	public const int LF_3_3_6F_2		= 5;	// 6F_2開始
	public const int LF_3_3_19F_1		= 6;	// 19F_1開始
	public const int LF_3_3_19F_2		= 7;	// 19F_2開始
	public const int LF_3_3_35F_1		= 8;	// 35F_1開始
	public const int LF_3_3_35F_2		= 9;	// 35F_2開始
	public const int LF_3_3_47F_1		= 10;	// 47F_1開始
	public const int LF_3_3_47F_2		= 11;	// 47F_2開始
	public const int LF_3_3_52F_1		= 12;	// 52F_1開始
	public const int LF_3_3_52F_2		= 13;	// 52F_2開始
	public const int LF_3_3_C			= 14;	// ロビー凸分岐
	public const int LF_TVTOP_BO_1		= 15;	// TVTOP凸方向1
	public const int LF_TVTOP_BO_7		= 16;	// TVTOP凸方向7
	public const int LF_TVTOP_BO_8		= 17;	// TVTOP凸方向8
	public const int LF_TVTOP_BO_9		= 18;	// TVTOP凸方向9
	public const int LF_TVTOP_BO_1V		= 19;	// TVTOP凸方向1（見終わった）
	public const int LF_TVTOP_BO_7V		= 20;	// TVTOP凸方向7（見終わった）
	public const int LF_TVTOP_BO_8V		= 21;	// TVTOP凸方向8（見終わった）
	public const int LF_TVTOP_BO_9V		= 22;	// TVTOP凸方向9（見終わった）
	public const int LF_TVTOP_FINISH	= 23;	// TVTOP終了
	public const int LF_SHELTER_SMALL	= 24;	// シェルター縮小
	public const int LF_SHELTER_WINSIZE	= 25;	// 勝利数参照
	public const int LF_SHELTER_LOOP	= 26;	// シェルターループ
	public const int LF_EVENTSTOP		= 27;	// イベント終了状態
	public const int LF_AKROOM_MAIL		= 28;	// メール発生
	/// <summary>
	/// The _3 flags for floors 6F, 19F, 47F, 52F and 35F (29–33) come after LF_AKROOM_MAIL rather
	/// than next to the _1 and _2 flags for the same floors. Within this group 35F is last,
	/// although it comes before 47F and 52F in the earlier runs.
	/// </summary>
	public const int LF_3_3_6F_3		= 29;	// 6F東郷
	public const int LF_3_3_19F_3		= 30;	// 19F東郷
	public const int LF_3_3_47F_3		= 31;	// 47F東郷
	public const int LF_3_3_52F_3		= 32;	// 52F東郷
	public const int LF_3_3_35F_3		= 33;	// 35F東郷
	/// <summary>
	/// 34 is one more than the highest flag index, LF_3_3_35F_3 at 33, and every index from 0 to 33
	/// has a name. So FLAG_NUM equals the number of flags defined. A new flag would take 34, and
	/// FLAG_NUM would become 35 to keep that equality.
	/// </summary>
	public const int FLAG_NUM			= 34;	// フラグ数
	
	//変数
	public const int LV_TASKSTOP		= 0;	// タスク強制終了中
	/// <summary>
	/// Value indices are a third space starting at 0 and are independent of the flag indices.
	/// LV_LOOPEND and LF_3_3_1F_1 are both 1, but that shared number does not connect them.
	/// </summary>
	public const int LV_LOOPEND			= 1;	// ループ終了中
	public const int LV_CURRENTFRAME	= 2;	// 再生中経過の現在フレーム指定
	public const int LV_COUNTER			= 3;	// カウンター
	public const int LV_SP				= 4;	// 電撃音
	public const int LV_ECR_F			= 4;	// 経過のﾌﾚｰﾑ数指定
	public const int LV_KINJO_F			= 5;	// 経過のフレーム数指定
	public const int LV_DEBUGSTART		= 6;	// デバッグ開始位置指定
	public const int LV_ELE_WAITTIME	= 7;	// エレベーター待ち時間指定
	public const int LV_ANIMFIELD		= 8;	// アニメ表示空間指定
	public const int LV_DIR				= 9;	// 方向指定
	public const int LV_VP				= 10;	// 視点指定
	public const int LV_SHELTER_ID		= 11;	// シェルターID
	public const int LV_DIR2			= 12;	// 方向指定
	public const int LV_VP2				= 13;	// 視点指定
	public const int LV_SHELTER_TRAMPFLAG = 14;	// shelter.cs：落とし穴関連発生フラグ（SHELTERIDと保存先が不便なので追加した
	public const int LV_SHELTER_NO 		= 15;	// 保存先変更(SHELTER_IDと保存先が不便なので追加した。
	public const int LV_SEID0			= 16;	// SE０指定
	public const int LV_SEID1			= 17;	// SE１指定
	public const int LV_SEID2			= 18;	// SE２指定
	public const int LV_PROCESS			= 19;	// 進行状況
	public const int LV_SCENE			= 20;	// cp_cc.cs：シーン取得
	public const int LV_SPNO			= 21;	// 視点タイプ
	public const int LV_SEID3			= 22;	// ３行指定
	public const int LV_R				= 23;	// 画像Ｒ
	public const int LV_G				= 24;	// 画像Ｇ
	public const int LV_B				= 25;	// 画像Ｂ
	public const int LV_SEEKFLAG		= 26;	// 強制早送りフラグ
	public const int LV_MESSNO			= 27;	// ネタバレ妨害発生№保存先
	public const int LV_Y				= 28;	// 接触評価
	/// <summary>
	/// No LV_ name takes index 29, so the run goes from LV_Y at 28 straight to 30.
	/// </summary>
	public const int LV_TASKWAIT		= 30;	// タスクスキップ後の待ち時間
	public const int LV_5_2_PROCESS		= 31;	// > 5_2_0用進行状況保存
	/// <summary>
	/// 32 is one more than the highest value index, LV_5_2_PROCESS at 31, so every LV_ constant,
	/// and the unnamed 29, lies below it.
	/// </summary>
	public const int VALUE_NUM			= 32;	// 変数数

	//緊急避難用ＤＦ
	public const int DF_SHELTER_DUMMY		= 0;	// 起動時に作る駄目ﾌﾗｸﾞ
	/// <summary>
	/// DF indices are yet another space, and 0–5 are consecutive. Here hart (2) comes before dia
	/// (3), while among the E_7_2_B completion events DIA (86) comes before HART (87). Neither
	/// order can be derived from the other.
	/// </summary>
	public const int DF_SHELTER_SPADE		= 1;	// スペードコンプリートフラグ
	public const int DF_SHELTER_HART		= 2;	// ハートコンプリートフラグ
	public const int DF_SHELTER_DIA			= 3;	// ダイヤコンプリートフラグ
	public const int DF_SHELTER_CLOVER		= 4;	// クローバーコンプリートフラグ
	public const int DF_SHELTER_KUSABI		= 5;	// 草火コンプリートフラグ
	
	/// <summary>
	/// DF_SHELTER_SPEED jumps to 20, so 6–19 have no name in this group.
	/// </summary>
	public const int DF_SHELTER_SPEED			= 20;	// 緊急避難 表示速度
	
	//文字列略称領域（変数設定でたまに便利）
	//[文字列略称]
	public const string S_24WARD			= "24 Ward";
	/// <summary>
	/// These S_ strings are plain English place and floor labels. Their text does not always follow
	/// the constant name: S_PERIOD, for one, holds a different word, so look a label up by its
	/// constant rather than by its name.
	/// </summary>
	public const string S_AREAA1			= "area A1";
	public const string S_AREAA3			= "area A3";
	public const string S_AREAD3			= "area D3";
	public const string S_AREAD4			= "area D4";
	public const string S_AREAE2			= "area E2";
	public const string S_1F				= "1F";
	public const string S_2F				= "2F";
	public const string S_3F				= "3F";
	public const string S_60F				= "60F";
	public const string S_4F				= "4F";
	public const string S_ROOF				= "roof";
	public const string S_24PRECINCT		= "24 precinct";
	public const string S_IEDUBUILDING		= "IEDU building";
	public const string S_KINJOBUILDING		= "kinjo building";
	public const string S_MULHOLLAND		= "MULHOLLAND";
	public const string S_MALLCIRCUS		= "mall circus";
	public const string S_UNDERGROUND		= "underground";
	public const string S_ROUTE				= "route";
	public const string S_PLATFORM			= "platform";
	public const string S_COACH				= "coach";
	public const string S_TRANSMITTER		= "transmitter";
	public const string S_PERIOD			= "masspro center";
	public const string S_SHELTER_CIRCUS	= "shelter circus";
	public const string S_NO1				= "NO.1";
	public const string S_ELEVATOR			= "elevator";
	public const string S_TVTOWER			= "TV tower";
	public const string S_OBSERVATORY		= "observatory";
	public const string S_BLACKBOX			= "blackBOX";
	public const string S_AREAC4			= "area C4";
	public const string S_HARAKIRIBC		= "harakiri BC";
	public const string S_FELONIOUSDPT1		= "felonious dtp.1";
	public const string S_FELONIOUSDPT2		= "felonious dtp.2";
	public const string S_5F				= "5F";
	public const string S_6F				= "6F";
	public const string S_19F				= "19F";
	public const string S_35F				= "35F";
	public const string S_47F				= "47F";
	public const string S_52F				= "52F";

	//[経過文字列]
	public const string S2_2_1				= "Monday 29,NOV,1999";
	/// <summary>
	/// The per-event texts are grouped by a shared prefix, with slot digits 1–4 and sometimes a
	/// variant letter. Not every group fills all four slots: S3_2_ has no _1, and S4_3_ has only _2
	/// and _4. Some literals repeat under different names, for example S3_1_3, S3_2_3 and S5_1_3
	/// hold the same text, so editing one leaves the others unchanged.
	/// </summary>
	public const string S2_2_2				= "05:48 PM";
	public const string S2_2_3				= "ﾊﾗｷﾘ ﾊﾞｯﾃｨﾝｸﾞｾﾝﾀｰ";
	public const string S2_2_4				= "ﾐﾂﾀﾞﾝ";
	public const string S3_1_1				= "Tuesday 30,NOV,1999";
	public const string S3_1_2				= "08:38 AM";
	public const string S3_1_3				= "24ｼｮ";
	public const string S3_2_2				= "02:50 PM";
	public const string S3_2_3				= "24ｼｮ";
	public const string S3_2_4				= "ｵｸｼﾞｮｳ";
	public const string S3_3_2				= "07:44 PM";
	public const string S3_3_3				= "IEDUﾋﾞﾙ";
	public const string S3_3_4				= "ｶﾑｲ ｼｮﾌﾞﾝ";
	public const string S4_2_1				= "Friday 24,DEC,1999";
	public const string S4_2_2				= "03:01 PM";
	public const string S4_2_3				= "ｷﾝｼﾞｮｳﾋﾞﾙ";
	public const string S4_2_4				= "ﾋﾐﾂ ﾉ ﾊﾅｿﾞﾉ";
	public const string S4_3_2				= "04:06 PM";
	public const string S4_3_4				= "ｱｲ ﾉ ｶﾀﾗｲ";
	public const string S5_1_2				= "06:58 PM";
	public const string S5_1_3				= "24ｼｮ";
	public const string S5_1_4				= "ｼｮﾌﾞﾝ ﾒｲﾚｲ]";
	public const string S5_2_2A				= "07:07 PM";
	public const string S5_2_3A				= "ｼﾞﾀｸ ﾏﾝｼｮﾝ";
	public const string S5_2_2B				= "07:56 PM";
	public const string S5_2_3B				= "ﾀﾊﾞｺﾔ ﾏﾙﾎﾗﾝﾄﾞ";
	public const string S5_2_4B				= "ﾄﾋﾞﾗ ﾉ ﾑｺｳﾍ";
	public const string S5_2_3C				= "ﾌﾟﾗｯﾄﾌｫｰﾑ";
	public const string S5_2_4C				= "ﾀﾅﾄｽ";
	public const string S5_3_3A				= "ﾄｸﾍﾞﾂｷｭｳｺｳ";
	public const string S5_3_4A				= "ﾈﾂﾞ4ｺﾞｳ";
	public const string S5_3_3B				= "ﾐｶｲﾊﾂ ﾁｸ";
	public const string S5_3_4B				= "ﾊﾁｽｶ ｼﾝﾘﾝｺｳｴﾝ";
	public const string S5_3_3C				= "ﾄﾚｲﾝ ﾄﾞｯｸﾞ";
	public const string S5_3_4C				= "ﾄﾗﾝｽﾐｯﾀｰ";
	public const string S5_4_3				= "ｻｲｼｭｳｴｷ";
	public const string S5_4_4				= "ﾏｽﾌﾟﾛ ｾﾝﾀｰ";
	public const string S6_1_2				= "09:00 PM";
	public const string S6_1_4				= "ｹﾓﾉ ﾀﾁ";
	public const string S7_2_3A				= "ｼｪﾙﾀｰ ﾋﾛﾊﾞ";
	public const string S7_2_4A				= "ﾎﾞｰﾘﾝｸﾞ";
	public const string S7_2_3B				= "ｷｮｼﾞｭｳ ｸｲｷ";
	public const string S7_2_4B				= "ｻﾝｶｸﾄｳ 1";
	public const string S7_2_4C				= "ｻﾝｶｸﾄｳ 2";
	public const string S7_2_4D				= "ｻﾝｶｸﾄｳ 3";
	public const string S7_2_4E				= "ｻﾝｶｸﾄｳ 4";
	public const string S7_2_4F				= "ｻﾝｶｸﾄｳ 5";
	public const string S7_2_4G				= "ｻﾝｶｸﾄｳ 6";
	public const string S7_2_4H				= "ｻﾝｶｸﾄｳ 7";
	public const string S7_2_4I				= "ｻﾝｶｸﾄｳ 8";
	public const string S7_2_4J				= "ｻﾝｶｸﾄｳ 9";
	public const string S7_2_4K				= "ｻﾝｶｸﾄｳ 10";
	public const string S8_2_3A				= "TVﾀﾜｰ ｻｲｼﾞｮｳｶｲ";
	public const string S8_2_4				= "ﾃﾝﾎﾞｳ ﾎﾞﾁ";
	public const string S8_2_3B				= "ﾌﾞﾗｯｸBOX";
	public const string S9_1_1				= "Saturday 25,DEC,1999";
	public const string S9_1_2				= "06:28 AM";
	public const string S9_1_4				= "ﾏﾝﾙｲ ﾎｰﾑﾗﾝ";
	/// <summary>
	/// S_AREAB2, S_DIVISION12, S_HOME and S_SAME are listed here, after the S9_1_ set, rather than
	/// with the earlier S_ labels. The time string S4_2_AK is also here and not with the S4_2_ set,
	/// so search the whole file when looking for a label.
	/// </summary>
	public const string S_AREAB2			= "area B2";
	public const string S_DIVISION12		= "division12";
	public const string S_HOME				= "home";
	public const string S4_2_AK				= "01:40 PM";
	public const string S_SAME				= "same-day";


	//視点略称
	//カイダン側視点
	public const int SC_KAIDAN		= 3072;
	/// <summary>
	/// Scene IDs (SC_) run one apart from SC_KAIDAN at 3072 to SC_LOOP2 at 3111, 40 values in all,
	/// well above every small index space. Each scene block then lists its own small indices, which
	/// restart per block. VP_KAIDAN_EXIT and VP_ROKA_EXIT are both 1, yet they belong to different
	/// scenes.
	/// </summary>
	public const int VP_KAIDAN_EXIT	= 1;	// 出口
	//ロカ側視点
	public const int SC_ROKA		= 3073;
	/// <summary>
	/// CA_ and VP_ counts are independent even within one block: CA_ROKA_ENTER and VP_ROKA_ENTER
	/// are both 0.
	/// </summary>
	public const int CA_ROKA_ENTER	= 0;	// 右開扉
	public const int CA_ROKA_WAIT	= 1;	// 左開扉
	public const int VP_ROKA_ENTER	= 0;	// 正面
	public const int VP_ROKA_EXIT	= 1;	// 出口
	//エスカ側視点
	public const int SC_ESKA		= 3074;
	public const int CA_ESKA_DOWN	= 0;	// エスカ下降
	public const int VP_ESKA_ENTER	= 0;	// 正面
	public const int VP_ESKA_EXIT	= 1;	// 後ろ
	public const int VP_ESKA_ODORIBA= 2;	// 踊場一部
	//ヤケイ側
	public const int SC_YAKEI			= 3075;
	public const int CA_YAKEI_TVCU		= 0;	// TVタワー俯瞰
	public const int CA_YAKEI_FRONT		= 1;	// ロビー正面
	public const int CA_YAKEI_SIDE		= 2;	// ロビー横
	public const int MM_YAKEI_TRAIN		= 0;	// 列車暗転
	public const int MM_YAKEI_LIGHT		= 1;	// トンネル内ライト
	public const int MA_YAKEI_LIGHTMOVE	= 0;	// トンネル内ライトmove
	public const int VP_YAKEI_WINDOW	= 0;	// 窓外
	//プラットフォーム側視点
	public const int SC_PLATHOME		= 3076;
	public const int CA_HOME_SITDOWN	= 0;	// 座っている
	public const int CA_HOME_UPDOWN		= 1;	// 左扉上下
	public const int CA_HOME_UPDOWN2	= 2;	// 右扉上下
	public const int CA_HOME_START		= 3;	// 出発表示
	public const int CA_HOME_FRONT		= 4;	// 前方ﾄﾝﾈﾙ見る
	public const int CA_HOME_MORI		= 5;	// 森見る
	public const int CA_HOME_MORIBACK	= 6;	// 別れ際少女
	
	/// <summary>
	/// These MM_ entries in the platform block have no scene infix and continue up to MM_PH_TRAIN
	/// at 8. The MA_ entries listed under each MM_ restart at 0: MA_HOME_STOP 0 and MA_HOME_START 1
	/// follow MM_HOME 5, then MA_TRAINDOOR 0 follows MM_TRAINDOOR 6.
	/// </summary>
	public const int MM_FENTER			= 0;	// FENTER暗転
	public const int MM_FEXIT			= 1;	// FEXIT暗転
	public const int MM_REXIT			= 2;	// REXIT暗転
	public const int MM_RENTER			= 3;	// RENTER暗転
	public const int MM_HOMEDOOR		= 4;	// hOMEﾄﾞｱ暗転
	public const int MM_HOME			= 5;	// HOME暗転
	public const int MA_HOME_STOP		= 0;	// 停止
	public const int MA_HOME_START		= 1;	// start
	//ポイント
	public const int MM_TRAINDOOR		= 6;	// 電車扉暗転
	public const int MA_TRAINDOOR		= 0;	// 扉抜いてる
	public const int MM_LIGHT			= 7;	// ライト暗転
	public const int MA_LIGHT_MOVE		= 0;	// ライト横移動開始
	public const int MM_PH_TRAIN		= 8;	// 電車暗転
	public const int MA_PH_TRAINSTART	= 0;	// 電車start
	public const int VP_HOME_ENTER		= 0;	// ENTER視点
	/// <summary>
	/// VP value 1 has no name in this block. The ENTER dummy takes 2, and the R and F viewpoints
	/// fill 3–6.
	/// </summary>
	public const int VP_HOME_DUMMYENTER	= 2;	// ENTERﾀﾞﾐｰ
	public const int VP_RENTER			= 3;	// RENTER視点
	public const int VP_RVIEW			= 4;	// REXIT視点
	public const int VP_FENTER			= 5;	// FENTER視点
	public const int VP_FVIEW			= 6;	// FEXIT視点
	//電車内視点
	public const int SC_TRAIN			= 3077;
	/// <summary>
	/// The CA_ values for SC_TRAIN start at 7 rather than 0 and run 7–10. MM_ 2 has no name in this
	/// block.
	/// </summary>
	public const int CA_TRAINSTOP		= 7;	// 停止画像停止
	public const int CA_TRAINSTOP2		= 8;	// 停止画像ﾄﾝﾈﾙ駅到着開始
	public const int CA_TRAINSTOP3		= 9;	// 停止画像ﾄﾝﾈﾙ出発開始
	public const int CA_TRAIN_JIMAKU	= 10;	// 下部ｼﾞﾏｸ背景前視点
	public const int MM_ENTERDOOR		= 0;	// ENTER扉暗転
	public const int MA_ENTERDOOR_OPEN	= 0;	// 扉開く開始
	public const int MM_STRAIN			= 1;	// 停止ﾄﾞｱ前
	public const int MA_STRAIN_STOP		= 1;	// 停止くる開始
	public const int MM_STRAIN_DOOR		= 3;	// 停止ﾄﾞｱ暗転
	public const int VP_STRAIN_ENTER	= 0;	// 定位置視点
	public const int VP_STRAIN_DUMENTER	= 2;	// ダミー定位置視点
	//ドクトルサービス光弥
	public const int SC_DOC			= 3078;
	/// <summary>
	/// The CA_ values for SC_DOC run 0–9 without gaps. MA_DOC_TTURN, MA_DOC_IN and MA_DOC_OUT count
	/// 0–2 under MM_DOC_TRAIN, and MA_DOC_TURN restarts at 0 under MM_DOC_TURNTABLE.
	/// </summary>
	public const int CA_DOC_UPVIEW	= 0;	// 上方視点
	public const int CA_DOC_IN		= 1;	// 前進
	public const int CA_DOC_INKOYA	= 2;	// 停止小屋前
	public const int CA_DOC_INTABLE	= 3;	// 停止扉前
	public const int CA_DOC_INENTER	= 4;	// 入った
	public const int CA_DOC_INEND	= 5;	// たどり着いた
	public const int CA_DOC_TURNTABLE= 6;	// ターンテーブル
	public const int CA_DOC_OUT		= 7;	// OUT
	public const int CA_DOC_UPVIEW2	= 8;	// 上方視点２（ターンテーブル
	public const int CA_DOC_IN2		= 9;	// 前進ターンテーブル
	public const int MM_DOC_TRAIN	= 0;	// 背景が停止画像
	public const int MA_DOC_TTURN	= 0;	// ターンテーブル到着開始フレーム
	public const int MA_DOC_IN		= 1;	//	前進開始フレーム
	public const int MA_DOC_OUT		= 2;	//	アウト開始フレーム
	public const int MM_DOC_TURNTABLE= 1;	// 画像停止
	public const int MA_DOC_TURN	= 0;	// ターンテーブル前進
	public const int VP_DOC_DUMMY	= 0;	// ダミー視点
	//Blast1：小屋前走査線
	public const int BL_KOYA		= 1;	// 座標
	//公衆会館
	public const int SC_PERIOD		= 3079;
	public const int CA_PERIOD_UP	= 0;	// 上方視点
	public const int MM_PERIOD_R	= 0;	// ROOM
	public const int MM_PERIOD_F	= 1;	// F暗転
	public const int MM_PERIOD_TRAIN= 3;	// 電暗転
	public const int MA_PERIOD_TRAINDOOR = 0;	// 扉開く開始
	public const int MA_PERIOD_TRAINSTOP = 1;	// 停止開始フレーム
	public const int VP_PERIOD_EXIT	= 0;	// EXIT視点
	public const int VP_PERIOD_RENTER= 1;	// ROOMENTER視点
	public const int VP_PERIOD_FENTER= 2;	// F ENTER視点
	public const int VP_PERIOD_F	= 3;	// F 視点
	public const int VP_PERIOD_R	= 4;	// ROOMEXIT視点
	//電車（ブラックBOX、利名
	public const int SC_TRAIN2		= 3080;
	/// <summary>
	/// The MM_ values in SC_TRAIN2 are listed out of numeric order (1, 4, then 2 further down), and
	/// MM_ 0 and 3 have no name in this block. BL_TRAIN2 is 0 while BL_KOYA in the SC_DOC block is
	/// 1, each within its own block.
	/// </summary>
	public const int CA_TRAIN2_HOME	= 0;	// 家
	public const int CA_TRAIN2_MITAME = 1;	// 3に当たった
	public const int CA_TRAIN2_WINDOW = 2;	// WINDOW
	public const int CA_TRAIN2_TRAIN= 3;	// 電車
	public const int CA_TRAIN2_PASS	= 4;	// 通過
	public const int CA_TRAIN2_TUNNEL=5;	// 中
	public const int MM_TRAIN2_TRAIN= 1;	// 電車（停止画像
	public const int MM_TRAIN2_TLIGHT = 4;	// T暗転
	public const int MA_TRAIN2_TRAINSTOP = 1;	// 停止開始フレーム
	//ライト暗転
	public const int MM_TRAIN2_LIGHT= 2;	// ライト暗転
	public const int MA_TRAIN2_LIGHTMOVE = 0;	// ライト横移動開始
	public const int VP_TRAIN2_INSIDE= 1;	// WINDOW
	//Blast1：家
	public const int BL_TRAIN2		= 0;	// 座標
	public const int SM_TRAIN2_TUNNEL= 9;	// ジマク：トンネルプロトタイプ
	//バットマン
	public const int SC_BAT			= 3081;
	public const int CA_BAT_COMMON	= 0;	// BAT
	//ループ列車
	public const int SC_LOOP		= 3082;
	public const int CA_LOOPEND		= 2;	// 終らない為の戻り
	public const int CA_FORM		= 3;	// form
	public const int MM_LOOP_DOOR	= 2;	// 扉暗転
	public const int MA_LOOP_DOOR	= 0;	// doorからtoro、doorは1Fでjyasiくなるので、
	public const int VP_LOOP_TURO	= 1;	// turo視点
	public const int VP_LOOP_HOME	= 5;	// 念のためhome視点
	//24出口
	public const int SC_24OUT		= 3083;
	public const int CA_LIF2		= 0;	//ﾗｲﾌ2
	public const int CA_LIF8		= 1;	//ﾗｲﾌ8
	public const int CA_LIF2S		= 2;	//ﾗｲﾌ2境界線
	public const int CA_LIF8S		= 3;	//ﾗｲﾌ８境界線
	//24ROOF
	public const int SC_24ROOF		= 3084;
	public const int CA_LIF4		= 0;	//ﾗｲﾌ4
	//24
	public const int SC_24			= 3085;
	public const int CA_24_COMMON	= 5;
	//E/R出口
	public const int SC_EROUT		= 3086;
	public const int CA_LIF5		= 0;	//ﾗｲﾌ5
	public const int CA_LIF5_1		= 1;	//ﾗｲﾌ5
	//踊場
	public const int SC_ODORIBA			= 3087;
	public const int VP_ODORIBA_ROKA	= 0;	// 正面ロカトビラ
	public const int VP_ODORIBA_ENTER	= 1;	// 正面ドア
	public const int VP_ODORIBA_EXIT	= 2;	// 正面SELFREAD
	public const int VP_ODORIBA_ESKA	= 3;	// ﾀﾞﾐｰ：エスカ⇔廊下暗転抜け場所
	//金城出口
	public const int SC_KINJOOUT	= 3088;
	public const int CA_LIF6		= 0;	//ﾗｲﾌ6
	//特設噴水広場扉
	public const int SC_SSQUARE		= 3089;
	public const int CA_LIF9		= 0;	//ﾗｲﾌ9
	public const int CA_LIF9_1		= 1;	//ﾗｲﾌ9
	//視点
	public const int VP_SSQUARE_START	= 0;	// 視点：START
	public const int VP_SSQUARE_1		= 1;	// 視点：PUTの１
	public const int VP_SSQUARE_2		= 2;	// 視点：PUTの２
	public const int VP_SSQUARE_3		= 3;	// 視点：PUTの３
	public const int VP_SSQUARE_4		= 4;	// 視点：PUTの４
	public const int VP_SSQUARE_5		= 5;	// 視点：PUTの５
	public const int VP_SSQUARE_6		= 6;	// 視点：PUTの６
	public const int VP_SSQUARE_7		= 7;	// 視点：PUTの７
	public const int VP_SSQUARE_8		= 8;	// 視点：PUTの８
	public const int VP_SSQUARE_9		= 9;	// 視点：PUTの９
	public const int VP_SSQUARE_SELECT	= 10;	// 視点：選択視点
	//ロビー中央のTOW変数
	public const int BL_TOW		= 1;	// Blast[1]
	public const int SM_TOW1	= 4;	// Sprmode[4]（表示用Speed－1計算の為。注意。（Sprmodeを使っていればどれでも/最小値-1で計算する。
	public const int SM_TOW2	= 7;	// Sprmode[7]
	public const int SM_TOW3	= 8;	// Sprmode[8]
	public const int SM_TOW_CP	= 10;	// Sprmode[10]：クローバー・ハート・ゆびきり
	//エレベーター
	public const int SC_ELEVATOR	= 3090;
	//エレベーターの処理用arg
	public const int CA_DOWN		= 0;	// 下降
	/// <summary>
	/// The elevator CA_ values 0–4 are consecutive. Each MM_ with moves carries its own MA_ count
	/// from 0, so MA_LOOPSTOP is 1 under MM_LOOP 3. MM_DUMMY takes 1 and has no MA_ entry.
	/// </summary>
	public const int CA_UP			= 1;	// 上昇
	public const int CA_DOWNUP		= 2;	// 下降上昇
	public const int CA_ENTER		= 3;	// エンターENTER
	public const int CA_ENTER2		= 4;	// ２回目の
	public const int MM_INNERDOOR	= 0;	// 内扉開く暗転
	public const int MA_INNERDOOR	= 0;	// 開く開始フレーム
	public const int MM_DUMMY		= 1;	// ダミー
	public const int MM_BLDG		= 2;	// 建物外部移動時暗転
	public const int MA_BLDG		= 0;	// 移動開始フレーム
	public const int MM_LOOP		= 3;	// ループ暗転
	public const int MA_LOOP		= 0;	// 暗転移動
	public const int MA_LOOPSTOP	= 1;	// 外扉開始フレーム
	//TVﾀﾜｰﾈｽﾞ地下走査線
	public const int SC_NEZU		= 3091;
	public const int VP_NEZU_EVENT	= 1;	// EVENT視点
	//Ｅ／Ｒ１Ｆ
	public const int SC_ECR1F		= 3092;
	public const int CA_ECR1F_MOVE	= 0;	// 扉動く
	public const int CA_ECR1F_STOP	= 1;	// 扉止まる
	public const int VP_ECR1F_2		= 1;	// ２Ｆ上がる
	public const int VP_ECR1F_3		= 2;	// ３Ｆ上がる
	public const int VP_ECR1F_4		= 3;	// ４Ｆ上がる
	public const int VP_ECR1F_ELE	= 4;	// ＥＬＥＶＡＴＯＲ
	//Ｅ／Ｒ
	public const int SC_ECR			= 3093;
	public const int CA_ECR_MOVE	= 2;	// 扉動く
	public const int CA_ECR_STOP	= 3;	// 扉止まる
	public const int VP_ECR_ELE		= 0;	// ＥＬＥＶＡＴＯＲ視点
	public const int VP_ECR_ELE_F	= 1;	// ＦＳＥＮＴＥＲ視点
	/// <summary>
	/// The event viewpoints are not in floor order: 35F is 3, 52F is 6, 47F is 10, 19F is 16 and 6F
	/// is 18. A floor cannot be computed from a value, so it has to be picked by name.
	/// </summary>
	public const int VP_ECR_EVENT_35F	= 3;	// ３５Ｆ
	public const int VP_ECR_EVENT_52F	= 6;	// ５２Ｆ
	public const int VP_ECR_EVENT_47F	= 10;	// ４７Ｆ
	public const int VP_ECR_EVENT_19F	= 16;	// １９Ｆ
	public const int VP_ECR_EVENT_6F	= 18;	// ６Ｆ
	//金城建設１Ｆ
	public const int SC_KINJO1F		= 3094;
	/// <summary>
	/// In this block VP_KINJO1F_EX is 1 and _IN is 2, whereas the upper-floor block has
	/// VP_KINJOF_IN at 0 and _EX at 1. IN and EX are therefore ordered differently in the two
	/// blocks.
	/// </summary>
	public const int MM_KINJO1F_DOOR= 0;		// 扉開く暗転
	public const int MA_KINJO1F_DOOR= 0;		// 扉開く移動開始（実際は閉まる移動もある
	public const int VP_KINJO1F_EX	= 1;
	public const int VP_KINJO1F_IN	= 2;
	//Ｂｌａｓｔ	1WF光
	public const int BL_KINJO1F		= 0;
	//Ｓｐｒｍｏｄｅ1W光	
	public const int SM_KINJO1FBTNIN2	= 4;			// １Ｆ
	/// <summary>
	/// With SM_KINJO1FBTNIN2 at 4, the four IN button values run one apart from 4 to 7.
	/// SM_KINJO_1FBTNEX, spelled with the extra underscore, skips 8 and takes 9.
	/// </summary>
	public const int SM_KINJO1FBTNIN3	= 5;			// ２Ｆ
	public const int SM_KINJO1FBTNIN4	= 6;			// ３Ｆ
	public const int SM_KINJO1FBTNIN5	= 7;			// ４Ｆ
	public const int SM_KINJO_1FBTNEX	= 9;// ＥＸ開ボタン
	//金城建設上階
	public const int SC_KINJOF		= 3095;
	public const int MM_KINJOF_DOOR	= 1;		// 扉暗転
	public const int MA_KINJOF_DOOR	= 0;		// 扉開く移動開始（実際は閉まる移動もある
	public const int VP_KINJOF_IN	= 0;
	public const int VP_KINJOF_EX	= 1;
	public const int VP_KINJOF_ROOM	= 3;
	//Ｂｌａｓｔ	WF光
	public const int BL_KINJOF		= 0;
	//Ｓｐｒｍｏｄｅ光（イベント扉
	public const int SM_KINJOF_EXU	= 6;		// 上り
	public const int SM_KINJOF_EXD	= 7;		// 下り
	//Ｓｐｒｍｏｄｅ光（EＸ出口指定
	public const int SM_KINJOF_ELE	= 1;		// ELEVATOR
	/// <summary>
	/// For the four floors, SM_KINJOF_nF equals n plus one: 1F is 2 and 4F is 5. ELE takes 1, and
	/// the event-door values above take the next two, 6 and 7.
	/// </summary>
	public const int SM_KINJOF_1F	= 2;		// 1F
	public const int SM_KINJOF_2F	= 3;		// 2F
	public const int SM_KINJOF_3F	= 4;		// 3F
	public const int SM_KINJOF_4F	= 5;		// 4F
	//タバコ屋
	public const int SC_TABAKOYA		= 3096;
	public const int CA_TABAKOYA_START	= 0;	//START地下鉄降りる
	public const int CA_TABAKOYA_UNDERGROUND= 1;//使わないUNDERGROUND暗黒
	public const int CA_TABAKOYA_JIMAKU	= 2;	//ジマク表示時
	public const int SC_KINJOR			= 3097;//屋上
	public const int VP_KINJOR_CENTER	= 1;
	//TVTOWER展望台
	public const int SC_TVTOP		= 3098;
	/// <summary>
	/// The CA_ values for this scene run 0–3 without gaps. MA_TVTOP_STAIR and MA_TVTOP_STAIR2 count
	/// 0 and 1 under MM_TVTOP_STAIR.
	/// </summary>
	public const int CA_TVTOWER_OUT	= 0;		// backgroundの通路（真下向いて下りる
	public const int CA_TVTOP_STAIR	= 1;		// 通路から一気に展望台選らGBE
	public const int CA_TVTOP_STAIRUP= 2;
	public const int CA_TVTOP_STAIR2= 3;		// go backgroundから通路　
	public const int MM_TVTOP_DOOR	= 0;		// 扉暗転
	public const int MA_TVTOP_DOOR	= 0;
	public const int MM_TVTOP_STAIR	= 1;		// 階段暗転　背景で使う
	public const int MA_TVTOP_STAIR	= 0;
	public const int MA_TVTOP_STAIR2= 1;		// 階段前通路暗転
	/// <summary>
	/// These viewpoint values are not consecutive: 7, 11 and 15 have no name. The BO_ suffix does
	/// not match the value either, for example VP_TVTOP_BO_7 is 10 and VP_TVTOP_BO_1 is 16.
	/// </summary>
	public const int VP_TVTOP_SC_S	= 1;		// 南視点
	public const int VP_TVTOP_BO_2	= 2;		// 方向指定しないものは
	public const int VP_TVTOP_POINT	= 3;		// 東
	public const int VP_TVTOP_BO_3	= 4;		// 北東
	public const int VP_TVTOP_BO_4	= 5;		// 北
	public const int VP_TVTOP_BO_5	= 6;		// 北西
	public const int VP_TVTOP_BO_6	= 8;		// 西
	public const int VP_TVTOP_SC_N	= 9;		// 北視点
	public const int VP_TVTOP_BO_7	= 10;		// 南西
	public const int VP_TVTOP_BO_8	= 12;		// 南
	public const int VP_TVTOP_BO_9	= 13;		// 南東
	public const int VP_TVTOP_BO_10	= 14;		// ラセン階段
	public const int VP_TVTOP_BO_1	= 16;		// PUT
	//Ｂｌａｓｔ		光
	public const int BL_BO_1	= 2;	public const int SM_TVTOP_BO_1	= 1;
	public const int BL_BO_2	= 3;	public const int SM_TVTOP_BO_2	= 0;
	public const int BL_BO_3	= 4;	public const int SM_TVTOP_BO_3	= 1;
	public const int BL_BO_4	= 5;	public const int SM_TVTOP_BO_4	= 1;
	public const int BL_BO_5	= 6;	public const int SM_TVTOP_BO_5	= 1;
	public const int BL_BO_6	= 7;	public const int SM_TVTOP_BO_6	= 1;
	public const int BL_BO_7	= 8;	public const int SM_TVTOP_BO_7	= 1;
	public const int BL_BO_8	= 9;	public const int SM_TVTOP_BO_8	= 1;
	public const int BL_BO_9	= 10;	public const int SM_TVTOP_BO_9	= 1;
	public const int BL_BO_10	= 11;	public const int SM_TVTOP_BO_10	= 1;
	public const int BL_SC_N	= 12;	public const int SM_TVTOP_SC_N	= 1;
	public const int BL_SC_W	= 13;	public const int SM_TVTOP_SC_W	= 1;
	public const int BL_SC_S	= 14;	public const int SM_TVTOP_SC_S	= 1;
	public const int BL_SC_E	= 15;	public const int SM_TVTOP_SC_E	= 1;
	//緊急避難場所
	public const int SC_SHELTER		= 3099;
	
	/// <summary>
	/// Each door viewpoint holds its door number minus one: VP_SHELTER_2DOOR is 1 and
	/// VP_SHELTER_17DOOR is 16. ENTER is 0, and 17 has no name before the END entries begin.
	/// </summary>
	public const int VP_SHELTER_ENTER		= 0;
	public const int VP_SHELTER_2DOOR		= 1;
	public const int VP_SHELTER_3DOOR		= 2;
	public const int VP_SHELTER_4DOOR		= 3;
	public const int VP_SHELTER_5DOOR		= 4;
	public const int VP_SHELTER_6DOOR		= 5;
	public const int VP_SHELTER_7DOOR		= 6;
	public const int VP_SHELTER_8DOOR		= 7;
	public const int VP_SHELTER_9DOOR		= 8;
	public const int VP_SHELTER_10DOOR		= 9;
	public const int VP_SHELTER_11DOOR		= 10;
	public const int VP_SHELTER_12DOOR		= 11;
	public const int VP_SHELTER_13DOOR		= 12;
	public const int VP_SHELTER_14DOOR		= 13;
	public const int VP_SHELTER_15DOOR		= 14;
	public const int VP_SHELTER_16DOOR		= 15;
	public const int VP_SHELTER_17DOOR		= 16;
	/// <summary>
	/// END entries exist only for doors 2, 5, 6, 9, 10, 13, 14 and 17. Each equals its door number
	/// plus 16, so door 2 gives 18 and door 17 gives 33, and the values between them have no name.
	/// </summary>
	public const int VP_SHELTER_2END		= 18;
	public const int VP_SHELTER_5END		= 21;
	public const int VP_SHELTER_6END		= 22;
	public const int VP_SHELTER_9END		= 25;
	public const int VP_SHELTER_10END		= 26;
	public const int VP_SHELTER_13END		= 29;
	public const int VP_SHELTER_14END		= 30;
	public const int VP_SHELTER_17END		= 33;
	/// <summary>
	/// OUT and DUMMY come in pairs for the same eight doors, and each DUMMY is its OUT plus one, as
	/// with 38 and 39 for door 2. The OUT offset from the door number is not fixed: door 2 gives 38
	/// (offset 36), while door 17 gives 56 (offset 39). VP_SHELTER_EXIT closes the run at 58.
	/// </summary>
	public const int VP_SHELTER_2OUT		= 38;
	public const int VP_SHELTER_2DUMMY		= 39;
	public const int VP_SHELTER_5OUT		= 41;
	public const int VP_SHELTER_5DUMMY		= 42;
	public const int VP_SHELTER_6OUT		= 43;
	public const int VP_SHELTER_6DUMMY		= 44;
	public const int VP_SHELTER_9OUT		= 46;
	public const int VP_SHELTER_9DUMMY		= 47;
	public const int VP_SHELTER_10OUT		= 48;
	public const int VP_SHELTER_10DUMMY		= 49;
	public const int VP_SHELTER_13OUT		= 51;
	public const int VP_SHELTER_13DUMMY		= 52;
	public const int VP_SHELTER_14OUT		= 53;
	public const int VP_SHELTER_14DUMMY		= 54;
	public const int VP_SHELTER_17OUT		= 56;
	public const int VP_SHELTER_17DUMMY		= 57;
	public const int VP_SHELTER_EXIT		= 58;

	/// <summary>
	/// SC_SHELTERB follows SC_SHELTER at 3100, and its nine VP_ values run 0–8 without gaps.
	/// </summary>
	public const int SC_SHELTERB	= 3100;
	public const int VP_SHELTERB_OUT		= 0;
	public const int VP_SHELTERB_START		= 1;
	public const int VP_SHELTERB_CLOVER		= 2;
	public const int VP_SHELTERB_HART		= 3;
	public const int VP_SHELTERB_6			= 4;
	public const int VP_SHELTERB_DIA		= 5;
	public const int VP_SHELTERB_SPADE		= 6;
	public const int VP_SHELTERB_END		= 7;
	public const int VP_SHELTERB_OUT2		= 8;
	//金城建設２Ｆ
	public const int SC_KINJO2F		= 3101;
	public const int MM_KINJO2F_DOOR= 1;	// 扉暗転
	public const int MA_KINJO2F_DOOR= 0;	// 扉開く移動開始（実際は閉まる移動もある
	public const int VP_KINJO2F_DOOR= 0;	// ドア――EL⇔TEIKO
	public const int VP_KINJO2F_EX	= 2;	// 外経過出口
	//Ｂｌａｓｔ	
	public const int BL_KINJO2F_EX	= 0;
	public const int BL_KINJO2F_ELE	= 1;
	//Ｓｐｒｍｏｄｅ
	public const int SM_KINJO2F_UP		= 5;	// 外経過上り終点
	public const int SM_KINJO2F_DOWN	= 6;	// 外経過下り終点
	public const int SM_KINJO2F_1F		= 2;	// 経過ＥＬＥＶ・転送：１Ｆ
	public const int SM_KINJO2F_2F		= 3;	// 経過ＥＬＥＶ・転送：２Ｆ
	public const int SM_KINJO2F_3F		= 4;	// 経過ＥＬＥＶ・転送：３Ｆ
	public const int SM_KINJO2F_4F		= 5;	// 経過ＥＬＥＶ・転送：４Ｆ
	//金城建設３Ｆ
	public const int SC_KINJO3F		= 3102;
	public const int MM_KINJO3F_DOOR= 1;		// 扉暗転
	public const int MA_KINJO3F_DOOR= 0;		// 扉開く移動開始（実際は閉まる移動もある
	public const int VP_KINJO3F_EX	= 3;	// 外経過出口
	//Ｂｌａｓｔ	
	public const int BL_KINJO3F		= 0;
	public const int BL_KINJO3F_ELE	= 1;
	//Ｓｐｒｍｏｄｅ
	public const int SM_KINJO3F_EXUP	= 4;	// 外経過上り終点
	public const int SM_KINJO3F_EXDOWN	= 5;	// 外経過下り終点
	public const int SM_KINJO3F_1F		= 2;	// 経過ＥＬＥＶ・転送：１Ｆ
	public const int SM_KINJO3F_2F		= 3;	// 経過ＥＬＥＶ・転送：２Ｆ
	public const int SM_KINJO3F_3F		= 4;	// 経過ＥＬＥＶ・転送：３Ｆ
	public const int SM_KINJO3F_4F		= 5;	// 経過ＥＬＥＶ・転送：４Ｆ
	//アキラ部屋
	public const int SC_AKROOM		= 3103;
	public const int CA_AKROOM_COMPUTER	= 2;
	public const int VP_AKROOM_OUT		= 0;
	public const int VP_AKROOM_CENTER	= 2;
	public const int VP_AKROOM_DESK		= 4;
	public const int BL_AKROOM			= 0;//木の電撃音Ｓｐｒｍｏｄｅ２
	/// <summary>
	/// SC_AKROOM_PC is 2, which lies outside the 3072–3111 run used by every other SC_ constant. It
	/// has the same value as CA_AKROOM_COMPUTER and VP_AKROOM_CENTER in this block.
	/// </summary>
	public const int SC_AKROOM_PC		= 2;

	//アキラ請求書
	public const int SC_AKBILL		= 3104;
	public const int CA_LIF22		= 1;
	//ﾗｲﾌ22
	
	//緊急避難場所ＳＰ
	public const int SC_SHELTERS			= 3105;
	public const int MM_SHELTERS_CP			= 0;			//クローバーパターン暗転
	public const int MA_SHELTER_CP 			= 0;
	public const int BL_SHELTERS			= 0;
	public const int A						= 0;
	/// <summary>
	/// Each SM_SHELTERS_ value is the count in its name plus nine, so the first is 10 and the tenth
	/// is 19.
	/// </summary>
	public const int SM_SHELTERS_1			= 10;	// 1回目
	public const int SM_SHELTERS_2			= 11;	// 2回目
	public const int SM_SHELTERS_3			= 12;	// 3回目
	public const int SM_SHELTERS_4			= 13;	// 4回目
	public const int SM_SHELTERS_5			= 14;	// 5回目
	public const int SM_SHELTERS_6			= 15;	// 6回目
	public const int SM_SHELTERS_7			= 16;	// 7回目
	public const int SM_SHELTERS_8			= 17;	// 8回目
	public const int SM_SHELTERS_9			= 18;	// 9回目
	public const int SM_SHELTERS_10			= 19;	// 10回目
	
	// 夜に歩く草火の背後
	public const int SC_BAT3		= 3106;
	public const int CA_BAT3_COMMON	= 0;	// BAT
	
	// 外経過E/R
	public const int SC_ECR_STAIR	= 3107;
	
	// 請求書（金銭
	public const int SC_AKBILL2		= 3108;
	
	// 外経過出口2_C　24
	public const int SC_24OUT_2		= 3109;
	/// <summary>
	/// SC_24_2 and SC_LOOP2 continue the scene run at 3110 and 3111. VP_LOOP2_HOME repeats the 5 of
	/// VP_LOOP_HOME, but CA_FORM2 is 0 where CA_FORM is 3.
	/// </summary>
	public const int SC_24_2		= 3110;
	public const int SC_LOOP2		= 3111;
	public const int CA_FORM2		= 0;// form
	public const int VP_LOOP2_HOME	= 5;	// 念のためhome視点
	
	//頂点定数
	//[変数]
	//外経過I
	public const int VS01		= 0;
	public const int VS01OBJ	= 0;//[変数OBJ]
	public const int VS01ANIM00	= 0;//[変数番号]
	public const int VS01ANIM01	= 1;//クローバー接触防止
	
	//外経過J
	public const int VS02		= 1;
	public const int VS02OBJ	= 0;
	public const int VS02ANIM00	= 0;
	public const int VS02ANIM01	= 1;

	//外経過R
	public const int VS03		= 2;
	public const int VS03OBJ	= 0;
	public const int VS03ANIM00	= 0;

	//外経過凸
	public const int VS04		= 3;
	public const int VS04OBJ	= 0;
	public const int VS04ANIM00	= 0;
	public const int VS04ANIM01	= 1;
	
	//外経過凸
	public const int VS05		= 4;
	public const int VS05OBJ	= 0;
	public const int VS05ANIM00	= 0;
	
	//外経過俺
	public const int VS07		= 5;
	public const int VS07OBJ	= 0;
	public const int VS07ANIM00	= 0;
	public const int VS07ANIM01	= 1;
	
	//外経過凸開始点
	public const int VS08		= 6;
	public const int VS08OBJ	= 0;
	/// <summary>
	/// The only entry in this group is VS08ANIM01, and it holds 0; VS10ANIM01 is the same. A suffix
	/// is therefore not always the entry's value.
	/// </summary>
	public const int VS08ANIM01	= 0;
	
	//外経過凸終点
	public const int VS09		= 7;
	public const int VS09OBJ	= 0;
	public const int VS09ANIM00	= 0;
	public const int VS09ANIM01	= 1;
	public const int VS09ANIM02	= 2;
	public const int VS09ANIM03	= 3;
	public const int VS09ANIM04	= 4;
	
	//外経過凸草火現在地
	public const int VS10		= 8;
	public const int VS10OBJ	= 0;
	public const int VS10ANIM01	= 0;

	//外経過我
	public const int VS11		= 9;
	public const int VS11OBJ	= 0;
	public const int VS11ANIM00	= 0;
	
	//外経過俺終点
	public const int VS12		= 10;
	public const int VS12OBJ	= 0;
	public const int VS12ANIM00	= 0;
	
	//外経過俺終点
	public const int VS13		= 11;
	public const int VS13OBJ	= 0;
	public const int VS13ANIM00	= 0;
	public const int VS13ANIM01	= 1;
	public const int VS13ANIM02	= 2;
	public const int VS13ANIM03	= 3;
	public const int VS13ANIM04	= 4;
	public const int VS13ANIM05	= 5;

	//外経過逢
	public const int VS15		= 12;
	public const int VS15OBJ	= 0;
	public const int VS15ANIM00	= 0;
	public const int VS15ANIM01	= 1;
	public const int VS15ANIM02	= 2;
	public const int VS15ANIM03	= 3;

	//外経過逢A
	public const int VS15A			= 13;
	/// <summary>
	/// The entries of VS15A use an A suffix and run 0–7. VS15AA0 is one of those entries, whereas
	/// VS15AA, which is 30, is a separate group further down.
	/// </summary>
	public const int VS15AOBJ		= 0;
	public const int VS15AA0		= 0;
	public const int VS15AA1		= 1;
	public const int VS15AA2		= 2;
	public const int VS15AA3		= 3;
	public const int VS15AA4		= 4;
	public const int VS15AA5		= 5;
	public const int VS15AA6		= 6;
	public const int VS15AA7		= 7;
	
	//外経過逢B
	public const int VS15B			= 14;
	public const int VS15BOBJ		= 0;
	public const int VS15BA0		= 0;
	public const int VS15BA1		= 1;
	public const int VS15BA2		= 2;
	public const int VS15BA3		= 3;
	public const int VS15BA4		= 4;
	public const int VS15BA5		= 5;
	public const int VS15BA6		= 6;
	
	//外経過死
	public const int VS16		= 15;
	public const int VS16OBJ	= 0;
	public const int VS16ANIM00	= 0;
	public const int VS16ANIM01	= 1;

	//外経過読
	public const int VS17		= 16;
	public const int VS17OBJ	= 0;
	public const int VS17ANIM00	= 0;

	//外経過帰
	public const int VS18		= 17;
	public const int VS18OBJ	= 0;
	public const int VS18ANIM00	= 0;
	public const int VS18ANIM01	= 1;

	//外経過帰A
	public const int VS18A		= 18;
	public const int VS18AOBJ	= 0;
	public const int VS18AANIM00= 0;
	
	//外経過痛
	public const int VS19		= 19;
	public const int VS19OBJ	= 0;
	public const int VS19ANIM00	= 0;
	public const int VS19ANIM01	= 1;

	//外経過派
	public const int VS20		= 20;
	public const int VS20OBJ	= 0;
	public const int VS20ANIM00	= 0;
	public const int VS20ANIM01	= 1;
	public const int VS20ANIM02	= 2;
	public const int VS20ANIM03	= 3;
	public const int VS20ANIM04	= 4;
	
	//外経過破
	public const int VS21		= 21;
	public const int VS21OBJ	= 0;
	public const int VS21ANIM00	= 0;
	public const int VS21ANIM01	= 1;
	
	//外経過痛A
	public const int VS21A		= 22;
	public const int VS21AOBJ	= 0;
	public const int VS21AANIM00= 0;
	
	//外経過痛B
	public const int VS21B		= 23;
	public const int VS21BOBJ	= 0;
	public const int VS21BANIM00= 0;

	//緊急避難場所迷路キー
	public const int VS22		= 24;
	public const int VS22OBJ	= 0;
	public const int VS22ANIM00	= 0;
	
	//外経過覗
	public const int VS23		= 25;
	public const int VS23OBJ	= 0;
	public const int VS23ANIM00	= 0;
	
	//外経過書
	public const int VS24		= 26;
	public const int VS24OBJ	= 0;
	public const int VS24ANIM00	= 0;

	//外経過影
	public const int VS25		= 27;
	public const int VS25OBJ	= 0;
	public const int VS25ANIM00	= 0;
	public const int VS25ANIM01	= 1;

	//外経過20分後A
	public const int VSTW		= 28;
	/// <summary>
	/// VSTW takes 28, between VS25 at 27 and VS26 at 29, which keeps the VS index run unbroken.
	/// </summary>
	public const int VSTWOBJ	= 0;
	public const int VSTWANIM00	= 0;
	public const int VSTWANIM01	= 1;
	public const int VSTWANIM02	= 2;
	public const int VSTWANIM03	= 3;

	//外経過20分後B
	public const int VS26		= 29;
	public const int VS26OBJ	= 0;
	public const int VS26ANIM00	= 0;
	public const int VS26ANIM01	= 1;

	//外経過凸A
	public const int VS15AA		= 30;
	/// <summary>
	/// VS15AA through VS15BC are six groups at 30–35, separate from VS15A (13) and VS15B (14)
	/// despite the similar names. Their entries count from A0.
	/// </summary>
	public const int VS15AAOBJ	= 0;
	public const int VS15AAA0	= 0;
	public const int VS15AAA1	= 1;
	public const int VS15AAA2	= 2;

	//外経過凸B
	public const int VS15AB		= 31;
	public const int VS15ABOBJ	= 0;
	public const int VS15ABA0	= 0;
	public const int VS15ABA1	= 1;
	public const int VS15ABA2	= 2;
	
	//外経過凸C
	public const int VS15AC		= 32;
	public const int VS15ACOBJ	= 0;
	public const int VS15ACA0	= 0;
	public const int VS15ACA1	= 1;
	
	//外経過完A
	public const int VS15BA		= 33;
	public const int VS15BAOBJ	= 0;
	public const int VS15BAA0	= 0;
	public const int VS15BAA1	= 1;
	public const int VS15BAA2	= 2;

	//外経過完B
	public const int VS15BB		= 34;
	public const int VS15BBOBJ	= 0;
	public const int VS15BBA0	= 0;
	public const int VS15BBA1	= 1;

	//外経過完C
	public const int VS15BC		= 35;
	public const int VS15BCOBJ	= 0;
	public const int VS15BCA0	= 0;
	public const int VS15BCA1	= 1;

}
