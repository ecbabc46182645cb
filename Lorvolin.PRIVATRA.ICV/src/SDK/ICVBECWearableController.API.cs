using System.Collections.Generic;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICV Backend Controller API Wearable Controller
    /// </summary>
    [ICVApplicationAPIAttribute()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public interface IICVBECWearableControllerAPI
    {
        /// <summary>
        /// Wearable Upload Start
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.WearableUploadStart, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void WearableUploadStart();

        /// <summary>
        /// Set LED
        /// </summary>
        /// <returns>Error Info</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.SetLED)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        ShowErrorInfo SetLED(string macAddress);

        /// <summary>
        /// Set Officer
        /// </summary>
        /// <returns>Error Info</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.SetOfficer)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        ShowErrorInfo SetOfficer(string macAddress, string newOfficerID);

        /// <summary>
        /// ClearOfficer
        /// </summary>
        /// <returns>Error Info</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.ClearOfficer)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        ShowErrorInfo ClearOfficer(string macAddress);

        /// <summary>
        /// Wearable Upload Stop
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.WearableUploadStop)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void WearableUploadStop();

        /// <summary>
        /// ScreenChange
        /// </summary>
        /// <returns>Error Info</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.ScreenChange)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        ShowErrorInfo ScreenChange();

        //■BWC対応
        /// <summary>
        /// BWC USB Upload Start
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.BWCUSBUploadStart, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCUSBUploadStart();

        /// <summary>
        /// Set BWC LED
        /// </summary>
        /// <returns>Error Info</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.SetBWCLED)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        ShowErrorInfo SetBWCLED(string serial);

        /// <summary>
        /// Set Officer BWC
        /// </summary>
        /// <returns>Error Info</returns>
        //■BWC手順書.pdf
        //#_4_1_7_4 SetOfficer(BWC)
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.SetOfficerBWC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        ShowErrorInfo SetOfficerBWC(string serial, string newOfficerID, string field1Value
                                              , string field2Value, string field3Value, string field4Value
                                              , string field5Value, string first, string middle, string last, int userID);


        /// <summary>
        /// BWC USB Upload Stop
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.BWCUSBUploadStop)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCUSBUploadStop();

        /// <summary>
        /// BWC Wireless Upload Start
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.BWCWirelessUploadStart, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCWirelessUploadStart();

        /// <summary>
        /// BWC Wireless Upload Stop
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.BWCWirelessUploadStop)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCWirelessUploadStop();

        /// <summary>
        /// Get Officer Information
        /// </summary>
        /// <returns>Error Info</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.GetOfficerList)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        ShowErrorInfo GetOfficerList(out List<OfficerInfo4BWC> responselist);

        /// <summary>
        /// Check whether editing the BWC officer is allowed
        /// </summary>
        /// <returns>true : allowed / false : not allowed</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.IsAllowsEditBWCOfficer)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        bool IsAllowsEditBWCOfficer();

        /// <summary>
        /// Check WearableCAMUploadExtension license
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.IsWearableLicense)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        bool IsWearableLicense();

        /// <summary>
        /// Control WirelessUploadService
        /// </summary>
        /// <param name="mode">True : Start Service / False : Stop Service</param>
        /// <returns>true : Success / false : Error</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.BWCWirelessUploadCtrl)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        bool BWCWirelessUploadCtrl(int mode);

        /// <summary>
        /// Get BWC Info for SetOfficer
        /// BEC-BWC_Control_jp.xls 2-2
        /// </summary>
        /// <param name="serial">BWC serial number</param>
        /// <param name="bwcInfo">BWC Info</param>
        /// <returns>ShowErrorInfo</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.GetBWCInfoForSetOfficer)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        ShowErrorInfo GetBWCInfoForSetOfficer(string serial, out BWCInfo4BEC bwcInfo);

        /// <summary>
        /// Set BWC Info for SetOfficer
        /// BEC-BWC_Control_jp.xls 2-3
        /// </summary>
        /// <param name="bwcInfo">BWC Info</param>
        /// <param name="userID">admin</param>
        /// <param name="officerID">officerID</param>
        /// <returns>ShowErrorInfo</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.SetBWCInfoForSetOfficer)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        ShowErrorInfo SetBWCInfoForSetOfficer(UpdateBWCOfficerInfo bwcInfo, int userID, string officerID);

        /// <summary>
        /// Create QRCode 
        /// BEC-BWC_Control_jp.xls 2-4
        /// </summary>
        /// <param name="officerInfo">officer data for the QR code</param>
        /// <param name="userId">backend user id</param>
        /// <param name="bmpPathSmall">small QR code image path</param>
        /// <param name="bmpPathMedium">medium QR code image path</param>
        /// <param name="bmpPathLarge">large QR code image path</param>
        /// <returns>Error Info</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.CreateQRCode)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        ShowErrorInfo CreateQRCode(WCAMQRCode officerInfo, int userId, out string bmpPathSmall, out string bmpPathMedium, out string bmpPathLarge);

        /// <summary>
        /// QRコードで取得できるField1 - Field5の履歴リストを取得する.
        /// BEC-BWC_Control_jp.xls 2-5
        /// </summary>
        /// <param name="fiveField1History">Field1 history</param>
        /// <param name="fiveField2History">Field2 history</param>
        /// <param name="fiveField3History">Field3 history</param>
        /// <param name="fiveField4History">Field4 history</param>
        /// <param name="fiveField5History">Field5 history</param>
        /// <returns>Error Info</returns>
        [ICVAPIAttribute((int)IICVBECWearableControllerAPIDef.GetQRFiveFieldHistories)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        ShowErrorInfo GetQRFiveFieldHistories(out List<string> fiveField1History, out List<string> fiveField2History, out List<string> fiveField3History, out List<string> fiveField4History, out List<string> fiveField5History);
        
    }
}
