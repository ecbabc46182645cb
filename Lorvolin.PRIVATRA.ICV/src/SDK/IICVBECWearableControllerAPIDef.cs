namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// IICVBECWearableControllerAPIのAPI番号（API.csの順）
    /// </summary>
    public enum IICVBECWearableControllerAPIDef
    {
        WearableUploadStart = (int)ICVBECWearableControllerAPI._WearableUploadStart,
        SetLED = (int)ICVBECWearableControllerAPI._SetLED,
        SetOfficer = (int)ICVBECWearableControllerAPI._SetOfficer,
        ClearOfficer = (int)ICVBECWearableControllerAPI._ClearOfficer,
        WearableUploadStop = (int)ICVBECWearableControllerAPI._WearableUploadStop,
        ScreenChange = (int)ICVBECWearableControllerAPI._ScreenChange,
        BWCUSBUploadStart = (int)ICVBECWearableControllerAPI._BWCUSBUploadStart,
        SetBWCLED = (int)ICVBECWearableControllerAPI._SetBWCLED,
        SetOfficerBWC = (int)ICVBECWearableControllerAPI._SetOfficerBWC,
        BWCUSBUploadStop = (int)ICVBECWearableControllerAPI._BWCUSBUploadStop,
        BWCWirelessUploadStart = (int)ICVBECWearableControllerAPI._BWCWirelessUploadStart,
        BWCWirelessUploadStop = (int)ICVBECWearableControllerAPI._BWCWirelessUploadStop,
        GetOfficerList = (int)ICVBECWearableControllerAPI._GetOfficerList,
        IsAllowsEditBWCOfficer = (int)ICVBECWearableControllerAPI._IsAllowsEditBWCOfficer,
        IsWearableLicense = (int)ICVBECWearableControllerAPI._IsWearableLicense,
        BWCWirelessUploadCtrl = (int)ICVBECWearableControllerAPI._BWCWirelessUploadCtrl,
        GetBWCInfoForSetOfficer = (int)ICVBECWearableControllerAPI._GetBWCInfoForSetOfficer,
        SetBWCInfoForSetOfficer = (int)ICVBECWearableControllerAPI._SetBWCInfoForSetOfficer,
        CreateQRCode = (int)ICVBECWearableControllerAPI._CreateQRCode,
        GetQRFiveFieldHistories = (int)ICVBECWearableControllerAPI._GetQRFiveFieldHistories,
    }
}
