/*
 * Checks whether the files needed for playback and filtering are present beside the running
 * executable, using the folder returned by ICVApplication.GetAppExecFilePath. Each of the three
 * static methods combines its file names with that folder. Each returns true only when every file
 * it lists exists, and it stops at the first missing one. The methods share no state and cache
 * nothing, so every call goes back to the file system.
 */
using System.IO;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Stateless holder of the static checks; nothing has to be constructed or initialized before
    /// calling them.
    /// </summary>
    public class BECExportViewForUI
    {
        /// <summary>
        /// Walks BECDefine.AvFilterFiles in order and returns false at the first name not found
        /// under the executable folder. An empty list gives true. Names are combined with the base
        /// path as given, so an entry may carry a subfolder.
        /// </summary>
        public static bool isFilterExists()
        {
            string basePath = ICVApplication.GetAppExecFilePath();
            foreach (var file in BECDefine.AvFilterFiles)
            {
                if (!File.Exists(Path.Combine(basePath, file)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// AVViewerの実体があるか  AVV,InCarVideoX3.ocx,mch264dec.dll
        /// </summary>
        public static bool IsPlayerExists()
        {
            string basePath = ICVApplication.GetAppExecFilePath();
            // An empty or null base path means nothing can be located, so the check fails before
            // any file lookup.
            if (string.IsNullOrEmpty(basePath))
            {
                return false;
            }
            // The three files are checked one by one in this order; any single one missing is
            // enough to report the player as absent.
            if (!File.Exists(Path.Combine(basePath, "AVViewer.exe")))
            {
                return false;
            }
            if (!File.Exists(Path.Combine(basePath, "InCarVideoX3.ocx")))
            {
                return false;
            }
            if (!File.Exists(Path.Combine(basePath, "mch264dec.dll")))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// NDViewerの実体があるか  NX_Viewer.exe,NX_Viewer.exe.manifest,ndviewer.ini,FileExtensionProc.exe,ViewerResource_en.dll,等多数ファイル
        /// </summary>
        public static bool IsNDViewerExists()
        {

            string basePath = ICVApplication.GetAppExecFilePath();
            bool result = false;
            // Same early failure as in IsPlayerExists when no executable folder is known.
            if (string.IsNullOrEmpty(basePath)) return false;
            // The && chain short-circuits, so lookup stops at the first missing file. Each name is
            // first combined with the NXViewer subfolder, and entries written as bin\name keep
            // their nested folder. For example, with a base path of C:\App, bin\declib.dll
            // resolves to C:\App\NXViewer\bin\declib.dll.
            if (File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"NX_Viewer.exe"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"NX_Viewer.exe.manifest"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"ndviewer.ini"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"FileExtensionProc.exe"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"ViewerResource_en.dll"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\AACDecodeFilter.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\BFDecodeFilter.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\bin.manifest"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\declib.dll"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\G726RTPRPHND.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\H264RTPRPH.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\ImageCorrection.dll"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\IPPCustomDll.dll"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\mc_dec_hevc.dll"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\MP4FileReader.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\MP4RTPRPH.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\MPEG4VideoDecoder.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\MPEG4VideoDecoder2.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\N3AFileReaderND.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\N3RFileReader.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\NX_ViewerHelper.dll"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\pg726dec.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\Playback.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\PMCK264DecodeFilter.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\PSN265DecodeFilter.ax"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\SSBDAlpsLibCrypto.dll"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\SSBDLibs3block.dll"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\UemsDataManagerRen.dll"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\WebAudioND.ocx"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\WebMediaNX.ocx"))) &&
                File.Exists(Path.Combine(basePath,Path.Combine(@"NXViewer", @"bin\WebVideoNX.ocx"))))
            {
                // result starts false and is set only here, so any missing file leaves the method
                // returning false.
                result = true;
            }
            return result;
        }
    }
}
