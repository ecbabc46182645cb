namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Whether an SSD setting has been applied on the machine.
    /// </summary>
    public enum SSDApplyStatus
    {
        WaitForAppliying = 0,
        Applied = 1
    }
}
