/*
 * Keeps an ID and password pair in Blowfish-encoded form (key version VER12) and decodes it on
 * each read. The setters encode and the getters decode, both through one shared pair of helpers,
 * so the serialized data members hold only encoded text. GetAES_ID and GetAES_PW first decode the
 * stored value and then re-encode the plain text with AES. Null or empty values pass through every
 * step unchanged.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.Encryptions;

namespace Lorvolin.PRIVATRA.ICV.Authentication
{
    [Serializable]
    [Obfuscation(Feature = "-rename", Exclude = false)]
    [DataContract]
    public sealed class IoTAuthInfoCFG
    {
        #region methods

        /// <summary>
        /// Checks the stored encoded strings; because empty input is stored as is, this is true
        /// only when both values are null or empty.
        /// </summary>
        [IgnoreDataMember] [XmlIgnore] public bool IsEmptyAuth
        {
            get { return string.IsNullOrEmpty(_authID) && string.IsNullOrEmpty(_authPW); }
        }

        public void SetAuthID(string value)
        {
            _authID = _encFunc(value);
        }

        public string GetAuthID()
        {
            return _decFunc(_authID);
        }

        public void SetAuthPW(string value)
        {
            _authPW = _encFunc(value);
        }

        public string GetAuthPW()
        {
            return _decFunc(_authPW);
        }

        /// <summary>
        /// Returns null or empty input unchanged, so IsEmptyAuth still sees it; _decFunc must use
        /// the same VER12 version for values to round-trip.
        /// </summary>
        private string _encFunc(string aStr)
        {
            if (string.IsNullOrEmpty(aStr)) return aStr;
            return BlowfishEncryption.EncodeBlowFish(
                BlowfishEncryption.VPUVER.VER12, aStr);
        }

        private string _decFunc(string aStr)
        {
            if (string.IsNullOrEmpty(aStr)) return aStr;
            return BlowfishEncryption.DecodeBlowFish(
                BlowfishEncryption.VPUVER.VER12, aStr);
        }

        /// <summary>
        /// An empty stored value is returned as is; otherwise the value is decoded to plain text
        /// and then AES-encoded, and an AES failure throws rather than returning an empty tWork.
        /// </summary>
        public string GetAES_ID()
        {
            if (string.IsNullOrEmpty(_authID)) return _authID;

            string tWork = string.Empty;
            if (!AesEncryption2.EncodeAesText(GetAuthID(), ref tWork))
            {
                throw new Exception("[AUTH] EncodeAesText(ID) error.");
            }

            return tWork;
        }

        public string GetAES_PW()
        {
            if (string.IsNullOrEmpty(_authPW)) return _authPW;

            string tWork = string.Empty;
            if (!AesEncryption2.EncodeAesText(GetAuthPW(), ref tWork))
            {
                throw new Exception("[AUTH] EncodeAesText(PW) error.");
            }

            return tWork;
        }

        #endregion

        #region prop

        [Obfuscation(Feature = "-rename", Exclude = false)]
        [DataMember] public bool? _authMode;
        /// <summary>
        /// Holds encoded text, so writing it directly bypasses SetAuthID and gives GetAuthID input
        /// it was not given by _encFunc.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [DataMember] public string _authID;
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [DataMember] public string _authPW;
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [DataMember] public bool IsReadStatus { get; set; }
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [DataMember] public bool IsInfoKind { get; set; }

        #endregion
    }
}
