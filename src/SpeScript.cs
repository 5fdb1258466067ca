/*
 * Drives the scripted scenes of one chapter. Awake loads the chapter's message table, face data,
 * background and tool list, then binds the coroutines to integer ids with ScriptManager, and
 * Launch starts id 1. Most routines play message-table lines in a fixed key order through
 * FilmWindowManager. Several branch on FlagManager values that other routines here write: flag 14
 * by Spc_AnsA, flag 12 by Spc_Tool_ParkKey and flag 5 by Spc_MoveDownStep. A few chain car and
 * road tweens or switch maps through MapManager instead, so they depend on the objects and flags
 * that earlier routines leave behind.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using DATA = MessageManager;

public partial class SpeScript : MonoBehaviour, ISilverChapter {

	//______________________________________________________________________________________________________
	// 通し台詞
	private int transitionNo;

	/// <summary>
	/// Plays the four Spc_AkiraRoom keys in order 0 to 3. Each StartFilmCoroutine result is
	/// yielded, so the next key is looked up and started only after this coroutine resumes. The
	/// other dialogue routines below follow this same pattern.
	/// </summary>
	public IEnumerator Spc_AkiraRoom(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_3"));
	}
	/// <summary>
	/// Dumy1 and Dumy2 each play their own _0 and _1 keys and share no text with Spc_AkiraRoom.
	/// </summary>
	public IEnumerator Spc_AkiraRoom_Dumy1(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_Dumy1_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_Dumy1_1"));
	}
	public IEnumerator Spc_AkiraRoom_Dumy2(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_Dumy2_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_Dumy2_1"));
	}
	public IEnumerator Spc_AkiraRoom_Dvdman(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_Dvdman_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_Dvdman_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_Dvdman_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_Dvdman_3"));
	}
	/// <summary>
	/// Plays its three lines only when flag 14 equals 1, the value Spc_AnsA writes. For 0 or any
	/// other value the coroutine ends at once and shows nothing.
	/// </summary>
	public IEnumerator Spc_AkiraRoom_Exit(){
		if(FlagManager.GetValue(14) == 1){
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_Exit_0"));
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_Exit_1"));
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AkiraRoom_Exit_2"));
		}
	}
	public IEnumerator Spc_Ev_S2_3_Chzu(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_3_Chzu_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_3_Chzu_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_3_Chzu_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_3_Chzu_3"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_3_Chzu_4"));
	}
	public IEnumerator Spc_Ev_S2_4_Chzu(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_4_Chzu_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_4_Chzu_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_4_Chzu_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_4_Chzu_3"));
	}
	/// <summary>
	/// The full Spc_Ev_S2_5_Chzu run, keys 0 through 13. The Dumy, Wait, Mizo, Sei1, Sei2, Mori,
	/// Mori2 and Kou routines below replay slices of these same keys rather than keys of their own.
	/// Editing one of these strings therefore changes every routine that shares it.
	/// </summary>
	public IEnumerator Spc_Ev_S2_5_Chzu(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_3"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_4"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_5"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_6"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_7"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_8"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_9"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_10"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_11"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_12"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_13"));
	}
	/// <summary>
	/// Replays keys 0 to 3 of the full run. Spc_Ev_S2_5_Wait overlaps it on keys 2 and 3 and then
	/// continues with 4 and 5.
	/// </summary>
	public IEnumerator Spc_Ev_S2_5_Dumy(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_3"));
	}
	/// <summary>
	/// Replays the closing slice, keys 11 to 13.
	/// </summary>
	public IEnumerator Spc_Ev_S2_5_Kou(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_11"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_12"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_13"));
	}
	/// <summary>
	/// Plays keys 4 and 5. Sei1 and Sei2 play the same pair one key each, and Wait plays the pair
	/// after keys 2 and 3.
	/// </summary>
	public IEnumerator Spc_Ev_S2_5_Mizo(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_4"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_5"));
	}
	/// <summary>
	/// Mori takes keys 6 and 7, Mori2 takes 8 to 10 and Kou takes 11 to 13, so together they cover
	/// 6 to 13 without overlap.
	/// </summary>
	public IEnumerator Spc_Ev_S2_5_Mori(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_6"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_7"));
	}
	public IEnumerator Spc_Ev_S2_5_Mori2(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_8"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_9"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_10"));
	}
	public IEnumerator Spc_Ev_S2_5_Sei1(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_4"));
	}
	public IEnumerator Spc_Ev_S2_5_Sei2(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_5"));
	}
	public IEnumerator Spc_Ev_S2_5_Wait(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_3"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_4"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_5"));
	}
	public IEnumerator Spc_Ev_S2_6_Kou(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_6_Kou_0"));
	}
	public IEnumerator Spc_Ev_S3_1_Kyou(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S3_1_Kyou_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S3_1_Kyou_1"));
	}
	public IEnumerator Spc_Ev_S3_2_Koto(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S3_2_Koto_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S3_2_Koto_1"));
	}
	/// <summary>
	/// Plays Spc_Ev_S3_3_Kyou_0, the first key of Spc_Ev_S3_3_Kyou. Spc_Ev_S3_3_Koto_Yes plays that
	/// routine's last key, _2.
	/// </summary>
	public IEnumerator Spc_Ev_S3_3_Koto(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S3_3_Kyou_0"));
	}
	public IEnumerator Spc_Ev_S3_3_Koto_Yes(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S3_3_Kyou_2"));
	}
	/// <summary>
	/// The full three-line run, keys 0 to 2. The two Koto routines above each replay one of these
	/// keys.
	/// </summary>
	public IEnumerator Spc_Ev_S3_3_Kyou(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S3_3_Kyou_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S3_3_Kyou_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S3_3_Kyou_2"));
	}
	public IEnumerator Spc_Ev_S3_4_Mori(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S3_4_Mori_0"));
	}
	public IEnumerator Spc_Ev_S4_2_R402(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_2_R402_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_2_R402_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_2_R402_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_2_R402_3"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_2_R402_4"));
	}
	public IEnumerator Spc_Ev_S4_3_Hika(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_3_Hika_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_3_Hika_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_3_Hika_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_3_Hika_3"));
	}
	public IEnumerator Spc_Ev_S4_4_Park(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_4_Park_0"));
	}
	public IEnumerator Spc_Ev_S4_5_ZanHika(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_5_ZanHika_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S4_5_ZanHika_1"));
	}
	public IEnumerator Spc_Ev_S6_2_Kyou(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_2_Kyou_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_2_Kyou_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_2_Kyou_2"));
	}
	/// <summary>
	/// Runs the five car animations strictly one after another. Each is started with StartCoroutine
	/// and waited on, so a later animation sees the positions, rotations and materials that the
	/// earlier ones left.
	/// </summary>
	public IEnumerator Spc_Ev_S6_3_Car(){
		yield return this.StartCoroutine(HachisukaCarAnim1());
		yield return this.StartCoroutine(AkiraCarAnim1());
		yield return this.StartCoroutine(HachisukaCarAnim2());
		yield return this.StartCoroutine(HachisukaCarAnim3());
		yield return this.StartCoroutine(AkiraCarAnim2());

		// RoadLoop itself is not waited on; only 2.5 seconds pass between its three starts. Its
		// five-second tweens outlast that gap, so each new start comes while the previous tweens
		// still have about 2.5 seconds left. The routine ends 7.5 seconds after the last car
		// animation, while the final tweens are still running.
		for(int i=0; i<3; i++){
			this.StartCoroutine(RoadLoop());
			yield return new WaitForSeconds(2.5f);
		}
	}
	/// <summary>
	/// Gets the car through its CarScript, hides two children of mapCar and waits for a 0.5-second
	/// Move. It then issues a 3-second Move whose result is not yielded, so this coroutine returns
	/// right after issuing it and AkiraCarAnim1 begins.
	/// </summary>
	private IEnumerator HachisukaCarAnim1(){
		// GameObject.Find returns only active objects, so CarChz and mapCar must be active in the
		// loaded map when this runs.
		var car = GameObject.Find("CarChz").GetComponent<CarScript>();

		var mapObj = GameObject.Find("mapCar");
		mapObj.transform.Find("carchz_carsh").gameObject.SetActive(false);
		mapObj.transform.Find("carchz_light").gameObject.SetActive(false);

		yield return car.Move(new Vector3(5f, 1.9f, -3f), new Vector3(10f, -10f, 0f), 0.5f);
		car.Move(new Vector3(-10f, 2f, 130f), new Vector3(10f, 100f, 0f), 3f);
	}

	/// <summary>
	/// Slides CarRailing_1_02_02 to x = -10 over three seconds with ease-in-out and waits on
	/// WaitForCompletion. It then snaps the object to x = 8 at the same y and z, 18 units right of
	/// where the tween ended.
	/// </summary>
	private IEnumerator AkiraCarAnim1(){
		var car = GameObject.Find("CarRailing_1_02_02");

		var mapObj = GameObject.Find("mapCar");
		mapObj.transform.Find("Railing_1_Light02").gameObject.SetActive(false);

		yield return car.transform.DOMove(new Vector3(-10f, 4.15f, -1f), 3f).SetEase(Ease.InOutQuad).WaitForCompletion();
		car.transform.position = new Vector3(8f, 4.15f, -1f);
	}

	/// <summary>
	/// Resets the railing's rotation to zero and starts a 2-second MoveEasing without waiting. It
	/// waits only for the 5-second Move to (45, 5, 130) that follows.
	/// </summary>
	private IEnumerator HachisukaCarAnim2(){
		var railing = GameObject.Find("Railing_1_02_02");
		railing.transform.eulerAngles = new Vector3(0,0,0);
		var car = GameObject.Find("CarChz").GetComponent<CarScript>();
		car.MoveEasing(new Vector3(10.5f, 2f, 8f), new Vector3(10f, 100f, 0f), 2f);
		yield return car.Move(new Vector3(45f, 5f, 130f), new Vector3(10f, 100f, 0f), 5f);
	}

	/// <summary>
	/// Sets the CarScript component enabled before moving. Otherwise it repeats the pattern of
	/// HachisukaCarAnim2, with a 1-second MoveEasing and a 5-second Move to x = 85 instead of 45.
	/// </summary>
	private IEnumerator HachisukaCarAnim3(){
		var car = GameObject.Find("CarChz").GetComponent<CarScript>();
		car.enabled = true;
		car.MoveEasing(new Vector3(10.5f, 4f, 4f), new Vector3(45f, 20f, 0f), 1f);
		yield return car.Move(new Vector3(85f, 5f, 130f), new Vector3(10f, 100f, 0f), 5f);
	}

	/// <summary>
	/// Swaps the SPE_BG_S6_3_Car sprite's material for the one loaded from Resources at
	/// Chapter/SPE_BG_black. It zeroes the railing rotation as HachisukaCarAnim2 does, then waits
	/// three seconds while the object named Akira eases to (-10, 4.35, -2).
	/// </summary>
	private IEnumerator AkiraCarAnim2(){
		var bgSprite = GameObject.Find("SPE_BG_S6_3_Car").GetComponent<SpriteRenderer>();
		var bgBlackMat = Resources.Load("Chapter/SPE_BG_black", typeof(Material)) as Material;
		bgSprite.material = bgBlackMat;

		var railing = GameObject.Find("Railing_1_02_02");
		railing.transform.eulerAngles = new Vector3(0,0,0);
		var car = GameObject.Find("Akira");
		yield return car.transform.DOMove(new Vector3(-10f, 4.35f, -2f), 3f).SetEase(Ease.InOutQuad).WaitForCompletion();
	}

	/// <summary>
	/// Shifts every object tagged TagRoadLoopS4, then one frame later every object tagged
	/// TagRoadLoopS7, in the same way. Each part jumps 60 units along x, then tweens linearly 30
	/// units back over five seconds. For a part at x = 0: it is placed at 60 and slides to 30,
	/// moving 6 units per second. The offsets come from the position read at call time, so a call
	/// made during an earlier tween starts from wherever that tween has brought the part.
	/// </summary>
	private IEnumerator RoadLoop(){
		var parts1 = GameObject.FindGameObjectsWithTag("TagRoadLoopS4");
		foreach(var p1 in parts1){
			var pos1 = p1.transform.position;
			p1.transform.position = new Vector3(pos1.x + 60f, pos1.y, pos1.z);
			p1.transform.DOMoveX(pos1.x + 30f, 5f).SetEase(Ease.Linear);
		}
		yield return null;
		var parts2 = GameObject.FindGameObjectsWithTag("TagRoadLoopS7");
		foreach(var p2 in parts2){
			var pos2 = p2.transform.position;
			p2.transform.position = new Vector3(pos2.x + 60f, pos2.y, pos2.z);
			p2.transform.DOMoveX(pos2.x + 30f, 5f).SetEase(Ease.Linear);
		}
	}

	/// <summary>
	/// Opens with Spc_Ev_S2_5_Chzu_8, a key shared with Spc_Ev_S2_5_Mori2 and the full S2_5 run. It
	/// then plays S6_5 keys 4 to 9 and ends on keys 2 and 3. The keys are not in numeric order, so
	/// the order of these lines is the order in which they play.
	/// </summary>
	public IEnumerator Spc_Ev_S6_5_Chzu(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_5_Chzu_8"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_5_Chzu_4"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_5_Chzu_5"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_5_Chzu_6"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_5_Chzu_7"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_5_Chzu_8"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_5_Chzu_9"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_5_Chzu_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_5_Chzu_3"));
	}
	public IEnumerator Spc_Ev_S6_6_Hika(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_6_Hika_0"));
	}
	public IEnumerator Spc_Ev_S6_6_Kou(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_6_Kou_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S6_6_Kou_1"));
	}
	public IEnumerator Spc_Ev_S7_1_Start(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S7_1_Start_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S7_1_Start_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S7_1_Start_2"));
	}
	public IEnumerator Spc_Ev_S7_1_Ques(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S7_1_Ques_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S7_1_Ques_1"));
	}
	public IEnumerator Spc_Ev_S7_2_Kou(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S7_2_Kou_0"));
	}
	public IEnumerator Spc_Ev_S8_2_Kyou(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S8_2_Kyou_0"));
	}
	public IEnumerator Spc_Ev_S8_3_Flog(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S8_3_Flog_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S8_3_Flog_1"));
	}

	/// <summary>
	/// Room101 through Room501 each play their own numbered keys: four lines each, except Room401,
	/// which has three.
	/// </summary>
	public IEnumerator Spc_Room101(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room101_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room101_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room101_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room101_3"));
	}
	public IEnumerator Spc_Room201(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room201_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room201_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room201_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room201_3"));
	}
	public IEnumerator Spc_Room202(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room202_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room202_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room202_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room202_3"));
	}
	public IEnumerator Spc_Room203(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room203_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room203_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room203_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room203_3"));
	}
	public IEnumerator Spc_Room301(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room301_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room301_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room301_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room301_3"));
	}
	public IEnumerator Spc_Room302(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room302_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room302_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room302_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room302_3"));
	}
	public IEnumerator Spc_Room303(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room303_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room303_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room303_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room303_3"));
	}
	public IEnumerator Spc_Room401(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room401_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room401_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room401_2"));
	}
	public IEnumerator Spc_Room402(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room402_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room402_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room402_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room402_3"));
	}
	public IEnumerator Spc_Room403(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room403_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room403_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room403_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room403_3"));
	}
	public IEnumerator Spc_Room501(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room501_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room501_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room501_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Room501_3"));
	}
	public IEnumerator Spc_RoomKou(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_RoomKou_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_RoomKou_1"));
	}
	public IEnumerator Spc_RoomOut(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_RoomOut_0"));
	}
	/// <summary>
	/// The openings Start runs as each process begins. Processes 5, 6 and 8 open with their own
	/// scene; 1, 2 and 4 have none and hand the player control. Process 1's opening is
	/// Spc_Event_Start, which Launch runs as id 1, so control waits until that has ended.
	/// </summary>
	public IEnumerator Spc_Prc1_Auto(){
		// Polls once per frame with no time limit. Control is enabled only after event state 1
		// reads false.
		while(ScriptManager.GetEventState(1)){
			yield return null;
		}
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}
	public IEnumerator Spc_Prc2_Auto(){
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}
	public IEnumerator Spc_Prc4_Auto(){
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}
	/// <summary>
	/// Not an iterator. It hands back S02P05_S07's own enumerator, so this id runs that routine's
	/// steps unchanged. Spc_Prc6_Auto and Spc_Prc8_Auto forward to their routines the same way.
	/// </summary>
	public IEnumerator Spc_Prc5_Auto(){
		return S02P05_S07();
	}
	public IEnumerator Spc_Prc6_Auto(){
		return Vis_Prc6_1_1();
	}
	public IEnumerator Spc_Prc8_Auto(){
		return Vis_Prc8_1_1();
	}
	/// <summary>
	/// Shows the 24th precinct building (bill 1 of OpenCommonBill).
	/// </summary>
	public IEnumerator Spc_Polic24_sly1(){
		// This method has no yield, so SPCWORK is set to 1 as soon as the method is called, before
		// the caller steps the returned OpenCommonBill enumerator.
		FlagManager.SetValue(SpeConst.SPCWORK, 1);
		return OpenCommonBill();
	}
	/// <summary>
	/// Registered as id 0. It leaves the current chapter through the common script and waits for
	/// the message data to load. It then switches to map b2_2_room_0101, the same map
	/// Spc_PartyContChzu moves to.
	/// </summary>
	public IEnumerator SPC_START(){
		CommonScript csc = SystemManager.GetCommonScript();
		yield return csc.Cmn_LeaveeChapter(false);
		yield return FilmWindowManager.LoadMessage();
		MapManager.TransitMap("b2_2_room_0101");
	}
	/// <summary>
	/// Raises flag 22 from 0 to 1 and leaves any other value untouched, so a stored 2 stays 2.
	/// </summary>
	private void LoadFlagSet(){
		if(FlagManager.GetValue(22) == 0){
			FlagManager.SetValue(22, 1);
		}
	}
	/// <summary>
	/// Clears flag 22 to 0 whatever its value, the counterpart of LoadFlagSet.
	/// </summary>
	private void LoadFlagRemove(){
		FlagManager.SetValue(22, 0);
	}

	/// <summary>
	/// Sets flag 14 to 1 before its lines play. Spc_AkiraRoom_Exit, Spc_AnsTimeOver and
	/// Spc_DispOverView branch on this flag, and Spc_AnsB and Spc_AnsC leave it as it was.
	/// </summary>
	public IEnumerator Spc_AnsA(){
		FlagManager.SetValue(14, 1);
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AnswerA_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AnswerA_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AnswerA_2"));
	}
	public IEnumerator Spc_AnsB(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AnswerB_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AnswerB_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AnswerB_2"));
	}
	public IEnumerator Spc_AnsC(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AnswerC_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AnswerC_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AnswerC_2"));
	}
	/// <summary>
	/// Exactly one line plays: _0 when flag 14 is 1, and _1 for 0 or any other value.
	/// </summary>
	public IEnumerator Spc_AnsTimeOver(){
		if(FlagManager.GetValue(14) == 1){
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AnsTimeOver_0"));
		} else{
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_AnsTimeOver_1"));
		}
	}
	public IEnumerator Spc_CurtainOpCl(){
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_CurtainOpCl_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_CurtainOpCl_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_CurtainOpCl_2"));
	}
	/// <summary>
	/// Plays keys 0 to 3 when flag 14 is 1, and only keys 4 and 5 otherwise.
	/// </summary>
	public IEnumerator Spc_DispOverView(){
		if(FlagManager.GetValue(14) == 1){
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_DispOverView_0"));
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_DispOverView_1"));
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_DispOverView_2"));
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_DispOverView_3"));
		} else{
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_DispOverView_4"));
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_DispOverView_5"));
		}
	}
	/// <summary>
	/// LockAction comes before the first line and UnlockAction after the last, so the action lock
	/// is held across all four lines. A line added after UnlockAction would play unlocked.
	/// </summary>
	public IEnumerator Spc_Ev_S5_2_Start(){
		FilmWindowManager.LockAction();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S5_2_Start_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S5_2_Start_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S5_2_Start_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S5_2_Start_3"));
		FilmWindowManager.UnlockAction();
	}

	/// <summary>
	/// Registered as id 2. It only switches to map 02_Spe_BardOut_3924 and yields a single frame.
	/// </summary>
	public IEnumerator Spc_Event_Load(){
		MapManager.TransitMap("02_Spe_BardOut_3924");
		yield return null;
	}
	/// <summary>
	/// Registered as id 1, the routine Launch starts. It runs three dialogue blocks across two map
	/// changes and leaves the chapter through the common script after the first and last blocks.
	/// TOOL_KICHI_MAP becomes selectable only at the very end, so the tool stays disabled until
	/// every block has played.
	/// </summary>
	public IEnumerator Spc_Event_Start(){
		// S2-イベント開始前の会話開始
		GameObject.Find("SPE_BG").SetActive(false);
		// GameObject.Find returns null for objects that are absent or already inactive, so both
		// backgrounds must be active here; otherwise the SetActive call throws.
		GameObject.Find("SPE_BG_black").SetActive(false);
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_3"));
		// S2-イベント開始前の会話終了
		CommonScript csc = SystemManager.GetCommonScript();
		yield return csc.Cmn_LeaveeChapter(false);
		// S3-霧子視点イベント
		MapManager.TransitMap("03_Spe_BardBoxIs_5302");
		// Moves the Fullbody Kyou character between two points that differ only in z, from 94.75
		// to 99.25, a 4.5-unit step. The later MoveCharacter call uses the same two points with
		// its first bool set to false.
		yield return csc.MoveCharacter("Fullbody", "Kyou", new Vector3(54.72f,-80f,94.75f), new Vector3(54.72f,-80f,99.25f), true, true, false);
		FaceManager.SetFacePosition("Kyou", FacePosition.C);
		FaceManager.SetFaceIndexPosition("Kyou", 0, 1);
		FaceManager.SetFaceMouthPos("Kyou", 2);
		FaceManager.SetFaceMouthSpeed("Kyou", 10);
		// Fades the message window out with duration 0 and holds for one second. It then fades the
		// window back in with duration 0 before the next line, so both changes are immediate.
		FilmWindowManager.FadeOutMessage(0f);
		yield return new WaitForSeconds(1f);
		FilmWindowManager.FadeInMessage(null, null, 0f);
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_4"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_5"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_6"));
		yield return csc.MoveCharacter("Fullbody", "Kyou", new Vector3(54.72f,-80f,94.75f), new Vector3(54.72f,-80f,99.25f), false, true, false);
		// S2-イベント開始後の会話
		MapManager.TransitMap("03_Spe_BardFloor_3873");
		// After the second map switch, the same two backgrounds are looked up by name and
		// deactivated again in the new map.
		GameObject.Find("SPE_BG").SetActive(false);
		GameObject.Find("SPE_BG_black").SetActive(false);
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_7"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_8"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_9"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_10"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Ev_S2_Start_11"));
		yield return csc.Cmn_LeaveeChapter(false);

		// マップの移動ポイント開放
		SilverMenu.MenuTool.SetSelectable("TOOL_KICHI_MAP", 1);
	}
	/// <summary>
	/// Uses the same lock pattern as Spc_Ev_S5_2_Start: four lines held under one LockAction and
	/// UnlockAction pair.
	/// </summary>
	public IEnumerator Spc_GardToPark(){
		FilmWindowManager.LockAction();
		// S4-イベント開始前の会話
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_GardToPark_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_GardToPark_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_GardToPark_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_GardToPark_3"));
		FilmWindowManager.UnlockAction();
	}
	public IEnumerator Spc_Kichi_InPoint(){
		// 貴知のインポイント会話
		yield return FilmWindowManager.LoadMessage();
		// Each branch reads flag 12 again. A value of 0 plays keys 0 and 1, 2 plays keys 2 and 3,
		// and 1 plays keys 4 and 5. Any other value plays nothing after the messages load.
		// Spc_Tool_ParkKey is the routine that sets this flag to 2.
		if(FlagManager.GetValue(12) == 0){
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MapKichiIn_0"));
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MapKichiIn_1"));
		} else if(FlagManager.GetValue(12) == 2){
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MapKichiIn_2"));
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MapKichiIn_3"));
		} else if(FlagManager.GetValue(12) == 1){
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MapKichiIn_4"));
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MapKichiIn_5"));
		}
	}
	/// <summary>
	/// Makes both tools selectable before playing its one line, whereas Spc_Event_Start enables
	/// only TOOL_KICHI_MAP.
	/// </summary>
	public IEnumerator Spc_LoadScnSet(){
		// 読み込み時セットの表示設定
		var scn = GameObject.Find("JKS");
		// Find returns null when JKS is absent or inactive, and this check skips SetActive in that
		// case.
		if(scn != null){
			scn.SetActive(false);
		}
		// マップの移動ポイント開放
		SilverMenu.MenuTool.SetSelectable("TOOL_PARK_KEY", 1);
		SilverMenu.MenuTool.SetSelectable("TOOL_KICHI_MAP", 1);

		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_LoadScnSet_0"));
	}
	public IEnumerator Spc_MoveCancel(){
		// 移動不可会話
		yield return FilmWindowManager.LoadMessage();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MoveCancel_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MoveCancel_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MoveCancel_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MoveCancel_3"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MoveCancel_4"));
	}
	/// <summary>
	/// The first call, with flag 5 not yet 1, runs Spc_ParkToTyp as a nested coroutine and waits
	/// for it. That routine locks actions for its two lines and then opens Block 12. Flag 5 is set
	/// only after it returns, so every later call takes the short branch and plays one line.
	/// </summary>
	public IEnumerator Spc_MoveDownStep(){
		if(FlagManager.GetValue(5) == 1){
			// 階段下り-1F外、会話
			yield return FilmWindowManager.LoadMessage();
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MoveUpStep_0"));
		} else{
			// 解鍵してイベントスキップ
			yield return this.StartCoroutine(Spc_ParkToTyp());
			FlagManager.SetValue(5, 1);
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MoveUpStep_1"));
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MoveUpStep_2"));
		}
	}
	/// <summary>
	/// When flag 7 equals 1, only the _0 line plays; any other value plays _1 and _2. No flag is
	/// written here, so the same branch repeats on every call until something else changes flag 7.
	/// </summary>
	public IEnumerator Spc_MoveUpStep(){
		if(FlagManager.GetValue(7) == 1){
			// 階段上り-0F、会話
			yield return FilmWindowManager.LoadMessage();
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MoveUpStep_0"));
		} else{
			// 階段上り-0F、最上階会話
			yield return FilmWindowManager.LoadMessage();
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MoveUpStep_1"));
			yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_MoveUpStep_2"));
		}
	}
	public IEnumerator Spc_ParkToGard(){
		FilmWindowManager.LockAction();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_ParkToGard_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_ParkToGard_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_ParkToGard_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_ParkToGard_3"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_ParkToGard_4"));
		FilmWindowManager.UnlockAction();
	}
	public IEnumerator Spc_ParkToTyp(){
		FilmWindowManager.LockAction();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_ParkToTyp_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_ParkToTyp_1"));
		FilmWindowManager.UnlockAction();
		// Block.Open runs after UnlockAction, so the block opens only once both lines are done.
		// Spc_TypToPark uses the same order with Block 11.
		Block.Open(12);
	}
	// シーン開始時に回想からの移動かどうかを判定する
	public IEnumerator Spc_PartyContChzu(){
		// When the previous scene equals SceneID("Spe", 2), the map switches to b2_2_room_0101,
		// the SPC_START map. From any other scene the coroutine ends. Neither branch yields a
		// frame.
		if(SystemManager.SceneManage.PreScene == new SceneID("Spe", 2)){
			MapManager.TransitMap("b2_2_room_0101");
		} else{
			yield break;
		}
	}
	/// <summary>
	/// The message load comes before LockAction here. Spc_Polic24_Exit plays the same two keys with
	/// no lock at all.
	/// </summary>
	public IEnumerator Spc_Pic24_R_Room(){
		yield return FilmWindowManager.LoadMessage();
		FilmWindowManager.LockAction();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Pic24_R_Room_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Pic24_R_Room_1"));
		FilmWindowManager.UnlockAction();
	}
	public IEnumerator Spc_Polic24_Exit(){
		// アキラのインポイント会話
		yield return FilmWindowManager.LoadMessage();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Pic24_R_Room_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Pic24_R_Room_1"));
	}
	/// <summary>
	/// Changes chapter to Tyo through the common script between the message load and the first
	/// line. It sets mouth speed 5 for the Kichi face before the second line, and sets flag 10 to 1
	/// only after both lines finish.
	/// </summary>
	public IEnumerator Spc_Tool_KichiMap(){
		yield return FilmWindowManager.LoadMessage();
		yield return SystemManager.GetCommonScript().Cmn_Chapter_Change("Tyo");
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Tool_KichiMap_0"));
		FaceManager.SetFaceMouthSpeed("Kichi", 5);
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Tool_KichiMap_1"));
		// S6への解鍵
		FlagManager.SetValue(10, 1);
	}
	/// <summary>
	/// Both flag writes come after the two lines. Flag 11 becomes 1, and flag 12 becomes 2, which
	/// sends Spc_Kichi_InPoint into its keys 2 and 3 branch.
	/// </summary>
	public IEnumerator Spc_Tool_ParkKey(){
		yield return FilmWindowManager.LoadMessage();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Tool_ParkKey_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Tool_ParkKey_1"));
		// S6への解鍵
		FlagManager.SetValue(11, 1);
		FlagManager.SetValue(12, 2);
	}
	/// <summary>
	/// The three RoomIn routines split one key series: 01 plays Spc_RoomIn01 keys 0 and 1, 02 plays
	/// keys 2 to 5, and 03 plays keys 6 and 7.
	/// </summary>
	public IEnumerator Spc_RoomIn01(){
		// 部屋の解説1番目
		yield return FilmWindowManager.LoadMessage();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_RoomIn01_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_RoomIn01_1"));
	}
	public IEnumerator Spc_RoomIn02(){
		// 部屋の解説2番目
		yield return FilmWindowManager.LoadMessage();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_RoomIn01_2"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_RoomIn01_3"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_RoomIn01_4"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_RoomIn01_5"));
	}
	public IEnumerator Spc_RoomIn03(){
		// 部屋の解説3番目
		yield return FilmWindowManager.LoadMessage();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_RoomIn01_6"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_RoomIn01_7"));
	}
	public IEnumerator Spc_TypElv(){
		// エレベータ待機
		yield return FilmWindowManager.LoadMessage();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_TypElv_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_TypElv_1"));
	}
	/// <summary>
	/// Spc_TypRoomIn01 to 03 split the Spc_TypRoomIn keys the same way: key 0, then keys 1 and 2,
	/// then keys 3 and 4.
	/// </summary>
	public IEnumerator Spc_TypRoomIn01(){
		yield return FilmWindowManager.LoadMessage();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_TypRoomIn_0"));
	}
	public IEnumerator Spc_TypRoomIn02(){
		yield return FilmWindowManager.LoadMessage();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_TypRoomIn_1"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_TypRoomIn_2"));
	}
	public IEnumerator Spc_TypRoomIn03(){
		yield return FilmWindowManager.LoadMessage();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_TypRoomIn_3"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_TypRoomIn_4"));
	}
	public IEnumerator Spc_TypToPark(){
		FilmWindowManager.LockAction();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_TypToPark_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_TypToPark_1"));
		FilmWindowManager.UnlockAction();
		Block.Open(11);
	}
	/// <summary>
	/// Flag 15 is written only after both lines have played.
	/// </summary>
	public IEnumerator Spc_Typhoon1F(){
		// 台風1-0F解放会話
		yield return FilmWindowManager.LoadMessage();
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Typhoon1F_0"));
		yield return FilmWindowManager.StartFilmCoroutine(DATA.GetString("Spc_Typhoon1F_1"));
		// 解鍵
		FlagManager.SetValue(15, 1);
	}

	/// <summary>
	/// Sets up, in order, the message table, window colors, flags, face data, background prefab and
	/// tool list, and ends by filling the id table that ScriptManager runs routines from.
	/// </summary>
	private void Awake(){
		// Loads SpeMessage into MessageManager, the class that every DATA.GetString call reads
		// through the alias. This load must stay ahead of any routine that plays a line.
		MessageManager.LoadFromJson("SpeMessage");
		FilmWindowManager.SetFrameColor(new Color(0, 0, 0, 255)); // 黒
		FilmWindowManager.SetLockonCursorColor(new Color(0.125f, 0.125f, 1f, 0.5f));

		FlagManager.Init(85, 24);

		TELRIMEX.ColorManager.SetColor(new Color32(130,105,0,255), new Color32(133,118,1,255), new Color32(255,200,0,255));
		
		FaceManager.LoadFaceData("Spe_FaceManager");
		
		// 背景画像読み込み
		Instantiate(Resources.Load("Chapter/SPE_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);

		// The item list is loaded before the two tool entries are configured. Both tools start
		// unselectable. Their function ids, 83 and 82, are the ids under which Spc_Tool_KichiMap
		// and Spc_Tool_ParkKey are registered below.
		SilverMenu.MenuTool.LoadItemList(SystemManager.Chapter.T02_Spectoram);

		SilverMenu.MenuTool.SetSelectable("TOOL_KICHI_MAP", 0);
		SilverMenu.MenuTool.SetFunctionId("TOOL_KICHI_MAP", 83);
		SilverMenu.MenuTool.SetSelectable("TOOL_PARK_KEY", 0);
		SilverMenu.MenuTool.SetFunctionId("TOOL_PARK_KEY", 82);

		// Each AddFunc binds a routine to the integer id that callers pass to
		// ScriptManager.ExecFunc, as Launch does with 1. The ids here run from 0 to 96 with no
		// gaps or repeats. Renumbering one changes which routine every caller of that number gets,
		// including the tool function ids set above.
		ScriptManager.AddFunc(SPC_START, 0);
		ScriptManager.AddFunc(Spc_Event_Start, 1);
		ScriptManager.AddFunc(Spc_Event_Load, 2);
		ScriptManager.AddFunc(Spc_Prc1_Auto, 3);
		ScriptManager.AddFunc(Spc_Prc2_Auto, 4);
		ScriptManager.AddFunc(Spc_Prc4_Auto, 5);
		ScriptManager.AddFunc(Spc_Prc5_Auto, 6);
		ScriptManager.AddFunc(Spc_Prc6_Auto, 7);
		ScriptManager.AddFunc(Spc_Prc8_Auto, 8);
		
		ScriptManager.AddFunc(Spc_Ev_S2_3_Chzu, 9);
		ScriptManager.AddFunc(Spc_Ev_S2_4_Chzu, 10);
		ScriptManager.AddFunc(Spc_Ev_S2_5_Chzu, 11);
		ScriptManager.AddFunc(Spc_Ev_S2_5_Sei1, 12);
		ScriptManager.AddFunc(Spc_Ev_S2_5_Sei2, 13);
		ScriptManager.AddFunc(Spc_Ev_S2_5_Dumy, 14);
		ScriptManager.AddFunc(Spc_Ev_S2_5_Mori, 15);
		ScriptManager.AddFunc(Spc_Ev_S2_5_Mori2, 16);
		ScriptManager.AddFunc(Spc_Ev_S2_5_Kou, 17);
		ScriptManager.AddFunc(Spc_Ev_S2_5_Mizo, 18);
		ScriptManager.AddFunc(Spc_Ev_S2_5_Wait, 19);
		ScriptManager.AddFunc(Spc_Ev_S2_6_Kou, 20);
		
		ScriptManager.AddFunc(Spc_Ev_S3_1_Kyou, 21);
		ScriptManager.AddFunc(Spc_Ev_S3_2_Koto, 22);
		ScriptManager.AddFunc(Spc_Ev_S3_3_Koto, 23);
		ScriptManager.AddFunc(Spc_Ev_S3_3_Koto_Yes, 24);
		ScriptManager.AddFunc(Spc_Ev_S3_3_Kyou, 25);
		ScriptManager.AddFunc(Spc_Ev_S3_4_Mori, 26);
		
		ScriptManager.AddFunc(Spc_Ev_S4_2_R402, 27);
		ScriptManager.AddFunc(Spc_Ev_S4_3_Hika, 28);
		ScriptManager.AddFunc(Spc_Ev_S4_4_Park, 29);
		ScriptManager.AddFunc(Spc_Ev_S4_5_ZanHika, 30);

		ScriptManager.AddFunc(Spc_Ev_S5_2_Start, 31);

		ScriptManager.AddFunc(Spc_Ev_S6_2_Kyou, 32);
		ScriptManager.AddFunc(Spc_Ev_S6_3_Car, 33);
		ScriptManager.AddFunc(Spc_Ev_S6_5_Chzu, 34);
		ScriptManager.AddFunc(Spc_Ev_S6_6_Hika, 35);
		ScriptManager.AddFunc(Spc_Ev_S6_6_Kou, 36);

		ScriptManager.AddFunc(Spc_Ev_S7_1_Start, 37);
		ScriptManager.AddFunc(Spc_Ev_S7_1_Ques, 38);
		ScriptManager.AddFunc(Spc_Ev_S7_2_Kou, 39);

		ScriptManager.AddFunc(Spc_Ev_S8_2_Kyou, 40);
		ScriptManager.AddFunc(Spc_Ev_S8_3_Flog, 41);
		
		ScriptManager.AddFunc(Spc_AkiraRoom, 42);
		ScriptManager.AddFunc(Spc_AkiraRoom_Dvdman, 43);
		ScriptManager.AddFunc(Spc_AkiraRoom_Dumy1, 44);
		ScriptManager.AddFunc(Spc_AkiraRoom_Dumy2, 45);
		ScriptManager.AddFunc(Spc_AkiraRoom_Exit, 46);

		ScriptManager.AddFunc(Spc_MoveUpStep, 47);
		ScriptManager.AddFunc(Spc_MoveDownStep, 48);

		ScriptManager.AddFunc(Spc_Kichi_InPoint, 49);
		ScriptManager.AddFunc(Spc_Typhoon1F, 50);

		ScriptManager.AddFunc(Spc_Room101, 51);
		ScriptManager.AddFunc(Spc_Room201, 52);
		ScriptManager.AddFunc(Spc_Room202, 53);
		ScriptManager.AddFunc(Spc_Room203, 54);
		ScriptManager.AddFunc(Spc_Room301, 55);
		ScriptManager.AddFunc(Spc_Room302, 56);
		ScriptManager.AddFunc(Spc_Room303, 57);
		ScriptManager.AddFunc(Spc_Room401, 58);
		ScriptManager.AddFunc(Spc_Room402, 59);
		ScriptManager.AddFunc(Spc_Room403, 60);
		ScriptManager.AddFunc(Spc_Room501, 61);
		ScriptManager.AddFunc(Spc_RoomKou, 62);

		ScriptManager.AddFunc(Spc_TypElv, 63);
		ScriptManager.AddFunc(Spc_TypToPark, 64);
		ScriptManager.AddFunc(Spc_ParkToTyp, 65);
		ScriptManager.AddFunc(Spc_GardToPark, 66);
		ScriptManager.AddFunc(Spc_ParkToGard, 67);
		ScriptManager.AddFunc(Spc_TypRoomIn01, 68);
		ScriptManager.AddFunc(Spc_TypRoomIn02, 69);
		ScriptManager.AddFunc(Spc_TypRoomIn03, 70);
		ScriptManager.AddFunc(Spc_RoomOut, 71);

		ScriptManager.AddFunc(Spc_Polic24_sly1, 72);
		ScriptManager.AddFunc(Spc_Polic24_Exit, 73);
		ScriptManager.AddFunc(Spc_Pic24_R_Room, 74);
		ScriptManager.AddFunc(Spc_MoveCancel, 75);

		ScriptManager.AddFunc(Spc_AnsA, 76);
		ScriptManager.AddFunc(Spc_AnsB, 77);
		ScriptManager.AddFunc(Spc_AnsC, 78);
		ScriptManager.AddFunc(Spc_AnsTimeOver, 79);
		ScriptManager.AddFunc(Spc_DispOverView, 80);
		ScriptManager.AddFunc(Spc_LoadScnSet, 81);
		ScriptManager.AddFunc(Spc_Tool_ParkKey, 82);
		ScriptManager.AddFunc(Spc_Tool_KichiMap, 83);
		ScriptManager.AddFunc(Spc_PartyContChzu, 84);
		ScriptManager.AddFunc(Spc_CurtainOpCl, 85);
		ScriptManager.AddFunc(TRANSIT, 86);

		// The routines that the stages' events start (their viewpoint and direction events name
		// these ids): Akira's room, the typhoon building's stairs, doors, courtyard and parking.
		ScriptManager.AddFunc(EventC03_005, 87);
		ScriptManager.AddFunc(EventC03_009, 88);
		ScriptManager.AddFunc(BuildStepChange2, 89);
		ScriptManager.AddFunc(BuildStepChange, 90);
		ScriptManager.AddFunc(MainSceneProcess, 91);
		ScriptManager.AddFunc(TyphoonEnterMode, 92);
		ScriptManager.AddFunc(S03P05_S06, 93);
		ScriptManager.AddFunc(S04P05_S08, 94);
		ScriptManager.AddFunc(CallRoomJ0Event, 95);
		ScriptManager.AddFunc(CallRoomJ4Event, 96);
	}
	/// <summary>
	/// Starts id 1, which Awake bound to Spc_Event_Start, so Awake must have filled the table
	/// before this is called.
	/// </summary>
	public void Launch(){
		ScriptManager.ExecFunc(1);
	}
}
