/*
 * Keeps the contacts currently shown, keyed by string id, and the listeners to notify when one is
 * chosen. Add inserts or replaces an entry, PutContactOnTop moves one to the front, and
 * Operator.GetContactData hands the values out in dictionary order. Operator.FireEvent runs the
 * script function for an event id and then tells listeners. Clear drops both the listeners and the
 * contacts.
 */
using System.Collections.Generic;
using System;
using UnityEngine;



namespace SilverMenu {
    public static class MenuContact
    {
        /*コンタクト情報を管理するクラス
         コンタクトが選択された通知を行う
         リスナーは探索メニューを参照
         */

        //コンタクト選択時に通知するイベント
        static Action<int> contactEventListener;
        //現在表示しているコンタクト情報辞書
        private static Dictionary<string, ContactData> contactDic = new Dictionary<string, ContactData>();

        public static void AddListener(Action<int> listener)
        {
            contactEventListener += listener;
        }

        public static void RemoveListener(Action<int> listener)
        {
            contactEventListener -= listener;
         
        }

        //コンタクトを追加
        public static void Add( string id, ContactData contact) {
            // Adding an existing id replaces its data in place.
            if (contactDic.ContainsKey(id))
            {
                contactDic[id] = contact;
            }
            else
            {
                contactDic.Add(id, contact);
            }  
        }

        public static void PutContactOnTop(string id) {
            if (contactDic.ContainsKey(id)) {
                // Builds a new dictionary with the chosen entry inserted first and the rest after
                // it in their current enumeration order, then swaps it in. Unknown ids do nothing.
                Dictionary<string, ContactData> dic = new Dictionary<string, ContactData>();
                dic.Add(id,contactDic[id]);
                foreach (KeyValuePair<string, ContactData> dicpairs in contactDic) {
                    if (dicpairs.Key != id)
                        dic.Add(dicpairs.Key, dicpairs.Value);
                }
                contactDic = dic;
            }
        }
        //コンタクトを消去
        public static void Remove(string id)
        {
            if (contactDic.ContainsKey(id))
            {
                contactDic.Remove(id);
            }
        }



        //コンタクトを全消去
        public static void Clear()
        {
            contactEventListener = null;
            contactDic.Clear();
        }




        //コンタクト情報のためのデータ構造体
        public struct ContactData
        {
            public ContactData(string title,Func<Rect> getScreenRect, int eventId)
            {
                // For English, one fixed title is swapped for another before it is stored.
                if(SystemManager.GetLanguage()==SystemManager.Language.ENGLISH&&title=="Akamimi") {
                    title = "Red";
                }
                
                
                this.title = title;
                this.eventId = eventId;
                this.getScreenRect = getScreenRect;
                this.callback = null;
            }

            public ContactData(string title, Func<Rect> getScreenRect, Action callback) {
                if (SystemManager.GetLanguage() == SystemManager.Language.ENGLISH && title == "Akamimi") {
                    title = "Red";
                }

                this.title = title;
                // Contacts built with a callback carry eventId -1, and those built with an id
                // carry a null callback.
                this.eventId = -1;
                this.getScreenRect = getScreenRect;
                this.callback = callback;
            }
            public string title;
            public int eventId;
            public Action callback;
            public Func<Rect> getScreenRect;
        }

        //開発環境で使用する静的クラス
        public static class Operator {
            //コンタクトが押されたと言う事を通知したいので、使用
            public static void FireEvent(int id)
            {
                // With no listener registered, the script function is not run either.
                if (contactEventListener != null)
                {ScriptManager.ExecFunc(id);
                    contactEventListener(id);
                }
                   
            }

            //コンタクトデータを受け渡す
            public static void GetContactData(List<ContactData> buffer) {
                // Appends to the caller's list without clearing it first.
                buffer.AddRange(contactDic.Values);
            }
        }

    }

}
