namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// IICVBWCUploadServiceAPIのAPI番号（API.csの順）
    /// </summary>
    public enum IICVBWCUploadServiceAPIDef
    {
        GetBWCInfos = (int)ICVBWCUploadServiceAPI._GetBWCInfos,
        SetOfficerInfo = (int)ICVBWCUploadServiceAPI._SetOfficerInfo,
        StartImport = (int)ICVBWCUploadServiceAPI._StartImport,
        CancelImport = (int)ICVBWCUploadServiceAPI._CancelImport,
        RefreshBWCBattery = (int)ICVBWCUploadServiceAPI._RefreshBWCBattery,
        SetFiveFieldInfo = (int)ICVBWCUploadServiceAPI._SetFiveFieldInfo,
        BWCFirmwareUdateConfirmResult = (int)ICVBWCUploadServiceAPI._BWCFirmwareUdateConfirmResult,
        BWCFirmwareUdateCheckBoxCheckedChanged = (int)ICVBWCUploadServiceAPI._BWCFirmwareUdateCheckBoxCheckedChanged,
        CanStartUpload = (int)ICVBWCUploadServiceAPI._CanStartUpload,
        SetUploadMode = (int)ICVBWCUploadServiceAPI._SetUploadMode,
        GetBWCInfosForProgress = (int)ICVBWCUploadServiceAPI._GetBWCInfosForProgress,
        GetServiceInfo = (int)ICVBWCUploadServiceAPI._GetServiceInfo,
        NotifyFEStartupType = (int)ICVBWCUploadServiceAPI._NotifyFEStartupType,
    }
}
