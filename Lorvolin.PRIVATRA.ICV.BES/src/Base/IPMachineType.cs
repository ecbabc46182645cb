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
        VPU = (short)1,

        /// <summary>
        /// FE
        /// </summary>
        FE = (short)2,

        /// <summary>
        /// BWC2
        /// </summary>
        BWC2 = (short)3
    }
}
