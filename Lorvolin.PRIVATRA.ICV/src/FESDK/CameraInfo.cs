/*
 * Holds the camera settings as one serializable object: auto zoom, zoom limit, IR, AGC, image flip
 * and autofocus. Each property reads and writes its backing field directly with no validation, so
 * range checks belong to the code that fills or consumes it.
 */
using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// カメラの設定を扱うクラス
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "-rename", Exclude = (false))]
    public class CameraInfo
    {
        /// <summary>
        /// The four zoom values are independent plain ints. Nothing here relates them, so
        /// AutoZoomEndPosition is never checked against ZoomLimit.
        /// </summary>
        private int autoZoomMagnification;
        private int autoZoomTime;
        private int autoZoomEndPosition;
        private int zoomLimit;
        private IRLevelValue irLevel;
        /// <summary>
        /// Kept apart from irLevel; this class does not tie the IR time to any particular level.
        /// </summary>
        private int irTime;
        private AGCLevelValue agcLevel;
        private SwitchValue flip;
        private AutoFocusMode autoFocus;

        public int AutoZoomMagnification
        {
            get { return autoZoomMagnification; }
            set { autoZoomMagnification = value; }
        }

        public int AutoZoomTime
        {
            get { return autoZoomTime; }
            set { autoZoomTime = value; }
        }

        public int AutoZoomEndPosition
        {
            get { return autoZoomEndPosition; }
            set { autoZoomEndPosition = value; }
        }

        public int ZoomLimit
        {
            get { return zoomLimit; }
            set { zoomLimit = value; }
        }

        public IRLevelValue IRLevel
        {
            get { return irLevel; }
            set { irLevel = value; }
        }

        public int IRTime
        {
            get { return irTime; }
            set { irTime = value; }
        }

        public AGCLevelValue AGCLevel
        {
            get { return agcLevel; }
            set { agcLevel = value; }
        }

        public SwitchValue Flip
        {
            get { return flip; }
            set { flip = value; }
        }

        public AutoFocusMode AutoFocus
        {
            get { return autoFocus; }
            set { autoFocus = value; }
        }
    }
}
