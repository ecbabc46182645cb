using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// mainui 形式 UI API
    /// </summary>
    [Obfuscation(Feature = "-rename", Exclude = false)]
    [ICVApplicationAPI]
    public interface IICVBECReportUIAPI
    {
        /// <summary>
        /// プログレス表示開始
        /// </summary>
        /// <param name="max">object = <see cref="int"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ReportProgressStart, MsgSyncType.Synchronous)]
        void ReportProgressStart(int max);

        /// <summary>
        /// プログレス表示
        /// </summary>
        /// <param name="value">object = <see cref="int"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ReportProgressStat, MsgSyncType.Synchronous)]
        void ReportProgressStat(int value);

        /// <summary>
        /// プログレス表示終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ReportProgressEnd, MsgSyncType.Synchronous)]
        void ReportProgressEnd();

        /// <summary>
        /// 検索終了
        /// </summary>
        /// <param name="totalReportCount">object = <see cref="int"/></param>
        /// <param name="bMaxOver">object = <see cref="bool"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ReportSearchComplete, MsgSyncType.Synchronous)]
        void ReportSearchComplete(int totalReportCount, bool bMaxOver);

        /// <summary>
        /// エラーメッセージ表示
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ReportError, MsgSyncType.Synchronous)]
        void ErrorMessage(ShowErrorInfo resinfo);

        /// <summary>
        /// レポート出力終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ReportOutputComplete, MsgSyncType.Synchronous)]
        void ReportOutputComplete();

        /// <summary>
        /// レポート出力ビュー表示通知
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ReportViewShown, MsgSyncType.Synchronous)]
        void ReportViewShown(nint viewHandle);
    }
}
