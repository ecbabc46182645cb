/*
 * Holds identification strings for a recorder: firmware and component versions, two MAC addresses,
 * a BIOS date, the serial number and the model name. It also holds serial numbers for two WiFi BWC
 * slots and ten BLE BWC slots. Every field starts as an empty string and every setter turns null
 * into an empty string, so no property returns null for values set through these members.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// システム情報
    /// </summary>
	[Serializable()]
	[System.Reflection.Obfuscation(Exclude=false, Feature="-rename" )]
	public class SystemInfo
	{
		#region Variables 

        /// <summary>
        /// All string fields start empty rather than null, which matches the setters' null-to-empty
        /// rule. A new SystemInfo reports empty strings for anything not yet filled in.
        /// </summary>
        private String recorderVersion = "";
        private String microconVersion = "";
        /// <summary>
        /// The two MAC addresses are kept as plain text, and nothing here checks their format.
        /// </summary>
        private String macAddress1 = "";
        private String macAddress2 = "";
        /// <summary>
        /// The BIOS creation date is stored as text rather than as a DateTime, so no parsing or
        /// validation happens in this class.
        /// </summary>
        private String biosCreationDate = "";
        private String controlPanelVersion = "";
        private String sdControllerVersion = "";
        private String serialNumber = "";
		private String modelName="";
        /// <summary>
        /// The two WiFi BWC serials and the ten BLE BWC serials are separate numbered fields, not
        /// arrays. Adding another slot therefore takes a new field and a new property.
        /// </summary>
        private String bwc1SerialNumber = "";
        private String bwc2SerialNumber = "";
        private String bleBWC1SerialNumber = "";
        private String bleBWC2SerialNumber = "";
        private String bleBWC3SerialNumber = "";
        private String bleBWC4SerialNumber = "";
        private String bleBWC5SerialNumber = "";
        private String bleBWC6SerialNumber = "";
        private String bleBWC7SerialNumber = "";
        private String bleBWC8SerialNumber = "";
        private String bleBWC9SerialNumber = "";
        private String bleBWC10SerialNumber = "";
       
        #endregion

		#region Constructors
		/// <summary>
		/// There is nothing to do here, because the field initializers already give every field an
		/// empty string.
		/// </summary>
		public SystemInfo()
		{
		}
		#endregion

		#region Properties

        /// <summary>
        /// レコーダーバージョン プロパティ
        /// </summary>
        public String RecorderVersion
        {
            get { return recorderVersion; }
            // Null becomes an empty string. Any other text, including whitespace, is stored
            // unchanged.
            set { recorderVersion = ( value == null ) ? "" : value; }
        }
        
        /// <summary>
        /// マイコンバージョン プロパティ
        /// </summary>
        public String MicrocontrollerVersion
        {
            get { return microconVersion; }
            set { microconVersion = ( value == null ) ? "" : value; }
        }
        
        /// <summary>
        /// MAC アドレス（その1）プロパティ
        /// </summary>
        public String RecorderMACAddress1
        {
            get { return macAddress1; }
            set { macAddress1 = ( value == null ) ? "" : value; }
        }

        /// <summary>
        /// MAC アドレス（その2）プロパティ
        /// </summary>
        public String RecorderMACAddress2
        {
            get { return macAddress2; }
            set { macAddress2 = ( value == null ) ? "" : value; }
        }
        
        /// <summary>
        /// BIOS 作成日 プロパティ
        /// </summary>
        public String BIOSCreationDate
        {
            get { return biosCreationDate; }
            set { biosCreationDate = ( value == null ) ? "" : value; }
        }
        
        /// <summary>
        /// 操作パネルバージョン プロパティ
        /// </summary>
        public String ControlPanelVersion
        {
            get { return controlPanelVersion; }
            set { controlPanelVersion = ( value == null ) ? "" : value; }
        }
        
        /// <summary>
        /// ＳＤコントローラー FW バージョン プロパティ
        /// </summary>
        public String SDControllerVersion
        {
            get { return sdControllerVersion; }
            set { sdControllerVersion = ( value == null ) ? "" : value; }
        }

        /// <summary>
        /// レコーダー シリアル番号 プロパティ
        /// </summary>
        public String RecorderSerialNumber
        {
            get { return serialNumber; }
            // RecorderSerialNumber reads and writes the field serialNumber, so the property name
            // and the field name differ.
            set { serialNumber = ( value == null ) ? "" : value; }
        }

        /// <summary>
        /// レコーダー型番 プロパティ
        /// </summary>
		public String RecorderModelName
		{
			get{return modelName;}
			// RecorderModelName maps to the modelName field and uses the same null-to-empty rule.
			set{modelName = ( value == null ) ? "" : value;}
		}

        /// <summary>
        /// WiFi BWC1 シリアル番号  プロパティ
        /// </summary>
        public String BWC1SerialNumber
        {
            get { return bwc1SerialNumber; }
            // The WiFi serial setters apply the same null-to-empty rule as the version setters.
            set { bwc1SerialNumber = ( value == null ) ? "" : value; }
        }

        /// <summary>
        /// WiFi BWC2 シリアル番号  プロパティ
        /// </summary>
        public String BWC2SerialNumber
        {
            get { return bwc2SerialNumber; }
            set { bwc2SerialNumber = ( value == null ) ? "" : value; }
        }

        /// <summary>
        ///  BLE BWC 1 シリアル番号  プロパティ
        /// </summary>
        public String BLEBWC1SerialNumber
        {
            get { return bleBWC1SerialNumber; }
            // Each BLE BWC property with number N reads and writes its own numbered field. Nothing
            // links these slots or checks them for duplicate serials.
            set { bleBWC1SerialNumber = (value == null) ? "" : value; }
        }

        /// <summary>
        /// BLE BWC 2  シリアル番号  プロパティ
        /// </summary>
        public String BLEBWC2SerialNumber
        {
            get { return bleBWC2SerialNumber; }
            set { bleBWC2SerialNumber = (value == null) ? "" : value; }
        }

        /// <summary>
        /// BLE BWC 3 シリアル番号  プロパティ
        /// </summary>
        public String BLEBWC3SerialNumber
        {
            get { return bleBWC3SerialNumber; }
            set { bleBWC3SerialNumber = (value == null) ? "" : value; }
        }

        /// <summary>
        ///  BLE BWC 4 シリアル番号  プロパティ
        /// </summary>
        public String BLEBWC4SerialNumber
        {
            get { return bleBWC4SerialNumber; }
            set { bleBWC4SerialNumber = (value == null) ? "" : value; }
        }
        
        /// <summary>
        /// BLE BWC 5 シリアル番号  プロパティ
        /// </summary>
        public String BLEBWC5SerialNumber
        {
            get { return bleBWC5SerialNumber; }
            set { bleBWC5SerialNumber = (value == null) ? "" : value; }
        }

        /// <summary>
        ///  BLE BWC 6 シリアル番号  プロパティ
        /// </summary>
        public String BLEBWC6SerialNumber
        {
            get { return bleBWC6SerialNumber; }
            set { bleBWC6SerialNumber = (value == null) ? "" : value; }
        }

        /// <summary>
        /// BLE BWC 7 シリアル番号  プロパティ
        /// </summary>
        public String BLEBWC7SerialNumber
        {
            get { return bleBWC7SerialNumber; }
            set { bleBWC7SerialNumber = (value == null) ? "" : value; }
        }

        /// <summary>
        /// BLE BWC 8 シリアル番号  プロパティ
        /// </summary>
        public String BLEBWC8SerialNumber
        {
            get { return bleBWC8SerialNumber; }
            set { bleBWC8SerialNumber = (value == null) ? "" : value; }
        }

        /// <summary>
        /// BLE BWC 9 シリアル番号  プロパティ
        /// </summary>
        public String BLEBWC9SerialNumber
        {
            get { return bleBWC9SerialNumber; }
            set { bleBWC9SerialNumber = (value == null) ? "" : value; }
        }

        /// <summary>
        /// BLE BWC 10 シリアル番号  プロパティ
        /// </summary>
        public String BLEBWC10SerialNumber
        {
            get { return bleBWC10SerialNumber; }
            // The tenth BLE slot is the last one. There is no indexed accessor, so callers must
            // choose the numbered property.
            set { bleBWC10SerialNumber = (value == null) ? "" : value; }
        }
        #endregion
    }
}
