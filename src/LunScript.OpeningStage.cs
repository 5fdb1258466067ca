/*
 * Plays the chapter's opening car scene in a 3D window and paces each beat against the script
 * through the LocalFlag slot. Start drives it: it loads the scene, then alternates timed camera,
 * model and engine-sound moves with waits that hold while LocalFlag keeps a given value. After
 * several beats it calls ScriptManager.SetBlock(false, 0) to hand control back to the script. Two
 * fields link Start to the helper coroutines: speed drives CarAnimation's scrolling of model 0 and
 * ends it when negative, and carAnimNo picks StarShake's motion for model 1, with -1 pausing its
 * writes and -2 ending it. CloneLightRotation keeps model 1's part 7 turned with the camera while
 * that part is shown.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using UnityEngine.UI;
using Common;
using SolneVik;

public partial class LunScript : MonoBehaviour , ISilverChapter
{

	/// <summary>
	/// Never ends by itself: each frame it copies the camera's z and x rotation onto model 1's part
	/// 7, with y fixed at 90. Start keeps the enumerator in enum2 so that StopCoroutine can end it.
	/// </summary>
	public IEnumerator CloneLightRotation() {
		while (true) {
			Vector3 cameraRot =  Window3DGeneric<int>.GetCameraRotation();
			Window3DGeneric<int>.MotionSetModelRot(1,7, cameraRot.z , 90, cameraRot.x);
			yield return null;
		}
	}
	/// <summary>
	/// Per-frame motion for model 1, chosen by carAnimNo. Part 0 takes a position and rotation
	/// sampled from one of four key tables, and parts 3 to 6 turn by wheelAngle, which grows by
	/// animSpeed per second. The loop runs until carAnimNo becomes -2.
	/// </summary>
	public IEnumerator StarShake() {
		float elapsed = 0f;
		float rotateOfsZ = 0f;
		int oldCarAnim = 0;
		float animSpeed = 0;
		ModelAnimation.ModelAnimationKeyData[] Keys1 = {
			new ModelAnimation.ModelAnimationKeyData(0f,0f,0f, 0,0,90),
			new ModelAnimation.ModelAnimationKeyData(60f,0f,-0.025f, 0,1,90),
			new ModelAnimation.ModelAnimationKeyData(120f,0f,0f, 0,0,90f)
		};
		ModelAnimation.ModelAnimationKeyData[] Keys2 = {
			new ModelAnimation.ModelAnimationKeyData(0f,0,0,-50, 0,90),
			new ModelAnimation.ModelAnimationKeyData(260f,0,0,20, 0,90),
		};
		ModelAnimation.ModelAnimationKeyData[] Keys3 = {
			new ModelAnimation.ModelAnimationKeyData(0f,0,0,0, 0,90),
			new ModelAnimation.ModelAnimationKeyData(260f,0,0,0, 0,90)
		};
		ModelAnimation.ModelAnimationKeyData[] Keys4 = {
			new ModelAnimation.ModelAnimationKeyData(0f,0,0, 0,0,90),
			new ModelAnimation.ModelAnimationKeyData(60f,0,-0.025f, 0,0,90,-1.5f),
			new ModelAnimation.ModelAnimationKeyData(90f,0,-0.0125f, 0,0,90,-1.25f),
			new ModelAnimation.ModelAnimationKeyData(120f,0,0, 0,0,90,-1f),
			new ModelAnimation.ModelAnimationKeyData(150f,0,0, 0,0,90,-0.75f),
			new ModelAnimation.ModelAnimationKeyData(180f,0,0, 0,0,90,-0.5f),
			new ModelAnimation.ModelAnimationKeyData(210f,0,0, 0,0,90,-0.25f),
			new ModelAnimation.ModelAnimationKeyData(240f,0,0, 0,0,90,-0f),
			new ModelAnimation.ModelAnimationKeyData(270f,0,0, 0,0,90),
			new ModelAnimation.ModelAnimationKeyData(300f,0,0, 0,0,90),
			new ModelAnimation.ModelAnimationKeyData(330f,0,0, 0,0,90),
			new ModelAnimation.ModelAnimationKeyData(345f,0,0, 0,0,90),
			new ModelAnimation.ModelAnimationKeyData(360f,0,0, 0,0,90),
			new ModelAnimation.ModelAnimationKeyData(375f,0,0, 0,0,90)
		};
		ModelAnimation.ModelAnimationKeyData pos3 = new ModelAnimation.ModelAnimationKeyData(0,0,0,0,0,0);
		float wheelAngle = 0;
		while (this.carAnimNo != -2) {
			// A change of carAnimNo restarts elapsed at 0, so each case samples its table from the
			// start. rotateOfsZ and wheelAngle are not reset and carry over between cases.
			if (oldCarAnim!=this.carAnimNo){
				elapsed = 0f;
				oldCarAnim = this.carAnimNo;
			}
			switch (this.carAnimNo) {
				//通常時
				case 0:
					animSpeed = 2000f;
					pos3 = ModelAnimation.GetAnimData(Keys1, elapsed, true);
					break;
				//運転席側
				case 1:
					animSpeed = 2000f;
					pos3 = ModelAnimation.GetAnimData(Keys2, elapsed, false);
					break;
				//助手席側
				case 2:
					animSpeed = 2000f;
					pos3 = ModelAnimation.GetAnimData(Keys3, elapsed, true);
					break;
				case 3:
					animSpeed = 0f;
					pos3 = ModelAnimation.GetAnimData(Keys3, elapsed, true);
					break;
				case 4:
					// Case 4 holds animSpeed at 0 for its first second, then ramps it linearly to
					// 2000 by elapsed 5; at elapsed 3, for example, it is Lerp(0, 2000, 0.5) =
					// 1000. From 6 on neither branch runs, so animSpeed keeps its value from the
					// last frame before 6.
					if (elapsed < 1f) {
						animSpeed = 0f;
					}
					else if (elapsed < 6) {
						animSpeed = Mathf.Lerp(0, 2000f, Mathf.Min(1f, (elapsed - 1f) / 4f));
					}
					pos3 = ModelAnimation.GetAnimData(Keys4, elapsed, false);
					// rotateOfsZ grows at a rate that rises with the square of the ramp. At
					// elapsed 3 the factor is (2/4)^2 = 0.25, giving 5 units per second, and from
					// elapsed 5 on it is a steady 20 per second. The result replaces the table's
					// posZ.
					if (elapsed >= 1f) {
						rotateOfsZ += (Mathf.Lerp( 0f, 20f, Mathf.Min(1, ((elapsed - 1.0f) / 4.0f) * ((elapsed - 1.0f) / 4.0f)))) * Time.deltaTime;
					}
					pos3.posZ = rotateOfsZ;
					break;
				case 5:
					animSpeed = 2000f;
					pos3 = ModelAnimation.GetAnimData(Keys1, elapsed,true);
					// Case 5 sets posZ outright instead of adding to it. Lerp clamps its factor,
					// so posZ climbs from 0 to 10 over 7 seconds (about 4.29 at elapsed 3) and
					// then stays at 10.
					rotateOfsZ = Mathf.Lerp(0f, 10f, elapsed / 7f);
					pos3.posZ = rotateOfsZ;
					break;
			}
			// With carAnimNo at -1 no case matches, the model is left as last set and wheelAngle
			// does not advance.
			if(carAnimNo != -1){
				wheelAngle += animSpeed * Time.deltaTime;
				Window3DGeneric<int>.MotionSetModelPos(1,0, pos3.posX, pos3.posY, pos3.posZ);
				Window3DGeneric<int>.MotionSetModelRot(1,0, pos3.rotX,pos3.rotY,pos3.rotZ);
				Window3DGeneric<int>.MotionSetModelRot(1,3, wheelAngle, 90, 0);
				Window3DGeneric<int>.MotionSetModelRot(1,4, wheelAngle, 90, 0);
				Window3DGeneric<int>.MotionSetModelRot(1,5, wheelAngle, 90, 0);
				Window3DGeneric<int>.MotionSetModelRot(1,6, wheelAngle, 90, 0);
			}
			yield return null;
			// elapsed advances after the yield, so the first frame of each case samples time 0.
			elapsed += Time.deltaTime;
		}
	}

	/// <summary>
	/// Scrolls model 0 along z by speed * 60 units per second, for example 12 per second at speed
	/// 0.2. Once the offset passes -100 it is moved back by 100, which keeps it between -100 and 0
	/// as long as one frame's step is under 100. Any negative speed ends the loop. A new enumerator
	/// starts again from offset 0.
	/// </summary>
	public IEnumerator CarAnimation() {
		float angleX = 0f;
		while (speed >= 0) {
			angleX -= this.speed * Time.deltaTime * 60f;
			if (angleX < -100.0f) {
				angleX += 100.0f;
			}
			Window3DGeneric<int>.MotionSetModelPos(0, 0, 0, 0, angleX);
			yield return null;
		}
	}



	/// <summary>
	/// 初期化
	/// </summary>
	/// <returns></returns>
	public IEnumerator Start()
	{
		// The scene is created and then polled each frame until IsLoaded reports it, since
		// everything below addresses its models and camera.
		SolneVik.Window3DGeneric<int>.CreateB("LUN_SCN_DOTE");
		while(!SolneVik.Window3DGeneric<int>.IsLoaded("LUN_SCN_DOTE")){
			yield return null;
		}
		Common.WindowGeneric<int>.SetWH(288,240);
		/*
		 * スクリプト制御モード
		 */
		while (FlagManager.GetValue (FlagManager.ID.LocalFlag) == 1) {
			yield return null;
		}
		// Reached only once LocalFlag has left 1. This first beat sets the camera, the music and
		// the engine loop, whose pitch rises over 1200/60 = 20 seconds, the same length as the
		// timed loop below.
		Window3DGeneric<int>.CameraSetField(0x400);
		BGMManager.Get ("0BGM3").BGM_Play ();
		SoundPlayer emitter;
		emitter = SoundPlayer.PlayLoopSE ("SE_CARENGIN", 1f, 1f);
		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 0, 96, 1200);
		emitter.StartCoroutine (emitter.PitchMove (0.62992126f, 0.70866144f, 1200f/60f));
		Window3DGeneric<int>.CameraPlay(LunConst.CA_CED1_71,0f) ;
		this.speed = 0.2f;
		this.StartCoroutine(this.BankMove() );
		carAnimNo = 0;
		IEnumerator enum1 = this.CarAnimation();
		StartCoroutine(enum1);
		Common.WindowGeneric<int>.OpenB();
		while (Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_OPENED)
		{
			yield return null;
		}

		// The first beat lasts 20 seconds. Two seconds in, it sets LocalFlag to 1 once, which
		// already satisfies the wait after the loop unless the flag has gone back to 0 meanwhile.
		float stageElapsed = 0f;
		bool isEventProcessed = false;
		while (stageElapsed < 20f)
		{
			if((!isEventProcessed) && stageElapsed > 2f ){
				isEventProcessed = true;
				FlagManager.SetValue (FlagManager.ID.LocalFlag ,1 );
			}
			yield return null;
			stageElapsed += Time.deltaTime;
		}

		while (FlagManager.GetValue (FlagManager.ID.LocalFlag) == 0) {
			yield return null;
		}
		Window3DGeneric<int>.CameraPlay(LunConst.CA_SYM_CU,0f) ;
		// Each beat stops the current CarAnimation through enum1 before starting a fresh one,
		// which restarts model 0's z offset at 0. carAnimNo changes in the same step, so StarShake
		// switches motion as well.
		StopCoroutine (enum1);
		carAnimNo = 1;
		enum1 = this.CarAnimation();
		StartCoroutine(enum1);
		SoundPlayer.StopSE ("SE_CARENGIN");
		emitter = SoundPlayer.PlayLoopSE ("SE_CARENGIN", 1f, 1f);
		emitter.Pitch = 0.62992126f;
		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 0, 32, 90);
		stageElapsed = 0f;
		bool press1 = false;
		bool press2 = false;
		// Engine sweep over 4.35 seconds. At 1.5 s the volume and pitch rise and the pan moves
		// from 0 to -0.25; at 3 s they fall back and the pan moves on to -1. Each bool lets its
		// event fire only once, although the checks run every frame.
		while (stageElapsed < 4.35f)
		{
			if(!press2 && stageElapsed > 3f ){
				press2 = true;
				SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 127, 60, 40);
				emitter.StartCoroutine (emitter.PitchMove (0.70866144f, 0.62992126f, 0.666666667f));
				emitter.StartCoroutine (emitter.PanMove (-0.2509804f, -1f, 1.5f));
			}
			if(!press1 && stageElapsed > 1.5f ){
				press1 = true;
				SoundPlayer.VolumeFadeSE (""+"SE_CARENGIN", 32, 127, 90);
				emitter.StartCoroutine (emitter.PitchMove (0.62992126f, 0.70866144f, 1.5f));
				emitter.StartCoroutine (emitter.PanMove (0f, -0.2509804f, 1.5f));
			}
			yield return null;
			stageElapsed += Time.deltaTime;
		}
		// The car motion is parked at -1 while part 0 is hidden and part 7 shown, and
		// CloneLightRotation makes part 7's rotation follow the camera.
		carAnimNo = -1;
		Window3DGeneric<int>.MotionSetModelFlag(1,0, false);
		Window3DGeneric<int>.MotionSetModelFlag(1,7, true);
		Window3DGeneric<int>.CameraPlay(LunConst.CA_CED_UD,0f);
		Window3DGeneric<int>.CameraLoop(true);
		IEnumerator enum2 = this.CloneLightRotation();
		StartCoroutine(enum2);

		this.speed = 0.1f;
		SoundPlayer.StopSE ("SE_CARENGIN");
		emitter = SoundPlayer.PlayLoopSE ("SE_CARENGIN", 1f, 1f);
		emitter.Volume = 0.503937f;
		emitter.Pitch = 0.31496063f;

		// This idle beat lasts as long as the script leaves LocalFlag at 1.
		while (FlagManager.GetValue (FlagManager.ID.LocalFlag) == 1) {
			yield return null;
		}

		Window3DGeneric<int>.MotionSetModelFlag(1,0,true);
		StopCoroutine (enum1);
		carAnimNo = 2;
		enum1 = this.CarAnimation();
		StartCoroutine(enum1);
		Window3DGeneric<int>.MotionSetModelFlag(1,7,false);
		StopCoroutine (enum2);
		Window3DGeneric<int>.CameraPlay(LunConst.CA_CED1_10,0f);
		this.speed = 0.2f;
		SoundPlayer.StopSE ("SE_CARENGIN");
		emitter = SoundPlayer.PlayLoopSE ("SE_CARENGIN", 1f, 1f);
		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 96, 127, 240);
		emitter.StartCoroutine (emitter.PanMove (0.2519685f, 0f, 4f));
		emitter.StartCoroutine (emitter.PitchMove (0.7480315f, 0.78740156f, 4f));
		stageElapsed = 0f;
		bool isSeProcessed = false;
		while (stageElapsed < 6.65f)
		{
			if(!isSeProcessed && stageElapsed > 4.0f){
				isSeProcessed = true;
				SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 127, 90, 160);
				emitter.StartCoroutine (emitter.PanMove (0f, -0.1254902f, 2.6666667f));
			}
			yield return null;
			stageElapsed += Time.deltaTime;
		}

		// Hands control back to the script after the 6.65-second drive. The beats below then wait
		// for LocalFlag to move off 2, and then off 3.
		ScriptManager.SetBlock(false,0);

		SoundPlayer.StopSE ("SE_CARENGIN");
		emitter = SoundPlayer.PlayLoopSE ("SE_CARENGIN", 1f, 1f);
		emitter.Volume = 0.503937f;
		emitter.Pitch = 0.31496063f;
		Window3DGeneric<int>.MotionSetModelFlag(1,0,false);
		Window3DGeneric<int>.MotionSetModelFlag(1,7,true);
		Window3DGeneric<int>.CameraPlay(LunConst.CA_CED1_3,0f);
		// A new CloneLightRotation is needed because the previous one was stopped when the drive
		// beat began. enum2 is kept so that the halt beat can stop this one.
		enum2 = this.CloneLightRotation();
		StartCoroutine(enum2);
		this.speed = 0.1f;
		while (FlagManager.GetValue (FlagManager.ID.LocalFlag) == 2) {
			yield return null;
		}
		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 64, 0, 60);
		Common.WindowGeneric<int>.CloseB();
		while (Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_CLOSED)
		{
			yield return null;
		}
		ScriptManager.SetBlock(false,0);
		while (FlagManager.GetValue (FlagManager.ID.LocalFlag) == 3) {
			yield return null;
		}
		//停止（fade in to black）
		Window3DGeneric<int>.CameraPlay(LunConst.CA_CED_STOP,0f);
		Window3DGeneric<int>.CameraPause(true);
		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 0, 64, 30);
		emitter.Pitch = 0.31496063f;
		this.speed = 0.1f;
		Common.WindowGeneric<int>.OpenB();
		while (Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_OPENED)
		{
			yield return null;
		}
		stageElapsed = 0f;
		// Holds for 20/60 of a second with the camera paused, then resumes it.
		while (stageElapsed < 20f/60f)
		{
			yield return null;
			stageElapsed += Time.deltaTime;
		}

		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 64, 16, 40);
		Window3DGeneric<int>.CameraPause(false);
		// 安菜出現
		// ---------------------------------------------------
		Window3DGeneric<int>.MotionSetModelFlag(2, 0, true);
		Window3DGeneric<int>.GetModel(2).MotionSetModelColor(1, new Color32(255, 255, 255, 255));
		bool pressManna = false;
		// Model 2 approaches over 2.1333 seconds. Its z offset is 7 + 30 * (1 - i/2.1333)^2, so it
		// starts at 37, is at 14.5 halfway and ends at 7, slowing as it arrives. The stop sound
		// plays once after 0.0708 seconds.
		for (float i=0;i<2.1333334f;i+=Time.deltaTime) {
			if (!pressManna && i >= 0.07083333f) {
				pressManna = true;
				SoundPlayer.PlayOnceSE("SE_CARSTOP", 0.503937f, 1f);
			}
			// i stays below half of 4.266667, so the cosine's angle stays under 0.5 radians. speed
			// therefore eases only from 0.1 to about 0.088 before being set to 0 after the loop.
			this.speed = (Mathf.Cos(i / 4.266667f) *0.1f);
			Window3DGeneric<int>.MotionSetModelPos(2,0, 0, 0.35f, 7.0f + 30.0f * (1.0f - i / 2.1333334f)*(1.0f - i / 2.1333334f));
			yield return null;
		}
		// Both values are set exactly after the loop because i stops at whichever frame crossed
		// the limit, so the last loop frame can leave z slightly above 7.
		this.speed = (0.0f);
		Window3DGeneric<int>.MotionSetModelPos(2,0, 0, 0.35f, 7.0f);
		stageElapsed = 0f;
		while (stageElapsed < 2.0f)
		{
			yield return null;
			stageElapsed += Time.deltaTime;

		}
		ScriptManager.SetBlock(false,0);
		yield return null;

		while (FlagManager.GetValue (FlagManager.ID.LocalFlag) == 4) {
			yield return null;
		}
		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 0, 32, 30);
		emitter.Pitch = 0.31496063f;

		Common.WindowGeneric<int>.OpenB();
		while (Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_OPENED)
		{
			yield return null;
		}
		stageElapsed = 0f;
		while (stageElapsed < 1.0f)
		{
			yield return null;
			stageElapsed += Time.deltaTime;

		}
		SoundPlayer.PlayOnceSE ("SE_FUANNAHIT2", 1f, 0.503937f);
		// 安菜消える
		// ---------------------------------------------------
		for (float i=0;i<4f;i+=Time.deltaTime) {
			// Alpha falls linearly over 4 seconds: at i = 2 it is 255 * 0.5 = 127.5, which the
			// byte cast makes 127. The model is hidden right after the last step, which may not
			// reach 0.
			Window3DGeneric<int>.GetModel(2).MotionSetModelColor(1, new Color32(255, 255, 255, (byte)(255f * (1f  - i / 4f))));
			yield return null;
		}
		Window3DGeneric<int>.MotionSetModelFlag(2, 0, false);
		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 32, 0, 30);
		Common.WindowGeneric<int>.CloseB();
		while (Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_CLOSED)
		{
			yield return null;
		}
		ScriptManager.SetBlock(false, 0);
		while (FlagManager.GetValue (FlagManager.ID.LocalFlag) == 5) {
			yield return null;
		}
		Window3DGeneric<int>.MotionSetModelFlag(1, 0, true);
		StopCoroutine (enum1);
		// Case 3 pairs Keys3, whose entries are identical, with animSpeed 0, so part 0 stays still
		// and wheelAngle stops growing.
		carAnimNo = 3;
		enum1 = this.CarAnimation();
		StartCoroutine(enum1);
		Window3DGeneric<int>.MotionSetModelFlag(1,7,false);
		Window3DGeneric<int>.CameraPlay(LunConst.CA_CED_TEISHI,0f);
		StopCoroutine (enum2);
		Window3DGeneric<int>.CameraPause(true);
		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 0, 64, 30);
		emitter.Pitch = 0.31496063f;
		Common.WindowGeneric<int>.OpenB();
		while (Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_OPENED)
		{
			yield return null;
		}
		// Between the waits on 6 and 7 there is no SetBlock call, so these two beats move on only
		// when the script changes LocalFlag.
		while (FlagManager.GetValue (FlagManager.ID.LocalFlag) == 6) {
			yield return null;
		}
		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 64, 0, 30);
		Common.WindowGeneric<int>.CloseB();
		while (Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_CLOSED)
		{
			yield return null;
		}
		while (FlagManager.GetValue (FlagManager.ID.LocalFlag) == 7) {
			yield return null;
		}
		Window3DGeneric<int>.CameraPlay(LunConst.CA_CED1_5,0f);
		Window3DGeneric<int>.MotionSetModelFlag(1,7,false);
		Window3DGeneric<int>.CameraPause(false);
		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 0, 64, 30);
		emitter.Pitch = 0.31496063f;
		emitter.Pan = 0f;
		Common.WindowGeneric<int>.OpenB();
		while (Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_OPENED)
		{
			yield return null;
		}
		// 背景サウンド移行.
		stageElapsed = 0.0f;
		bool pressA = false;
		bool pressB = false;
		// A 2-second lead-in. At 1.5 s the 0BGM1 track is created, opened and faded in; at 1.8333
		// s the engine's volume and pitch rise, ahead of the switch to carAnimNo 4.
		while (stageElapsed < 20f/10f) {
			if ((!pressA) && stageElapsed >= 1f*1.5f) {
				pressA = true;
				BGMManager.Create( "0BGM1" );
				BGMManager.Get( "0BGM1" ).Open();
				BGMManager.Get( "0BGM1" ).BGM_FadeIn(1, 127);
			}
			if ((!pressB) && stageElapsed >= 1.8333334f) {
				pressB = true;
				SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 64, 110, 30);
				emitter.StartCoroutine (emitter.PitchMove (0.31496063f, 0.86614174f, 30.0f/60f));
			}
			yield return null;
			stageElapsed += Time.deltaTime;
		}
		StopCoroutine (enum1);
		carAnimNo = 4;
		enum1 = this.CarAnimation();
		StartCoroutine(enum1);
		stageElapsed = 0f;
		bool a1 = false;
		bool a2 = false;
		// Six seconds, matching the span of case 4's ramp. The pitch dips at 0.2333 s, and from 3
		// s it climbs again while the engine fades out over the remaining time.
		while (stageElapsed < 360f/60f) {
			if((!a1) && stageElapsed >= 0.23333333f){
				a1 = true;
				emitter.StartCoroutine (emitter.PitchMove (0.86614174f, 0.70866144f, 40f/60f));
				emitter.StartCoroutine (emitter.PanMove (0.1254902f, -0.1254902f, 2.0f));
			}
			if((!a2) && stageElapsed >= 180f/60f){
				a2 = true;
				emitter.StartCoroutine (emitter.PitchMove (0.70866144f, 0.94488186f, 180f/60f));
				SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 90, 0, 180);
			}
			yield return null;
			stageElapsed += Time.deltaTime;
		}
		// The script is released once case 4 has run for 6 seconds. The car then returns to the
		// case 0 motion at speed 0.2 for the beat that holds while LocalFlag is 8.
		ScriptManager.SetBlock(false, 0);
		yield return null;

		Window3DGeneric<int>.CameraPlay(LunConst.CA_CED1_9,0f);
		StopCoroutine (enum1);
		carAnimNo = 0;
		enum1 = this.CarAnimation();
		StartCoroutine(enum1);
		Window3DGeneric<int>.MotionSetModelFlag(1,7,false);
		this.speed = 0.2f;
		SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 0, 90, 30);
		emitter.Pitch = 0.70866144f;
		while (FlagManager.GetValue (FlagManager.ID.LocalFlag) == 8) {
			yield return null;
		}
		Window3DGeneric<int>.CameraPlay(LunConst.CA_CED1_9,0f);
		Window3DGeneric<int>.CameraPause(true);
		// Case 5 runs for 7 seconds. At 6 s the 60-frame screen fade, the BGM fade and the engine
		// fade all start together, one second before the loop ends.
		carAnimNo = 5;
		Window3DGeneric<int>.CameraPause(false);
		emitter.StartCoroutine (emitter.PanMove (0f, -0.2509804f, 6f));
		emitter.StartCoroutine (emitter.PitchMove (0.70866144f, 0.6692913f, 6f));
		stageElapsed = 0f;
		bool isFadeProcessed = false;
		while (stageElapsed < 7f) {
			if ((!isFadeProcessed) && stageElapsed >= 6f) {
				isFadeProcessed = true;
				SystemWindowManager.ScreenSetFadeFrame(60);
				SystemWindowManager.ScreenFadeOut();
				BGMManager.Get( "0BGM1" ).FadeOut(60, 127);
				SoundPlayer.VolumeFadeSE ("SE_CARENGIN", 90, 0, 60);
				emitter.StartCoroutine (emitter.PanMove (-0.2509804f, -0.49803922f, 1f));
			}
			yield return null;
			stageElapsed += Time.deltaTime;
		}
		// A negative speed ends CarAnimation's loop and -2 ends StarShake's, so neither keeps
		// running after the scene is destroyed below.
		this.speed = -1f;
		carAnimNo = -2;
		Common.WindowGeneric<int>.CloseB();
		while (Common.WindowGeneric<int>.GetState() != FilmWindowBase.State.WINDOW_CLOSED)
		{
			yield return null;
		}
		SoundPlayer.StopSE ("SE_CARENGIN");
		ScriptManager.SetBlock(false, 0);
		// The scene is torn down only after the window has closed, the engine loop has stopped and
		// the script has been released.
		Window3DGeneric<int>.Destroy("LUN_SCN_DOTE");
		yield return null;
	}

}
