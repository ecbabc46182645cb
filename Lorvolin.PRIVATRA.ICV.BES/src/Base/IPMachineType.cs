namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// IPマシンタイプ
    /// </summary>
    public enum IPMachineType : short
    {
        /// <summary>
        /// VPU
        /// </summary>
        VPU = 1,

        /// <summary>
        /// FE
        /// </summary>
        FE = 2,

        /// <summary>
        /// BWC2
        /// </summary>
        BWC2 = 3
    }
}
