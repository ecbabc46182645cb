namespace Lorvolin.PRIVATRA.ICV.FESDK.VPURouteUpdateBE
{
    /// <summary>
    /// Bits of Machine_Info.ProcessFlag set for the PCs that a unit reports
    /// (1 and 2 are the streaming bits, 16 and 32 the recorder bits).
    /// </summary>
    public enum MasksType
    {
        /// <summary>The DMS opens the machine's screen by its IP address.</summary>
        IP_ADDRESS = 4
    }
}
