// @file VideoAllocationInfoVer25.cs
// @brief カメラからエンコーダへの映像割当情報ver23クラスを定義する
using System;
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// カメラからエンコーダへの映像割当情報クラス(Ver23仕様)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class VideoAllocationInfoVer25 : VideoAllocationInfo
    {
        /// <summary>
        /// Stays Nothing until a caller assigns it, so readers must handle a missing encoding setting
        /// for every camera slot.
        /// </summary>
        private VideoEncodingFE _videoencodingFrontCamera = VideoEncodingFE.Nothing;
        /// <summary>
        /// Display name of the front camera, kept separate from FrontCameraModelName.
        /// </summary>
        public string FrontCameraName { get; set; } = "";
        /// <summary>
        /// The group value for the other cameras sits alongside the per-camera fields 1 to 4.
        /// Nothing here links them, so setting one does not change the others.
        /// </summary>
        private VideoEncodingFE _videoencodingOtherCameras = VideoEncodingFE.Nothing;
        private VideoEncodingFE _videoencodingOtherCamera1 = VideoEncodingFE.Nothing;
        private VideoEncodingFE _videoencodingOtherCamera2 = VideoEncodingFE.Nothing;
        private VideoEncodingFE _videoencodingOtherCamera3 = VideoEncodingFE.Nothing;
        private VideoEncodingFE _videoencodingOtherCamera4 = VideoEncodingFE.Nothing;
        /// <summary>
        /// Front resolution defaults to 1280x720. The group and per-camera values for the other
        /// cameras default to 640x360.
        /// </summary>
        private Resolution _resolutionFrontCamera = Resolution.Resolution_1280x720;
        private Resolution _resolutionOtherCameras = Resolution.Resolution_640x360;

        /// <summary>
        /// Front and other-camera bitrates have separate defaults, and the four per-camera bitrates
        /// below also default to the 2 Mbps value.
        /// </summary>
        private BitRate _bitrateFrontCamera = BitRate.BitRate_6Mps;
        private BitRate _bitrateOtherCameras = BitRate.BitRate_2Mps;

        public string Other1CameraName { get; set; } = "";
        public string Other2CameraName { get; set; } = "";
        public string Other3CameraName { get; set; } = "";
        public string Other4CameraName { get; set; } = "";
        private Resolution _resolutionOtherCamera1 = Resolution.Resolution_640x360;
        private Resolution _resolutionOtherCamera2 = Resolution.Resolution_640x360;
        private Resolution _resolutionOtherCamera3 = Resolution.Resolution_640x360;
        private Resolution _resolutionOtherCamera4 = Resolution.Resolution_640x360;
        public Resolution ResolutionFrontCamera
        {
            get { return _resolutionFrontCamera; }
            set { _resolutionFrontCamera = value; }
        }
        /// <summary>
        /// The group resolution is independent of ResolutionOtherCamera1–4.
        /// </summary>
        public Resolution ResolutionOtherCameras
        {
            get { return _resolutionOtherCameras; }
            set { _resolutionOtherCameras = value; }
        }

        private BitRate _bitrateOtherCamera1 = BitRate.BitRate_2Mps;
        private BitRate _bitrateOtherCamera2 = BitRate.BitRate_2Mps;
        private BitRate _bitrateOtherCamera3 = BitRate.BitRate_2Mps;
        private BitRate _bitrateOtherCamera4 = BitRate.BitRate_2Mps;

        /// <summary>
        /// フロントカメラビットレート
        /// </summary>
        public BitRate BitRateFrontCamera
        {
            get { return _bitrateFrontCamera; }
            set { _bitrateFrontCamera = value; }
        }
        /// <summary>
        /// その他カメラのビットレート
        /// </summary>
        public BitRate BitRateOtherCameras
        {
            get { return _bitrateOtherCameras; }
            set { _bitrateOtherCameras = value; }
        }

        /// <summary>
        /// フロントカメラエンコード設定クラス
        /// </summary>
        public VideoEncodingFE VideoEncodingFrontCamera
        {
            get { return _videoencodingFrontCamera; }
            set { _videoencodingFrontCamera = value; }
        }
        /// <summary>
        /// その他カメラエンコード設定クラス
        /// </summary>
        public VideoEncodingFE VideoEncodingOtherCameras
        {
            get { return _videoencodingOtherCameras; }
            set { _videoencodingOtherCameras = value; }
        }

        /// <summary>
        /// 外部カメラ制御の有効可否設定クラス
        /// </summary>
        public SwitchValue[] CameraConnection
        {
            // The getter returns the live array. The setter does no length check, unlike
            // SetCameraConnection, which insists on five entries.
            get { return cameraConnection; }
            set { cameraConnection = value; }
        }
        public VideoAllocationInfoVer25()
        {
            // Five slots, numbered 0–4 as in IsConnectCamera. Every slot starts at SwitchValue's
            // zero value.
            cameraConnection = new SwitchValue[5];
        }

        /// <summary>
        /// カメラ有効可否を取得する。
        /// </summary>
        /// <param name="no">カメラ番号 0 から 4</param>
        /// <returns>カメラ有効可否</returns>
        public override bool IsConnectCamera(int no)
        {
            // Out-of-range numbers return false rather than throwing. For example, no = 5 gives
            // false.
            if (no < 0 || no >= 5)
            {
                return false;
            }

            // Only an exact On counts. Off or any other value reports the camera as not connected.
            if (cameraConnection[no] != SwitchValue.On)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 外部カメラ制御の有効可否値を設定する
        /// </summary>
        /// <param name="on_off">カメラ有効可否</param>
        /// <returns>True：正常、False：異常</returns>
        public override bool SetCameraConnection(SwitchValue[] on_off)
        {
            // Rejects null and any length other than 5, leaving the previous array in place. A
            // four-element array, for example, returns false.
            if (on_off == null || on_off.Length != 5)
            {
                return false;
            }
            // Stores the caller's array itself, not a copy, so later edits the caller makes change
            // what IsConnectCamera reports.
            cameraConnection = on_off;
            return true;
        }

        /// <summary>
        /// 外部カメラ制御の有効可否値を取得する
        /// </summary>
        /// <returns>カメラ有効可否</returns>
        public override SwitchValue[] GetCameraConnection()
        {
            // Returns the same array, so writing an element through the result changes this
            // object's connection state.
            return cameraConnection;
        }

        /// <summary>
        /// Each of the other cameras has its own resolution, independent of ResolutionOtherCameras
        /// and each starting at 640x360.
        /// </summary>
        public Resolution ResolutionOtherCamera1
        {
            get { return _resolutionOtherCamera1; }
            set { _resolutionOtherCamera1 = value; }
        }
        public Resolution ResolutionOtherCamera2
        {
            get { return _resolutionOtherCamera2; }
            set { _resolutionOtherCamera2 = value; }
        }
        public Resolution ResolutionOtherCamera3
        {
            get { return _resolutionOtherCamera3; }
            set { _resolutionOtherCamera3 = value; }
        }
        public Resolution ResolutionOtherCamera4
        {
            get { return _resolutionOtherCamera4; }
            set { _resolutionOtherCamera4 = value; }
        }

        /// <summary>
        /// Per-camera bitrates, independent of BitRateOtherCameras.
        /// </summary>
        public BitRate BitRateOtherCamera1
        {
            get { return _bitrateOtherCamera1; }
            set { _bitrateOtherCamera1 = value; }
        }
        public BitRate BitRateOtherCamera2
        {
            get { return _bitrateOtherCamera2; }
            set { _bitrateOtherCamera2 = value; }
        }
        public BitRate BitRateOtherCamera3
        {
            get { return _bitrateOtherCamera3; }
            set { _bitrateOtherCamera3 = value; }
        }
        public BitRate BitRateOtherCamera4
        {
            get { return _bitrateOtherCamera4; }
            set { _bitrateOtherCamera4 = value; }
        }

        /// <summary>
        /// Other1カメラエンコード設定クラス
        /// </summary>
        public VideoEncodingFE VideoEncodingOtherCamera1
        {
            // Per-camera encodings start as Nothing, like the front and group values.
            get { return _videoencodingOtherCamera1; }
            set { _videoencodingOtherCamera1 = value; }
        }
        /// <summary>
        /// Other2カメラエンコード設定クラス
        /// </summary>
        public VideoEncodingFE VideoEncodingOtherCamera2
        {
            get { return _videoencodingOtherCamera2; }
            set { _videoencodingOtherCamera2 = value; }
        }
        /// <summary>
        /// Other3カメラエンコード設定クラス
        /// </summary>
        public VideoEncodingFE VideoEncodingOtherCamera3
        {
            get { return _videoencodingOtherCamera3; }
            set { _videoencodingOtherCamera3 = value; }
        }
        /// <summary>
        /// Other4カメラエンコード設定クラス
        /// </summary>
        public VideoEncodingFE VideoEncodingOtherCamera4
        {
            get { return _videoencodingOtherCamera4; }
            set { _videoencodingOtherCamera4 = value; }
        }

        /// <summary>
        /// FrontカメラのModel名
        /// </summary>
        public string FrontCameraModelName { get; set; } = "WV-VC30";
        /// <summary>
        /// Model names for the other cameras start empty. Only the front camera has a non-empty
        /// default.
        /// </summary>
        public string Other1CameraModelName { get; set; } = "";
        public string Other2CameraModelName { get; set; } = "";
        public string Other3CameraModelName { get; set; } = "";
        public string Other4CameraModelName { get; set; } = "";

        public string GetCameraModelName(int cameraNo)
        {
            // Stays null for any cameraNo outside 0–4. For example, 3 returns
            // Other3CameraModelName, while 7 returns null, which is distinct from the "" default.
            string modelName = null;
            switch (cameraNo)
            {
                case 0:
                    modelName = FrontCameraModelName;
                    break;
                case 1:
                    modelName = Other1CameraModelName;
                    break;
                case 2:
                    modelName = Other2CameraModelName;
                    break;
                case 3:
                    modelName = Other3CameraModelName;
                    break;
                case 4:
                    modelName = Other4CameraModelName;
                    break;
            }
            return modelName;
        }

        /// <summary>
        /// Uses the same 0–4 mapping as GetCameraModelName. A null modelName is stored as given, so
        /// a later Get can return null even for a valid number.
        /// </summary>
        public bool SetCameraModelName(int cameraNo, string modelName)
        {
            switch (cameraNo)
            {
                case 0:
                    FrontCameraModelName = modelName;
                    break;
                case 1:
                    Other1CameraModelName = modelName;
                    break;
                case 2:
                    Other2CameraModelName = modelName;
                    break;
                case 3:
                    Other3CameraModelName = modelName;
                    break;
                case 4:
                    Other4CameraModelName = modelName;
                    break;
                // Out-of-range numbers change nothing and report false.
                default:
                    return false;
            }
            return true;
        }
    }
}
