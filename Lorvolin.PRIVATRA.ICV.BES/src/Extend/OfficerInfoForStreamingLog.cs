/*
 * Collects two officers' id, first, middle and last names plus five free field values into one
 * flat object for streaming logs, built from any of three sources. The OfficerInfo constructor
 * reads the first two NameList entries and GetFieldValue(0..4). The HardwareInfo? constructor
 * parses each officer's comma-joined string through setOfficer1 and setOfficer2 and copies
 * field1..field5. The object constructor unboxes a StreamingNotify.Parameter and reads its
 * ParamOfficerInfo payload. Properties skipped by an early return stay null, while the comma
 * parser leaves empty strings.
 */
using System;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Extend;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	public class OfficerInfoForStreamingLog
	{
		#region プロパティ

		/// <summary>
        /// 警察官1 職員番号
		/// </summary>
		public string officer1_id { get; set; }
		/// <summary>
		/// 警察官1 名 
		/// </summary>
		public string officer1_first { get; set; }
		/// <summary>
		/// 警察官1 ミドルネーム
		/// </summary>
		public string officer1_middle { get; set; }
		/// <summary>
		/// 警察官1 性
		/// </summary>
		public string officer1_last { get; set; }
		/// <summary>
		/// 警察官2 職員番号
		/// </summary>
		public string officer2_id { get; set; }
		/// <summary>
		/// 警察官2 名 
		/// </summary>
		public string officer2_first { get; set; }
		/// <summary>
		/// 警察官2 ミドルネーム
		/// </summary>
		public string officer2_middle { get; set; }
		/// <summary>
		/// 警察官2 性
		/// </summary>
		public string officer2_last { get; set; }

		/// <summary>
		/// 任意項目1
		/// </summary>
		public string fieldValue1 { get; set; }
		/// <summary>
		/// 任意項目2
		/// </summary>
		public string fieldValue2 { get; set; }
		/// <summary>
		/// 任意項目3
		/// </summary>
		public string fieldValue3 { get; set; }
		/// <summary>
		/// 任意項目4
		/// </summary>
		public string fieldValue4 { get; set; }
		/// <summary>
		/// 任意項目5
		/// </summary>
		public string fieldValue5 { get; set; }

		#endregion Personal Prop.

        #region XMLからのデシリアライズ

        /// <summary>
        /// 警察官1 情報セット
        /// </summary>
        /// <param name="strOfficer1"></param>
        private void setOfficer1(string strOfficer1)
        {
            // All four parts are cleared first, so a null, empty or short string leaves empty
            // strings instead of values from an earlier call.
            officer1_id = string.Empty;
            officer1_first = string.Empty;
            officer1_middle = string.Empty;
            officer1_last = string.Empty;

            if (string.IsNullOrEmpty(strOfficer1))
                return;

            string[] strOfficerArray = strOfficer1.Split(',');
            // Fewer than four comma parts keeps the cleared values. More than four uses the first
            // four and ignores the rest, so "7,F,,L" gives id 7, first F, an empty middle and last
            // L.
            if ((strOfficerArray == null) || (strOfficerArray.Length < 4))
                return;

            officer1_id = strOfficerArray[0];
            officer1_first = strOfficerArray[1];
            officer1_middle = strOfficerArray[2];
            officer1_last = strOfficerArray[3];
        }

        /// <summary>
        /// 警察官2 情報セット
        /// </summary>
        /// <param name="strOfficer2"></param>
        private void setOfficer2(string strOfficer2)
        {
            officer2_id = string.Empty;
            officer2_first = string.Empty;
            officer2_middle = string.Empty;
            officer2_last = string.Empty;

            if (string.IsNullOrEmpty(strOfficer2))
                return;

            // Same parsing as setOfficer1, applied to the second officer's fields.
            string[] strOfficerArray = strOfficer2.Split(',');
            if ((strOfficerArray == null) || (strOfficerArray.Length < 4))
                return;

            officer2_id = strOfficerArray[0];
            officer2_first = strOfficerArray[1];
            officer2_middle = strOfficerArray[2];
            officer2_last = strOfficerArray[3];
        }

		#endregion デシリアライズ
		#region デフォルトコンストラクタ

        /// <summary>
        /// FesdkのOfficerInfoから生成
        /// </summary>
        public OfficerInfoForStreamingLog(OfficerInfo ofInfo)
		{
            // Needs NameList to hold at least two entries and GetFieldValue to accept indexes 0 to
            // 4; index 0 fills officer 1 and index 1 fills officer 2.
            officer1_id = ofInfo.NameList[0].Id;
            officer1_first = ofInfo.NameList[0].FirstName;
            officer1_middle = ofInfo.NameList[0].MiddleName;
            officer1_last = ofInfo.NameList[0].LastName;

            officer2_id = ofInfo.NameList[1].Id;
            officer2_first = ofInfo.NameList[1].FirstName;
            officer2_middle = ofInfo.NameList[1].MiddleName;
            officer2_last = ofInfo.NameList[1].LastName;

            fieldValue1 = ofInfo.GetFieldValue(0);
            fieldValue2 = ofInfo.GetFieldValue(1);
            fieldValue3 = ofInfo.GetFieldValue(2);
            fieldValue4 = ofInfo.GetFieldValue(3);
            fieldValue5 = ofInfo.GetFieldValue(4);
		}

        /// <summary>
        /// CameraoInfo(HardwareInfo)から生成
        /// </summary>
        /// <param name="hdInfo"></param>
        public OfficerInfoForStreamingLog(HardwareInfo? hdInfo)
        {
            // A null hardware value returns before any property is set, so all thirteen properties
            // stay null rather than empty.
            if (!hdInfo.HasValue)
            {
                return;
            }
            // Each officer string is parsed here, so officer properties end up empty, not null,
            // when the string is missing or malformed, while field values are copied as given.
            setOfficer1(hdInfo.Value.officer1);
            setOfficer2(hdInfo.Value.officer2);

            fieldValue1 = hdInfo.Value.field1;
            fieldValue2 = hdInfo.Value.field2;
            fieldValue3 = hdInfo.Value.field3;
            fieldValue4 = hdInfo.Value.field4;
            fieldValue5 = hdInfo.Value.field5;
        }

        /// <summary>
        /// Commandから生成
        /// </summary>
        /// <param name="sendobj"></param>
        public OfficerInfoForStreamingLog(object sendobj)
        {
            // A null argument leaves every property null.
            if (sendobj == null)
            {
                return;
            }

            // The argument must be a boxed StreamingNotify.Parameter; any other type makes the
            // cast throw InvalidCastException.
            StreamingNotify.Parameter sendparam = (StreamingNotify.Parameter)sendobj;
            if (sendparam.cmdParam == null)
            {
                return;
            }

            // cmdParam must likewise hold a boxed ParamOfficerInfo, with at least two entries in
            // officerlist and five in fieldValue, or the index reads below throw.
            StreamingNotify.ParamOfficerInfo offInfo = (StreamingNotify.ParamOfficerInfo)sendparam.cmdParam;

            officer1_id = offInfo.officerlist[0].id;
            officer1_first = offInfo.officerlist[0].first;
            officer1_middle = offInfo.officerlist[0].middle;
            officer1_last = offInfo.officerlist[0].last;

            officer2_id = offInfo.officerlist[1].id;
            officer2_first = offInfo.officerlist[1].first;
            officer2_middle = offInfo.officerlist[1].middle;
            officer2_last = offInfo.officerlist[1].last;

            // Only fieldValue is read; the payload's fieldName array is not copied into this
            // object.
            fieldValue1 = offInfo.fieldValue[0];
            fieldValue2 = offInfo.fieldValue[1];
            fieldValue3 = offInfo.fieldValue[2];
            fieldValue4 = offInfo.fieldValue[3];
            fieldValue5 = offInfo.fieldValue[4];
        }

        #endregion デフォルトインスタンス


	}
}
