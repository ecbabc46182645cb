using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Class BWC uploader setting
    /// </summary>
    public class BWCUploaderSrvSetting
    {
        /// <summary>
        /// Both enums default to their zero member until set, so an unconfigured instance carries
        /// that value.
        /// </summary>
        private ConfigApplication.BwcUploadMode bwcuploadMode;
        private ConfigApplication.BwcOperationMode bwcoperationMode;

        /// <summary>
        /// Gets/Sets Bwc Upload Mode
        /// </summary>
        public ConfigApplication.BwcUploadMode BWCUploadMode
        {
            get { return bwcuploadMode; }
            set { bwcuploadMode = value; }
        }

        /// <summary>
        /// Gets/Sets Bwc Operation Mode
        /// </summary>
        public ConfigApplication.BwcOperationMode BWCOperationMode
        {
            get { return bwcoperationMode; }
            set { bwcoperationMode = value; }
        }

        /// <summary>
        /// Represents debug string for BWCUploaderSrvSetting
        /// </summary>
        public String toDebugString()
        {
            // Enums are formatted by member name, or by number when the value matches no defined
            // member.
            return string.Format("BWCUploaderSrvSetting: BWCUploadMode={0}, BWCOperationMode={1}", BWCUploadMode, BWCOperationMode);
        }
    }
}
