/*
 * Holds the port numbers used for automatic and manual upload, the streaming command, video, audio
 * and metadata channels, and the FE lookup. Each port starts from a built-in number that the
 * constructor may replace from configuration. The fields are private and only the constructor
 * assigns them, so the values are fixed once an instance is built. A new instance is needed to
 * pick up changed settings.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public class PortInfo
    {
        private int autoupload = 11223;

        public int AutoUpload { get { return this.autoupload; } }
        
        private int manualupload = 11222;

        public int ManualUpload { get { return this.manualupload; } }
        
        private int streamingRcvCmd = 32211;

        /// <summary>
        /// メインポートの送信ポート番号
        /// </summary>
        public int StreamingRecieveCommand { get { return this.streamingRcvCmd; } }
        
        private int streamingSendCmd = 22211;

        /// <summary>
        /// メインポートの受信ポート番号
        /// </summary>
        public int StreamingSendCommand { get { return this.streamingSendCmd; } }
        
        private int streamingVideoRcv = 5088;

        /// <summary>
        /// ビデオ用ポート番号
        /// </summary>
        public int StreamingVideoRecieve { get { return this.streamingVideoRcv; } }
        
        private int streamingAudioRcv = 5028;

        /// <summary>
        /// オーディオ用ポート番号
        /// </summary>
        public int StreamingAudioRecieve { get { return this.streamingAudioRcv; } }
        
        private int searchFE = 43210;

        /// <summary>
        /// メタポート
        /// </summary>
        public int StreamingMetaRecieve { get { return this.streamingMetaRcv; } }

        private int streamingMetaRcv = 5148;

        /// <summary>
        /// FE関連情報の取得ポート番号
        /// </summary>
        public int SearchFE { get { return this.searchFE; } }


        public PortInfo()
        {
            // Each field's initializer value is passed to ConfigUtil.GetConfigData along with its
            // setting key, and the returned value becomes the port; e.g. searchFE starts at 43210
            // and keeps that number only if the call returns 43210.
            this.autoupload = ICV.Utility.ConfigUtil.GetConfigData("AutoUploadPort", this.autoupload);
            this.manualupload = ICV.Utility.ConfigUtil.GetConfigData("ManualUploadPort", this.manualupload);
            this.streamingRcvCmd = ICV.Utility.ConfigUtil.GetConfigData("StreamingRcvCmdPort", this.streamingRcvCmd);
            this.streamingSendCmd = ICV.Utility.ConfigUtil.GetConfigData("StreamingSendCmdPort", this.streamingSendCmd);
            this.streamingVideoRcv = ICV.Utility.ConfigUtil.GetConfigData("StreamingVideoReceivePort", this.streamingVideoRcv);
            this.streamingAudioRcv = ICV.Utility.ConfigUtil.GetConfigData("StreamingAudioReceivePort", this.streamingAudioRcv);
            this.streamingMetaRcv = ICV.Utility.ConfigUtil.GetConfigData("StreamingMetaReceivePort", this.streamingMetaRcv);
            this.searchFE = ICV.Utility.ConfigUtil.GetConfigData("SearchFEPort", this.searchFE);

        }
    }
}
