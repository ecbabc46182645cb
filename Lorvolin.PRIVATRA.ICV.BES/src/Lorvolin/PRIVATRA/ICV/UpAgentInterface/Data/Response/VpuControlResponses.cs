/*
 * Answers of the Upload Agent's VPU control calls, each adding the data one call reads to the
 * recorder's result code, plus serializable wrappers that carry FESDK objects across the agent.
 * Each wrapper holds one FESDK object in a settable property. _StreamFiles builds a new
 * StreamFiles both when it is wrapped and when it is unwrapped. The other wrappers hand back the
 * very instance they hold.
 */
using System;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response
{
    /// <summary>
    /// Answers of the Upload Agent's VPU control service: the recorder's result code and, per
    /// call, the data read.
    /// </summary>
    [Serializable]
    public class VpuControlResponse : ResponseBase
    {
        /// <summary>
        /// The recorder's own result code. It is separate from the inherited Result, which covers
        /// only the WCF call to the agent, so a call can reach the agent and still fail on the
        /// recorder.
        /// </summary>
        public ResultCode VpuControlResult { get; set; }
    }

    [Serializable]
    public class GetModeResponse : VpuControlResponse
    {
        public InternalMode Mode { get; set; }
    }

    [Serializable]
    public class GetVpuVersionResponse : VpuControlResponse
    {
        public VpuType VpuVersion { get; set; }
    }

    [Serializable]
    public class GetSystemInfoResponse : VpuControlResponse
    {
        public _SystemInfo Info { get; set; }
    }

    [Serializable]
    public class GetUrlListResponse : VpuControlResponse
    {
        public _StreamFiles[] ContentsList { get; set; }
    }

    [Serializable]
    public class GetFileSizeResponse : VpuControlResponse
    {
        public long Size { get; set; }
    }

    [Serializable]
    public class GetMetaInfoResponse : VpuControlResponse
    {
        public MetaInfo Info { get; set; }
    }

    [Serializable]
    public class GetCameraFirmInfoResponse : VpuControlResponse
    {
        public _CameraFirmDetailInfo[] CamInfos { get; set; }
    }

    [Serializable]
    public class SaveServiceLogResponse : VpuControlResponse
    {
        public string DstFilePath { get; set; }
    }

    [Serializable]
    public class RegisterCFNRuleResponse : VpuControlResponse
    {
        public CFNRule Rule { get; set; }
    }

    [Serializable]
    public class GetLastBookmarkResponse : VpuControlResponse
    {
        public _StreamFiles NewFiles { get; set; }
        public long[] SizeList { get; set; }
    }

    [Serializable]
    public class GetOfficerInfoResponse : VpuControlResponse
    {
        /// <summary>The officer information read from the recorder.</summary>
        public object Info { get; set; }
    }

    /// <summary>
    /// A StreamFiles carried through the Upload Agent.
    /// </summary>
    [Serializable]
    public class _StreamFiles
    {
        public StreamFiles Files { get; set; }

        /// <summary>
        /// Leaves Files null, so ToStreamFiles on such an instance returns null until Files is set.
        /// </summary>
        public _StreamFiles()
        {
        }

        public _StreamFiles(StreamFiles files)
        {
            // A null argument leaves Files null. Otherwise Files is a new StreamFiles built from
            // files, so the wrapper and the caller hold different StreamFiles objects.
            this.Files = (files == null) ? null : new StreamFiles(files);
        }

        public StreamFiles ToStreamFiles()
        {
            // Each call builds another StreamFiles from Files, so two calls never return the same
            // object. A caller that replaces fields of the result leaves Files as it was.
            return (this.Files == null) ? null : new StreamFiles(this.Files);
        }
    }

    /// <summary>
    /// A CameraFirmDetailInfo carried through the Upload Agent.
    /// </summary>
    [Serializable]
    public class _CameraFirmDetailInfo
    {
        public CameraFirmDetailInfo Info { get; set; }

        public CameraFirmDetailInfo ToCamInfo()
        {
            // Unlike ToStreamFiles, this returns the held instance itself, so changes made by the
            // caller also show through Info.
            return this.Info;
        }
    }

    /// <summary>
    /// A SystemInfo carried through the Upload Agent.
    /// </summary>
    [Serializable]
    public class _SystemInfo
    {
        public SystemInfo Info { get; set; }

        public SystemInfo ToSystemInfo()
        {
            // Returns the held instance, or null when Info was never set.
            return this.Info;
        }
    }

    /// <summary>
    /// The audio allocation (Ver25) carried through the Upload Agent.
    /// </summary>
    [Serializable]
    public class _AudioAllocationInfo
    {
        public AudioAllocationInfoVer25 Info { get; set; }

        public _AudioAllocationInfo()
        {
        }

        public _AudioAllocationInfo(AudioAllocationInfoVer25 info)
        {
            // Stored as given, without a copy; null is accepted.
            this.Info = info;
        }
    }
}
