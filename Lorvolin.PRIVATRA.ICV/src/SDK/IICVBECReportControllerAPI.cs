/*
 * Declares the report controller's calls, each bound to a ReportAPIID value and a MsgSyncType.
 * ReportStart and ScreenChange are asynchronous and return ShowErrorInfo. ReportSearch,
 * ReportOutput and ReportOutputCancel are synchronous and void.
 */
using System.Collections.Generic;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ReportController 形式 Application API
    /// </summary>
    [Obfuscation(Feature = "-rename", Exclude = false)]
    [ICVApplicationAPI]
    public interface IICVBECReportControllerAPI
    {
        /// <summary>
        /// Returns errors as ShowErrorInfo and hands back a ReportInfo through out, which is the
        /// type ReportSearch accepts.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ReportStart, MsgSyncType.Asynchronous)]
        ShowErrorInfo ReportStart(List<string> contentsidList, out ReportInfo reportinfo);

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ReportSearch, MsgSyncType.Synchronous)]
        void ReportSearch(ReportInfo reportinfo);

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ReportOutput, MsgSyncType.Synchronous)]
        void ReportOutput();

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ReportOutputCancel, MsgSyncType.Synchronous)]
        void ReportOutputCancel();

        /// <summary>
        /// 画面切り替え通知
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)ReportAPIID.ScreenChange, MsgSyncType.Asynchronous)]
        ShowErrorInfo ScreenChange();
    }
}
