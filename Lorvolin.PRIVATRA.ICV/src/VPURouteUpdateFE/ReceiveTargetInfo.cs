/*
 * Reads the received target-info document, decides whether this machine's front-end application
 * needs updating, and if so downloads the installer, checks its hash and hands it to the update
 * delegate. The base class drives the process and calls onRead with the parsed TargetInfo and the
 * candidate URLs. onRead asks isUpdateRequire for the FE file's URL and expected hash, downloads
 * into a temporary folder, compares hashes with validateHash, then invokes the delegate. The last
 * TargetInfo read is kept for GetTargetInfo.
 */
using BESDK.Utility;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using static Lorvolin.PRIVATRA.ICV.FESDK.BECommunication;
using Lorvolin.PRIVATRA.ICV.FESDK.VPURouteUpdate;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.IO;
using System.Linq;

namespace Lorvolin.PRIVATRA.ICV.VPURouteUpdateFE
{
    public class ReceiveTargetInfo : CommonInfo
    {
        private string appVersion;

        private string hardwareName;

        private TargetInfo targetInfo;

        private ResultApplicationUpdateDelegater resultApplicationUpdateDelegate;

        public ReceiveTargetInfo(FESDK.IVpuControl control, string appVersion, ResultApplicationUpdateDelegater resultApplicationUpdateDelegate)
            : base(control)
        {
            this.appVersion = appVersion;
            // The machine name is captured once here; isUpdateRequire later requires it to occur
            // as a substring of an FE target name.
            this.hardwareName = Environment.MachineName;
            this.resultApplicationUpdateDelegate = resultApplicationUpdateDelegate;
        }

        protected override Type getDataType()
        {
            return typeof(TargetInfo);
        }

        protected override ProcessType getProcessType()
        {
            return ProcessType.Receive;
        }

        protected override string getTargetFileName()
        {
            return "targetinfo";
        }

        protected override string getTargetFileNamePattern()
        {
            // Matches names ending in "targetinfo_" followed by exactly 32 characters, any
            // character, and "TXT".
            return @"targetinfo_.{32}.TXT$";
        }

        protected override void onError(Exception e)
        {
            ICVApplication.AppLogger.Error("Receive Target Info Process Error", e);
        }

        protected override void onComplete()
        {
            ICVApplication.AppLogger.Info("Receive Target Info Process Success");
        }

        protected override void onUpload(String url, bool result)
        {
        }

        protected override void onDelete(String url, bool result)
        {
        }

        /// <summary>
        /// The FE does not merge version folders (the BE does); nothing is uploaded by merge().
        /// </summary>
        protected override object merge(System.Collections.Generic.List<object> datalist, string[] urls)
        {
            return null;
        }

        protected override bool onRead(ref Object data, String[] urls)
        {
            // Stored before any check, so GetTargetInfo returns the latest document even when no
            // update follows.
            this.targetInfo = (TargetInfo)data;

            // 必要性確認
            string url;
            string hash;
            // url and hash are filled from the first FE file element even when no update is
            // required. Only the required case reaches the download.
            if (!isUpdateRequire((TargetInfo)data, urls, out url, out hash))
            {
                ICVApplication.AppLogger.Info("Receive Target Info update not require.");
                return false;
            }
            if (string.IsNullOrEmpty(url))
            {
                ICVApplication.AppLogger.Error("Receive Target Info update not exists file.");
                return false;
            }
            // ダウンロード
            string filepath;
            // The temporary folder is removed in the finally block on every path, including
            // success. The delegate must therefore have moved or copied the installer before it
            // returns.
            string tempFolder = GetTempFolderDownload();
            try
            {
                if (!download(url, tempFolder, out filepath))
                {
                    ICVApplication.AppLogger.Error("Receive Target Info FE dowload failed.");
                    return false;
                }
                // hash確認
                if (!validateHash(filepath, hash))
                {
                    ICVApplication.AppLogger.Error("Receive Target Info invalid hash.");
                    // A file whose hash does not match is deleted from its remote location, so the
                    // next cycle does not fetch it again.
                    this.delete(url);
                    return false;
                }
                // FE更新アプリ移動
                if (!this.resultApplicationUpdateDelegate.Invoke(false, Path.GetDirectoryName(filepath), filepath))
                {
                    ICVApplication.AppLogger.Error("Receive Target Info failed to move FE installer.");
                    return false;
                }
                return true;
            }
            finally
            {
                DirFileUtil.DeleteDirectory(tempFolder);
            }
        }

        /// <summary>
        /// There are two stages. First, only the first FE file element is considered, and the
        /// update is wanted when VersionComparer.CompareMain(appVersion, its Version) is negative.
        /// Second, some FE target under any BES element must have a Name containing this machine's
        /// name. Both stages must pass for a true result.
        /// </summary>
        private bool isUpdateRequire(TargetInfo info, String[] urls, out string url, out string hash)
        {
            bool ret = false;
            url = null;
            hash = null;

            foreach (TargetInfo.FileElement fileElement in info.File)
            {
                if (fileElement.IsFE())
                {
                    ret = (VersionComparer.CompareMain(this.appVersion, fileElement.Version) < 0);
                    url = this.getURL(urls, fileElement.FileName);
                    hash = fileElement.Hash;
                    if (!ret)
                    {
                        break;
                    }
                    ICVApplication.AppLogger.Info(string.Format("Receive Target Info update require FE version={0}", fileElement.Version));
                    break;
                }
            }
            if (ret)
            {
                ret = false;
                foreach (TargetInfo.BESElement bes in info.BES)
                {
                    foreach (TargetInfo.BESElement.TargetElement target in bes.Target)
                    {
                        if (target.IsFE())
                        {
                            // Contains is a substring test, so a target name "PC12" also matches a
                            // machine named "PC1".
                            ret = target.Name.Contains(this.hardwareName);
                            if (ret)
                            {
                                break;
                            }
                        }
                    }
                    if (ret)
                    {
                        break;
                    }
                }
            }
            return ret;
        }

        private String getURL(String[] urls, String fileName)
        {
            String resultUrl = null;
            foreach (String url in urls)
            {
                // Only the file name is lower-cased and EndsWith is case-sensitive, so URLs must
                // end in the lower-case file name. The first match wins, and null means no match.
                if (url.EndsWith(fileName.ToLower()))
                {
                    resultUrl = url;
                    break;
                }
            }
            return resultUrl;
        }

        private bool validateHash(String path, String xmlhash)
        {
            String filehash = this.calcHash(path);
            // An exact, case-sensitive string comparison between calcHash's output and the value
            // from the document.
            return filehash == xmlhash;
        }

        public TargetInfo GetTargetInfo()
        {
            return targetInfo;
        }
    }
}
