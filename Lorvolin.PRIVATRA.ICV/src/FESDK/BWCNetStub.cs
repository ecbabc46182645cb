/*
 * Implements IBWCNet as a thin adapter over an IICVActiveXAPI object. Each interface call becomes
 * the matching BWCNet_ call on that object, and its result is returned unchanged. The constructor
 * stores the API object and asks it to create the underlying BWCNet instance for the given client
 * type and key, so every other method depends on that creation having succeeded. No method here
 * checks state or arguments; validation, errors and timeouts all come from the API object.
 * GetInCarVideoX hands that same object out, which lets callers such as NotifyBWC reach API calls
 * this class does not wrap.
 */
using System;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Authentication;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// BWCNetLI[hNXÌ[UX^u
    /// </summary>
    ///
    /// <remarks>JboRe·éÉâ¯½BWC_NetX¦l</remarks>
    /// Ver1.2 BSSI-20151215-002_C3043
    public class BWCNetStub : IBWCNet
    {
        /// <summary>
        /// Set once in the constructor and never replaced; every member forwards through it.
        /// </summary>
        private IICVActiveXAPI inCarVideoX;

        /// <summary>
        /// Exposes the wrapped object so callers can use API methods this class does not forward,
        /// as NotifyBWC does for its finished-update notice.
        /// </summary>
        public IICVActiveXAPI GetInCarVideoX { get { return inCarVideoX; } }

        public void SetIsDispose(bool flg)
        {
                // Forwards the flag as it is; the stub keeps no disposal state of its own.
                inCarVideoX.BWCNet_SetIsDispose(flg);
        }

        /// <summary>
        /// RXgí
        /// </summary>
        ///
        /// <param name="actXApi">iü</param>
        public BWCNetStub(ClientType client, IICVActiveXAPI actXApi, string actXKey)
        {
            // The field must be set before CreateBWCNet because that call goes through it; a null
            // actXApi therefore fails on the next line with NullReferenceException.
            inCarVideoX = actXApi;

            //BWCNetIuWFNgÌÁ»(CreateBWCNet)(gtSdkCompº)
            if (!inCarVideoX.CreateBWCNet(client, actXKey))
            {
                // A false result from CreateBWCNet surfaces as an ArgumentException naming
                // actXKey, so the caller never receives a stub whose BWCNet was not created.
                throw new ArgumentException(String.Format("Param [{0}] is unknown.", actXKey));
            }
        }

        /// <summary>
        /// huXLæ¾(BWCNet.SearchDevice)
        /// </summary>
        ///
        /// <param name="authInfo">[U¼EpX[h</param>
        /// <param name="boNoLog">O[QÆtO</param>
        public void SearchDevice(IoTAuthInfoCFG authInfo, string broadCastAddress, int piSearchTime, bool boNoLog)
        {
            // Returns nothing; the scan data this class exposes reaches callers only through
            // GetSearchResult.
            inCarVideoX.BWCNet_SearchDevice(authInfo, broadCastAddress, piSearchTime, boNoLog);
        }

        /// <summary>
        /// huXLæ¾(BWCNet.SearchDevice)
        /// </summary>
        ///
        /// <param name="boNoLog">O[QÆtO</param>
        public BWCScanInfo GetSearchResult(bool boNoLog = false)
        {
            // boNoLog defaults to false, so a call with no argument forwards false.
            return inCarVideoX.BWCNet_GetSearchResult(boNoLog);
        }

        /// <summary>
        /// F(BWCNet.RegisterAuth)
        /// </summary>
        ///
        /// <param name="authInfo">[U¼EpX[h</param>
        public void RegisterAuth(IoTAuthInfoCFG authInfo)
        {
            inCarVideoX.BWCNet_RegisterAuth(authInfo);
        }

        /// <summary>
        /// OC(BWCNet.Connect)
        /// </summary>
        ///
        /// <param name="ipAddress">IPAhX</param>
        /// <param name="authInfo">[U¼EpX[h</param>
        public VPUNetConnectRetCD Connect(string ipAddress, IoTAuthInfoCFG authInfo)
        {
            // The connection result code comes straight from the API; this class adds no retry and
            // no mapping.
            return inCarVideoX.BWCNet_Connect(ipAddress, authInfo);
        }

        /// <summary>
        /// OAEg
        /// </summary>
        public bool Disconnect()
        {
            return inCarVideoX.BWCNet_Disconnect();
        }

        /// <summary>
        /// ÜpÝpt[hô»
        /// </summary>
        ///
        /// <returns>s/ø¢ðÔr (true:¬Þ/false:sÔs.)</returns>
        public bool IsAliveBWC()
        {
            return inCarVideoX.BWCNet_IsAliveBWC();
        }

        /// <summary>
        /// t@CÁæ¾
        /// </summary>
        ///
        /// <param name="ipAddress">IPAhX</param>
        /// <returns>tH_EtZbg¤tZbgÌÛÉX^bvtZbgÅ·B</returns>
        public string[] GetFileList(string ipAddress)
        {
            // The array the API returns is handed back directly, with no filtering here.
            return inCarVideoX.BWCNet_GetFileList(ipAddress);
        }

        /// <summary>
        /// JgOt@CÌ_E[hðs¤B
        /// </summary>
        public bool DownloadBookMarkFile(string ipAddress, string eventName, string filename)
        {
            return inCarVideoX.BWCNet_DownloadBookMarkFile(ipAddress, eventName, filename);
        }

        /// <summary>
        /// GN|CgÉHÉXL[â¼aÉÎ·éÀÀÝèæ¾
        /// </summary>
        ///
        /// <param name="request">¼a[</param>
        /// <returns>â¼aÉÎ·éÀÀÝèl</returns>
        public string[] SendRequest(params string[] request)
        {
            // params lets callers pass loose strings; for example, SendRequest("a", "b") forwards
            // a two-element array.
            return inCarVideoX.BWCNet_SendRequest(request);
        }

        /// <summary>
        /// Xg[~O¿Êîæ¾
        /// </summary>
        ///
        ///  <param name="ipAddress">Ov</param>
        /// <returns>â¼aÉÎ·éÀÀÝèl</returns>
        public BWCStreamSetting GetStreamSetting(string ipAddress)
        {
            return inCarVideoX.BWCNet_GetStreamSetting(ipAddress);
        }

        /// <summary>
        /// æZðÊC«bNZX¹Ý(NTPÌÔx²¨Ì¼e)æ¾
        /// </summary>
        ///
        ///  <param name="ipAddress">Ov</param>
        /// <returns>â¼aÉÎ·éÀÀÝèl</returns>
        public BWCTimeSetting GetTimeSetting(string ipAddress)
        {
            return inCarVideoX.BWCNet_GetTimeSetting(ipAddress);
        }

        /// <summary>
        /// BWCæ¾
        /// </summary>
        ///
        ///  <param name="ipAddress">Ov</param>
        /// <returns>â¼aÉÎ·éÀÀÝèl</returns>
        public ClassifyTagList GetClassifyTagList(string ipAddress)
        {
            return inCarVideoX.BWCNet_GetClassifyTagList(ipAddress);
        }

        /// <summary>
        /// æZ[c¿Êî(CameraSetting.xml)æ¾
        /// </summary>
        ///
        /// <param name="ipAddress">Ov</param>
        /// <returns>æZ[c¿Êîl</returns>
        public BWCmk4ConfigData GetConfigData(string ipAddress)
        {
            return inCarVideoX.BWCNet_GetConfigData(ipAddress);
        }

        /// <summary>
        /// FEÆÌÊm
        /// </summary>
        ///
        /// <param name="notifyMsg">M¼a</param>
        public bool SendNotify(params string[] notifyMsg)
        {
            // NotifyBWC calls this with values such as "*PINotify", "BWRestart", "0", which arrive
            // as one three-element array; the bool result is passed back unmodified.
            return inCarVideoX.BWCNet_SendNotify(notifyMsg);
        }

        // @\ì Ls28469
        /// <summary>
        /// BWÆ ACqrfÊMmF
        /// </summary>
        /// <param name="aTOmsBEF">Ê¬úÀÔi[lbg[Nm§ÆÌÔiA[Uj^CAEgl[msÌj</param>
        /// <param name="aTOmsAFT">Ê¬úÀÔi[lbg[Nm§·éÜÅFÊCAEgl[msÌj</param>
        public bool BWCNet_PIAlive(int aTOmsBEF, int aTOmsAFT, bool noLog)
        {
            // Both timeout values and noLog are passed through untouched; this class applies no
            // defaults or limits.
            return inCarVideoX.BWCNet_PIAlive(aTOmsBEF, aTOmsAFT, noLog);
        }

        /// <summary>
        /// \4S¢8 o^ÒóæªpÌÈ~ÍBWCÌ£IuWFNgÅîsÂ\Éáè±sÔ\èµ¤ªÌÉæèà»ÜÅÌúÅîportæªÈÇàB
        /// </summary>
        public int FsOpen(string ipAddress, string eventName, string fileName, int openflag, string charset)
        {
            // Returns the API's int result as it is; this class gives no meaning to its value.
            return inCarVideoX.BWCNet_FsOpen(ipAddress, eventName, fileName, openflag, charset);
        }
    }
}
