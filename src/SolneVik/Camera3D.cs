/*
 * Drives the 3D first-person view: a rig root (camRoot) carries position and heading, a child
 * Unity camera carries the up/down tilt, and the camera renders into a RenderTexture sized from
 * SetRenderSize and the quality setting. Move requests (MoveTo, LookTo, PlayCameraAnim) read
 * viewpoint, direction, connection, path and animation records from the Stage.Data given to
 * SetStageData. They update ViewPointNo and DirNo and run one motion coroutine through
 * StopAllAndStart. While running, those coroutines hold CameraMoveFlag, which makes MoveTo drop
 * new requests. On finishing they call EventCheck, which snaps the rig onto the stored record and
 * dispatches ViewPointEventData through viewpointEvent. Settings listeners added in Awake rebuild
 * the texture or reload speeds, and OnDestroy removes them.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;

namespace SolneVik
{
	/// <summary>
	/// 3Dモードのカメラ
	/// </summary>
	public class Camera3D : MonoBehaviour
	{
		//レンダリング品質の補正
		private const float QUALITY_MULTI = 1f;
		//FOVの補正
		private const float FOV_MULTI = 0.087890625f;

		//パスキーのフラグ
		private const int PATH_FLAG_LINEAR = 0x8000;
		/// <summary>
		/// A path key counts as a Bezier control point only when the BEZIER bit is set and the
		/// LINEAR bit is clear; MovePath tests both bits for every key it inspects.
		/// </summary>
		private const int PATH_FLAG_BEZIER = 0x0008;

		//アニメーション終了時の動作
		private const int ANIM_END_VIEWPOINT_CORRECT = 0;
		/// <summary>
		/// endBehavior values MoveAnim acts on: 0 blends to and snaps onto the end viewpoint, then
		/// raises ArriveMove; 2 blends back to key 0 and restarts; any other value stops at the
		/// last key with no event.
		/// </summary>
		private const int ANIM_END_LOOP_START = 2;

		//視点方向
		public const int DIR_N = 0; //北
		public const int DIR_E = 1; //東
		public const int DIR_S = 2; //南
		public const int DIR_W = 3; //西
		/// <summary>
		/// MoveTo wraps turns by this count, so DirNo stays in 0..3 when it indexes dirDataNo,
		/// arriveEventId and leaveEventId.
		/// </summary>
		public const int DIR_MAX = 4;

		//ゲームで使うカメラ
		private Camera cam;

		//カメラ
		private Transform camTransform;
		//カメラ移動用
		private Transform camRoot;

		//移動のキャンセル
		private bool moveCanceled;

		//一時停止
		private bool isPause;

		//イベントチェックフラグ
		private bool eventCheckFlag;

		//アニメーションのループフラグ
		private bool animLoopFlag;

		//アニメーションのフレーム
		private float animFrame;

		//加速フラグ
		private bool accelEnable;

		//移動中フラグ
		private bool CameraMoveFlag;

		//アニメーション中フラグ
		private bool AnimPlayFlag;

		//ステージデータ
		private Stage.Data stageData;

		//動的な解像度
		private int renderWidth = 2;
		/// <summary>
		/// Start at the same 2-pixel floor SetRenderSize enforces, so the texture built in Awake
		/// has a nonzero base size before any size is set.
		/// </summary>
		private int renderHeight = 2;
		/// <summary>
		/// Aspect correction that UpdateFov multiplies into the field of view; SetRenderSize
		/// recomputes it.
		/// </summary>
		private float renderRectFovMulti = 1f;

		//移動スピード
		private float movementSpeed = 1.0f;
		/// <summary>
		/// Factor applied while Submit is held; both speed values are overwritten from
		/// SilverSettings.PropMoveSpeed whenever that setting changes.
		/// </summary>
		private float accelSpeedRate = 2.0f;

		//視点移動イベント
		public CameraViewPointEvent viewpointEvent = new CameraViewPointEvent();
		/// <summary>
		/// Holds events raised while viewpointEvent listeners are still running, so that EventCheck
		/// delivers them in order from the outermost call.
		/// </summary>
		private System.Collections.Generic.Queue<ViewPointEventData> viewpointEventQueue =
			new System.Collections.Generic.Queue<Camera3D.ViewPointEventData>();
		
		/// <summary>
		/// Created once and afterwards resized in place by RebuildRenderTexture, so anyone holding
		/// this reference keeps the same object after a rebuild.
		/// </summary>
		public RenderTexture renderTexture { get; private set; }

		//表示方向オプション
		public enum LookOption
		{
			/// <summary>
			/// LookTo only moves between FORWARD and one of DOWN or UP; from DOWN or UP, any
			/// request goes back to FORWARD.
			/// </summary>
			FORWARD = 0,
			DOWN,
			UP,
		}

		//移動方向オプション
		public enum MoveOption
		{
			/// <summary>
			/// MoveTo treats MOVE_FORWARD as advancing along the current direction's path, RIGHT,
			/// BACK and LEFT as turns of one, two and three quarter steps, and UP and DOWN as look
			/// requests.
			/// </summary>
			MOVE_FORWARD = 0,
			MOVE_RIGHT,
			MOVE_BACK,
			MOVE_LEFT,

			MOVE_UP,
			MOVE_DOWN,

			// The forward move as DecScript_P01S04 (MoveNormal) and WhiScript (MOVE_FRONT) name it.
			MoveNormal = MOVE_FORWARD,
			MOVE_FRONT = MOVE_FORWARD,
			// The option a camera holds that has turned nowhere, the plain forward move (0), under
			// the names SpeScript.AkiraRoom (MOVE_NONE) and SpeScript.Modes (NO_MOVE) give it.
			MOVE_NONE = MOVE_FORWARD,
			NO_MOVE = MOVE_FORWARD,
		}

		//カメラの表示方向
		public LookOption Look { get; private set; }

		//ステージ識別番号
		public int ViewPointNo { get; private set; }

		//視点の方向
		public int DirNo { get; private set; }

		//パス移動No
		public int PathNo { get; private set; }

		//方向データ番号
		public int DirDataIndex
		{
			get
			{
				// Both ViewPointNo and DirNo must be valid for stageData, since this is read on
				// every arrival and during turns and paths.
				return stageData.GetViewPointData(ViewPointNo).dirDataNo[DirNo];
			}
		}

		//アニメーションの進行度
		public float animProgress { get; private set; }

		//カメラの座標
		public Vector3 pos
		{
			// Position lives on camRoot; the rendering camera is its child 0.15 units ahead, so it
			// follows every write here.
			get { return this.camRoot.position; }
			private set { this.camRoot.position = value; }
		}

		//カメラの向き
		public Vector3 rot
		{
			// Reads return Unity's euler angles in 0..360, while writes accept any angle;
			// interpolating callers use GetRotateProgress to take the short way round.
			get { return this.camRoot.rotation.eulerAngles; }
			private set { this.camRoot.rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		//カメラの視野
		public int Field { get; private set; }

		/// <summary>
		/// Kinds of events EventCheck reports. Only the Arrive, Leave, LookDown and LookUp kinds
		/// get an eventId from stage data; the others passed to EventCheck carry -1.
		/// </summary>
		public enum ViewPointEvent
		{
			//移動
			Set = 0,
			ArriveMove,
			LeaveMove,

			//視点
			ArriveDir,
			LeaveDir,

			//到着前のイベント
			WillArriveDir,
			WillArriveMove,

			//上下移動
			LeaveLook,
			LookDown,
			LookUp,
			LookForward,

			Canceled,
			CameraStopped,
		}

		/// <summary>
		/// Payload sent through viewpointEvent: the event kind, the viewpoint and direction current
		/// when it fired, and the stage event id (-1 when none).
		/// </summary>
		public struct ViewPointEventData {
			//詳細パラメータ
			public ViewPointEventData(ViewPointEvent eventType, int viewPointIndex, int directionIndex, int eventId) {
				this.eventType = eventType;
				this.viewPointIndex = viewPointIndex;
				this.directionIndex = directionIndex;
				this.eventId = eventId;
			}

			//イベントタイプ一覧
			public ViewPointEvent eventType { get; private set; }

			//地点No
			public int viewPointIndex { get; private set; }

			//方向No
			public int directionIndex { get; private set; }

			//固有イベントID
			public int eventId { get; private set; }
		}

		//視点移動イベントクラス
		public class CameraViewPointEvent : UnityEvent<Camera3D.ViewPointEventData>
		{
		}

		//前回呼びとし移動した視点情報
		public MoveOption lastMoveOption { get; private set; }

		//視点移動の通知用
		public struct ViewPointMoveProgress
		{
			/// <summary>
			/// progress is the fraction through the current path segment, not the whole path, while
			/// MovePath runs; EventCheck sends 1.0 on ArriveMove when event checking is on.
			/// </summary>
			public int viewPointIndex;
			public float progress;
			public ViewPointMoveProgress(int viewPointIndex, float progress) {
				this.viewPointIndex = viewPointIndex;
				this.progress = progress;
			}
		}
		//視点移動の進行度を通知するイベント
		public class CameraViewPointProgress : UnityEvent<ViewPointMoveProgress> { };
		public CameraViewPointProgress viewpointProgress = new CameraViewPointProgress();

		//カメラ生成
		public static Camera3D Build()
		{
			// Adding the component to an active new GameObject runs Awake at once, so the returned
			// camera already has its rig, default camera and texture.
			Camera3D camera = new GameObject(typeof(Camera3D).ToString()).AddComponent<Camera3D>();
			return camera;
		}

		void Awake()
		{
			// With renderRectFovMulti at 1, UpdateFov turns 1024 into a fieldOfView of 1024 ×
			// 0.087890625 = 90.
			this.Field = 1024;

			// camRoot is a separate root object, not a child of this component; it carries pos and
			// rot, and SetUnityCamera parents the camera under it.
			GameObject cameraRoot = new GameObject("cameraRoot");
			this.camRoot = cameraRoot.transform;
			
			//レンダリング品質変更の作成
			SilverSettings.AddListener<SilverSettings.PropResolution>(RebuildRenderTexture);
			// Resolution, window-texture quality and fullscreen changes all rebuild the texture;
			// OnDestroy must remove the same delegates to unhook them.
			SilverSettings.AddListener<SilverSettings.Prop3DWindowTexture>(RebuildRenderTexture);
			SilverSettings.AddListener<SilverSettings.PropFullscreen>(RebuildRenderTexture);
			SilverSettings.AddListener<SilverSettings.PropMoveSpeed>(OnSettingsChangedMovementSpeed);

			// Order matters. SetUnityCamera creates the camera and runs Reset, which needs
			// camTransform and cam, while the texture is still null. The RebuildRenderTexture call
			// right after creates the texture and attaches it.
			this.SetUnityCamera(null);
			this.RebuildRenderTexture();
		}

		//レンダリング

		//レンダリング更新
		void Update()
		{
			// A RenderTexture's GPU contents can be lost, which makes IsCreated false; it is then
			// rebuilt at the current size on the next frame.
			if (renderTexture != null && !renderTexture.IsCreated()) {
				RebuildRenderTexture();
			}
		}

		//素速度更新
		void OnSettingsChangedMovementSpeed()
		{
			this.movementSpeed = SilverSettings.PropMoveSpeed.GetSpeed();
			this.accelSpeedRate = SilverSettings.PropMoveSpeed.GetAccelSpeed();
		}

		public void SetRenderSize(Vector2 size)
		{
			// Both axes are scaled by screen height over 1440. For example, a 1920×1080 request on
			// a 720-pixel-high screen gives 960×540, and neither side goes below 2.
			float rateX = Screen.height / 1440f;
			float rateY = rateX;

			this.renderWidth = Mathf.Max(2, Mathf.RoundToInt(size.x * rateX));
			this.renderHeight = Mathf.Max(2, Mathf.RoundToInt(size.y * rateY));

			// Fovに掛ける補正値を算出
			this.renderRectFovMulti = size.y / size.x;
			if (size.y > size.x) {
				// 縦長の場合は逆数にする
				this.renderRectFovMulti = 1f / this.renderRectFovMulti;
			}
			// This widens the result by 15% per 1920 units of width. At width 1920 the factor is
			// 1.15, so 0.5625 becomes about 0.647, and Field 1024 then gives a fieldOfView near
			// 58.
			this.renderRectFovMulti *= 1f + 0.15f * (size.x / 1920f);	// 係数外向に少し補正を掛ける

			this.RebuildRenderTexture();
		}

		/// <summary>
		/// レンダリングの有効不能
		/// </summary>
		public void RenderActive(bool value) {
			// Only turns drawing on or off; coroutines, movement and events keep running while it
			// is off.
			cam.enabled = value;
		}

		/// <summary>
		/// RenderTextureの(再)構築
		/// </summary>
		private void RebuildRenderTexture()
		{
			// Pixel size is the SetRenderSize result times the quality setting and QUALITY_MULTI;
			// for example 960×540 at quality 0.5 gives 480×270.
			float quality = SilverSettings.Prop3DWindowTexture.GetQuality();
			int width = Mathf.RoundToInt(this.renderWidth * quality * QUALITY_MULTI);
			int height = Mathf.RoundToInt(this.renderHeight * quality * QUALITY_MULTI);

			// The first call creates the texture with a 24-bit depth buffer. Later calls detach it
			// from the camera, release its storage, change its size and recreate it, keeping the
			// same object.
			if (!this.renderTexture) {
				// 作成
				this.renderTexture = new RenderTexture(width, height, 24, RenderTextureFormat.ARGB32);
			} else {
				// 再生成
				if (this.cam != null) {
					this.cam.targetTexture = null;
				}
				this.renderTexture.Release();
				this.renderTexture.width = width;
				this.renderTexture.height = height;
				this.renderTexture.Create();
			}

			if (this.cam != null) {
				// The MainCamera tag lets Camera.main find this camera. The field of view is
				// recomputed because it depends on renderRectFovMulti, which SetRenderSize may
				// just have changed.
				this.cam.tag = "MainCamera";
				this.cam.targetTexture = this.renderTexture;

				// カメラに反映
				this.UpdateFov();
			}
			// リフレクションプローブの更新
			var reflectionProbes = UnityEngine.Object.FindObjectsOfType(typeof(ReflectionProbe)) as ReflectionProbe[];
			foreach (ReflectionProbe reflection in reflectionProbes) {
				reflection.refreshMode = ReflectionProbeRefreshMode.OnAwake;
				reflection.RenderProbe();
			}
		}

		/// <summary>
		/// 視点用カメラを指定する
		/// </summary>
		/// <param name="camera"></param>
		public void SetUnityCamera(Camera camera)
		{
			// An existing camera is detached from the texture and its whole GameObject destroyed
			// before the argument takes its place; a null argument then falls through to creating
			// a default camera.
			if (this.cam) {
				// 前のカメラを削除
				this.cam.targetTexture = null;
				GameObject.Destroy(this.cam.gameObject);
				this.cam = camera;
			}

			// カメラが指定されていない時は生成
			if (this.cam == null) {
				// The default camera gets an AudioListener, so audio is heard from the camera's
				// position.
				this.cam = new GameObject("defaultCamera").AddComponent<Camera>();
				this.cam.gameObject.AddComponent<AudioListener>();
			}

			this.cam.targetTexture = this.renderTexture;
			this.cam.gameObject.AddComponent<Effect.CustomRenderer>();
			this.cam.gameObject.SetActive(true);
			this.camTransform = this.cam.transform;
			// Parenting under camRoot with a 0.15 forward offset lets pos and rot move the camera,
			// while its localRotation stays free for the tilt in CameraLookNoEvent.
			this.camTransform.SetParent(this.camRoot);
			this.camTransform.localPosition = Vector3.forward * 0.15f; // 視点とカメラの位置のオフセット値

			this.cam.depth = 1f;
			this.cam.backgroundColor = Color.black;
			this.cam.nearClipPlane = 0.01f;

			// カメラを視点方向を向いた状態にする
			this.Look = LookOption.FORWARD;

			// Reset stops any running motion and returns the rig to the origin with the stored
			// Field applied, so swapping cameras mid-move abandons that move without arrival
			// events.
			this.Reset();
		}

		//オブジェクト破棄
		void OnDestroy()
		{
			// Destroys the camera component and the texture, replaces stageData with a new
			// Stage.Data, and removes the four settings listeners added in Awake.
			GameObject.Destroy(this.cam);
			GameObject.Destroy(this.renderTexture);
			this.stageData = new Stage.Data();
			SilverSettings.RemoveListener<SilverSettings.PropResolution>(RebuildRenderTexture);
			SilverSettings.RemoveListener<SilverSettings.Prop3DWindowTexture>(RebuildRenderTexture);
			SilverSettings.RemoveListener<SilverSettings.PropFullscreen>(RebuildRenderTexture);
			SilverSettings.RemoveListener<SilverSettings.PropMoveSpeed>(OnSettingsChangedMovementSpeed);
		}

		//カメラのモーション中?
		public bool IsCameraMove()
		{
			//カメラ移動中かアニメーション中
			return CameraMoveFlag || AnimPlayFlag;
		}

		/// <summary>
		/// camera の視野角の変更処理 ( PC版でのみ )
		/// </summary>
		/// <param name="field">視野角(-1だと直接代入はしない)</param>
		public void SetCameraField(int field = -1)
		{
			// A positive field is stored in Field first. Zero, a negative value or the default -1
			// only reapplies the stored Field, for example after renderRectFovMulti changed.
			if (field > 0) {
				this.Field = field;
				this.UpdateFov();
			} else {
				this.UpdateFov();
			}
		}

		/// <summary>
		/// camera の視野角の変更処理 ( アニメーション用 ) (PC版の最大視野角を考慮) 
		/// </summary>
		/// <param name="field">視野角(-1だと直接代入はしない)</param>
		public void SetAnimCameraField(int field)
		{
			// An animation whose field is zero or negative keeps the current Field and only
			// reapplies it.
			SetCameraField(field);
		}

		// 視野角の即時更新処理
		private void UpdateFov()
		{
			// Camera.fieldOfView takes degrees. Field 512 with renderRectFovMulti 0.647 gives 512
			// × 0.087890625 × 0.647 ≈ 29.1; cam must already exist.
			cam.fieldOfView = this.Field * FOV_MULTI * renderRectFovMulti;
		}

		/// <summary>
		/// ステージデータのセット
		/// ---
		/// Note:引数にresetFlagを持っていたので追加
		/// </summary>
		public void SetStageData(Stage.Data data, bool resetFlag = false)
		{
			// Reset runs before the new data is stored and touches only the rig. Without the flag,
			// ViewPointNo and DirNo are kept and must still be valid for the new data.
			if (resetFlag) {
				this.Reset();
			}

			stageData = data;
		}

		/// <summary>
		/// 世界空間の3次元座標をレンダーテクスチャ上の2次元座標に変換する
		/// </summary>
		public Vector2 WorldToRenderTexture(Vector3 worldPos)
		{
			// Viewport coordinates run 0..1 across the camera's view, which fills the render
			// texture; converting to Vector2 drops the depth component.
			Vector2 result = this.cam.WorldToViewportPoint(worldPos);
			return result;
		}

		#region ContrastSwitch
		//コントラスト切り替えのスイッチ
		public void ContrastSwitch(bool flag)
		{
			// Does nothing when the camera carries no ContrastSwitch component.
			ContrastSwitch contrastSwitch = this.cam.GetComponent<ContrastSwitch>();
			if (contrastSwitch == null) {
				return;
			}

			if (flag) {
				contrastSwitch.Enable();
			} else {
				contrastSwitch.Disable();
			}
		}
		#endregion

		#region カメラ移動
		/// <summary>
		/// ステージ開始時後のリセット
		/// </summary>
		public void Reset()
		{
			// Coroutines are stopped first; otherwise a running MovePath or MoveAnim would keep
			// writing pos and rot after the reset.
			this.StopAllCoroutines();
			this.CameraMoveFlag = false;
			this.AnimPlayFlag = false;
			ViewPointNo = 0;
			DirNo = 0;
			
			pos = new Vector3(0, 0, 0);
			rot = new Vector3(0, 0, 0);
			// The tilt lives in camTransform's local rotation, so it is cleared separately from
			// camRoot's rot; Look keeps whatever value it had.
			camTransform.localRotation = Quaternion.Euler(0, 0, 0);
			SetCameraField();
		}

		/// <summary>
		/// 指定した視点へ向く
		/// </summary>
		public void SetViewPoint(int viewPointIndex, int dirIndex)
		{
			// Jumps without animation. Position comes from the viewpoint record, pitch and yaw
			// from its direction record, and roll from the viewpoint's rotZ; then Set is raised
			// with eventId -1.
			ViewPointNo = viewPointIndex; //視点
			DirNo = dirIndex; //方向

			//視点情報の取得
			var nowViewPointData = stageData.GetViewPointData(ViewPointNo);

			//ポジションに反映
			pos = new Vector3(nowViewPointData.posX, nowViewPointData.posY, nowViewPointData.posZ);

			//方向情報
			var nowDirData = stageData.GetDirData(DirDataIndex);

			//カメラの方向に反映
			rot = new Vector3(nowDirData.degreeX, nowDirData.degreeY, nowViewPointData.rotZ);

			//方向イベント
			this.EventCheck(ViewPointEvent.Set);
		}

		/// <summary>
		/// 指定した視点へ移動
		/// </summary>
		public void MovePoint()
		{
			//移動先視点の情報
			SifData.ViewPointData nowViewPointData = stageData.GetViewPointData(ViewPointNo);
			// Advances only when the current direction record is enabled and has a nonzero
			// advance; otherwise nothing happens and no events fire.
			SifData.DirData dirData = stageData.GetDirData(nowViewPointData.dirDataNo[DirNo]);

			//移動情報
			if (!dirData.enabled) {
				return;
			}

			//移動先パス情報
			if (dirData.advance == 0) {
				return;
			}

			//移動イベント
			this.EventCheck(ViewPointEvent.LeaveMove);

			//イベント解除処理
			if (moveCanceled) {
				// A viewpointEvent listener may call CancelMove while LeaveMove is being
				// dispatched; the move is then abandoned before ViewPointNo or DirNo change.
				return;
			}

			//カメラのアニメーションかパス
			if (dirData.animEnabled) {
				//アニメーション
				if (dirData.animNo != -1) {
					//到着地点を算出
					SifData.ConnectData path = stageData.GetConnectData(dirData.pathNo);
					// The connection links two viewpoints. Whichever end the camera is at,
					// ViewPointNo and DirNo switch to the other end before motion starts, so every
					// later event, including WillArriveMove, reports the destination.
					if (path.view1 == this.ViewPointNo) {
						ViewPointNo = path.view2;
						DirNo = path.viewDir2;
					} else {
						ViewPointNo = path.view1;
						DirNo = path.viewDir1;
					}

					Debug.Log("Start Anim : " + dirData.animNo);
					// StopAllAndStart cancels any other motion coroutine, and the animation starts
					// at frame 0.
					StopAllAndStart(MoveAnim(stageData.GetAnimationData(dirData.animNo), 0f));
				}
			} else {
				//パス
				if (dirData.pathNo != -1) {
					Debug.Log("Move path : " + dirData.pathNo);
					// PathNo is kept so that MovePath can open and later close the obstacles for
					// this path.
					PathNo = dirData.pathNo;

					//順方向
					SifData.ConnectData path = stageData.GetConnectData(dirData.pathNo);
					// The path runs forward when the camera is at view1 and reversed when it is at
					// view2. At neither end no move starts, but WillArriveMove below still fires,
					// as it does when animNo or pathNo is -1.
					if (path.view1 == this.ViewPointNo) {
						var pathData = stageData.GetPathData(path.pathId);

						ViewPointNo = path.view2;
						DirNo = path.viewDir2;

						StopAllAndStart(MovePath(pathData, 1.0f));
					}
					//逆方向
					else if (path.view2 == this.ViewPointNo) {
						var pathData = stageData.GetPathData(path.pathId);

						ViewPointNo = path.view1;
						DirNo = path.viewDir1;

						StopAllAndStart(MovePathReverse(pathData, 1.0f));
					}
				}
			}

			//到着前のイベント
			this.EventCheck(ViewPointEvent.WillArriveMove);
		}

		//移動
		public void MoveTo(MoveOption dir)
		{
			//カメラ移動の禁止
			if (CameraMoveFlag) {
				// Requests made while a turn, path, animation or event-raising look holds
				// CameraMoveFlag are dropped, not queued.
				return;
			}

			lastMoveOption = dir;
			// Clears any earlier cancel, so only a CancelMove issued during this request's own
			// events takes effect.
			moveCanceled = false;

			//前方向への移動
			if (dir != MoveOption.MOVE_FORWARD) {
				//移動前の視点情報
				SifData.ViewPointData viewPointData = stageData.GetViewPointData(ViewPointNo);

				//移動前のパス情報
				SifData.DirData dirData = stageData.GetDirData(viewPointData.dirDataNo[DirNo]);

				//移動する方向
				int nowDir = DirNo;
				switch (dir) {
					case MoveOption.MOVE_BACK:
						// BACK adds two quarter turns: DIR_E (1) becomes 3, DIR_W; DIR_W (3)
						// becomes 5 % 4 = 1, DIR_E.
						nowDir += 2;
						if (nowDir >= DIR_MAX) {
							nowDir %= DIR_MAX;
						}
						break;
					case MoveOption.MOVE_LEFT:
						// LEFT steps down one index and wraps DIR_N to DIR_W; RIGHT steps up one
						// and wraps DIR_W to DIR_N.
						nowDir--;
						if (nowDir < DIR_N) {
							nowDir = DIR_W;
						}
						break;
					case MoveOption.MOVE_RIGHT:
						nowDir++;
						if (nowDir >= DIR_MAX) {
							nowDir = DIR_N;
						}
						break;
					case MoveOption.MOVE_DOWN:
						//下を見る
						LookTo(LookOption.DOWN);
						return;
					case MoveOption.MOVE_UP:
						//上を見る
						LookTo(LookOption.UP);
						return;
				}

				//移動後のパス情報
				SifData.DirData dirData2 = stageData.GetDirData(viewPointData.dirDataNo[nowDir]);

				//移動前の方向情報
				dirData.degreeX = rot.x;
				dirData.degreeY = rot.y;

				//出る時のイベント
				this.EventCheck(ViewPointEvent.LeaveDir);

				//視点の方向を変更
				DirNo = nowDir;

				//到着時のイベント
				this.EventCheck(ViewPointEvent.WillArriveDir);

				//カメラ移動
				StopAllAndStart(CameraTurnDir(dirData, dirData2, 1.0f));
			} else {
				//前方向に進む場合、パスの移動
				MovePoint();
			}
		}

		//上下を見る
		public void LookTo(LookOption lookDir)
		{
			//移動中か同じ方向なら何もしない
			if (!CameraMoveFlag && lookDir != Look) {
				//上下を見ている時は前に戻す
				switch (Look) {
					// From DOWN or UP, every request becomes FORWARD, so going from looking down
					// to looking up takes two calls.
					case LookOption.DOWN:
						lookDir = LookOption.FORWARD;
						break;
					case LookOption.UP:
						lookDir = LookOption.FORWARD;
						break;
				}

				StopAllAndStart(CameraLook(lookDir));
			}
		}

		//カメラアニメーションの再生
		public void PlayCameraAnim(int animNo, float frame = 0f)
		{
			// Indices at or past AnimationDataLength are logged and ignored; frame sets where
			// playback starts.
			if (stageData.AnimationDataLength <= animNo) {
				Debug.LogError("animNo is wrong : " + animNo);
				return;
			}

			StopAllAndStart(MoveAnim(stageData.GetAnimationData(animNo), frame));
		}

		//カメラアニメーションの停止
		public void StopCameraAnim()
		{
			// Both flags are cleared here because a stopped coroutine never reaches its own reset;
			// no arrival event or obstacle close happens.
			AnimPlayFlag = false;
			CameraMoveFlag = false;
			StopAllCoroutines();
		}
		#endregion

		#region カメラモーション
		//曲線のパス移動
		IEnumerator MovePath(SifData.PathData pathData, float lastTime)
		{
			//カメラを前方に向ける
			if (Look != LookOption.FORWARD) {
				// This tilt back to forward is started with StartCoroutine, so it runs alongside
				// the path and raises no look events.
				StartCoroutine(CameraLookNoEvent(LookOption.FORWARD));
			}

			//カメラの移動を禁止する
			CameraMoveFlag = true;

			//障害物を開けておく
			Window3DGeneric<int>.OpenPathObstaclePlay(PathNo);

			//スケール
			float magni = 1;
			// Path speed scales with the stage scale. At scale 1 in game mode without
			// acceleration, distance grows by 2000 × 1.2 = 2400 units per second.
			magni = Window3DGeneric<int>.GetStageScale();

			//パスを進める距離
			float distance = 0;

			//現在の参照インデックス
			int index = 0;
			// When the current segment is a Bezier curve, addIndex holds how many keys it spans (3
			// to 7) and picks the matching GetBezierPoint overload.
			bool bezierFlag = false;
			int addIndex = 0;

			//現在のカメラの向き
			Vector3 nowCameraDir = rot;

			// nowKeyData starts as the last key, so camRotX and camRotY measure how far the
			// destination direction differs from the path's final key rotation; linear segments
			// blend that offset in.
			SifData.PathKeyData nowKeyData = pathData.keyData[pathData.keyNum - 1];

			// MovePoint has already switched ViewPointNo and DirNo to the destination, so these
			// are the arrival viewpoint's records.
			SifData.ViewPointData viewPointData = stageData.GetViewPointData(this.ViewPointNo);
			SifData.DirData dirData = stageData.GetDirData(viewPointData.dirDataNo[DirNo]);

			//カメラの補正回転角度
			float camRotX = dirData.degreeX - nowKeyData.rotX;
			float camRotY = dirData.degreeY - nowKeyData.rotY;

			// The outer loop walks segments until distance passes totalDistance; the inner loop
			// below advances distance frame by frame within one segment.
			while (distance <= pathData.totalDistance) {
				SifData.PathKeyData keyData1 = pathData.keyData[index];
				// keyPos through keyPos4 all default to the next key and are overwritten only for
				// higher-order curves.
				SifData.PathKeyData keyData2 = pathData.keyData[index + 1];
				SifData.PathKeyData keyPos = pathData.keyData[index + 1];
				SifData.PathKeyData keyPos2 = pathData.keyData[index + 1];
				SifData.PathKeyData keyPos3 = pathData.keyData[index + 1];
				SifData.PathKeyData keyPos4 = pathData.keyData[index + 1];
				nowKeyData = pathData.keyData[index + 1];

				// A Bezier run continues while each following key has BEZIER without LINEAR. For
				// example, keys index+1 and index+2 flagged and index+3 not gives addIndex 4, a
				// four-point curve from index through index+3.
				if ((nowKeyData.flag & PATH_FLAG_LINEAR) == 0 && (nowKeyData.flag & PATH_FLAG_BEZIER) != 0) {
					bezierFlag = true;

					keyData2 = pathData.keyData[index + 1];
					nowKeyData = pathData.keyData[index + 2];
					addIndex = 3;

					//３次
					if ((nowKeyData.flag & PATH_FLAG_LINEAR) == 0 && (nowKeyData.flag & PATH_FLAG_BEZIER) != 0) {
						keyPos = pathData.keyData[index + 2];
						nowKeyData = pathData.keyData[index + 3];
						addIndex = 4;

						//４次
						if ((nowKeyData.flag & PATH_FLAG_LINEAR) == 0 && (nowKeyData.flag & PATH_FLAG_BEZIER) != 0) {
							keyPos2 = pathData.keyData[index + 3];
							nowKeyData = pathData.keyData[index + 4];
							addIndex = 5;

							//5次
							if ((nowKeyData.flag & PATH_FLAG_LINEAR) == 0 && (nowKeyData.flag & PATH_FLAG_BEZIER) != 0) {
								keyPos3 = pathData.keyData[index + 4];
								nowKeyData = pathData.keyData[index + 5];
								addIndex = 6;

								//6次
								if ((nowKeyData.flag & PATH_FLAG_LINEAR) == 0 && (nowKeyData.flag & PATH_FLAG_BEZIER) != 0) {
									keyPos4 = pathData.keyData[index + 5];
									nowKeyData = pathData.keyData[index + 6];
									addIndex = 7;
								}
							}
						}
					}
				} else {
					//ベジェではない
					bezierFlag = false;
				}

				//移動処理
				for (; distance <= nowKeyData.distance; ) {
					//移動先と現在のステータス状況
					float progress = (distance - keyData1.distance) / (nowKeyData.distance - keyData1.distance);

					//視点移動進行状況の通知
					this.viewpointProgress.Invoke(new ViewPointMoveProgress(this.ViewPointNo, progress));

					//線での移動
					if (!bezierFlag) {
						// Linear segments interpolate position directly. Rotation blends from the
						// rig's rotation at the path start toward the segment's end key, plus the
						// destination offset.
						pos = new Vector3(
							keyData1.posX + (nowKeyData.posX - keyData1.posX) * progress,
							keyData1.posY + (nowKeyData.posY - keyData1.posY) * progress,
							keyData1.posZ + (nowKeyData.posZ - keyData1.posZ) * progress);

						rot = new Vector3(
							GetRotateProgress(nowCameraDir.x, nowKeyData.rotX, progress) + GetRotateProgress(0, camRotX, progress),
							GetRotateProgress(nowCameraDir.y, nowKeyData.rotY, progress) + GetRotateProgress(0, camRotY, progress),
							0);
					}
					//ベジェでの移動
					else {
						// Bezier segments face the direction of travel, taken from the step
						// between the previous frame's position and this one.
						Vector3 lastPos = new Vector3(this.pos.x, this.pos.y, this.pos.z);

						//３次ベジェ
						if (addIndex == 3) {
							Vector3 p1 = new Vector3(keyData1.posX, keyData1.posY, keyData1.posZ);
							Vector3 p2 = new Vector3(keyData2.posX, keyData2.posY, keyData2.posZ);
							Vector3 p3 = new Vector3(nowKeyData.posX, nowKeyData.posY, nowKeyData.posZ);

							pos = new Vector3(
								GetBezierPoint(p1.x, p2.x, p3.x, progress), GetBezierPoint(p1.y, p2.y, p3.y, progress), GetBezierPoint(p1.z, p2.z, p3.z, progress));
						}
						//４次のベジェ
						else if (addIndex == 4) {
							Vector3 p1 = new Vector3(keyData1.posX, keyData1.posY, keyData1.posZ);
							Vector3 p2 = new Vector3(keyData2.posX, keyData2.posY, keyData2.posZ);
							Vector3 p3 = new Vector3(keyPos.posX, keyPos.posY, keyPos.posZ);
							Vector3 p4 = new Vector3(nowKeyData.posX, nowKeyData.posY, nowKeyData.posZ);

							pos = new Vector3(
								GetBezierPoint(p1.x, p2.x, p3.x, p4.x, progress), GetBezierPoint(p1.y, p2.y, p3.y, p4.y, progress), GetBezierPoint(p1.z, p2.z, p3.z, p4.z, progress));
						}
						//５次のベジェ
						else if (addIndex == 5) {
							Vector3 p1 = new Vector3(keyData1.posX, keyData1.posY, keyData1.posZ);
							Vector3 p2 = new Vector3(keyData2.posX, keyData2.posY, keyData2.posZ);
							Vector3 p3 = new Vector3(keyPos.posX, keyPos.posY, keyPos.posZ);
							Vector3 p4 = new Vector3(keyPos2.posX, keyPos2.posY, keyPos2.posZ);
							Vector3 p5 = new Vector3(nowKeyData.posX, nowKeyData.posY, nowKeyData.posZ);

							pos = new Vector3(
								GetBezierPoint(p1.x, p2.x, p3.x, p4.x, p5.x, progress), GetBezierPoint(p1.y, p2.y, p3.y, p4.y, p5.y, progress), GetBezierPoint(p1.z, p2.z, p3.z, p4.z, p5.z, progress));
						}
						//６次のベジェ
						else if (addIndex == 6) {
							Vector3 p1 = new Vector3(keyData1.posX, keyData1.posY, keyData1.posZ);
							Vector3 p2 = new Vector3(keyData2.posX, keyData2.posY, keyData2.posZ);
							Vector3 p3 = new Vector3(keyPos.posX, keyPos.posY, keyPos.posZ);
							Vector3 p4 = new Vector3(keyPos2.posX, keyPos2.posY, keyPos2.posZ);
							Vector3 p5 = new Vector3(keyPos3.posX, keyPos3.posY, keyPos3.posZ);
							Vector3 p6 = new Vector3(nowKeyData.posX, nowKeyData.posY, nowKeyData.posZ);

							pos = new Vector3(
								GetBezierPoint(p1.x, p2.x, p3.x, p4.x, p5.x, p6.x, progress), GetBezierPoint(p1.y, p2.y, p3.y, p4.y, p5.y, p6.y, progress), GetBezierPoint(p1.z, p2.z, p3.z, p4.z, p5.z, p6.z, progress));
						}
						//７次のベジェ
						else if (addIndex == 7) {
							Vector3 p1 = new Vector3(keyData1.posX, keyData1.posY, keyData1.posZ);
							Vector3 p2 = new Vector3(keyData2.posX, keyData2.posY, keyData2.posZ);
							Vector3 p3 = new Vector3(keyPos.posX, keyPos.posY, keyPos.posZ);
							Vector3 p4 = new Vector3(keyPos2.posX, keyPos2.posY, keyPos2.posZ);
							Vector3 p5 = new Vector3(keyPos3.posX, keyPos3.posY, keyPos3.posZ);
							Vector3 p6 = new Vector3(keyPos4.posX, keyPos4.posY, keyPos4.posZ);
							Vector3 p7 = new Vector3(nowKeyData.posX, nowKeyData.posY, nowKeyData.posZ);

							pos = new Vector3(
								GetBezierPoint(p1.x, p2.x, p3.x, p4.x, p5.x, p6.x, p7.x, progress), GetBezierPoint(p1.y, p2.y, p3.y, p4.y, p5.y, p6.y, p7.y, progress), GetBezierPoint(p1.z, p2.z, p3.z, p4.z, p5.z, p6.z, p7.z, progress));
						}

						// Rotation is left unchanged when the point did not move, since
						// LookRotation has no direction for a zero vector.
						if (pos != lastPos) {
							rot = Quaternion.LookRotation(pos - lastPos).eulerAngles;
						}
					}

					//次へ
					yield return null;

					// While paused, the loop yields each frame without advancing distance.
					if (isPause) {
						continue;
					}

					//移動量の計算
					if (!SilverMenu.Menu.isEnabled) {
						//ゲームのみ
						if (accelEnable) {
							// In game mode, holding Submit speeds the move only when accelEnable
							// is set. In the menu it always can, and movementSpeed also applies.
							// For example, at scale 1 with accelSpeedRate 2 and Submit held, the
							// speed is 4800 units per second.
							distance += Time.deltaTime * magni * 2000 * (SilverInput.GetButton("Submit") ? accelSpeedRate : 1) * 1.2f;
						} else {
							distance += Time.deltaTime * magni * 2000 * 1.2f;
						}
					} else {
						distance += Time.deltaTime * magni * 2000 * (SilverInput.GetButton("Submit") ? accelSpeedRate : 1) * 1.2f * movementSpeed;
					}
				}
				if (!bezierFlag) {
					// A linear step moves one key. A Bezier run of addIndex keys moves addIndex -
					// 1, so its end key starts the next segment; a four-key curve advances index
					// by 3.
					index++;
				} else {
					index += addIndex - 1;
				}
			}

			//障害物を閉じる
			Window3DGeneric<int>.ClosePathObstaclePlay(this.PathNo);

			//カメラの方向を合わせる
			yield return RotationCorrect();

			//カメラの移動を許可
			CameraMoveFlag = false;

			// ArriveMove snaps pos and rot to the destination record inside EventCheck, then
			// raises the arrival events.
			this.EventCheck(ViewPointEvent.ArriveMove);
		}

		//カメラの回転方向の暫定補正
		IEnumerator RotationCorrect()
		{
			SifData.ViewPointData nowViewPointData = stageData.GetViewPointData(ViewPointNo);
			SifData.DirData nowDirData = stageData.GetDirData(DirDataIndex);

			//現在の回転角度
			Vector3 nowAngle = new Vector3(rot.x, rot.y, rot.z);

			//過ぎる時間
			float passTime = 0;

			//２点それぞれから比べて、近い方に回転をする
			float upDiff = Mathf.Min(Mathf.Abs(nowAngle.x - nowDirData.degreeX), Mathf.Abs(nowDirData.degreeX - nowAngle.x));
			// Gaps are folded to the shorter way round: a raw gap of 300 degrees becomes 60.
			upDiff = Mathf.Min(upDiff, 360 - upDiff);

			float yawDiff = Mathf.Min(Mathf.Abs(nowAngle.y - nowDirData.degreeY), Mathf.Abs(nowDirData.degreeY - nowAngle.y));
			yawDiff = Mathf.Min(yawDiff, 360 - yawDiff);

			//回転の時間を90度向き変更に１秒以内になるように変更する
			float time = Mathf.Max(upDiff, yawDiff) / 90;

			// Duration is the larger gap at 90 degrees per second; gaps of 45 and 60 take about
			// 0.67 s. This timer ignores isPause and speed settings, and a zero gap skips straight
			// to the final angles.
			while (passTime < time) {
				//終了時間からの計算
				rot = new Vector3(
					GetRotateProgress(nowAngle.x, nowDirData.degreeX, passTime / time),
					GetRotateProgress(nowAngle.y, nowDirData.degreeY, passTime / time),
					0);

				//次へ
				yield return null;

				//時間加算
				passTime += Time.deltaTime;
			}

			// Roll is forced to 0 at the end.
			rot = new Vector3(nowDirData.degreeX, nowDirData.degreeY, 0);
		}

		/// <summary>
		/// カメラパスを逆に移動する
		/// </summary>
		IEnumerator MovePathReverse(SifData.PathData pathData, float lastTime)
		{
			// Not an iterator itself: it builds a reversed key list and returns MovePath's
			// enumerator, which StartCoroutine then runs.
			SifData.PathData reversePathData = pathData;

			SifData.PathKeyData[] keyData = pathData.keyData;
			SifData.PathKeyData[] reverseKeyData = (SifData.PathKeyData[])keyData.Clone();

			System.Array.Reverse(reverseKeyData);

			// 距離は元の順序のまま
			for (var i = 0; i < reverseKeyData.Length; i++) {
				// After reversing, each slot keeps the distance of the key that was there before,
				// so distances still rise while positions run backward. Distances 0, 100, 250 on
				// keys A, B, C give C at 0, B at 100 and A at 250.
				reverseKeyData[i].distance = keyData[i].distance;
			}

			reversePathData.keyData = reverseKeyData;

			return MovePath(reversePathData, lastTime);
		}

		//曲線のアニメーション移動
		IEnumerator MoveAnim(SifData.AnimationData animData, float frame = 0)
		{
			//移動中のフラグ
			CameraMoveFlag = true;

			//アニメーション中フラグ
			AnimPlayFlag = true;

			//ループしない
			animLoopFlag = false;
			// animFrame is set from frame below, and animProgress stays 0 until the first frame
			// step.
			animProgress = 0;

			//FOV
			SetAnimCameraField(animData.field);

			//スケール
			float magni = 1;
			// The stage scale enters only the menu-mode frame rate below; in game mode magni stays
			// 1 and is not used.
			if (SilverMenu.Menu.isEnabled) {
				magni = Window3DGeneric<int>.GetStageScale();
			}

			//最終フレーム数
			animFrame = frame;

			//アニメーションのインデックス
			int index = 0;

			//開始インデックスの算出
			for (int i = 0; i < animData.keyNum; i++) {
				// Picks the first key whose distance (a frame number here) is not past frame; for
				// frame 0 with key 0 at 0, this is key 0.
				if (animData.keyData[i].distance <= frame) {
					index = i;
					break;
				}
			}

			//視点開閉フラグ(ループ時の処理用)
			bool isOpened = false;
			// These flags make the obstacle open and close at most once per run, although the
			// check repeats for every key.
			bool isClosed = false;

			//強制的に前を向かせる
			if (this.Look != LookOption.FORWARD) {
				StartCoroutine(CameraLookNoEvent(LookOption.FORWARD));
			}

			// Divisor for animProgress: lastFrame 121 gives 120, so frame 60 reports 0.5.
			float maxFrame = animData.lastFrame - 1;

			//アニメーションを進める

			for (; animFrame < animData.lastFrame; ) {
				//障害物の開閉
				if (animData.obstacle != -1) {
					//障害物を開く
					if (!isOpened && animFrame >= animData.obStartFrame) {
						isOpened = true;
						Debug.Log("obstacle anim no : " + animData.obstacle);
						// The obstacle opens on the first key check at or after obStartFrame, not
						// on the exact frame.
						Window3DGeneric<int>.OpenObstacle(animData.obstacle);
					}

					//障害物を閉じる
					if (!isClosed && animData.obCloseFrame > animData.obStartFrame && animFrame >= animData.obCloseFrame) {
						// Closing here is skipped when obCloseFrame is not after obStartFrame; the
						// block after the loop then closes it when playback ends.
						isClosed = true;
						Debug.Log("obstacle anim no : " + animData.obstacle);
						Window3DGeneric<int>.CloseObstacle(animData.obstacle);
					}
				}

				//現在のアニメーションキーデータ
				SifData.AnimationKeyData keyData = animData.keyData[index];

				SifData.AnimationKeyData keyData2;
				// Past the last key, a synthetic target key ending at lastFrame is built according
				// to endBehavior; any other endBehavior leaves the loop at once.
				if (index + 1 < animData.keyNum) {
					keyData2 = animData.keyData[index + 1];
				} else {
					if (animData.endBehavior == ANIM_END_VIEWPOINT_CORRECT) {
						//ステージデータの変更
						this.ViewPointNo = animData.endViewPoint;
						this.DirNo = animData.endViewDir;

						//訂正先の座標と回転情報送る
						var data = stageData.GetViewPointData(ViewPointNo);
						var dirData = stageData.GetDirData(data.dirDataNo[DirNo]);

						keyData2 = new SifData.AnimationKeyData(
							0,
							animData.lastFrame,
							1,
							data.posX,
							data.posY,
							data.posZ,//位置ベクトル取得
							data.rotX + dirData.degreeX,
							data.rotY + dirData.degreeY,
							data.rotZ,
							0f, //位置ベクトル未取得
							0f,
							0f,
							0f,
							0f,
							0f);
					} else if (animData.endBehavior == ANIM_END_LOOP_START) {
						// For looping, the last stretch blends back to key 0's pose before
						// MoveAnim restarts.
						keyData2 = new SifData.AnimationKeyData(
							0,
							animData.lastFrame,
							1,
							animData.keyData[0].posX,
							animData.keyData[0].posY,
							animData.keyData[0].posZ,
							animData.keyData[0].rotX,
							animData.keyData[0].rotY,
							animData.keyData[0].rotZ,
							animData.keyData[0].rposX,
							animData.keyData[0].rposY,
							animData.keyData[0].rposZ,
							animData.keyData[0].rrotX,
							animData.keyData[0].rrotY,
							animData.keyData[0].rrotZ
							);
					} else {
						break;
					}
				}

				// Interpolates linearly between the two keys by frame. A key whose range has
				// already passed skips this loop and costs no frame.
				while (animFrame < keyData2.distance) {
					//次のアニメーションに向けて更新
					float progress = (animFrame - keyData.distance) / (keyData2.distance - keyData.distance);

					//移動先と現在のステータス状況
					float x, y, z;
					// Position is a straight blend here, with no curves, unlike MovePath.
					x = keyData.posX + (keyData2.posX - keyData.posX) * progress;
					y = keyData.posY + (keyData2.posY - keyData.posY) * progress;
					z = keyData.posZ + (keyData2.posZ - keyData.posZ) * progress;
					pos = new Vector3(x, y, z);

					//方向
					rot = new Vector3(
						GetRotateProgress(keyData.rotX, keyData2.rotX, progress),
						GetRotateProgress(keyData.rotY, keyData2.rotY, progress),
						GetRotateProgress(keyData.rotZ, keyData2.rotZ, progress));

					//フレーム進行
					yield return null;

					// While paused, playback holds its frame but still yields each frame.
					if (isPause) {
						continue;
					}

					//フレーム数を加算
					if (!SilverMenu.Menu.isEnabled) {
						if (accelEnable) {
							// Frames advance at 60 per second. In game mode Submit speeds them
							// only with accelEnable. In the menu the stage scale, 1.2 and
							// movementSpeed also apply: scale 1, movementSpeed 1 and no Submit
							// give 72 frames per second.
							animFrame += Time.deltaTime * 60 * (SilverInput.GetButton("Submit") ? accelSpeedRate : 1);
						} else {
							animFrame += Time.deltaTime * 60;
						}
					} else {
						animFrame += Time.deltaTime * 60 * magni * (SilverInput.GetButton("Submit") ? accelSpeedRate : 1) * 1.2f * movementSpeed;
					}

					//次フレーム
					animProgress = animFrame / maxFrame;
				}

				//次のインデックスへ
				index++;
			}

			//障害物閉じ忘れの対策
			if (isOpened && !isClosed) {
				// Closes an obstacle that was opened but not closed, including when the loop was
				// left by break.
				isClosed = true;
				Debug.Log("obstacle anim no : " + animData.obstacle);
				Window3DGeneric<int>.CloseObstacle(animData.obstacle);
			}

			//アニメーションループフラグ時
			if (animLoopFlag) {
				// SetLoopFlag(true), called after this run began, turns this animation into a loop
				// before the end handling below.
				animData.endBehavior = ANIM_END_LOOP_START;
			}

			//カメラの移動を許可
			CameraMoveFlag = false;
			// Flags are cleared before the end handling, so listeners reacting to ArriveMove can
			// start new moves.
			AnimPlayFlag = false;

			//アニメーションの最後
			if (animData.endBehavior == ANIM_END_VIEWPOINT_CORRECT) {
				// Jumps exactly onto the end pose with SetViewPoint, which raises Set, then raises
				// ArriveMove.
				SetViewPoint(animData.endViewPoint, animData.endViewDir);
				this.EventCheck(ViewPointEvent.ArriveMove);
			} else if (animData.endBehavior == ANIM_END_LOOP_START) {
				//開始地点へ戻る
				StopAllAndStart(MoveAnim(animData, 0));
			} else {
				//最終の座標
				SifData.AnimationKeyData lastKey = animData.keyData[animData.keyNum - 1];
				// Any other behavior just holds the last key's pose, with no event.
				pos = new Vector3(lastKey.posX, lastKey.posY, lastKey.posZ);

				//方向
				rot = new Vector3(
					lastKey.rotX,
					lastKey.rotY,
					lastKey.rotZ);
			}
		}

		//視点方向へ向く
		IEnumerator CameraTurnDir(SifData.DirData startDirData, SifData.DirData targetDirData, float lastTime)
		{
			//カメラの移動を禁止する
			CameraMoveFlag = true;

			//カメラを前方に向ける
			if (Look != LookOption.FORWARD) {
				// The tilt back to forward runs alongside the turn without look events.
				StartCoroutine(CameraLookNoEvent(LookOption.FORWARD));
			}

			//終わった時間
			float passTime = 0;

			while (passTime <= lastTime) {
				//進行度計算
				var progress = (1 - passTime / lastTime);
				// Ease-out: progress = 1 - (1 - t)^4, so halfway through the time gives 1 - 0.0625
				// = 0.9375.
				progress = 1 - progress * progress * progress * progress;

				//向きの変更
				rot = new Vector3(
					GetRotateProgress(startDirData.degreeX, targetDirData.degreeX, progress),
					GetRotateProgress(startDirData.degreeY, targetDirData.degreeY, progress),
					0
				);

				//経過時間
				if (!SilverMenu.Menu.isEnabled) {
					// With lastTime 1 and movementSpeed 1 the turn lasts about 1/1.2 ≈ 0.83 s;
					// this timer ignores isPause.
					passTime += Time.deltaTime * 1.2f * movementSpeed;
				} else {
					passTime += Time.deltaTime * (SilverInput.GetButton("Submit") ? accelSpeedRate : 1) * 1.2f * movementSpeed;
				}

				//次フレーム
				yield return null;
			}

			// Settles exactly on the target with roll 0, whatever the last frame's progress was.
			rot = new Vector3(targetDirData.degreeX, targetDirData.degreeY, 0);

			//カメラの移動を許可
			CameraMoveFlag = false;

			// ArriveDir snaps pos and rot to the stored records and raises the arrival events.
			this.EventCheck(ViewPointEvent.ArriveDir);
		}

		// 角度から進行度に応じた角度を計算(最短角度を返す)
		static float GetRotateProgress(float startDir, float endDir, float progress)
		{
			// Picks whichever is smallest: the direct gap or the gap shifted by ±360. From 350 to
			// 10, the +360 branch targets 370, so halfway returns 360 rather than 180; results may
			// leave 0..360.
			if (Mathf.Abs(endDir - startDir) < Mathf.Abs(endDir + 360f - startDir) && Mathf.Abs(endDir - startDir) < Mathf.Abs(endDir - 360f - startDir)) {
				return startDir + (endDir - startDir) * progress;
			}//- -> +
			else if (Mathf.Abs(endDir + 360f - startDir) < Mathf.Abs(endDir - 360f - startDir)) {
				return startDir + ((endDir + 360f) - startDir) * progress;
			}//+ -> -
			else {
				return startDir + ((endDir - 360f) - startDir) * progress;
			}
		}

		//パスでのカーブ処理2次～6次
		//2次ベジェ
		static float GetBezierPoint(float pos1, float pos2, float pos3, float time)
		{
			// Three-point Bezier in Bernstein form: time 0 gives pos1, 1 gives pos3, and 0.5 gives
			// (pos1 + 2·pos2 + pos3)/4.
			float pos = ((1 - time) * (1 - time) * pos1) + (2 * time * (1 - time) * pos2) + (time * time * pos3);

			return pos;
		}

		//3次ベジェ
		static float GetBezierPoint(float pos1, float pos2, float pos3, float pos4, float time)
		{
			// Four-point form; at time 0.5 the weights are 1/8, 3/8, 3/8 and 1/8.
			float pos = ((1 - time) * (1 - time) * (1 - time) * pos1) + (3 * time * (1 - time) * (1 - time) * pos2) + (3 * time * time * (1 - time) * pos3) + (time * time * time * pos4);

			return pos;
		}

		//4次ベジェ
		static float GetBezierPoint(float pos1, float pos2, float pos3, float pos4, float pos5, float time)
		{
			// Five-point form; at time 0.5 the weights are 1, 4, 6, 4 and 1 over 16.
			float pos = ((1 - time) * (1 - time) * (1 - time) * (1 - time) * pos1) + (4 * time * (1 - time) * (1 - time) * (1 - time) * pos2) + (6 * time * time * (1 - time) * (1 - time) * pos3) + (4 * time * time * time * (1 - time) * pos4) + (time * time * time * time * pos5);

			return pos;
		}

		//5次ベジェ
		static float GetBezierPoint(float pos1, float pos2, float pos3, float pos4, float pos5, float pos6, float time)
		{
			// Six-point form using binomial weights 1, 5, 10, 10, 5, 1.
			float pos = ((1 - time) * (1 - time) * (1 - time) * (1 - time) * (1 - time) * pos1) + (5 * time * (1 - time) * (1 - time) * (1 - time) * (1 - time) * pos2) + (10 * time * time * (1 - time) * (1 - time) * (1 - time) * pos3) + (10 * time * time * time * (1 - time) * (1 - time) * pos4) + (5 * time * time * time * time * (1 - time) * pos5) + (time * time * time * time * time * pos6);

			return pos;
		}

		//6次ベジェ
		static float GetBezierPoint(float pos1, float pos2, float pos3, float pos4, float pos5, float pos6, float pos7, float time)
		{
			// Seven-point form with weights 1, 6, 15, 20, 15, 6, 1; like the others, it passes
			// only through the first and last points.
			float pos = ((1 - time) * (1 - time) * (1 - time) * (1 - time) * (1 - time) * (1 - time) * pos1) + (6 * time * (1 - time) * (1 - time) * (1 - time) * (1 - time) * (1 - time) * pos2) + (15 * time * time * (1 - time) * (1 - time) * (1 - time) * (1 - time) * pos3) + (20 * time * time * time * (1 - time) * (1 - time) * (1 - time) * pos4) + (15 * time * time * time * time * (1 - time) * (1 - time) * pos5) + (6 * time * time * time * time * time * (1 - time) * pos6) + (time * time * time * time * time * time * pos7);
			return pos;
		}

		#endregion

		#region カメラの視点変更
		//カメラを上下に変更
		IEnumerator CameraLook(LookOption lookDir)
		{
			//視点移動から通常へ戻る時のイベント
			EventCheck(ViewPointEvent.LeaveLook);

			// CameraMoveFlag is held only for the tilt itself; LeaveLook is raised before it and
			// the matching Look event after.
			CameraMoveFlag = true;

			//移動
			yield return CameraLookNoEvent(lookDir);

			CameraMoveFlag = false;

			//視点移動のイベント
			{
				switch (lookDir) {
					case LookOption.DOWN:
						EventCheck(ViewPointEvent.LookDown);
						break;
					case LookOption.UP:
						EventCheck(ViewPointEvent.LookUp);
						break;
					case LookOption.FORWARD:
						EventCheck(ViewPointEvent.LookForward);
						break;
				}
			}
		}

		//カメラを上下に変更
		IEnumerator CameraLookNoEvent(LookOption lookDir)
		{
			// Look changes before the tilt starts, so it already reports the new state while the
			// camera is still moving.
			this.Look = lookDir;

			//動作中の経過時間
			float passTime = 0;

			//移動の前と後
			Quaternion beforeQuaternion = camTransform.localRotation;
			Quaternion afterQuaternion = Quaternion.identity;

			// The tilt is 50 degrees about the camera's local x axis: positive looks down,
			// negative looks up, and FORWARD returns to identity.
			float angle = 50;
			switch (lookDir) {
				case LookOption.DOWN:
					afterQuaternion = Quaternion.AngleAxis(angle, Vector3.right);
					break;
				case LookOption.UP:
					afterQuaternion = Quaternion.AngleAxis(-angle, Vector3.right);
					break;
			}

			while (passTime <= 1) {
				//進行度計算
				float progress = 1 - passTime;
				// Same quartic ease-out as the turns; the whole tilt takes one unit of scaled
				// time.
				progress = 1 - progress * progress * progress * progress;

				//向きの変更
				camTransform.localRotation = Quaternion.Lerp(beforeQuaternion, afterQuaternion, progress);

				//経過時間
				if (!SilverMenu.Menu.isEnabled) {
					passTime += Time.deltaTime * 1.2f * movementSpeed;
				} else {
					passTime += Time.deltaTime * (SilverInput.GetButton("Submit") ? accelSpeedRate : 1) * 1.2f * movementSpeed;
				}

				//次フレーム
				yield return null;
			}

			camTransform.localRotation = afterQuaternion;
		}
		#endregion

		#region メインメソッド
		//カメラのTransform取得
		public Transform GetCameraTransform()
		{
			// Returns the child camera's transform, not camRoot, so its world rotation includes
			// the up/down tilt.
			return camTransform;
		}
		#endregion

		#region 移動系メソッド（コルーチン管理）
		//コルーチンをすべて管理して動作を開始する
		void StopAllAndStart(IEnumerator enumerator)
		{
			// Every motion starts here, so only one motion coroutine runs at a time, apart from
			// look-forward tilts started directly with StartCoroutine.
			StopAllCoroutines();
			StartCoroutine(enumerator);
		}

		//カメラの移動をキャンセル
		public void CancelMove()
		{
			// MoveTo clears this flag. To stop a path it must be set by a LeaveMove listener. For
			// turns, it only adds Canceled events and suppresses CameraStopped; the turn still
			// runs.
			moveCanceled = true;
		}
		#endregion

		#region 各種フラグ処理
		//ポーズ
		public void Pause(bool flag)
		{
			// Only MovePath and MoveAnim check this flag; turns, tilts and RotationCorrect keep
			// running.
			isPause = flag;
		}

		//イベントチェックフラグ
		public void SetEventCheckFlag(bool flag)
		{
			// When false, which is the default, EventCheck still snaps the pose on arrivals but
			// dispatches nothing.
			eventCheckFlag = flag;
		}

		//アニメーションループのON/OFFフラグ
		public void SetLoopFlag(bool flag)
		{
			// MoveAnim sets this flag to false at each start, so it must be set after playback
			// begins.
			animLoopFlag = flag;
		}
		#endregion

		public void SetAnimFrame(float time)
		{
			// A running MoveAnim reads the new frame on its next step; the key index it holds is
			// not recomputed.
			animFrame = time;
		}

		public float GetAnimFrame()
		{
			return animFrame;
		}

		//加速フラグ
		public void SetAccelEnable(bool flag)
		{
			// Affects only game-mode speeds; menu mode always honors Submit.
			accelEnable = flag;
		}

		#region 視点強制変更イベント
		//視点イベント内で呼び出す強制的な視点の移動
		private void EventCheck(ViewPointEvent eventType)
		{
			//イベントID
			int eventId = -1;

			//視点からイベントを探す
			SifData.ViewPointEventData eventData = stageData.GetViewPointEventData(this.ViewPointNo);

			// The event id is looked up per event kind from the viewpoint's event record. Arrive
			// kinds also snap pos and rot, with roll 0, before the eventCheckFlag test.
			switch (eventType) {
				case ViewPointEvent.ArriveMove:
				case ViewPointEvent.ArriveDir: {
						//次の視点情報
						SifData.ViewPointData viewPointData = stageData.GetViewPointData(this.ViewPointNo);

						//次の視点状態
						SifData.DirData dirData = stageData.GetDirData(DirDataIndex);

						//位置と方向を補正
						pos = new Vector3(viewPointData.posX, viewPointData.posY, viewPointData.posZ);
						// This snap runs even with event checking off, so every path, turn and
						// animation correction ends exactly on the stored record.
						rot = new Vector3(dirData.degreeX, dirData.degreeY, 0);

						// Arrival and leave ids are indexed by the DirNo current at the call,
						// which MoveTo has already changed for WillArriveDir.
						eventId = eventData.arriveEventId[DirNo];
						break;
					}
				case ViewPointEvent.LeaveMove:
				case ViewPointEvent.LeaveDir: {
						eventId = eventData.leaveEventId[DirNo];
						break;
					}
				case ViewPointEvent.LookDown:
					eventId = eventData.downEventId;
					break;
				case ViewPointEvent.LookUp:
					eventId = eventData.upEventId;
					break;
			}

			//イベントチェックが不要なら終了
			if (!eventCheckFlag) {
				return;
			}

			//通常状態に戻ったのを通知
			switch (eventType) {
				// Follows MovePath's per-segment reports with a final 1.0, so progress listeners
				// see the arrival.
				case ViewPointEvent.ArriveMove:
					//視点移動の進行度（1：到達）を通知
					this.viewpointProgress.Invoke(new ViewPointMoveProgress(this.ViewPointNo, 1.0f));
					break;
			}

			// 視点移動イベント発生
			ViewPointEventData eventObj = new ViewPointEventData(eventType, this.ViewPointNo, this.DirNo, eventId);
			// Events go through the queue even when nothing is pending, so that delivery order is
			// the same in nested and plain calls.
			this.viewpointEventQueue.Enqueue(eventObj);

			// 視点移動停止イベント
			bool cameraStopFlag = false;
			switch (eventType) {
				case ViewPointEvent.ArriveMove:
				case ViewPointEvent.ArriveDir:
					// Only arrivals count as the camera stopping.
					cameraStopFlag = true;
					break;
			}

			// キューを消化する(カメラが止まってしまわないよう、連続してイベントが発生する環境下でキューイングしないとだめ)
			if (this.viewpointEventQueue.Count == 1) {
				// Only the call that found the queue empty drains it. Peek before Dequeue keeps
				// Count above 1 during Invoke, so a listener that triggers EventCheck again only
				// enqueues, and this loop delivers that event next, in order.
				while (this.viewpointEventQueue.Count > 0) {
					this.viewpointEvent.Invoke(this.viewpointEventQueue.Peek());
					
					// キャンセル処理
					if (moveCanceled) {
						// Each delivered event is followed by a Canceled event while moveCanceled
						// is set.
						this.viewpointEvent.Invoke(new ViewPointEventData(
							ViewPointEvent.Canceled, this.ViewPointNo, this.DirNo, eventId));
					}

					this.viewpointEventQueue.Dequeue();
				}
			}

			// カメラ移動完了イベント(キャンセルされている場合は送らない)
			if (!moveCanceled && cameraStopFlag) {
				// Sent directly, not through the queue, after arrivals that were not cancelled,
				// with the same eventId as the arrival.
				this.viewpointEvent.Invoke(new ViewPointEventData(
					ViewPointEvent.CameraStopped, this.ViewPointNo, this.DirNo, eventId));
			}
		}
		#endregion
	}
}
