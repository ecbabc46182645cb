/*
 * Keeps multicast delegates in a two-level map from a string key and a TEnum value, so callers can
 * register, remove and synchronously fire handlers per key and enum value. Every access to the map
 * locks the outer dictionary. Firing copies the delegate under that lock and invokes it after
 * releasing it. Handlers get the params array through DynamicInvoke, so their signatures must
 * match the arguments given to RaiseEvent.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.SDK.Common
{
    // 汎用的に、列挙型をキー値としたイベントハンドラ管理クラス
    // ・｢発生するか判定するキー文字列｣と
    // ｢発生したとき呼び出される列挙子｣付きの
    // ハンドラの管理の際に使用する。
    public class EventHandersContainer<TEnum>
    {

        // 使用する列挙型Type(不正型回避用)
        private Type enumType;
        // イベント(デリゲート)管理Dic
        private Dictionary<string, Dictionary<TEnum, Delegate>> eventsDictionary;

        #region コンストラクタ
        // コンストラクタ
        public EventHandersContainer()
        {
            // 使用する列挙型Type退避
            this.enumType = typeof(TEnum);
            // イベント(デリゲート)管理Dic生成
            this.eventsDictionary = new Dictionary<string, Dictionary<TEnum, Delegate>>();
        }
        #endregion

        // ハンドラの管理にデリゲート管理Dic
        // ・内部使用のデリゲート管理Dicは
        // 管理キーstringをkey、内部デリゲートを保持するDicがvalue。
        // 内部Dickeyは発動キー文字列enumが引ける列挙型。
        // 内部Dicvalueは発動キー文字列回に実行されるイベント(デリゲート)。

        #region ハンドラ登録メソッド

        /// <summary>
        /// 管理デリゲートdictionaryにイベントハンドラを「追加」登録する。
        /// 同じパスや同一TypeEventIDがあった場合でも、イベントハンドラを追加でき、同処理が複数回実行される。
        /// </summary>
        /// <param name="key">[追加]管理キー</param>
        /// <param name="enumValue">[追加]発動条件enum</param>
        /// <param name="handler">[追加]イベントハンドラ</param>
        public void RegistHandler(string key, TEnum enumValue, Delegate handler)
        {
            // Registration, removal and the lookup in RaiseEvent all lock the outer dictionary.
            lock (eventsDictionary)
            {
                // dictionaryに管理キーが存在しないか？
                if (!eventsDictionary.ContainsKey(key))
                {
                    // 存在しなかったら登録値空デリゲートを作成
                    var handersDictionary = new Dictionary<TEnum, Delegate>();
                    // The first registration for a key fills the inner map with a null slot for
                    // each TEnum member; Enum.GetValues throws if TEnum is not an enum type, and
                    // an enumValue that is not a member then fails the indexer with
                    // KeyNotFoundException.
                    foreach (TEnum value in Enum.GetValues(this.enumType))
                    {
                        // Delegate.Combine treats the null slot as empty, so the first handler
                        // becomes the slot's delegate and a repeated handler appears twice in the
                        // list; combining a delegate of a different type into a filled slot throws
                        // ArgumentException.
                        handersDictionary.Add(value, null);
                    }
                    // 用意したデリゲート管理dictionaryに登録(イベント保存)
                    eventsDictionary.Add(key, handersDictionary);
                }

                // イベントの追加

                //●dictionaryの管理キーに対応するデリゲート管理dictionary[引数enum値]に対応するイベントElementにハンドラを追加で設定する
                eventsDictionary[key][enumValue] = Delegate.Combine(eventsDictionary[key][enumValue], handler);
            }
        }
        #endregion


        #region デリゲートremoveメソッド
        /// <summary>
        /// 指定デリゲートを削除する。
        /// </summary>
        /// <param name="key">管理キー</param>
        /// <param name="enumValue">発動条件enum</param>
        /// <param name="handler">イベントハンドラ</param>
        public void RemoveHandler(string key, TEnum enumValue, Delegate handler)
        {

            // Delegate.Remove takes out the last occurrence of handler, so one call undoes one
            // registration; removing the only one leaves the slot null, while the key and its
            // inner map remain.
            lock (eventsDictionary)
            {
                // null以外があるか判定
                if (eventsDictionary.ContainsKey(key)
                    && eventsDictionary[key].ContainsKey(enumValue)
                    && eventsDictionary[key][enumValue] != null)
                {
                    // Dictionary[key][enum] のデリゲート削除
                    eventsDictionary[key][enumValue] = Delegate.Remove(eventsDictionary[key][enumValue], handler);
                }
            }
        }
        #endregion

        #region イベント発火メソッド
        /// <summary>
        /// 指定デリゲート内のイベントを発火し、呼び出す。(同期実行)
        /// </summary>
        /// <param name="key">管理キー</param>
        /// <param name="enumValue">発動条件enum</param>
        /// <param name="param">複数引数</param>
        public void RaiseEvent(string key, TEnum enumValue, params object[] param)
        {
            // Delegates are immutable, so the copy taken under the lock is unaffected by later
            // registrations or removals, and the handlers run without the lock held.
            Delegate temp = null;
            lock (eventsDictionary)
            {
                if (eventsDictionary.ContainsKey(key) && eventsDictionary[key].ContainsKey(enumValue))
                {
                    //●dictionaryの管理キーに対応するデリゲート管理dictionary[引数enum値]のデリゲートelementを取得
                    // 登録済イベントdelegateを取得
                    temp = eventsDictionary[key][enumValue];
                }
            }

                // null以外があるか判定
                if (temp != null)
                {
                    // イベント発火(デリゲート直列(単純結合)登録されているデリゲートを直列処理を分解して全部呼び出しを行う)
                    try
                    {
                        // A multicast delegate runs its handlers in order; an exception from one
                        // is swallowed here, and any handlers after it in the list do not run; an
                        // argument count or type mismatch is swallowed the same way.
                        temp.DynamicInvoke(param);
                    }
                    catch
                    {
                    }
                }
        }
        #endregion
    }
}
