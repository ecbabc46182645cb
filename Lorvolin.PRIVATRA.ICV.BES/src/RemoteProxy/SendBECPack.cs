using System;

using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// パケットデータ
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    internal class SendBECPack
    {
        #region メンバ変数

        /// <summary>
        /// 処理ユーザID
        /// </summary>
        protected int procUser = 0;

        /// <summary>
        /// 処理キー
        /// </summary>
        protected int procKey = 0;

        /// <summary>
        /// 補足情報
        /// </summary>
        protected object additional = null;

        /// <summary>
        /// データパケット本体
        /// </summary>
        protected object dataObject = null;

        #endregion

        #region プロパティ

        /// <summary>
        /// 処理ユーザID 取得/設定用
        /// </summary>
        public int ProcUser
        {
            // The class is marked Serializable. Additional and DataObject are typed as object, so
            // anything stored in them must also be serializable to travel in the packet.
            get { return procUser; }
            set { this.procUser = value; }
        }

        /// <summary>
        /// 処理キー 取得/設定用
        /// </summary>
        public int ProcKey
        {
            get { return procKey; }
            set { this.procKey = value; }
        }

        /// <summary>
        /// 付加情報 取得/設定用
        /// </summary>
        public object Additional
        {
            // This field is set to null in the class and has no fixed type. Readers must check for
            // null and cast it themselves.
            get { return this.additional; }
            set { this.additional = value; }
        }

        /// <summary>
        /// データオブジェクト 取得/設定用
        /// </summary>
        public object DataObject
        {
            get { return this.dataObject; }
            set { this.dataObject = value; }
        }
        #endregion
    }
}
