namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// IICVBECReportControllerAPI／IICVBECReportUIAPIのAPI番号（API.csの順）
    /// </summary>
    public enum ReportAPIID
    {
        ReportStart = (int)ICVBECReportControllerAPI._ReportStart,
        ReportSearch = (int)ICVBECReportControllerAPI._ReportSearch,
        ReportOutput = (int)ICVBECReportControllerAPI._ReportOutput,
        ReportOutputCancel = (int)ICVBECReportControllerAPI._ReportOutputCancel,
        ScreenChange = (int)ICVBECReportControllerAPI._ScreenChange,
        ReportProgressStart = (int)ICVBECReportUIAPI._ReportProgressStart,
        ReportProgressStat = (int)ICVBECReportUIAPI._ReportProgressStat,
        ReportProgressEnd = (int)ICVBECReportUIAPI._ReportProgressEnd,
        ReportSearchComplete = (int)ICVBECReportUIAPI._ReportSearchComplete,
        ReportError = (int)ICVBECReportUIAPI._ErrorMessage,
        ReportOutputComplete = (int)ICVBECReportUIAPI._ReportOutputComplete,
        ReportViewShown = (int)ICVBECReportUIAPI._ReportViewShown,
    }
}
