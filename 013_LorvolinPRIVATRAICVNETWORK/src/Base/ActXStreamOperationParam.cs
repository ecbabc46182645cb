using Lorvolin.PRIVATRA.ICV.BASIC.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {
    #region ActXStreamOperationKind
    /// <summary>操作種別</summary>
    public enum ActXStreamOperationKind {
        /// <summary>ファイルの存在確認</summary>
        Exists = 0,
        /// <summary>ファイルの長さを取得</summary>
        Length = 1,
        /// <summary>ファイルを開く</summary>
        Open = 2,
        /// <summary>ファイルを読み込む</summary>
        Read = 3,
        /// <summary>ファイルの位置を変更</summary>
        Seek = 4,
        /// <summary>ファイルを閉じる</summary>
        Close = 5,
        /// <summary>ファイルの内容をXMLとして取得する</summary>
        ReadXml = 6,
        /// <summary>ファイルの内容をLogとして取得する</summary>
        OutputLog = 7,
    }
    #endregion

    #region ActXStreamOperationDelegate
    /// <summary>ファイル操作用デリゲートメソッド</summary>
    /// <param name="aOperationParam">ファイル操作パラメータ</param>
    /// <returns></returns>
    public delegate bool ActXStreamOperationDelegate(ActXStreamOperationParam aOperationParam);
    #endregion
}
