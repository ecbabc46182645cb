using System;
using Lorvolin.PRIVATRA.ICV.Encryptions;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// Fixed values of the back-end server. The keys are kept encrypted, as in ApsEnviroment: the
    /// encrypted values are not part of the sources.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-constants")]
    public class BesEnviroment
    {
        /// <summary>System ID of this server in the database: the config's "SID", 1 when it has none.</summary>
        public static short SystemID = ReadSystemID();

        /// <summary>User ID given to a login made while the database cannot be reached.</summary>
        public const long EmergencyID = -2;

        /// <summary>Login name of the server's own background worker user.</summary>
        public const string BackWorkerName = "BackWorker";

        /// <summary>File name of the thumbnail kept beside each contents.</summary>
        public const string ThumbnailName = "Thumbnail.jpg";

        /// <summary>File name of the temporary meta file written while contents are added.</summary>
        public const string TmpMetaName = "TmpMeta.xml";

        private static short ReadSystemID()
        {
            short sid;
            return short.TryParse(BesUtil.ReadConfig("SID"), out sid) ? sid : (short)1;
        }

        /// <summary>
        /// Key of the encoded strings in the config (connection user and password, ...). Its
        /// encrypted text is not in the sources: the installation gives it as appSettings
        /// "PassKey" (Base64, under the key BlowfishKey.VPUVER20).
        /// </summary>
        public static String PassKey
        {
            get
            {
                return Encryptions.BlowfishEncryption.DecodeBlowFish(Encryptions.BlowfishEncryption.VPUVER.VPUVER20, System.Configuration.ConfigurationManager.AppSettings["PassKey"]);
            }
        }

        /// <summary>
        /// Password of the background worker user, as its login hands it (not encoded with PassKey). Like
        /// PassKey it is not in the sources: the installation gives it as appSettings "BackWorkerPass"
        /// (Base64, under the key BlowfishKey.VPUVER20).
        /// </summary>
        public static String BackWorkerPass
        {
            get
            {
                return Encryptions.BlowfishEncryption.DecodeBlowFish(Encryptions.BlowfishEncryption.VPUVER.VPUVER20, System.Configuration.ConfigurationManager.AppSettings["BackWorkerPass"]);
            }
        }
    }
}
