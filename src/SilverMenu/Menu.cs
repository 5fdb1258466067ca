/*
 * Static menu state that other code drives: movement permission for each direction, an integer
 * flag for each Flag value, and the enabled state of the operation UI. Enabling or disabling
 * notifies onOperateChange listeners, and FireMenuEvent runs a completion callback once every
 * listener has reported back. The B variants also hold a ScriptManager block until then. Flag
 * setters store the value and raise onFlagChange, SaveData snapshots and restores the flag
 * dictionary, and Clear returns the state to its defaults.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SolneVik;

namespace SilverMenu
{
    /// <summary>
    /// メニューの外向けAPI
    /// </summary>
    public static class Menu
    {

        //メニューの操作可不可にする事を知らせるイベント
        private static Action<bool, Action> onOperateChange;
        //メニュー内のフラグが変化した時知らせるイベント
        private static Action<Flag, int> onFlagChange;
        //メニューの点滅を知らせるイベント
        private static Action onBlinkStart;
        //移動の向き（前、右、後、左）毎の可否
        static bool[] directionEnable = { true, true, true, true };




        //メニュー内の各フラグを保持する辞書
        static Dictionary<Flag, int> flagDic = new Dictionary<Flag, int>();
        //メニューのオープンを示す変数
        public static bool isEnabledFlag = false;

        /// <summary>
        /// Read-only view of isEnabledFlag, which this class changes only in the Operate methods
        /// and Clear.
        /// </summary>
        public static bool isEnabled { get { return isEnabledFlag; } }
        public enum Flag
        {MovementOperate, ContactOnly, SaveOperate, Operate,NorthDir}
        //各フラグを初期値でセット
        static Menu() {
            



            //初期値をセット
            Type t = typeof(Flag);
            
            // Fills the dictionary with one entry per Flag value. After SetDefaultFlag below,
            // MovementOperate, SaveOperate and Operate are 1, and ContactOnly and NorthDir are 0.
            var values = Enum.GetValues(t);
            for (int i = 0, count = values.Length; i < count; i++) {
           
                Flag flag = (Flag)values.GetValue(i);

                switch (flag) {
                    case Flag.NorthDir:flagDic.Add(flag, 0);break;
                    default:flagDic.Add(flag,1);break;
                }
            }
            SetDefaultFlag();
        }

        private static void SetDefaultFlag() {
            // Works on a copy of the keys so the dictionary can be written while looping.
            Flag[] keys = new Flag[flagDic.Count];
            flagDic.Keys.CopyTo(keys, 0);
            for (int i = 0, count = keys.Length; i < count; i++) {
                int value = 1;
                switch (keys[i]) {
                    case Flag.ContactOnly:
                    case Flag.NorthDir:
                        value = 0;
                        break;
                }
                flagDic[keys[i]] = value;
            }
        }
        public static void CameraMoveCancel() {
            Window3DGeneric<int>.CameraMoveCancel();
        }
        //カメラをステージの既定の視点と向きに戻す
        public static void CameraDefaultDirection() {
            Window3DGeneric<int>.CameraSetDefaultStageViewPoint();
        }
        //移動メニューで各向き（前、右、後、左）への移動を許可するか
        public static void CameraDirectionEnable(bool forward, bool right, bool back, bool left) {
            // Index order is 0 forward, 1 right, 2 back, 3 left, matching GetDirectionEnable.
            directionEnable[0] = forward;
            directionEnable[1] = right;
            directionEnable[2] = back;
            directionEnable[3] = left;
        }
        public static bool GetDirectionEnable(int dirIndex) {
            // dirIndex must be 0 to 3; other values throw IndexOutOfRangeException.
            return directionEnable[dirIndex];
        }
        //コンタクトのコマンドを点滅させる
        public static void BlinkStart() {
            if (onBlinkStart != null)
                onBlinkStart();
        }
        //メニューの操作インターフェイスを無効にする
        public static void OperateDisable () {
            // Unlike OperateEnable, this notifies listeners even when the menu is already
            // disabled.
            isEnabledFlag = false;
            FireMenuEvent (isEnabledFlag, null);
        }

        //スクリプト処理後に使用する場合は、rpgスクリプトのブロック処理を呼ぶ
        public static object OperateDisableB(Action callback =null) {
            if (isEnabledFlag) {
                isEnabledFlag = false;
                // Holds a script block until every listener has finished, then releases it with
                // the returned number. If the menu was already disabled nothing happens and
                // callback is not run.
                int funcNum = ScriptManager.SetBlock(true, -1);
                FireMenuEvent(false, () => {
                    ScriptManager.SetBlock(false, funcNum);
                    if (callback != null)
                        callback();
                });
            }
            return null;
        }
        //メニューの操作ユーザーインターフェイスを有効にする
        public static void OperateEnable (Action callback = null) {
            // A repeat call while enabled is ignored, and its callback never runs.
            if (!isEnabledFlag) {
                isEnabledFlag = true;
                FireMenuEvent (isEnabledFlag, callback);
            }
        }

        public static object OperateEnableB(Action callback = null) {
            if (!isEnabledFlag) {
                isEnabledFlag = true;
                // Same blocking pattern as OperateDisableB, in the enable direction.
                int funcNum = ScriptManager.SetBlock(true,-1);
                FireMenuEvent(isEnabledFlag, ()=> {

                    ScriptManager.SetBlock(false, funcNum);
                    if (callback != null)
                        callback();
                });
            }
            return null;
        }




        public static void SetOperateFlag(int value) {
            flagDic[Flag.Operate] = value;
            // The value is stored before onFlagChange is raised, so listeners that read
            // GetFlagValue see the new value.
            onFlagChange(Flag.Operate,value);
        }

        //移動系以外を止める
        //コリジョン解除した時に呼ぶ
        public static void MoveStop() {
        }
        //移動操作を許可するか
        public static void SetMovementOperateFlag(int value){
            flagDic[Flag.MovementOperate] = value;
            onFlagChange(Flag.MovementOperate,value);
        }

        //セーブ操作を許可するか
        public static void SetSaveOperateFlag(int value){
            flagDic[Flag.SaveOperate]=value;
            onFlagChange(Flag.SaveOperate,value);
        }

        //コンタクトを表示し、それ以外を非表示にするか
        public static void SetContactOnlyFlag(int value) {
            flagDic[Flag.ContactOnly] = value;
            onFlagChange(Flag.ContactOnly, value);
        }

        public static void SetNorthDir(int value) {
            flagDic[Flag.NorthDir] = value;
            onFlagChange(Flag.NorthDir, value);
        }

        //フラグを見て、値を返す
        public static int GetFlagValue(Flag flag){
            // Every Flag value has an entry from the static constructor, so any enum value is
            // found.
            return flagDic[flag];
        }

        //定めたイベントに設定しているイベント関数を実行する
        private static void FireMenuEvent(bool value, Action callback) {
            if (onOperateChange != null) {
                // Each listener receives a done action, and the callback runs once as many done
                // calls have arrived as there were listeners. With three listeners the count goes
                // 3, 2, 1, 0 and the callback runs on the third call. With no listeners the
                // callback runs at once.
                int listenersCount = onOperateChange.GetInvocationList().Length;
                onOperateChange(value,()=> {
                    listenersCount--;
                    if (listenersCount <= 0 && callback!=null)
                        callback();
                });
            } else if (callback != null) {
                callback();
            }
              
        }
        #region メニューイベント追加/削除
        //メニューイベント追加
        static public void OnOperateChangeAddListener(Action<bool, Action> listener) {
            onOperateChange += listener;
        }

        //メニューイベント削除
        static public void OnOperateChangeRemoveListener(Action<bool, Action> listener)
        {
            onOperateChange -= listener;
        }

        static public void OnFlagChangeAddListener(Action<Flag, int> listener) {
            onFlagChange += listener;
        }
        static public void OnFlagChangeRemoveListener(Action<Flag, int> listener) {
            onFlagChange -= listener;
        }
        static public void OnBlinkStartAddListener(Action listener) {
            onBlinkStart += listener;
        }
        static public void OnBlinkStartRemoveListener(Action listener) {
            onBlinkStart -= listener;
        }
        #endregion



        public static void Clear()
        {
            // Only operate-change listeners are dropped; flag-change and blink listeners stay
            // registered.
            onOperateChange = null;
            isEnabledFlag = false;
            SetDefaultFlag();
            CameraDirectionEnable(true, true, true, true);

        }

        public static void SetViewPointSymbolDisp(int viewpointIndex, int value = 0) {
            Window3DGeneric<int>.SetViewPointSymbolDisp(viewpointIndex, value);
        }
        //コンタクトデータ
        public struct ContactData
        {
            public ContactData(string title, int eventId)
            {
                this.title = title;
                this.eventId = eventId;
            }
            public string title;
            public int eventId;
        }

        //セーブデータ
        public struct SaveData
        {
            public void Save() {
              
					// Copies every current flag into a new array, so later flag changes do not
					// alter the snapshot.
					var flags = new SaveData.FlagPair[flagDic.Count];

					int index = 0;
					foreach (KeyValuePair<Flag, int> pair in flagDic) {
					
						flags [index] = new SaveData.FlagPair (pair.Key, pair.Value);

						index++;
					}
					flagList = flags;
                



            }

            /// <summary>
            /// Writes the flags stored in flagList back into flagDic.
            /// </summary>
            public void Load() {
                // A snapshot that was never saved leaves the current flags unchanged. Entries are
                // written directly, so onFlagChange is not raised.
                if (flagList == null)
                    return;

                foreach (SaveData.FlagPair pair in flagList)
                {

                    flagDic[pair.flag] = pair.value;
                }
            }

            public struct FlagPair
            {
                public Flag flag;
                public int value;

                public FlagPair(Flag flag, int value)
                {
                    this.flag = flag;
                    this.value = value;
                }
            }
            public FlagPair[] flagList;
        }
    }
}
