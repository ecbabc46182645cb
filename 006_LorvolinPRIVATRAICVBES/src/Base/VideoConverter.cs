using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// 動画変換(AV→WMV)とOSDプレビュー。
    /// Stands in for the converter over the DirectShow / Windows Media engine, which is not in the
    /// repository: it checks the OSD calls against the preview state, draws nothing and converts nothing
    /// (StartConvertFromAvToWMV answers ErrorGenericSupport).
    /// </summary>
    public class VideoConverter : IVideoConverter
    {
        private bool osdStarted;

        public bool IsActive { get; private set; }

        public int Progress { get; private set; }

        public string AppendString { set { } }

        public BesErrorID StartConvertFromAvToWMV(WMVInfo info, ManagerWorkingProgressHandler working)
        {
            return BesErrorID.ErrorGenericSupport;
        }

        public BesErrorID StopConvert()
        {
            IsActive = false;
            return BesErrorID.ErrorSuccess;
        }

        public BesErrorID StartOSD(OSDInfo info)
        {
            return StartOSDWH(new OSDInfoWH { srcPath = info.srcPath, metaPath = info.metaPath, wnd = info.wnd });
        }

        public BesErrorID StartOSDWH(OSDInfoWH info)
        {
            if (string.IsNullOrEmpty(info.srcPath) || !File.Exists(info.srcPath))
            {
                return BesErrorID.ErrorGenericParam;
            }
            osdStarted = true;
            return BesErrorID.ErrorSuccess;
        }

        public BesErrorID StopOSD()
        {
            osdStarted = false;
            return BesErrorID.ErrorSuccess;
        }

        public BesErrorID SetOsdDataInfo(List<OSDDataInfo> osddatalist)
        {
            if (osddatalist == null)
            {
                return BesErrorID.ErrorOutputSettingOSDData;
            }
            return BesErrorID.ErrorSuccess;
        }

        public BesErrorID SetOsdFontInfo(int fontNo, bool updateView)
        {
            return updateView && !osdStarted ? BesErrorID.ErrorGenericStandby : BesErrorID.ErrorSuccess;
        }

        public BesErrorID SetOsdPosition(OSDPosition pos, bool updateView)
        {
            return updateView && !osdStarted ? BesErrorID.ErrorGenericStandby : BesErrorID.ErrorSuccess;
        }

        public BesErrorID ChangeVideo(int select, bool updateView)
        {
            return updateView && !osdStarted ? BesErrorID.ErrorGenericStandby : BesErrorID.ErrorSuccess;
        }

        public void NotifyOwnerMessage(int hwnd, int uMsg, int wParam, int lParam)
        {
        }

        public void Dispose()
        {
            StopConvert();
            StopOSD();
        }
    }
}
