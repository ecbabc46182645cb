/*
 * Holds one VideoConverter, created in the constructor, and forwards the OSD-related calls to it,
 * returning its BesErrorID unchanged. AppendString and SetOsdFontInfo are forwarded as well, and
 * Dispose disposes the held converter.
 */
using System;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.FESDK.DVD;
using Lorvolin.PRIVATRA.ICV.FESDK.TinyBes;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.FESDK.DVD
{
    /// <summary>
    /// Wraps a VideoConverter for the OSD overlay calls; the conversion members, StartOSD(FESDK
    /// OSDInfo) and NotifyOwnerMessage throw NotSupportedException.
    /// </summary>
    public class VideoConverterWrapper : IDisposable, IVideoConverter
    {
        /// <summary>
        /// Assigned only in the constructor, so every forwarded call and Dispose reach the same
        /// converter.
        /// </summary>
        private VideoConverter converter;

        public VideoConverterWrapper()
        {
            converter = new VideoConverter();
        }

        public BesErrorID StartOSDWH(OSDInfoWH infoWH)
        {
            return converter.StartOSDWH( infoWH );
        }
        public BesErrorID ChangeVideo(int select, bool UpdateVideo)
        {
            return converter.ChangeVideo( select , UpdateVideo );
        }
        public BesErrorID SetOsdPosition(OSDPosition pos, bool updateView)
        {
            return converter.SetOsdPosition(pos, updateView);
        }
        /// <summary>
        /// The list reference is handed over as it is; the wrapper keeps no copy.
        /// </summary>
        public BesErrorID SetOsdDataInfo(List<OSDDataInfo> osddatalist)
        {
            return converter.SetOsdDataInfo(osddatalist);
        }
        public BesErrorID StopOSD()
        {
            return converter.StopOSD();
        }
        /// <summary>
        /// The wrapper created the converter, so disposing the wrapper disposes it.
        /// </summary>
        public void Dispose()
        {
            converter.Dispose();
        }

        #region IVideoConverter メンバー

        /// <summary>
        /// The IVideoConverter members below up to NotifyOwnerMessage always throw, so callers must use
        /// only the OSD methods on this type.
        /// </summary>
        public bool IsActive
        {
            // Even reading IsActive throws, so the wrapper cannot be polled for conversion state.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Both accessors throw, so Progress can be neither read nor written.
        /// </summary>
        public int Progress
        {
            set
            {
                throw new NotSupportedException();
            }
            get { throw new NotSupportedException(); }
        }

        public BesErrorID StartConvertFromAvToWMV(WMVInfo info, ManagerWorkingProgressHandler working)
        {
            throw new NotSupportedException();
        }

        public BesErrorID StopConvert()
        {
            throw new NotSupportedException();
        }

        public BesErrorID StartOSD(OSDInfo info)
        {
            throw new NotSupportedException();
        }

        public void NotifyOwnerMessage(int hwnd, int uMsg, int wParam, int lParam)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Set-only: the value goes straight to the converter and cannot be read back through the
        /// wrapper.
        /// </summary>
        public string AppendString
        {
            set { converter.AppendString = value; }
        }

        /// <summary>
        /// Chosen over the throwing StartOSD overload by the argument's compile-time type; only a
        /// BES.Base.OSDInfo reaches the converter.
        /// </summary>
        public BesErrorID StartOSD(Lorvolin.PRIVATRA.ICV.BES.Base.OSDInfo info)
        {
            return converter.StartOSD(info);
        }

        /// <summary>
        /// fontNo is passed on without any range check here.
        /// </summary>
        public BesErrorID SetOsdFontInfo(int fontNo, bool updateView)
        {
            return converter.SetOsdFontInfo(fontNo, updateView);
        }

        #endregion
    }
}
