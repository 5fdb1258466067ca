/*
 * Debug scene that sets three colors, registers its Script coroutine and runs it at once. Script
 * clears camera viewpoint listeners, fades in over 120 frames and creates the 3D window from
 * MapSceneName. It then waits a frame, sizes and opens the window, logs menu and camera events,
 * and enables menu operation. Update lets keypad digits play camera numbers 0 to 9, or 10 to 19
 * with right Ctrl held.
 */
using UnityEngine;
using System.Collections;
using SolneVik;
using SilverMenu;

namespace SilverDebug
{
    public class DebugScene : MonoBehaviour
    {

        [SerializeField]
        public string MapSceneName;

        protected void Start()
        {
            TELRIMEX.ColorManager.SetColor(
                new Color32(0xD1, 0x2, 0x5, 0xff),
                new Color32(0xD1, 0x2, 0x5, 0xff),
                new Color32(0x50, 0x0, 0x0, 0xff)
            );
            // AddFunc's result feeds ExecFunc directly, so ExecFunc gets the number AddFunc
            // returned for Script rather than a fixed one.
            ScriptManager.ExecFunc(ScriptManager.AddFunc(Script));
        }

        /// <summary>
        /// The only pause is the one-frame wait after CreateB; the coroutine ends as soon as menu
        /// operation is enabled.
        /// </summary>
        protected IEnumerator Script()
        {
            // カメラポイントリスナーから、EVENT_CODEを受け取って　3D窓で発火させるコードをテストしてみる

            // カメラポイントリスナーを初期化
            Window3DGeneric<int>.CameraViewpointListenerRemoveAll();

            // 画面のフェードを120フレームに設定
            SystemWindowManager.ScreenSetFadeFrame(120);
            // 画面フェードイン
            SystemWindowManager.ScreenFadeInB();

            // 窓3D生成
            Window3DGeneric<int>.CreateB(this.MapSceneName);

            // 生成まで 1fr 待つ
            // これを入れないと 生成した時にカクつく
            yield return null;

            // 表示面積と表示開始地点の調整
            const int ofsX = 288;
            const int ofsY = 232;
            Common.WindowGeneric<int>.SetWH(ofsX, ofsY);

            // 窓開く
            Common.WindowGeneric<int>.OpenB();

            // メニューイベントリスナを登録する
            MenuContact.AddListener(eventId => 
            {
                // イベント検知したら、ログ吐き出すようにしておく
                Debug.Log("MenuContact Event: " + eventId);
            }); 

            // カメラポイント通過イベントリスナ
            Window3DGeneric<int>.CameraViewpointListenerAdd( 
                (ar) => { if (ar.eventId > -1) { Debug.Log("Camera Event: " + ar.eventId); } } 
            );

            // Menu input is enabled only after the window is open and both listeners are
            // registered.
            Menu.OperateEnableB();
        }

        /// <summary>
        /// Unlike DebugCamera, this runs whether or not Menu.isEnabled is set, and it has no
        /// arrow-key moves.
        /// </summary>
        private void Update()
        {
            // add shifts the keypad digit by 10 while right Ctrl is held, so Ctrl plus Keypad3
            // plays camera 13.
            int add = 0;
            
            if(Input.GetKey(KeyCode.RightControl))
            {
                add = 10;
            }
            
            // Only the first digit matched in the chain acts in a frame, and GetKeyDown fires once
            // per press.
            if (Input.GetKeyDown(KeyCode.Keypad0))
            {
                Window3DGeneric<int>.CameraPlay(0 + add, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad1))
            {
                Window3DGeneric<int>.CameraPlay(1 + add, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad2))
            {
                Window3DGeneric<int>.CameraPlay(2 + add, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad3))
            {
                Window3DGeneric<int>.CameraPlay(3 + add, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad4))
            {
                Window3DGeneric<int>.CameraPlay(4 + add, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad5))
            {
                Window3DGeneric<int>.CameraPlay(5 + add, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad6))
            {
                Window3DGeneric<int>.CameraPlay(6 + add, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad7))
            {
                Window3DGeneric<int>.CameraPlay(7 + add, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad8))
            {
                Window3DGeneric<int>.CameraPlay(8 + add, 0.0f);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad9))
            {
                Window3DGeneric<int>.CameraPlay(9 + add, 0.0f);
            }
        }
    }
}
