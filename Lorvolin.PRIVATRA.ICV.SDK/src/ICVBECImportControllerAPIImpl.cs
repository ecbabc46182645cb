/*
 * Turns the optional delete date from text into a DateTime and passes the remaining BWC log
 * fields, in order, to BECOutputLog.OutputUserLoggingForBWC.
 */
using System;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// BWC取込コントローラ(IICVBECImportControllerAPI)の受信クラス。
    /// AVViewerのUIが送るBWCの操作ログ(BWCAVViewerOutputUserLogging)をユーザー操作ログへ出力する。
    /// </summary>
    public class ICVBECImportControllerAPIImpl : ICVBECImportControllerAPIImplBase
    {
        public override void BWCAVViewerOutputUserLogging(AVVDef.BWCLogInfo logInfo)
        {
            // Null or empty text gives a null date. Any other text is parsed with DateTime.Parse
            // under the current culture, which throws FormatException on text it cannot read.
            DateTime? deleteDate = string.IsNullOrEmpty(logInfo.deleteDate) ? (DateTime?)null : DateTime.Parse(logInfo.deleteDate);
            BECOutputLog.OutputUserLoggingForBWC(logInfo.name, logInfo.ope, logInfo.entityID, logInfo.data, logInfo.type,
                logInfo.parA, logInfo.parB, logInfo.success, logInfo.errorID, deleteDate);
        }
    }
}
