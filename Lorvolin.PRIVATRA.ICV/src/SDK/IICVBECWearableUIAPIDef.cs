namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// IICVBECWearableUIAPIのAPI番号（API.csの順）
    /// </summary>
    public enum IICVBECWearableUIAPIDef
    {
        WearableUploadListClear = (int)ICVBECWearableUIAPI._WearableUploadListClear,
        WearableUploadListSet = (int)ICVBECWearableUIAPI._WearableUploadListSet,
        ErrorMessage = (int)ICVBECWearableUIAPI._ErrorMessage,
        BWCUSBUploadListClear = (int)ICVBECWearableUIAPI._BWCUSBUploadListClear,
        BWCUSBUploadListSet = (int)ICVBECWearableUIAPI._BWCUSBUploadListSet,
        ErrorMessageBWCUSB = (int)ICVBECWearableUIAPI._ErrorMessageBWCUSB,
        BWCWirelessUploadListClear = (int)ICVBECWearableUIAPI._BWCWirelessUploadListClear,
        BWCWirelessUploadListSet = (int)ICVBECWearableUIAPI._BWCWirelessUploadListSet,
        ErrorMessageBWCWireless = (int)ICVBECWearableUIAPI._ErrorMessageBWCWireless,
    }
}
