/*
 * Defines the file operation kinds, a delegate that takes one parameter object and returns a bool,
 * and the parameter class that carries both the request and its results. A caller builds an
 * ActXStreamOperationParam from a kind and a file path and passes it to an
 * ActXStreamOperationDelegate. It then reads back the property that its comment pairs with that
 * kind: Exists, Length, XmlText, or Count after Read. Buffer, Offset, Position and LogMsg are
 * inputs set before the call, so one object serves as both request and reply.
 */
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
        /// <summary>
        /// ReadXmlFile is a second name for value 6, so a switch cannot list it alongside ReadXml,
        /// and turning 6 back into a name may give either one.
        /// </summary>
        ReadXmlFile = ReadXml,
        /// <summary>
        /// Warning shares value 7 with OutputLog, with the same limits as the alias above.
        /// </summary>
        Warning = OutputLog,
    }
    #endregion

    #region ActXStreamOperationDelegate
    /// <summary>ファイル操作用デリゲートメソッド</summary>
    /// <param name="aOperationParam">ファイル操作パラメータ</param>
    /// <returns></returns>
    public delegate bool ActXStreamOperationDelegate(ActXStreamOperationParam aOperationParam);
    #endregion

    #region ActXStreamOperationParam
    /// <summary>ファイル操作パラメータ (ActXStreamOperationDelegate に渡し、結果を受け取る)</summary>
    public class ActXStreamOperationParam {
        /// <summary>
        /// Kind and FilePath have private setters and are set only here, so they stay fixed for the
        /// object's life. Every other property starts at its default (false, 0 or null) until it is
        /// assigned.
        /// </summary>
        public ActXStreamOperationParam(ActXStreamOperationKind kind, string filePath) {
            Kind = kind;
            FilePath = filePath;
        }

        /// <summary>操作種別</summary>
        public ActXStreamOperationKind Kind { get; private set; }
        /// <summary>対象ファイル</summary>
        public string FilePath { get; private set; }

        /// <summary>Exists の結果</summary>
        public bool Exists { get; set; }
        /// <summary>Length の結果</summary>
        public long Length { get; set; }
        /// <summary>ReadXml の結果</summary>
        public string XmlText { get; set; }
        /// <summary>OutputLog で出力する文字列</summary>
        public string LogMsg { get; set; }

        /// <summary>Read: 読込先</summary>
        public byte[] Buffer { get; set; }
        /// <summary>Read: 読込先の開始位置</summary>
        public int Offset { get; set; }
        /// <summary>Read: 読込要求サイズ / 結果の読込サイズ</summary>
        public int Count { get; set; }
        /// <summary>Seek: ファイル位置</summary>
        public long Position { get; set; }
    }
    #endregion
}
