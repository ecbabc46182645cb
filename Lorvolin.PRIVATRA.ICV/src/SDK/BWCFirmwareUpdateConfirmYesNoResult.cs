namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// BWCファームウェア更新確認ダイアログの結果
    /// </summary>
    public enum BWCFirmwareUpdateConfirmYesNoResult
    {
        NONE,
        YES,
        NO,
    }
}
