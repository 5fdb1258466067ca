/*
 * Tracks tools per chapter in two dictionaries. toolListDic is the catalogue loaded from a
 * Resources asset and keyed by sprite name, and toolDic holds the tools that have been touched,
 * each with a selectable value and an event function id. Setters go through GetToolInfo, which
 * creates an entry from the catalogue on first use, and then raise onToolDicChange. SaveData
 * copies toolDic out and replays it through the setters, so LoadItemList must have loaded the
 * matching chapter first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TELRIMEX;

namespace SilverMenu {
    /// <summary>
    /// 9:アイテムの管理クラス 
    /// </summary>
    public static class MenuTool {
        /// <summary>
        /// セーブデータクラス
        /// </summary>
        public class SaveData {
            public void Save() {
                // Snapshots the current entries; ToolInfo is a struct, so later edits do not touch
                // the array.
                toolList = new ToolInfo[toolDic.Count];
                toolDic.Values.CopyTo(toolList, 0);
            }


            public void Load() {
                // Each entry is re-applied through the setters, so titles and sprites come from
                // the current catalogue and each call raises the change event. Entries absent from
                // the save are kept.
                for (int i = 0, count = toolList.Length; i < count; i++) {
                    ToolInfo info = toolList[i];
                    SetFunctionId(info.key, info.eventFunctionId);
                    SetSelectable(info.key, info.selectable);
                }
            }
            public ToolInfo[] toolList;

        }

        private static Action onToolDicChange;

        //アイテム情報のためのデータ型
        public struct ToolInfo {
            public ToolInfo(string key, string title, int value,int eventFunctionId,Sprite sp) {
                this.key = key;
                this.title = title;
                this.selectable = value;
                this.eventFunctionId = eventFunctionId;
                this.sprite = sp;
            }


            public Sprite GetSprite() { return sprite; }
            public string key;
            public string title;
            public int selectable;
            public int eventFunctionId;
            private Sprite sprite;
        }


        //もっているアイテムを表す辞書
        //keyを参照してのアクセスメソッドを用意
        private static Dictionary<string, ToolInfo> toolDic = new Dictionary<string, ToolInfo>();
        private static Dictionary<string, ToolList> toolListDic = new Dictionary<string, ToolList>();

        public static void SetSelectable(string key, int value = 1)
        {
            var info = GetToolInfo(key);
            // ToolInfo is a struct, so the modified copy must be written back for the change to
            // persist.
            info.selectable = value;
            toolDic[key] = info;
            SendEvent();
        }

        public static bool GetSelectable(string key)
        {
            // True only for exactly 1, while GetActiveTool counts any value above 0.
            return GetToolInfo(key).selectable == 1 ? true : false;
        }

       

        public static void SetFunctionId(string key, int eventFunctionId)
        {
            var info = GetToolInfo(key);
            info.eventFunctionId = eventFunctionId;
            toolDic[key] = info;
            SendEvent();
        }

        static ToolInfo GetToolInfo(string key) {
            ToolInfo info;
            if (!toolDic.TryGetValue(key, out info)) {
                // New entries start unselectable (0) with event id -1. A key missing from the
                // catalogue throws KeyNotFoundException.
                info = new ToolInfo(key, toolListDic[key].title,0, -1,toolListDic[key].sprite);
                toolDic.Add(key, info);
            }
            return info;
        }

        static void SendEvent() {
            if (onToolDicChange != null) {
                onToolDicChange();
            }
        }

        public static void GetActiveTool(List<ToolInfo> container) {
            foreach(KeyValuePair<string,ToolInfo> pair in toolDic) {
                
                if (pair.Value.selectable>0) {
                    container.Add(pair.Value);
                }
            }
        }

        public static void AddListener(Action action) {
            onToolDicChange += action;
        }

        public static void RemoveListener(Action action) {
            onToolDicChange -= action;
        }

       
        public static void Clear() {
            toolDic.Clear();
            toolListDic.Clear();
            // Unlike LoadItemList, this also drops change listeners.
            onToolDicChange = null;
        }

        [Serializable]
        public class ToolList
        {
            public string title;
            public Sprite sprite;
        }



        //schemeの構築時にChapterによってセットされます
        public static void LoadItemList(SystemManager.Chapter chapter) {
            
            // Replaces both dictionaries with the chapter's catalogue while keeping listeners. A
            // duplicate sprite name throws on Add.
            var toolList = Resources.Load<MenuToolList>(GetPrefabPath(chapter));

            toolDic.Clear();
            toolListDic.Clear();
            var list = toolList.toolList;
            for (int i=0,count = list.Length; i < count; i++) {
                toolListDic.Add(list[i].sprite.name, list[i]);
            }
        }

        static string GetPrefabPath(SystemManager.Chapter chapter) {
            string str = string.Empty;

            // Chapters not listed leave str empty, giving just "ItemList/".
            switch (chapter) {
              
                case SystemManager.Chapter.T00_Lunatic:
                    str = "00_Lun";
                    break;
                case SystemManager.Chapter.T02_Spectoram:
                    str = "02_Spe";
                    break;
                case SystemManager.Chapter.T03_Parade:
                    str = "03_Par";
                    break;
                case SystemManager.Chapter.T04_Kamuidrome:
                    str = "04_Kam";
                    break;
                case SystemManager.Chapter.T05_Lifecut:
                    str = "05_Lif";
                    break;
                case SystemManager.Chapter.T07_Whiteout:
                    str = "07_Whi";
                    break;

            }

            return "ItemList/" + str;
        }



    }
}
