namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Outcome of judging one contents against the reallocation rules.
    /// </summary>
    public enum ReallocateJudgeType
    {
        NoAction = 0,
        GoAction = 1,
        GoDelete = 2
    }
}
