using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// Thin wrappers over DBHardwareManager; both setters pass true as the third argument every
    /// time.
    /// </summary>
    public static class DBHardwareManagerForFormatSD
    {
        /// <summary>
        /// This method is to get the hardware status for SD format.
        /// </summary>
        /// <param name="aMacAddress">This stands for the MAC address.</param>
        /// <param name="hdStat">This stands for the hardware status.</param>
        /// <returns>It returns true for success.</returns>
        public static bool GetHardwareStatusForSDFormat(string aMacAddress, out HardwareStatus hdStat)
        {
            return DBHardwareManager.GetHardwareStatusForSDFormat(aMacAddress, out hdStat);
        }

        /// <summary>
        /// This method is to set the hardware status for SD format.
        /// </summary>
        /// <param name="aMacAddress">This stands for the MAC address.</param>
        /// <param name="hdStat">This stands for the hardware status.</param>
        /// <returns>It returns true for success.</returns>
        public static bool SetHardwareStatusForSDFormat(string aMacAddress, HardwareStatus hdStat)
        {
            // MAC address, status and the fixed true argument are passed on as they are.
            return DBHardwareManager.SetHardwareStatusForSDFormat(aMacAddress, hdStat, true);
        }

        /// <summary>
        /// This method is to get the adjusting time status.
        /// </summary>
        /// <param name="aMacAddress">This stands for the MAC address.</param>
        /// <returns>It returns true for success.</returns>
        public static bool GetAdjustTimeState(string aMacAddress)
        {
            return DBHardwareManager.GetAdjustTimeState(aMacAddress);
        }

        /// <summary>
        /// This method is to set the adjusting time status.
        /// </summary>
        /// <param name="aMacAddress">This stands for the MAC address.</param>
        /// <param name="aFinished">If true, set the FLAG.  If false, reset the FLAG.</param>
        /// <returns>It returns true for success.</returns>
        public static bool SetAdjustTimeState(string aMacAddress, bool aFinished)
        {
            // aFinished true sets the flag and false resets it.
            return DBHardwareManager.SetAdjustTimeState(aMacAddress, aFinished, true);
        }
    }
}
