namespace Lorvolin.PRIVATRA.ICV.MP4Converter
{
    /// <summary>
    /// 格フォーマット変換ステータス取得コールバック
    /// </summary>
    /// <param name="status">ステータス(STS=)</param>
    /// <param name="errcode">エラーコード(ERR=)</param>
    /// <param name="progress">進捗(PRG=、進捗無し=-1、0～100)</param>
    /// <param name="isAbort">trueで変換を中止する</param>
    public delegate void MP4ConvertStatusCallBack(int status, int errcode, int progress, out bool isAbort);
}
