/*
 * Shows 3D stages, each loaded as an additive Unity scene, through one shared window: Camera3D
 * renders into a render texture that the window's RawImage displays. All stage state is static, so
 * Awake must have built camera3D before the static methods are called, and OnDestroy resets most
 * of it for the next instance. Load registers each stage in sceneDic. Visible picks the one stage
 * the camera shows and caches its data and StageOperator in stageData and stage, which most
 * camera, model, block and query methods act on. Methods ending in B hold the script through
 * ScriptManager.SetBlock until their work ends, and SaveData snapshots and rebuilds the whole
 * setup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
using Common;

namespace SolneVik
{
    /// <summary>
    /// T is not used in this class's own code; it is passed on to WindowGeneric&lt;T&gt;.
    /// </summary>
    public class Window3DGeneric<T> : WindowGeneric<T>
    {
        /// <summary>
        /// Per-stage record kept in sceneDic from the end of its load until Destroy; Visible,
        /// SetStage and the scene-named setters read and change it.
        /// </summary>
        private class StageSettings
        {
            /// <summary>
            /// Mirrors the active state of the stage's StageOperator object; Visible changes both
            /// together, and only when they differ from the target.
            /// </summary>
            public bool isVisible;
            public Stage.Data data;
            public StageOperator stage;
            /// <summary>
            /// Snapshot of the scene's root objects taken once the scene finished loading; Destroy
            /// moves every root not in it to mainScene before unloading.
            /// </summary>
            public HashSet<GameObject> rootGameObjectSet;
            // Set by SetCameraMoveEnable and SetCameraRotateCount; CameraMoveTo obeys them.
            public bool moveEnable = true;
            /// <summary>
            /// -1 means no limit; IsMoveAllowed lowers a positive count by one for each accepted
            /// turn.
            /// </summary>
            public int rotateCount = -1;
        }

        private class StageEvent : UnityEvent<int>
        {
        }

        /// <summary>
        /// Single camera shared by every instance and stage; built in Awake and set to null in
        /// OnDestroy, so methods without a null check need a live window.
        /// </summary>
        private static Camera3D camera3D;

        /// <summary>
        /// One-shot render size override: SetWH with texture sizes sets both, and the next OnOpen
        /// uses TexSize and clears the flag.
        /// </summary>
        private static bool TexSizeFlag;
        private static Vector2 TexSize;

        private static GizmoOperator gizmoOperator = new GizmoOperator();
        /// <summary>
        /// Loaded stages keyed by scene name; a key exists only once Load has finished, which
        /// IsLoaded, GetLoadProgress and SetStage rely on.
        /// </summary>
        private static Dictionary<string, StageSettings> sceneDic = new Dictionary<string, StageSettings>();
        /// <summary>
        /// Progress of loads in flight; an entry exists from the first frame of the async load
        /// until registration, so a name found here and not in sceneDic is still loading.
        /// </summary>
        private static Dictionary<string, float> loadProgress = new Dictionary<string, float>();
        private static FOCUS_MODE focusMode = FOCUS_MODE.FOCUS_ENABLE;

        /// <summary>
        /// stageData and stage cache the shown stage's data and StageOperator; SetStageData sets
        /// them, and setters that change a shown stage's data also refresh stageData and Camera3D's
        /// copy.
        /// </summary>
        private static Stage.Data stageData;
        /// <summary>
        /// Name of the stage the camera shows; null before any stage is shown, after OnDestroy, or
        /// after Destroy of that stage.
        /// </summary>
        private static string visibleScene;
        private static StageOperator stage;
        /// <summary>
        /// Active scene at Awake; Destroy moves the extra roots of an unloaded stage scene here.
        /// </summary>
        private static Scene mainScene;

        private RenderTexture cmRenderTexture;

        protected override void Awake()
        {
            base.Awake();

            camera3D = Camera3D.Build();
            cmRenderTexture = camera3D.renderTexture;
            // Height-to-width ratio of the camera texture, used to keep its aspect at a width of
            // 1920: a 1280x720 texture gives 0.5625 and an image of 1920x1080.
            float re = (float)(cmRenderTexture.height) / (float)(cmRenderTexture.width);

            canvasRawImage.texture = cmRenderTexture;
            canvasRawImage.rectTransform.sizeDelta = new Vector2(1920, 1920 * re);

            window.AddChild(JimakuManager.BuildInstance().GetComponent<RectTransform>(), true);

            window.setFrameType(FilmWindowBase.FrameType.WINDOW_3D);
            window.SetPriority(0);
            window.SetFrameColor(Color.yellow);

            SetXY(0, 0);

            // Registered once per Awake, after camera3D exists; OnCameraEvent drives gizmo focus
            // and runs stage script events.
            CameraViewpointListenerAdd(OnCameraEvent);
            // On deactivation the texture shrinks to 2x2 and rendering stops; SetRenderSize,
            // called from OnOpen, restores the size and turns rendering on again. Activation with
            // true does nothing here.
            window.RegisterOnActiveStateChange(value =>
            {
                if (!value)
                {
                    camera3D.SetRenderSize(new Vector2(2, 2));
                    RenderActive(false);
                }
            });

            mainScene = SceneManager.GetActiveScene();
        }

        /// <summary>
        /// Starts loading a stage while the script waits: SetBlock(true, -1) returns a number that
        /// the load's completion passes back to SetBlock(false, ...) to release it. Always returns
        /// null. For a stage already loaded, Load calls back before its first yield, so the script
        /// is released within this call.
        /// </summary>
        public static object CreateB(string sceneName)
        {
            int funcNum = ScriptManager.SetBlock(true, -1);
            window.Active(true);
            coroutineOperator.StartCoroutine(Load(sceneName, () =>
            {
                ScriptManager.SetBlock(false, funcNum);
            }));
            return null;
        }

        /// <summary>
        /// As CreateB, but the caller decides what happens on completion; onComplete must not be
        /// null, since Load calls it unchecked.
        /// </summary>
        public static void Create(string sceneName, Action onComplete)
        {
            window.Active(true);
            coroutineOperator.StartCoroutine(Load(sceneName, onComplete));
        }

        // DecScript names the visibility new_visible.
        public static void Visible(string sceneName, bool new_visible)
        {
            Visible(sceneName, new_visible ? 1 : 0);
        }

        /// <summary>
        /// Any nonzero value shows the stage and zero hides it. Showing never hides other stages;
        /// it only makes this one the camera's stage. Hiding the shown stage hands the camera to
        /// the first other visible stage in dictionary order.
        /// </summary>
        public static void Visible(string sceneName, int value)
        {
            bool targetVisibility = (value != 0 ? true : false);
            StageSettings stageSettings = sceneDic[sceneName];

            if (stageSettings.isVisible != targetVisibility)
            {
                stageSettings.stage.gameObject.SetActive(targetVisibility);
                stageSettings.isVisible = targetVisibility;
            }

            string targetScene = null;

            // If no other stage is visible, targetScene stays null and nothing below runs.
            if (!targetVisibility && visibleScene == sceneName)
            {
                foreach (KeyValuePair<string, StageSettings> kv in sceneDic)
                {
                    if (kv.Value.isVisible)
                    {
                        targetScene = kv.Key;
                        break;
                    }
                }
            }

            // Showing always reruns the camera setup below, even for a stage already shown, which
            // puts the camera back at the stage's default viewpoint.
            if (targetVisibility)
            {
                targetScene = sceneName;
            }

            if (targetScene != null)
            {
                visibleScene = targetScene;

                // Looks for a Camera under the stage, inactive ones included; the original is
                // deactivated and a fresh copy goes to Camera3D each time a stage is shown, and
                // with no camera Camera3D receives null.
                Camera unityCamera = sceneDic[visibleScene].stage.GetComponentInChildren<Camera>(true);
                if (unityCamera)
                {
                    unityCamera.gameObject.SetActive(false);
                    unityCamera = GameObject.Instantiate(unityCamera);
                }
                camera3D.SetUnityCamera(unityCamera);

                // Passes resetFlag true to Camera3D, unlike the setters that refresh a shown
                // stage's data with false; then the camera goes to the stage's CurrentViewNo and
                // CurrentDir.
                SetStageData(sceneDic[visibleScene], true);
                CameraSetDefaultStageViewPoint();

                // GameObjects created without a parent now land in this scene, where Destroy's
                // root check finds them; the scene's lighting settings also become the active
                // ones.
                SceneManager.SetActiveScene(SceneManager.GetSceneByName(visibleScene));
            }
        }

        /// <summary>
        /// Points every consumer at one stage: the cached fields, the gizmos and Camera3D;
        /// resetFlag reaches only Camera3D.
        /// </summary>
        private static void SetStageData(StageSettings stageSetting, bool resetFlag = false)
        {
            stageData = stageSetting.data;
            stage = stageSetting.stage;
            gizmoOperator.SetStageData(stageData);
            camera3D.SetStageData(stageData, resetFlag);
        }

        /// <summary>
        /// Coroutine that loads a stage once. A name already in sceneDic completes at once with no
        /// visibility change. Otherwise the scene loads additively, its StageOperator and data are
        /// found, it is registered, and with autoVisibility it is shown only when no stage is
        /// visible yet. onComplete runs after registration, so callbacks may index sceneDic.
        /// </summary>
        private static IEnumerator Load(string sceneName, Action onComplete, bool autoVisibility = true)
        {
            if (sceneDic.ContainsKey(sceneName))
            {
                onComplete();
                yield break;
            }

            AsyncOperation ao = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            // Progress is recorded every frame while the scene loads; GetLoadProgress reads it.
            while (!ao.isDone)
            {
                loadProgress[sceneName] = ao.progress;
                yield return null;
            }

            Scene sceneWithStage = SceneManager.GetSceneByName(sceneName);
            StageSettings stageSettings = new StageSettings();

            bool loaded = false;
            // The data may arrive within this call or later; loaded is polled below either way.
            Stage.LoadStageData(sceneWithStage.path, data =>
            {
                stageSettings.data = data;
                loaded = true;
            });

            // The first root carrying a StageOperator is the stage; it is deactivated at once so
            // it stays hidden until Visible shows it. If no root has one, stage and
            // rootGameObjectSet stay null.
            foreach (GameObject go in sceneWithStage.GetRootGameObjects())
            {
                StageOperator stage = go.GetComponent<StageOperator>();
                if (stage != null)
                {
                    stageSettings.stage = stage;
                    stageSettings.stage.gameObject.SetActive(false);
                    stageSettings.rootGameObjectSet = new HashSet<GameObject>(sceneWithStage.GetRootGameObjects());
                    break;
                }
                Debug.Log("ReflectionIntensity : " + RenderSettings.reflectionIntensity);
            }

            while (!loaded)
            {
                yield return null;
            }

            // Registration replaces any entry made for the same name while this load waited,
            // instead of throwing.
            if (!sceneDic.ContainsKey(sceneName))
            {
                sceneDic.Add(sceneName, stageSettings);
            }
            else
            {
                sceneDic[sceneName] = stageSettings;
            }
            // From here the name counts as loaded rather than loading, for GetLoadProgress and
            // SetStage.
            loadProgress.Remove(sceneName);

            if (autoVisibility)
            {
                // A new stage starts hidden, so Visible(sceneName, 0) leaves it hidden, while
                // Visible(sceneName, 1) shows it when no stage is visible yet, as for the first
                // stage loaded.
                bool noVisible = true;
                foreach (KeyValuePair<string, StageSettings> kv in sceneDic)
                {
                    if (kv.Value.isVisible)
                    {
                        noVisible = false;
                        break;
                    }
                }
                if (noVisible)
                {
                    Visible(sceneName, 1);
                }
                else
                {
                    Visible(sceneName, 0);
                }
            }

            onComplete();
        }

        public static bool IsLoaded(string sceneName)
        {
            return sceneDic.ContainsKey(sceneName);
        }

        /// <summary>
        /// Unloads a registered stage; the name must be in sceneDic, since the indexer below throws
        /// otherwise. The camera animation stops and its field is reset first, and a shown stage
        /// leaves visibleScene null.
        /// </summary>
        public static void Destroy(string sceneName)
        {
            if (visibleScene == sceneName)
            {
                visibleScene = null;
            }

            CameraStop();

            Scene scene = SceneManager.GetSceneByName(sceneName);
            StageSettings setting = sceneDic[sceneName];
            // Roots that were not present when the stage loaded, such as objects created while its
            // scene was active, move to mainScene so the unload does not destroy them.
            foreach (GameObject go in scene.GetRootGameObjects())
            {
                if (!setting.rootGameObjectSet.Contains(go))
                {
                    SceneManager.MoveGameObjectToScene(go, mainScene);
                }
            }
            SceneManager.UnloadScene(sceneName);

            if (sceneDic.ContainsKey(sceneName))
            {
                sceneDic.Remove(sceneName);
            }
        }

        public static void CameraSetField(int field)
        {
            camera3D.SetCameraField(field);
        }

        public static int CameraGetField()
        {
            return camera3D.Field;
        }

        public static void CameraSetAnimField(int field)
        {
            camera3D.SetAnimCameraField(field);
        }

        public static void CameraPlay(int animNo = 0, float frame = 0)
        {
            camera3D.PlayCameraAnim(animNo, frame);
        }

        /// <summary>
        /// Besides stopping the animation, sets the field to -1; Destroy and CameraSetViewPoint
        /// both go through here.
        /// </summary>
        public static void CameraStop()
        {
            camera3D.StopCameraAnim();
            camera3D.SetCameraField(-1);
        }

        /// <summary>
        /// Moves or turns the camera unless the shown stage's moveEnable or rotateCount forbids it;
        /// useFrame becomes Camera3D's event check flag before the move starts.
        /// </summary>
        public static void CameraMoveTo(Camera3D.MoveOption dir, bool useFrame = true)
        {
            if (!IsMoveAllowed(dir))
            {
                return;
            }
            camera3D.SetEventCheckFlag(useFrame);
            camera3D.MoveTo(dir);
        }

        public static void SetEventCheckFlag(bool flag)
        {
            camera3D.SetEventCheckFlag(flag);
        }

        /// <summary>
        /// Holds the script until the camera stops. The block is taken before CameraMoveTo, so a
        /// refused move with the camera already still releases the script within this call, as
        /// WaitForCamera finds no movement before its first yield.
        /// </summary>
        public static void CameraMoveToB(Camera3D.MoveOption dir, bool eventCheckFlag = true)
        {
            int funcNum = ScriptManager.SetBlock(true, -1);
            CameraMoveTo(dir, eventCheckFlag);
            window.Active(true);
            coroutineOperator.StartCoroutine(WaitForCamera(funcNum));
        }

        /// <summary>
        /// Polls once per frame; the release uses the number SetBlock returned when blocking.
        /// </summary>
        private static IEnumerator WaitForCamera(int funcNum)
        {
            while (camera3D.IsCameraMove())
            {
                yield return null;
            }

            ScriptManager.SetBlock(false, funcNum);
        }

        /// <summary>
        /// Null-safe, so it can be asked before Awake or after OnDestroy.
        /// </summary>
        public static bool IsCameraMove()
        {
            return camera3D != null && camera3D.IsCameraMove();
        }

        /// <summary>
        /// Stops any camera animation and resets the field before placing the camera at viewPoint
        /// facing dirIndex.
        /// </summary>
        public static void CameraSetViewPoint(int viewPoint = 0, int dirIndex = 0)
        {
            CameraStop();
            camera3D.SetViewPoint(viewPoint, dirIndex);
        }

        public static void CameraSetEventCheck(bool flag)
        {
            camera3D.SetEventCheckFlag(flag);
        }

        /// <summary>
        /// Uses the shown stage's start viewpoint and direction, which SetPoint, SetCameraDefDir
        /// and SetCameraDirection change.
        /// </summary>
        public static void CameraSetDefaultStageViewPoint()
        {
            camera3D.SetViewPoint(stageData.CurrentViewNo, stageData.CurrentDir);
        }

        public static Camera3D.MoveOption CameraGetMoveOption()
        {
            return camera3D.lastMoveOption;
        }

        /// <summary>
        /// Gives the zero vector when there is no camera3D, unlike GetCameraRot, which needs one.
        /// </summary>
        public static Vector3 GetCameraPos()
        {
            if (camera3D)
            {
                return camera3D.pos;
            }
            else
            {
                return default(Vector3);
            }
        }

        public static Vector3 GetCameraRot()
        {
            return camera3D.rot;
        }

        public static Transform GetCameraTransform()
        {
            return camera3D.GetCameraTransform();
        }

        public static void CameraContrastSwitch(bool flag)
        {
            camera3D.ContrastSwitch(flag);
        }

        /// <summary>
        /// Position of a viewpoint of the shown stage, read from its data rather than from the
        /// camera.
        /// </summary>
        public static Vector3 GetVieportPos(int viewpointIndex)
        {
            return stageData.GetViewPointData(viewpointIndex).GetPosition();
        }

        /// <summary>
        /// Acts on the shown stage; GetModel's result may be null, which most Motion methods below
        /// check before use.
        /// </summary>
        public static StageModel GetModel(int charId)
        {
            return stage.GetModel(charId);
        }

        public static void MotionPlay(int charId, int animid, float speed = 1.0f)
        {
            StageModel sm = stage.GetModel(charId);
            if (sm != null)
            {
                sm.MotionPlay(animid, speed);
            }
        }

        /// <summary>
        /// Targets a named stage whether shown or not; the name must be registered.
        /// </summary>
        public static void MotionPlay(string sceneName, int charId, int animid, float speed = 1.0f)
        {
            StageSettings setting = sceneDic[sceneName];
            StageModel sm = setting.stage.GetModel(charId);
            if (sm != null)
            {
                sm.MotionPlay(animid, speed);
            }
        }

        public static void MotionStop(int charId)
        {
            StageModel sm = stage.GetModel(charId);
            if (sm != null)
            {
                sm.MotionStop();
            }
        }

        public static void MotionPause(int charId, bool flag)
        {
            StageModel sm = stage.GetModel(charId);
            if (sm != null)
            {
                sm.MotionPause(flag);
            }
        }

        public static void MotionPlayObstacle(int charId)
        {
            StageModel sm = stage.GetModel(charId);
            if (sm != null)
            {
                sm.MotionPlayObstacle();
            }
        }

        /// <summary>
        /// Plays the open animation of every pathObstacle entry whose pathNo matches, so two
        /// entries for one path play two animations; with no entries nothing happens.
        /// </summary>
        public static void OpenPathObstaclePlay(int pathNo)
        {
            if (stage.pathObstacle == null) return;
            for (int i = 0; i < stage.pathObstacle.Length; i++)
            {
                if (pathNo == stage.pathObstacle[i].pathNo)
                {
                    stage.OpenObstacleAnimation(stage.pathObstacle[i].obstacleAnimNo);
                }
            }
        }

        /// <summary>
        /// Same matching as OpenPathObstaclePlay, with the close animation.
        /// </summary>
        public static void ClosePathObstaclePlay(int pathNo)
        {
            if (stage.pathObstacle == null) return;
            for (int i = 0; i < stage.pathObstacle.Length; i++)
            {
                if (pathNo == stage.pathObstacle[i].pathNo)
                {
                    stage.CloseObstacleAnimation(stage.pathObstacle[i].obstacleAnimNo);
                }
            }
        }

        public static void SetRawImageColor(Color color)
        {
            canvasRawImage.color = color;
        }

        /// <summary>
        /// time counts frames at 60 per second; the coroutine runs on instance, so the window
        /// object must exist and be active.
        /// </summary>
        public static void RawImageFadeIn(float time, bool block = false)
        {
            instance.StartCoroutine(_RawImageFadeIn(time, block));
        }

        /// <summary>
        /// Fades the image alpha from 0 to 1 with the color channels forced to white, so a tint set
        /// by SetRawImageColor is replaced. For _time 30, sec is 0.5 and alpha is about 0.5 after
        /// 0.25 s; _time 0 skips the loop and sets full alpha at once. funcNum is only used when
        /// block is true.
        /// </summary>
        private static IEnumerator _RawImageFadeIn(float _time, bool block)
        {
            int funcNum = 0;
            if (block)
            {
                funcNum = ScriptManager.SetBlock(true, -1);
            }
            canvasRawImage.color = new Color(1, 1, 1, 0);
            float time = 0;
            float sec = _time / 60.0f;
            while (time < sec)
            {
                canvasRawImage.color = new Color(1, 1, 1, time / sec);
                time += Time.deltaTime;
                yield return null;
            }
            // Ends exactly opaque, since the alpha of the last loop frame is below 1.
            canvasRawImage.color = new Color(1, 1, 1, 1);
            if (block)
            {
                ScriptManager.SetBlock(false, funcNum);
            }
        }

        public static float GetStageScale()
        {
            return stage.GetScale();
        }

        public static void MotionSetFlag(int charId, bool flag)
        {
            StageModel sm = stage.GetModel(charId);
            if (sm != null)
            {
                sm.MotionSetFlag(flag);
            }
        }

        /// <summary>
        /// Unlike the overload for the shown stage, this expects the model to exist.
        /// </summary>
        public static void MotionSetFlag(string sceneName, int charId, bool flag)
        {
            StageSettings setting = sceneDic[sceneName];
            setting.stage.GetModel(charId).MotionSetFlag(flag);
        }

        public static void MotionSetModelFlag(string sceneName, int charId, int modelNo, bool flag)
        {
            StageSettings setting = sceneDic[sceneName];
            setting.stage.GetModel(charId).MotionSetModelFlag(modelNo, flag);
        }

        /// <summary>
        /// This and the setters down to SceneSetBlockColor act on the shown stage and expect the
        /// model or block to exist.
        /// </summary>
        public static void MotionSetPos(int charId, float x, float y, float z)
        {
            stage.GetModel(charId).MotionSetPos(new Vector3(x, y, z));
        }

        /// <summary>
        /// flag is cast straight to StageBlock.ColorMode, so its number must match one of that
        /// enum's values.
        /// </summary>
        public static void MotionSetColorFlag(int charId, int flag)
        {
            stage.GetModel(charId).SetColorFlag((StageBlock.ColorMode)flag);
        }

        /// <summary>
        /// Alpha is always 255; only the RGB channels come from the script.
        /// </summary>
        public static void MotionSetColor(int charId, byte R, byte G, byte B)
        {
            stage.GetModel(charId).SetColor(new Color32(R, G, B, 255));
        }

        public static void MotionSetModelFlag(int charId, int modelNo, bool flag)
        {
            StageModel sm = stage.GetModel(charId);
            if (sm != null)
            {
                sm.MotionSetModelFlag(modelNo, flag);
            }
        }

        public static void MotionSetModelPos(int charId, int modelNo, float x, float y, float z)
        {
            StageModel sm = stage.GetModel(charId);
            if (sm != null)
            {
                sm.MotionSetModelPos(modelNo, new Vector3(x, y, z));
            }
        }

        public static void MotionSetModelRot(int charId, int modelNo, float rotX, float rotY, float rotZ)
        {
            StageModel sm = stage.GetModel(charId);
            if (sm != null)
            {
                stage.GetModel(charId).MotionSetModelRot(modelNo, new Vector3(rotX, rotY, rotZ));
            }
        }

        public static void MotionSetModelScale(int charId, int modelNo, float scaleX, float scaleY, float scaleZ)
        {
            StageModel sm = stage.GetModel(charId);
            if (sm != null)
            {
                stage.GetModel(charId).MotionSetModelScale(modelNo, new Vector3(scaleX, scaleY, scaleZ));
            }
        }

        public static void MotionSetModelColorFlag(int charId, int modelNo, int flag)
        {
            stage.GetModel(charId).MotionSetModelColorFlag(modelNo, (StageBlock.ColorMode)flag);
        }

        public static void MotionSetModelColor(int charId, int modelNo, byte R, byte G, byte B)
        {
            stage.GetModel(charId).MotionSetModelColor(modelNo, new Color32(R, G, B, 255));
        }

        /// <summary>
        /// Blocks are looked up by number on the shown stage.
        /// </summary>
        public static void SceneSetBlockFlag(int blockNo, bool flag)
        {
            stage.GetBlock(blockNo).MotionSetFlag(flag);
        }

        public static void SceneSetBlockPos(int blockNo, float x, float y, float z)
        {
            stage.GetBlock(blockNo).MotionSetPos(new Vector3(x, y, z));
        }

        public static void SceneSetBlockColorFlag(int blockNo, int flag)
        {
            stage.GetBlock(blockNo).SetColorFlag((StageBlock.ColorMode)flag);
        }

        public static void SceneSetBlockColor(int blockNo, byte R, byte G, byte B)
        {
            stage.GetBlock(blockNo).SetColor(new Color32(R, G, B, 255));
        }

        /// <summary>
        /// The sign of attr records selectability: flag 0 makes a non-negative attr negative and
        /// flag 1 makes a negative one positive, so attr 3 becomes -3 and back to 3. attr 0 stays 0
        /// either way, and GetCameraContactPointFlag never counts it. Flags other than 0 and 1
        /// change neither gizmos nor attr. Gizmos change only for the shown stage, while the data
        /// change applies to any registered stage.
        /// </summary>
        public static void SceneSetBlockSelectable(string sceneName, int blockEventNo, int flag)
        {
            StageSettings stageSettings = sceneDic[sceneName];

            SifData.BlockEventData blockEvent = stageSettings.data.GetBlockEventData(blockEventNo);

            if (sceneName == visibleScene)
            {
                switch (flag)
                {
                    case 0:
                        gizmoOperator.RemoveBlock(blockEventNo);
                        break;

                    case 1:
                        gizmoOperator.AddBlock(blockEventNo);
                        break;
                }
            }

            if (blockEvent.attr >= 0 && flag == 0)
            {
                blockEvent.attr = blockEvent.attr * -1;
            }
            else if (blockEvent.attr < 0 && flag == 1)
            {
                blockEvent.attr = blockEvent.attr * -1;
            }

            stageSettings.data.SetBlockEventData(blockEventNo, blockEvent);
            // The data is written back because GetBlockEventData returns a value that must be
            // stored through SetBlockEventData. The shown stage also refreshes the cached
            // stageData and Camera3D's copy.
            sceneDic[sceneName] = stageSettings;

            if (sceneName == visibleScene)
            {
                stageData = stageSettings.data;
                camera3D.SetStageData(stageData, false);
            }
        }

        /// <summary>
        /// Maps a block of the shown stage to a 256x256 rect around it in canvas space. The
        /// WorldToRenderTexture result is scaled by the image size, as a fraction across it: with a
        /// 1920x1080 image, (0.75, 0.5) gives (1440, 540), and subtracting half the size gives
        /// (480, 0) from the image's middle. That offset is scaled to world units by the canvas
        /// scale, added to the image's world position, taken relative to the canvas and scaled
        /// back.
        /// </summary>
        public static Rect GetBlockCanvasRect(int blockNo)
        {
            Vector3 pos = camera3D.WorldToRenderTexture(stage.GetBlock(blockNo).transform.position);
            RectTransform rttf = canvasRawImage.rectTransform;
            Vector3 vec3 = new Vector2(rttf.sizeDelta.x * pos.x, rttf.sizeDelta.y * pos.y);
            Vector2 fw = rttf.sizeDelta * .5f;
            vec3.x -= fw.x;
            vec3.y -= fw.y;
            Canvas canvas = canvasRawImage.canvas;
            Transform canvasTrans = canvas.transform;
            // Only the x scale is read, and it is used for both axes.
            float scale = canvasTrans.lossyScale.x;
            vec3.x *= scale;
            vec3.y *= scale;
            Vector3 rectPosition = rttf.position;
            // canvasPos is the block's point in canvas space; the returned rect has its center
            // moved onto it, so the 256x256 size extends 128 each way.
            Vector2 canvasPos = ((rectPosition + vec3) - canvasTrans.position) / scale;

            // サイズは適当
            return new Rect(canvasPos, new Vector2(256, 256)) { center = canvasPos };
        }

        /// <summary>
        /// Updates both the gizmo and the viewpoint's flag in the shown stage's cached data.
        /// </summary>
        public static void SetViewPointSymbolDisp(int viewPointNo, int flag)
        {
            gizmoOperator.SetViewPointSymbolDisp(viewPointNo, flag);

            SifData.ViewPointData viewPoint = stageData.GetViewPointData(viewPointNo);
            viewPoint.flag = flag;
            stageData.SetViewPointData(viewPointNo, viewPoint);
        }

        public static void OpenObstacle(int animNo = 0)
        {
            stage.OpenObstacleAnimation(animNo);
        }

        /// <summary>
        /// Holds the script until the stage reports through WaitAnimation's callback that the
        /// animation has finished.
        /// </summary>
        public static void OpenObstacleB(int animNo = 0)
        {
            stage.OpenObstacleAnimation(animNo);
            int funcIndex = ScriptManager.SetBlock(true, -1);
            stage.WaitAnimation(() => { ScriptManager.SetBlock(false, funcIndex); });
        }

        public static void CloseObstacle(int animNo = 0)
        {
            stage.CloseObstacleAnimation(animNo);
        }

        public static int GetCameraDirection()
        {
            return camera3D.DirNo;
        }

        public static float GetCameraAnimationProgress()
        {
            return camera3D.animProgress;
        }

        public static int GetCameraViewpointIndex()
        {
            return camera3D.ViewPointNo;
        }

        public static Vector3 GetCameraRotation()
        {
            return camera3D.rot;
        }

        public static SifData.ViewPointData GetStageViewPoint(int index)
        {
            return stageData.GetViewPointData(index);
        }

        public static SifData.DirData GetStageDirData(int dirIndex)
        {
            return stageData.GetDirData(dirIndex);
        }

        public static int[] GetStageBlockEventDataIndexList(int dirIndex)
        {
            return stageData.GetBlockEventIndexList(dirIndex);
        }

        public static SifData.BlockEventData GetStageBlockEventData(int eventDataIndex)
        {
            return stageData.GetBlockEventData(eventDataIndex);
        }

        public static int[] GetCameraViewportBlockEventIndexList()
        {
            // With no stage shown there is no viewpoint, and so no block to contact.
            if (visibleScene == null) return null;
            return GetStageBlockEventDataIndexList(camera3D.DirDataIndex);
        }

        public static bool GetCameraContactPointFlag()
        {
            // This reports true if any direction at the current viewpoint has a block event with
            // positive attr, which means a selectable one.
            // With no stage shown there is no viewpoint.
            if (visibleScene == null) return false;
            // dirDataNo lists global DirData indices; directions whose blockEventDataId is null or
            // empty are skipped.
            int[] dirsIndex = GetCameraViewPoint().dirDataNo;
            for (int i = 0, l = dirsIndex.Length; i < l; ++i)
            {
                int[] beIndex = stageData.GetDirData(dirsIndex[i]).blockEventDataId;
                if (beIndex != null && beIndex.Length > 0)
                {
                    for (int j = 0, l2 = beIndex.Length; j < l2; ++j)
                    {
                        if (stageData.GetBlockEventData(beIndex[j]).attr > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when the camera stands at the stage's start viewpoint, whatever direction it faces.
        /// </summary>
        public static bool GetCameraSavePointFlag()
        {
            return stageData.CurrentViewNo == camera3D.ViewPointNo;
        }

        public static SifData.ViewPointData GetCameraViewPoint()
        {
            return GetStageViewPoint(camera3D.ViewPointNo);
        }

        public static SifData.DirData GetCameraDirectionData()
        {
            // With no stage shown the direction leads nowhere (advance 0).
            if (visibleScene == null) return default(SifData.DirData);
            return stageData.GetDirData(camera3D.DirDataIndex);
        }

        public static Camera3D.LookOption GetCameraLook()
        {
            return camera3D.Look;
        }

        /// <summary>
        /// Needs camera3D; the removers below tolerate its absence, so they can run after
        /// OnDestroy.
        /// </summary>
        public static void CameraViewpointListenerAdd(UnityAction<Camera3D.ViewPointEventData> listener)
        {
            camera3D.viewpointEvent.AddListener(listener);
        }

        public static void CameraViewpointListenerRemove(UnityAction<Camera3D.ViewPointEventData> listener)
        {
            if (camera3D != null)
            {
                camera3D.viewpointEvent.RemoveListener(listener);
            }
        }

        public static void CameraViewpointListenerRemoveAll()
        {
            if (camera3D != null)
            {
                camera3D.viewpointEvent.RemoveAllListeners();
            }
        }

        public static void CameraViewpointMoveProgressListenerAdd(UnityAction<Camera3D.ViewPointMoveProgress> listener)
        {
            camera3D.viewpointProgress.AddListener(listener);
        }

        public static void CameraViewpointMoveProgressListenerRemove(UnityAction<Camera3D.ViewPointMoveProgress> listener)
        {
            if (camera3D != null)
            {
                camera3D.viewpointProgress.RemoveListener(listener);
            }
        }

        /// <summary>
        /// worldPositionStays false, then a zero local pose, so the child sits exactly at the
        /// camera and follows it.
        /// </summary>
        public static void AddToCameraHierarchy(Transform child)
        {
            child.SetParent(camera3D.gameObject.transform, false);
            child.localPosition = Vector3.zero;
            child.localRotation = Quaternion.identity;
        }

        public static void CameraMoveCancel()
        {
            camera3D.CancelMove();
        }

        public static void CameraPause(bool pause = true)
        {
            camera3D.Pause(pause);
        }

        public static void CameraLoop(bool flag)
        {
            camera3D.SetLoopFlag(flag);
        }

        public static void SetFrame(int frame)
        {
            camera3D.SetAnimFrame(frame);
        }

        /// <summary>
        /// Truncates the animation frame toward zero.
        /// </summary>
        public static int GetFrame()
        {
            return (int)camera3D.GetAnimFrame();
        }

        public static void CameraLookTo(Camera3D.LookOption look)
        {
            camera3D.LookTo(look);
        }

        public static void CameraSetAccelEnable(bool flag)
        {
            camera3D.SetAccelEnable(flag);
        }

        /// <summary>
        /// Parents rect to the window and offsets pos by the window's anchored position, x reduced
        /// and y increased: a window at (100, 50) and pos (300, 200) give (200, 250).
        /// </summary>
        public static void AddToWindowHierarchy(RectTransform rect, Vector2 pos)
        {
            window.AddChild(rect, true);

            Vector2 windowPos = window.GetAnchoredPos();

            pos.x -= windowPos.x;
            pos.y += windowPos.y;

            rect.anchoredPosition = pos;
        }

        public static void GizmoShowUp(int viewPointIndex)
        {
            gizmoOperator.ShowUp(viewPointIndex);
        }

        /// <summary>
        /// Two passes. The first sets gizmo focus: when the camera is placed at, arrives at or
        /// turns to a direction that has a path (pathNo above -1) with advance above 0, the current
        /// viewpoint's gizmo loses focus and the one at the connection's other end gains it;
        /// leaving a direction clears all focus. The second runs the event's script function for
        /// moves, turns and looks when eventId is 0 or more; Set fires none.
        /// </summary>
        private static void OnCameraEvent(Camera3D.ViewPointEventData viewPointEventData)
        {
            switch (viewPointEventData.eventType)
            {
                case Camera3D.ViewPointEvent.Set:
                case Camera3D.ViewPointEvent.ArriveMove:
                case Camera3D.ViewPointEvent.ArriveDir:
                    // directionIndex indexes the viewpoint's dirDataNo, which gives the global
                    // DirData index.
                    SifData.DirData dirData = stageData.GetDirData(stageData.GetViewPointData(viewPointEventData.viewPointIndex).dirDataNo[viewPointEventData.directionIndex]);
                    if (dirData.pathNo > -1 && dirData.advance > 0)
                    {
                        SifData.ConnectData connect = stageData.GetConnectData(dirData.pathNo);
                        gizmoOperator.SetGizmoFocus(viewPointEventData.viewPointIndex, false);
                        // ConnectData joins view1 and view2; whichever is not the current
                        // viewpoint is the one focused.
                        if (connect.view1 == viewPointEventData.viewPointIndex)
                        {
                            gizmoOperator.SetGizmoFocus(connect.view2, true);
                        }
                        else
                        {
                            gizmoOperator.SetGizmoFocus(connect.view1, true);
                        }
                    }
                    break;

                case Camera3D.ViewPointEvent.LeaveDir:
                    gizmoOperator.SetGizmoAllFocus(false);
                    break;
            }

            switch (viewPointEventData.eventType)
            {
                case Camera3D.ViewPointEvent.ArriveMove:
                case Camera3D.ViewPointEvent.LeaveMove:
                case Camera3D.ViewPointEvent.ArriveDir:
                case Camera3D.ViewPointEvent.LeaveDir:
                case Camera3D.ViewPointEvent.LookDown:
                case Camera3D.ViewPointEvent.LookUp:
                    if (viewPointEventData.eventId >= 0)
                    {
                        FireStageEvent(viewPointEventData.eventId);
                    }
                    break;
            }
        }

        private static void FireStageEvent(int eventId)
        {
            ScriptManager.ExecFunc(eventId);
        }

        /// <summary>
        /// Resets the shared static state so a later window instance starts with no stages, no
        /// shown stage, a new GizmoOperator and focus enabled.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            camera3D = null;
            visibleScene = null;
            stageData = default(Stage.Data);
            stage = null;
            gizmoOperator = new GizmoOperator();
            sceneDic = new Dictionary<string, StageSettings>();
            loadProgress = new Dictionary<string, float>();
            focusMode = FOCUS_MODE.FOCUS_ENABLE;
            mainScene = default(Scene);
        }

        /// <summary>
        /// Snapshot of window placement, loaded stages and camera pose; Save fills it from the live
        /// state and Load rebuilds that state from it.
        /// </summary>
        public class SaveData
        {
            public class SceneData
            {
                public string sceneName;
                public bool isVisible;
                public Stage.Data stageData;
            }

            public class CameraData
            {
                public int field;
                public Camera3D.LookOption lookOption;
                public int viewPointIndex;
                public int directionIndex;
            }

            public float x;
            public float y;
            public float w;
            public float h;

            public FilmWindowBase.ALLOC_POS allocPos;
            public FilmWindowBase.BASE_POS base_pos;
            public FilmWindowBase.OPCL opcl;

            public SceneData[] sceneDataList;
            public CameraData cameraData;

            /// <summary>
            /// Stages are stored in dictionary iteration order with their current data, so Load
            /// reapplies data changes made after they were loaded.
            /// </summary>
            public void Save()
            {
                Vector2 sizeDelta = window.GetWindowWH();
                Vector2 pos = window.GetWindowXY();

                x = pos.x;
                y = pos.y;
                w = sizeDelta.x;
                h = sizeDelta.y;

                allocPos = window._GetAllocPos();
                base_pos = window._GetBasePos();

                sceneDataList = new SceneData[sceneDic.Count];
                int i = 0;
                foreach (KeyValuePair<string, StageSettings> kv in sceneDic)
                {
                    SceneData sceneData = new SceneData();
                    sceneData.sceneName = kv.Key;
                    sceneData.isVisible = kv.Value.isVisible;
                    sceneData.stageData = kv.Value.data;
                    sceneDataList[i] = sceneData;
                    ++i;
                }

                cameraData = new CameraData();
                cameraData.viewPointIndex = camera3D.ViewPointNo;
                cameraData.directionIndex = camera3D.DirNo;
                cameraData.field = camera3D.Field;
                cameraData.lookOption = camera3D.Look;
            }

            /// <summary>
            /// Loads every saved stage without automatic visibility, overwrites its data with the
            /// saved copy and applies its saved visibility. sceneCount counts the callbacks down,
            /// and the last one restores camera and window and opens it. A stage already loaded
            /// calls back at once, which the count handles. With no saved stages only onComplete
            /// runs, and camera and window stay as they are.
            /// </summary>
            public void Load(Action onComplete)
            {
                int sceneCount = sceneDataList.Length;

                Action onAllLoaded = new Action(() =>
                {
                    CameraData camData = cameraData;
                    camera3D.SetCameraField(camData.field);
                    camera3D.SetEventCheckFlag(true);
                    camera3D.SetViewPoint(camData.viewPointIndex, camData.directionIndex);
                    camera3D.LookTo(camData.lookOption);

                    SetAllocPoint(allocPos);
                    window._SetBasePos(base_pos);
                    window._SetWH(w, h, true);
                    window._SetXY(x, y);

                    Open();

                    onComplete();
                });

                if (sceneCount > 0)
                {
                    for (int i = 0, l = sceneDataList.Length; i < l; ++i)
                    {
                        SceneData scnData = sceneDataList[i];

                        // Each lambda captures its own scnData, since it is declared inside the
                        // loop body.
                        CoroutineStart(Window3DGeneric<T>.Load(scnData.sceneName, () =>
                        {
                            StageSettings stageSettings = sceneDic[scnData.sceneName];
                            stageSettings.data = scnData.stageData;
                            // Visibility applies in completion order, so with several visible
                            // stages the last visible one to finish becomes the camera's stage;
                            // the camera pose is set only after all of them.
                            Visible(scnData.sceneName, !scnData.isVisible ? 0 : 1);

                            --sceneCount;
                            if (sceneCount == 0)
                            {
                                onAllLoaded();
                            }
                        }, false));
                    }
                }
                else
                {
                    onComplete();
                }
            }
        }

        /// <summary>
        /// direction indexes the viewpoint's dirDataNo: with dirDataNo {4, 7, 9} and direction 1,
        /// DirData 7 gets the value. Advance 0 keeps OnCameraEvent from focusing along it. The data
        /// of any registered stage changes, while the cached copies are refreshed only for the
        /// shown one.
        /// </summary>
        public static void SetAdvanceEnabled(string sceneName, int viewpointIndex, int direction, int value)
        {
            StageSettings setting = sceneDic[sceneName];
            SifData.ViewPointData viewPoint = setting.data.GetViewPointData(viewpointIndex);
            int dirIndex = viewPoint.dirDataNo[direction];
            SifData.DirData dirData = setting.data.GetDirData(dirIndex);
            dirData.advance = value;
            setting.data.SetDirData(dirIndex, dirData);

            sceneDic[sceneName] = setting;

            if (sceneName == visibleScene)
            {
                stageData = setting.data;
                camera3D.SetStageData(stageData, false);
            }
        }

        /// <summary>
        /// Does nothing under FOCUS_DISABLE; FocusHide ignores the mode.
        /// </summary>
        public static void FocusOn(Rect lockonRect)
        {
            if (focusMode == FOCUS_MODE.FOCUS_DISABLE)
            {
                return;
            }
            SilverLockonManager.Lockon(lockonRect);
        }

        public static void FocusMoveTo(Rect lockonRect)
        {
            if (focusMode == FOCUS_MODE.FOCUS_DISABLE)
            {
                return;
            }
            SilverLockonManager.MoveTo(lockonRect);
        }

        public static void FocusHide()
        {
            SilverLockonManager.Hide();
        }

        /// <summary>
        /// texW and texH pass through SilverCalc before they set the pending override; w and h size
        /// the window itself.
        /// </summary>
        public static void SetWH(int w, int h, int texW, int texH)
        {
            TexSizeFlag = true;
            TexSize = new Vector2(SilverCalc.AdjustW(texW), SilverCalc.AdjustH(texH));
            SetWH(w, h);
        }

        /// <summary>
        /// Render size follows the window unless SetWH with texture sizes left an override, which
        /// is used once.
        /// </summary>
        protected override void OnOpen()
        {
            base.OnOpen();

            Vector2 size = window.GetWindowWH();

            if (TexSizeFlag)
            {
                TexSizeFlag = false;
                size = TexSize;
            }
            SetRenderSize(size);
        }

        /// <summary>
        /// Keeps the camera texture and the image the same size, then turns rendering on.
        /// </summary>
        public static void SetRenderSize(Vector2 size)
        {
            camera3D.SetRenderSize(size);
            canvasRawImage.rectTransform.sizeDelta = size;
            RenderActive(true);
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        public static void RenderActive(bool value)
        {
            camera3D.RenderActive(value);
        }

        //FadeInB・FadeOutBのフレーム数
        private const int FADE_FRAME = 30;

        //ロックオンフォーカスの表示モード
        public enum FOCUS_MODE
        {
            FOCUS_DISABLE = 0,
            FOCUS_ENABLE,
        }

        /// <summary>
        /// With FOCUS_DISABLE, FocusOn and FocusMoveTo draw no lock-on frame.
        /// </summary>
        public static void SetFocusMode(FOCUS_MODE mode)
        {
            focusMode = mode;
            // Disabling also hides a frame already shown; enabling draws nothing until the next
            // FocusOn.
            if (mode == FOCUS_MODE.FOCUS_DISABLE)
            {
                FocusHide();
            }
        }

        /// <summary>
        /// Loads the stage while the script waits, as CreateB does; GetLoadProgress reports how far
        /// it has come.
        /// </summary>
        public static void LoadB(string sceneName)
        {
            CreateB(sceneName);
        }

        /// <summary>
        /// 1 once the stage is loaded and registered, the scene load's progress while it loads, and
        /// 0 for a scene that is not being loaded.
        /// </summary>
        public static float GetLoadProgress(string sceneName)
        {
            if (sceneDic.ContainsKey(sceneName))
            {
                return 1.0f;
            }
            float progress;
            if (loadProgress.TryGetValue(sceneName, out progress))
            {
                return progress;
            }
            return 0.0f;
        }

        /// <summary>
        /// True while the window is open and shows this stage, or is to show it once loaded (FadeIn).
        /// </summary>
        public static bool IsOpen(string sceneName)
        {
            // && binds tighter than ||, so a pending FadeIn counts as open whatever the window's
            // state.
            return window != null && (fadingIn == sceneName || visibleScene == sceneName && window.GetState() == FilmWindowBase.State.WINDOW_OPENED);
        }

        /// <summary>
        /// Starts loading the stage without holding the script; the settings made on it while it
        /// loads take effect once it is loaded.
        /// </summary>
        public static void Create(string sceneName)
        {
            Create(sceneName, () => { });
        }

        /// <summary>
        /// Places and sizes the window that shows the stage.
        /// </summary>
        public static void SetXY(string sceneName, int x, int y)
        {
            // All stages share one window, so sceneName is ignored here and in the SetWH below.
            SetXY(x, y);
        }

        public static void SetWH(string sceneName, int w, int h)
        {
            SetWH(w, h);
        }

        /// <summary>
        /// Runs set on the stage's settings: at once for a loaded stage, once it is loaded for a
        /// stage that Create is still loading.
        /// </summary>
        private static void SetStage(string sceneName, Action<StageSettings> set)
        {
            // Defers only when the stage is loading and not yet registered; a name neither loaded
            // nor loading reaches the indexer and throws KeyNotFoundException.
            if (!sceneDic.ContainsKey(sceneName) && loadProgress.ContainsKey(sceneName))
            {
                coroutineOperator.StartCoroutine(_SetStage(sceneName, set));
                return;
            }
            set(sceneDic[sceneName]);
        }

        /// <summary>
        /// Checks once per frame until Load registers the stage.
        /// </summary>
        private static IEnumerator _SetStage(string sceneName, Action<StageSettings> set)
        {
            while (!sceneDic.ContainsKey(sceneName))
            {
                yield return null;
            }
            set(sceneDic[sceneName]);
        }

        /// <summary>
        /// Sets the advance value of one direction at the stage's current viewpoint: the camera's
        /// viewpoint when the stage is shown, its start viewpoint when hidden.
        /// </summary>
        public static void SetAdvanceInfo(string sceneName, int direction, int value)
        {
            StageSettings setting = sceneDic[sceneName];
            // Unlike the setters that go through SetStage, this needs the stage already
            // registered.
            int viewpointIndex = setting.isVisible && sceneName == visibleScene ? camera3D.ViewPointNo : setting.data.CurrentViewNo;
            SetAdvanceEnabled(sceneName, viewpointIndex, direction, value);
        }

        /// <summary>
        /// Sets the stage's start viewpoint; a shown stage puts the camera there at once.
        /// </summary>
        public static void SetPoint(string sceneName, int viewpointIndex)
        {
            // SetStageData without reset, then the camera moves to the new viewpoint keeping its
            // current direction index.
            SetStage(sceneName, setting =>
            {
                setting.data.CurrentViewNo = viewpointIndex;
                if (setting.isVisible && sceneName == visibleScene)
                {
                    SetStageData(setting);
                    CameraSetViewPoint(viewpointIndex, camera3D.DirNo);
                }
            });
        }

        /// <summary>
        /// Sets the direction the stage starts facing (CameraSetDefaultStageViewPoint uses it).
        /// </summary>
        public static void SetCameraDefDir(string sceneName, int dirIndex)
        {
            // For a shown stage only the data is refreshed; the camera does not turn until
            // CameraSetDefaultStageViewPoint or the next Visible.
            SetStage(sceneName, setting =>
            {
                setting.data.CurrentDir = dirIndex;
                if (setting.isVisible && sceneName == visibleScene)
                {
                    SetStageData(setting);
                }
            });
        }

        /// <summary>
        /// Turns the camera of a shown stage to the direction at its viewpoint. A hidden stage
        /// faces it when shown.
        /// </summary>
        public static void SetCameraDirection(string sceneName, int dirIndex)
        {
            // The shown camera turns through CameraSetViewPoint, which also stops camera
            // animation.
            SetStage(sceneName, setting =>
            {
                if (setting.isVisible && sceneName == visibleScene)
                {
                    CameraSetViewPoint(camera3D.ViewPointNo, dirIndex);
                }
                else
                {
                    setting.data.CurrentDir = dirIndex;
                }
            });
        }

        /// <summary>
        /// false stops CameraMoveTo from moving forward on this stage.
        /// </summary>
        public static void SetCameraMoveEnable(string sceneName, bool flag)
        {
            SetStage(sceneName, setting => setting.moveEnable = flag);
        }

        /// <summary>
        /// How many more turns (right, back, left) CameraMoveTo makes on this stage; -1, the
        /// default, is no limit and 0 allows no turn.
        /// </summary>
        public static void SetCameraRotateCount(string sceneName, int count)
        {
            SetStage(sceneName, setting => setting.rotateCount = count);
        }

        /// <summary>
        /// No shown stage, or one not registered, allows every move. Forward follows moveEnable;
        /// right, back and left use rotateCount, so with rotateCount 2 two turns pass, the count
        /// reaches 0 and the third is refused. Other options pass.
        /// </summary>
        private static bool IsMoveAllowed(Camera3D.MoveOption dir)
        {
            StageSettings setting;
            if (visibleScene == null || !sceneDic.TryGetValue(visibleScene, out setting))
            {
                return true;
            }
            switch (dir)
            {
                case Camera3D.MoveOption.MOVE_FORWARD:
                    return setting.moveEnable;
                case Camera3D.MoveOption.MOVE_RIGHT:
                case Camera3D.MoveOption.MOVE_BACK:
                case Camera3D.MoveOption.MOVE_LEFT:
                    if (setting.rotateCount == 0)
                    {
                        return false;
                    }
                    // A turn asked for while the camera still moves is dropped by Camera3D, so it
                    // does not count.
                    if (setting.rotateCount > 0 && !camera3D.IsCameraMove())
                    {
                        --setting.rotateCount;
                    }
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Shows the stage and opens the window with its opening motion.
        /// </summary>
        public static void Appear(string sceneName)
        {
            // Visible runs even for a stage already shown, which resets the camera to its default
            // viewpoint before the window opens.
            Visible(sceneName, 1);
            Open();
        }

        /// <summary>
        /// Closes the window with its closing motion when it shows this stage.
        /// </summary>
        public static void Disappear(string sceneName)
        {
            if (visibleScene == sceneName)
            {
                Close();
            }
        }

        /// <summary>
        /// Shows the stage, opens the window and fades it in from black over 30 frames while the
        /// script waits.
        /// </summary>
        public static void FadeInB(string sceneName)
        {
            // The release runs only after the stage is shown and the 0.5 s fade ends; a stage
            // still loading keeps the script waiting until then.
            int funcNum = ScriptManager.SetBlock(true, -1);
            FadeIn(sceneName, () =>
            {
                ScriptManager.SetBlock(false, funcNum);
            });
        }

        /// <summary>
        /// FadeInB without holding the script. A stage that Create is still loading fades in once
        /// it is loaded, and counts as open (IsOpen) from this call on.
        /// </summary>
        public static void FadeIn(string sceneName)
        {
            FadeIn(sceneName, () => { });
        }

        /// <summary>
        /// Name of the stage waiting in FadeIn; IsOpen counts it open until its deferred action
        /// runs.
        /// </summary>
        private static string fadingIn;

        private static void FadeIn(string sceneName, Action onComplete)
        {
            // Set before SetStage, so a stage still loading already counts as open.
            fadingIn = sceneName;
            SetStage(sceneName, setting =>
            {
                Visible(sceneName, 1);
                OpenIM();
                fadingIn = null;
                coroutineOperator.StartCoroutine(_FadeIn(onComplete));
            });
        }

        private static IEnumerator _FadeIn(Action onComplete)
        {
            // FADE_FRAME frames at 60 per second, 0.5 s.
            yield return window.BlackIn(FADE_FRAME / 60f);
            onComplete();
        }

        /// <summary>
        /// Fades the window out to black over 30 frames and closes it, while the script waits, when
        /// it shows this stage.
        /// </summary>
        public static void FadeOutB(string sceneName)
        {
            // window.Active(true) precedes the coroutine, as in ForceExitRequest.
            int funcNum = ScriptManager.SetBlock(true, -1);
            window.Active(true);
            coroutineOperator.StartCoroutine(_FadeOutClose(sceneName, () =>
            {
                ScriptManager.SetBlock(false, funcNum);
            }));
        }

        /// <summary>
        /// FadeOutB without holding the script.
        /// </summary>
        public static void FadeOut(string sceneName)
        {
            // Same as ForceExitRequest.
            ForceExitRequest(sceneName);
        }

        /// <summary>
        /// Asks the stage's view to end: the window fades out and closes without blocking the
        /// script, and IsOpen turns false once it is closed.
        /// </summary>
        public static void ForceExitRequest(string sceneName)
        {
            window.Active(true);
            coroutineOperator.StartCoroutine(_FadeOutClose(sceneName, () => { }));
        }

        /// <summary>
        /// The player's close: the back input, as the menus read it, asks the shown view to end as
        /// ForceExitRequest does, when its routine keeps it open with the camera held still
        /// (SetCameraMoveEnable false) and so waits on the player to close it.
        /// </summary>
        private void Update()
        {
            StageSettings setting;
            // The conditions short-circuit left to right, so setting is read only after
            // TryGetValue succeeds; the input is polled every frame.
            if (SilverInput.GetButtonDown(SilverMenu.Internal.MenuButtonId.movemenuback.ToString()) && visibleScene != null
                && sceneDic.TryGetValue(visibleScene, out setting) && !setting.moveEnable && IsOpen(visibleScene))
            {
                ForceExitRequest(visibleScene);
            }
        }

        /// <summary>
        /// The stage is compared with the shown one once, at the start; when it is not shown
        /// nothing fades or closes and onComplete runs at once, so FadeOutB releases the script
        /// within its own call.
        /// </summary>
        private static IEnumerator _FadeOutClose(string sceneName, Action onComplete)
        {
            if (visibleScene == sceneName)
            {
                yield return window.BlackOut(FADE_FRAME / 60f);
                CloseIM();
            }
            onComplete();
        }
    }
}
