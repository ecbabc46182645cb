using System;


using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    ///BESイベント引数情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class BaseEventArgs
    {
        #region メンバ変数

        /// <summary>
        /// 処理識別
        /// </summary>
        protected ProcID procID;

        /// <summary>
        /// 処理値
        /// </summary>
        protected DBErrorInfo err = new DBErrorInfo();

        /// <summary>
        /// 成功したかどうか
        /// </summary>
        protected bool success = true;

        /// <summary>
        /// このイベント以降に継続処理を行うかどうか
        /// </summary>
        protected bool end;

        /// <summary>
        /// ユーザデータ
        /// </summary>
        protected object uData = null;

        /// <summary>
        /// 内部データ利用
        /// </summary>
        protected object innerData = null;

        #endregion

        #region プロパティ

        /// <summary>
        /// 処理判別情報 取得/設定
        /// </summary>
        public ProcID ProcID
        {
            //処理IDを返す
            get { return this.procID; }

            //処理IDを格納
            set { this.procID = value; }
        }

        /// <summary>
        /// エラー情報 取得/設定
        /// </summary>
        public DBErrorInfo Error
        {
            //イベント情報のポインタを返す
            get { return this.err; }

            //イベント情報のポインタを格納
            set { this.err = value; }
        }

        /// <summary>
        /// エラー文字列 取得/設定
        /// </summary>
        public string ErrorErr
        {
            //イベント情報のポインタを返す
            get { return this.err.err; }

            //イベント情報のポインタを格納
            set { this.err.err = value; }
        }

        /// <summary>
        /// エラーコード列挙 取得/設定
        /// </summary>
        public DBErrorID ErrorErrID
        {
            //イベント情報のポインタを返す
            get { return this.err.errID; }

            //イベント情報のポインタを格納
            set { this.err.errID = value; }
        }

        /// <summary>
        /// 処理成功判定 取得/設定
        /// </summary>
        public bool IsSuccess
        {
            //正常判定のポインタを返す
            get { return this.success; }

            //正常判定のポインタを格納
            set { this.success = value; }
        }

        /// <summary>
        /// ユーザデータ 取得/設定
        /// </summary>
        public object UserData
        {
            //ユーザデータ
            get { return this.uData; }

            //ユーザデータ格納
            set { this.uData = value; }
        }

        /// <summary>
        /// イベント終端化判定 取得/設定
        /// </summary>
        public bool End
        {
            //終了判定を返す
            get { return this.end; }

            //終了判定を格納
            set { this.end = value; }
        }

        /// <summary>
        /// 内部情報 取得/設定
        /// </summary>
        public object InnerData
        {
            //内部データ
            get { return this.innerData; }

            //機能内部利用
            set { this.innerData = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// イベント引数情報設定処理
        /// </summary>
        /// <param name="procID">イベント情報判別</param>
        /// <returns>判定</returns>
        protected bool SetOjbect(ProcID procID)
        {
            // This sets the ProcID property only and always returns true. Setting Error replaces
            // the shared DBErrorInfo, while ErrorErr and ErrorErrID write into the instance
            // currently held.
            this.ProcID = procID;
            return true;
        }

        #endregion
        

    }
}
