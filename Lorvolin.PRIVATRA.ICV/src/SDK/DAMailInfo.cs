using System.Reflection;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ダウンロード承認依頼情報(メール)
    /// </summary>
    [System.Serializable]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class DAMailInfo
    {
        /// <summary>
        /// 操作対象のコンテンツ情報<br/>
        /// 一覧選択時　もしくは　再生画面でコンテンツIDで抜いた引数で呼び元より受け取る
        /// </summary>
        public ContentsInfo requestContents;

        /// <summary>
        /// 申請者<br/>
        /// 申請完了時に設定する
        /// </summary>
        public UserDetailInfo requestUser;

        /// <summary>
        /// 申請完了時に作ったコンテンツID
        /// </summary>
        public string ContentsId = "";
    }

    /// <summary>
    /// コンテンツ詳細情報(SOAP送受信専用)
    /// </summary>
    [System.Serializable]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsDetInfo
    {
        /// <summary>
        /// コンテンツ詳細情報
        /// </summary>
        public ContentsDetailInfo info;
    }
}
