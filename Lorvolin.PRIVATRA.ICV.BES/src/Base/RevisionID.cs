namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>Revision of a registered software (the first one is 0).</summary>
    internal enum RevisionID : short
    {
        REVISIONID_0 = 0,
    }
}
