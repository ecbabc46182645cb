/*
 * Runs one route-update pass against a VPU. It first checks the first card, then takes the
 * firmware lock under the name "BE". While the lock is held, it runs the merge step of a
 * ReceivePCInfo and a SendTargetInfo helper, then each helper's execute step, and releases the
 * lock afterwards. Each lock and unlock outcome is written to the upload event log, tagged with
 * the VPU's IP address, MAC address and serial number from hdinfo.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.FESDK.VPURouteUpdateBE;

namespace BESDK.VPURouteUpdateBE
{
    public class VPURouteUpdaterBE
    {
        private Lorvolin.PRIVATRA.ICV.FESDK.IVpuControl vpuControl;
        private Lorvolin.PRIVATRA.ICV.NETWORK.Base.HardwareInfo hdinfo;
        public VPURouteUpdaterBE(Lorvolin.PRIVATRA.ICV.FESDK.IVpuControl control, Lorvolin.PRIVATRA.ICV.NETWORK.Base.HardwareInfo hdinfo)
        {
            vpuControl = control;
            this.hdinfo = hdinfo;
        }

        /// <summary>
        /// Returns true only when the card check, the lock and all four helper steps succeed, and
        /// the first false skips the remaining steps. Both merges run before either execute, so a
        /// merge failure ends the pass before any execute step runs.
        /// </summary>
        public bool execute()
        {
            ReceivePCInfo receivePC = new ReceivePCInfo(vpuControl, hdinfo);
            SendTargetInfo sendTarget = new SendTargetInfo(vpuControl, hdinfo);

            if (IsSSDEnabled() == false)
            {
                return false;
            }

            // A failed lock returns before the try block, so UnLock is never called for a lock
            // this pass did not obtain.
            if (Lock() == false)
            {
                return false;
            }


            try
            {
                if (!receivePC.merge()) return false;
                if (!sendTarget.merge()) return false;

                if (!receivePC.execute()) return false;
                if (!sendTarget.execute()) return false;
            }
            finally 
            {
                // The return value of UnLock is ignored, so execute's result reflects only the
                // update steps and not whether the release worked.
                UnLock();
            }

            return true;
        }

        /// <summary>
        /// Only index 0 of the card and error-status arrays is examined. The pass goes ahead only
        /// when GetCardInfo succeeds, that first card is CARD_EMMC and its error status is Nothing;
        /// any other result code, card type or status gives false.
        /// </summary>
        private bool IsSSDEnabled()
        {
            Lorvolin.PRIVATRA.ICV.FESDK.CardInfo cardInfo;
            Lorvolin.PRIVATRA.ICV.FESDK.ResultCode propertyState = vpuControl.GetFileOperationInterface().GetCardInfo(out cardInfo);
            if (propertyState != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.RES_SUCCESS)
            {
                return false;
            }

            CardInfo.CardType type = cardInfo.Card[0];
            if (type != CardInfo.CardType.CARD_EMMC)
            {
                return false;
            }

            if (cardInfo.ErrorStatus[0] != CardInfo.SecurityErrorStatus.Nothing)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// If the first attempt reports BESDK_ERROR_LOCKED, UnLock is called and, only if it
        /// succeeds, the lock is retried exactly once. For example, LOCKED followed by an unlock
        /// that returns BESDK_ERROR_HASNOT_LOCK leads to a second attempt, and that attempt's
        /// result alone decides the outcome. A failed unlock leaves the LOCKED result in place,
        /// which counts as failure.
        /// </summary>
        private bool Lock()
        {
            Lorvolin.PRIVATRA.ICV.FESDK.ResultCode result = vpuControl.GetFileOperationInterface().FECPFirmLock("BE");
            if (result == Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.BESDK_ERROR_LOCKED)
            {
                if (UnLock())
                {
                    result = vpuControl.GetFileOperationInterface().FECPFirmLock("BE");
                }
            }

            bool canLock = (result == Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.RES_SUCCESS);

            if (canLock)
            {
                Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputUploadEventLog(
                    Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringList(
                        Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat(
                            "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CanLock",
                                hdinfo.ipaddress,
                                hdinfo.macaddress,
                                hdinfo.serialNo
                            )
                        ),
                    true);
            }
            else
            {
                Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputUploadEventLog(
                    Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringList(
                        Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat(
                            "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotLock",
                                hdinfo.ipaddress,
                                hdinfo.macaddress,
                                hdinfo.serialNo
                            )
                        ),
                    false);
            }

            return canLock;
        }

        /// <summary>
        /// BESDK_ERROR_HASNOT_LOCK counts as success, so releasing when no lock is held is not an
        /// error, and this is what lets Lock's retry go ahead in that case. The logged success flag
        /// always equals the return value.
        /// </summary>
        private bool UnLock()
        {
            Lorvolin.PRIVATRA.ICV.FESDK.ResultCode result = vpuControl.GetFileOperationInterface().FECPFirmUnlock("BE");

            bool canUnLock = (result == Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.RES_SUCCESS || result == Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.BESDK_ERROR_HASNOT_LOCK);

            if (canUnLock)
            {
                Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputUploadEventLog(
                    Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringList(
                        Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat(
                            "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CanUnLock",
                                hdinfo.ipaddress,
                                hdinfo.macaddress,
                                hdinfo.serialNo
                            )
                        ),
                    true);
            }
            else
            {
                Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.OutputUploadEventLog(
                    Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringList(
                        Lorvolin.PRIVATRA.ICV.BES.Local.BesOutputLog.StringFormat(
                            "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotUnLock",
                                hdinfo.ipaddress,
                                hdinfo.macaddress,
                                hdinfo.serialNo
                            )
                        ),
                    false);
            }

            return canUnLock;
        }
    }
}
