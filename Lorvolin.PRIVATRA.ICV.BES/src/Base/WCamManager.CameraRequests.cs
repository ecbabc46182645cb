/*
 * Sends wearable camera requests to the server and unpacks the answers. Each public method picks a
 * ProcID, a parameter and a WCamProc, and hands them to RequestWCam. RequestWCam takes the
 * manager's busy flag, calls ProcInit, runs the WCamProc, requires a WCamPack in retObject and
 * ends with EndServer. The callers then read errID, or read getData through ToDictionary or an
 * as-cast. After a failure that pack is the empty one RequestWCam created first, so callers get
 * its defaults or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;

using RemoteObjectWCam;
using static RemoteObjectWCam.WearableCameraInfo;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// The wearable camera requests of IWCamManager. Each one goes to the server as its
    /// WCamKind ProcID with the parameter in Additional; the server answers with the WCamPack the
    /// wearable camera service filled (getData, errID).
    /// </summary>
    partial class WCamManager
    {
        /// <summary>
        /// Passes its own name as the WCamProc; the method group binds to the overload taking ref
        /// ProcInfo and returning BesErrorID, not to this public method.
        /// </summary>
        public BesErrorID SetWCamUploadWCamInfo(CameraInfo camInfo, out WearableCameraEnumInfo.WCAM_ERR_ID wCamErrId, out DBErrorInfo err)
        {
            WCamPack pack;
            BesErrorID ret = RequestWCam(ProcID.WCamKindSetWCamInfo, camInfo, SetWCamUploadWCamInfo, out pack, out err);
            // Read even when ret is a failure; then it is the errID of the fresh WCamPack.
            wCamErrId = pack.errID;
            return ret;
        }

        public BesErrorID SetSubnetSetting(SubnetInfo subnetList, out WearableCameraEnumInfo.WCAM_ERR_ID wCamErrId, out DBErrorInfo err)
        {
            WCamPack pack;
            BesErrorID ret = RequestWCam(ProcID.WCamKindSetSubnetmask, subnetList, SetSubnetSetting, out pack, out err);
            wCamErrId = pack.errID;
            return ret;
        }

        public BesErrorID SetWCamUploadOfficerId(int userId, string key, string oldOfficerId, string newOfficerId, string serial,
            out WearableCameraEnumInfo.WCAM_ERR_ID wCamErrId, out DBErrorInfo err)
        {
            WCamPack pack;
            // The five values reach the server as one object array in Additional, so their order
            // is part of the request.
            object[] param = new object[] { userId, key, oldOfficerId, newOfficerId, serial };
            BesErrorID ret = RequestWCam(ProcID.WCamKindSetOfficerId, param, SetWCamOfficerID, out pack, out err);
            wCamErrId = pack.errID;
            return ret;
        }

        public BesErrorID SetWCamUploadLED(string macAddress, out WearableCameraEnumInfo.WCAM_ERR_ID wCamErrId, out DBErrorInfo err)
        {
            WCamPack pack;
            BesErrorID ret = RequestWCam(ProcID.WCamKindSetLED, macAddress, SetWCamLED, out pack, out err);
            wCamErrId = pack.errID;
            return ret;
        }

        public BesErrorID GetWCamInfo(SubnetInfo param, out Dictionary<string, object> result, out DBErrorInfo err)
        {
            WCamPack pack;
            BesErrorID ret = RequestWCam(ProcID.WCamKindGetInfo, param, GetWCamInfo, out pack, out err);
            result = ToDictionary(pack.getData);
            return ret;
        }

        public BesErrorID GetCameraSetting(out Dictionary<string, object> result, out DBErrorInfo err)
        {
            WCamPack pack;
            BesErrorID ret = RequestWCam(ProcID.WCamKindGetEnableStatus, null, GetCameraSetting, out pack, out err);
            result = ToDictionary(pack.getData);
            return ret;
        }

        public BesErrorID GetSubnetSetting(out List<SubnetInfo.Subnet> subnetList, out DBErrorInfo err)
        {
            WCamPack pack;
            BesErrorID ret = RequestWCam(ProcID.WCamKindGetSubnet, null, GetSubnetSetting, out pack, out err);
            SubnetInfo subnet = pack.getData as SubnetInfo;
            // Null, not an empty list, when getData is not a SubnetInfo, for instance after a
            // failed request.
            subnetList = (subnet != null) ? subnet.SubnetSetting : null;
            return ret;
        }

        public BesErrorID GetWCamUploadStatus(out Dictionary<string, object> WCamStatus, out DBErrorInfo err)
        {
            WCamPack pack;
            BesErrorID ret = RequestWCam(ProcID.WCamKindGetStatus, null, GetWCamStatus, out pack, out err);
            WCamStatus = ToDictionary(pack.getData);
            return ret;
        }

        public BesErrorID GetWCamLicense(out LicenseInfo.License WCamLicense, out DBErrorInfo err)
        {
            WCamPack pack;
            BesErrorID ret = RequestWCam(ProcID.WCamKindGetLicenseInfo, null, GetWCamLicense, out pack, out err);
            WCamLicense = pack.getData as LicenseInfo.License;
            return ret;
        }

        private delegate BesErrorID WCamProc(ref ProcInfo info);

        /// <summary>
        /// Runs one request as the other public requests of this manager do (one at a time, Busy
        /// otherwise) and gives back the server's WCamPack.
        /// </summary>
        private BesErrorID RequestWCam(ProcID proc, object param, WCamProc exec, out WCamPack pack, out DBErrorInfo err)
        {
            BesErrorID result = BesErrorID.ErrorSuccess;
            ProcInfo info = new ProcInfo(0);

            // Outside the try, so a disposed manager throws to the caller instead of returning an
            // error code.
            ThrowDisposeExcept();
            // Both out values are set before the busy return, so that path still hands back empty
            // objects.
            pack = new WCamPack();
            err = new DBErrorInfo();

            // The lock covers only the test and set of SyncFlag; the request itself runs unlocked,
            // so a second caller gets ErrorGenericBusy at once instead of waiting.
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    // This return comes before the try, so EndServer is not called and SyncFlag
                    // stays as the running request set it.
                    return BesErrorID.ErrorGenericBusy;
                }
                procExe.SyncFlag = true;
            }

            try
            {
                ProcInit();
                info.proc = proc;
                info.additional = param;
                result = exec(ref info);
                // A success code with anything but a WCamPack in retObject also counts as a
                // failure, since the callers need the pack.
                if (!BesErrorUtl.IsSuccess(result) || !(retObject is WCamPack))
                {
                    throw new Exception(string.Format("{0} error. ret={1}", proc, result));
                }
                pack = (WCamPack)retObject;
            }
            catch (Exception ex)
            {
                // Takes the error info the sender wrote into info; the exception text fills
                // err.err only when the sender left it empty.
                err = info.err;
                BesOutputLog.OutputError(ex.Message);
                if (string.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                // A failure code from the sender is kept; only a success code is replaced, e.g.
                // ErrorSuccess with a null retObject becomes ErrorGenericElse.
                if (BesErrorUtl.IsSuccess(result))
                {
                    result = BesErrorID.ErrorGenericElse;
                }
            }
            finally
            {
                // Runs on both success and failure once the flag is taken.
                EndServer();
            }
            return result;
        }

        /// <summary>
        /// The entries of a dictionary (or of the CameraStatus of a WcamInfoInfo) by key text.
        /// </summary>
        private static Dictionary<string, object> ToDictionary(object data)
        {
            WcamInfoInfo wcamInfo = data as WcamInfoInfo;
            // A WcamInfoInfo is unwrapped to its CameraStatus first; any other data that is not a
            // dictionary gives null.
            IDictionary src = (wcamInfo != null) ? wcamInfo.CameraStatus : data as IDictionary;
            if (src == null) { return null; }
            Dictionary<string, object> result = new Dictionary<string, object>();
            foreach (DictionaryEntry item in src)
            {
                // The indexer, not Add, so two keys with the same text keep the last value instead
                // of throwing.
                result[item.Key.ToString()] = item.Value;
            }
            return result;
        }
    }
}
