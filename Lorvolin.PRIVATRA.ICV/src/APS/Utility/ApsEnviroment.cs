/*
 * Supplies two key strings by decoding embedded encrypted text through BlowfishEncryption with the
 * VPUVER20 setting. Nothing is cached, so every property read decodes again.
 */
using System;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.Encryptions;

namespace Lorvolin.PRIVATRA.ICV.APS.Utility
{
	[System.Reflection.ObfuscationAttribute(Exclude = false, Feature="-constants")]
	public class ApsEnviroment
    {
        public static String PassKey
        {
            get
            {
                return Encryptions.BlowfishEncryption.DecodeBlowFish(Encryptions.BlowfishEncryption.VPUVER.VPUVER20, "<ENCRYPTED_PASS_KEY>");
            }
        }

        /// <summary>
        /// APSClient appends this after "@" to the session token before hashing.
        /// </summary>
        public static String CommonKey
        {
            get
            {
                return Encryptions.BlowfishEncryption.DecodeBlowFish(Encryptions.BlowfishEncryption.VPUVER.VPUVER20, "<ENCRYPTED_COMMON_KEY>");
            }
        }
    }
}
