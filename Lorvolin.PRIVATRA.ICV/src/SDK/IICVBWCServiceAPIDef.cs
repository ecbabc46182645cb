namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// IICVBWCServiceAPIのAPI番号（API.csの順）
    /// </summary>
    public enum IICVBWCServiceAPIDef
    {
        GetBWCInfos = (int)ICVBWCServiceAPI._GetBWCInfos,
        SetOfficerInfo = (int)ICVBWCServiceAPI._SetOfficerInfo,
        SetLED = (int)ICVBWCServiceAPI._SetLED,
        StartImport = (int)ICVBWCServiceAPI._StartImport,
        CancelImport = (int)ICVBWCServiceAPI._CancelImport,
        BWCFirmwareUdateConfirmResult = (int)ICVBWCServiceAPI._BWCFirmwareUdateConfirmResult,
        BWCFirmwareUdateCheckBoxCheckedChanged = (int)ICVBWCServiceAPI._BWCFirmwareUdateCheckBoxCheckedChanged,
        BECLoginLogout = (int)ICVBWCServiceAPI._BECLoginLogout,
    }
}
