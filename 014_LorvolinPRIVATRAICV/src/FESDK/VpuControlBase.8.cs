using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// The rest of the playing-file revision checks, in the pattern of _isIsVpuVer30_30ForFE/ForAVV.
    /// </summary>
    public abstract partial class VpuControlBase
    {
        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.51以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_51ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_51(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.60以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_60ForFE()
        {
            return this.isvpuVer30_60;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.60以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_60ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_60(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.70以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_70ForFE()
        {
            return this.isvpuVer30_70;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.70以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_70ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_70(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.80以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_80ForFE()
        {
            return this.isvpuVer30_80;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.80以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_80ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_80(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.90以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_90ForFE()
        {
            return this.isvpuVer30_90;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.90以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_90ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_90(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.100以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_100ForFE()
        {
            return this.isvpuVer30_100;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.100以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_100ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_100(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.110以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_110ForFE()
        {
            return this.isvpuVer30_110;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.110以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_110ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_110(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.120以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_120ForFE()
        {
            return this.isvpuVer30_120;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.120以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_120ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_120(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.130以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_130ForFE()
        {
            return this.isvpuVer30_130;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.130以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer30_130ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_130(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver4.000以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpu4000ForFE()
        {
            return this.isVPU4000;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver4.000以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpu4000ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpu4000(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver4.020以上で、作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer40_20ForFE()
        {
            return this.isvpuVer40_20;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver4.020以上で作成されたファイルかどうかを返す
        /// </summary>
        protected bool _isIsVpuVer40_20ForAVV()
        {
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer40_20(info.FirmwareVersion);
        }
    }
}
