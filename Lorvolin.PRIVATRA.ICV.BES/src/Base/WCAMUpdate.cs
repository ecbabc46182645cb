namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// What was changed on a wearable camera (operation log).
    /// </summary>
    public enum WCAMUpdate
    {
        OfficerID = 0
    }
}
