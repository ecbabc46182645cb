/*
 * Converts settings, status and recording data between the FESDK and COMMON object models on one
 * side and the FEBase model on the other, with one static method per direction for each type. Most
 * converters return null for null input, build a new destination and copy each value across.
 * Composite types such as MetaInfo, OfficerInfo, SystemInfoVer25 and the DVD settings call the
 * element converters defined here for their nested objects, lists and arrays. On the FEBase side,
 * DateTime and TimeSpan values are held as strings. CnvFromDateTime and CnvFromTimeSpan write
 * those strings, and CnvToDateTime and CnvToTimeSpan parse them back, so round trips depend on the
 * current culture. The class keeps no state, so calls can come in any order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	#region Utility
	/// <summary>
	/// 他20_staticメソッド定義
	/// </summary>
	public static class FEBaseUtil
	{
        #region 変換
		/// <summary>
		/// 文字列→日付型変換(String→DateTime?)
		/// </summary>
		/// <param name="srcDt">変換もと</param>
		/// <returns>変換された値</returns>
        public static DateTime? CnvToDateTime(string srcDt)
        {
            // Null and empty strings return null before any parsing is tried. A missing FEBase
            // timestamp and an unreadable one therefore look the same to the caller: both give
            // null.
            if (string.IsNullOrEmpty(srcDt))
            {
                return null;
            }

            DateTime result;
            // TryParse uses the current culture's date and time patterns, so the text is read
            // under whatever culture is active at the time of the call. A failed parse returns
            // null rather than throwing. The result has DateTimeKind.Unspecified unless the text
            // carries an offset or a Z, in which case it is converted to local time.
            if (!DateTime.TryParse(srcDt, out result))
            {
                return null;
            }
            return result;
        }

		/// <summary>
		/// 日付型→文字列型変換(DateTime?→String)
		/// </summary>
		/// <param name="srcDt">変換もと</param>
		/// <returns>変換された値</returns>
        public static string CnvFromDateTime(DateTime? srcDt)
        {
            // A null input returns null, not an empty string, so a null DateTime? on the source
            // keeps the FEBase string field null.
            if (srcDt == null)
            {
                return null;
            }
            // In a custom format string, '/' and ':' stand for the current culture's date and time
            // separators, so the output is not fixed text. Under a culture that uses '/' and ':',
            // a value at 13:05:09 plus 42 ms ends in ' 13:05:09.042'. Ticks below one millisecond
            // are dropped, so a round trip through CnvToDateTime can lose up to 9,999 ticks as
            // well as the Kind.
            return srcDt.Value.ToString("yyyy/MM/dd HH:mm:ss.fff");
        }

        /// <summary>
		/// XS専用のフォーマット n 未満0補充する
		/// </summary>
		/// <param name="srcDt">変換もと</param>
		/// <returns>変換された値</returns>
        public static string CnvFromDateTimeICVXS(DateTime srcDt)
        {
            // The text is built piece by piece, and '/', ' ' and ':' are appended as literal
            // characters. Unlike CnvFromDateTime, the separators here do not follow the current
            // culture.
            StringBuilder srcDt_ICVXS = new StringBuilder();

            // Each specifier has two or more letters, so it is read as a custom format even when
            // passed alone. 'MM' yields a zero-padded month such as '03' and 'HH' a 24-hour value
            // such as '07', so each numeric part keeps its full width.
            srcDt_ICVXS.Append(srcDt.ToString("yyyy"));
            srcDt_ICVXS.Append("/");
            srcDt_ICVXS.Append(srcDt.ToString("MM"));
            srcDt_ICVXS.Append("/");
            srcDt_ICVXS.Append(srcDt.ToString("dd"));
            srcDt_ICVXS.Append(" ");
            srcDt_ICVXS.Append(srcDt.ToString("HH"));
            srcDt_ICVXS.Append(":");
            srcDt_ICVXS.Append(srcDt.ToString("mm"));
            srcDt_ICVXS.Append(":");
            srcDt_ICVXS.Append(srcDt.ToString("ss"));
            // The separator before the millisecond part is a colon. A time of 13:05:09 plus 42 ms
            // becomes '13:05:09:042', where CnvFromDateTime writes '.042'.
            srcDt_ICVXS.Append(":");
            // 'fff' pads milliseconds to three digits, so 7 ms becomes '007'. Anything below a
            // millisecond is not written.
            srcDt_ICVXS.Append(srcDt.ToString("fff"));

            return srcDt_ICVXS.ToString();
        }

		/// <summary>
		/// 文字列→時間型変換(String→TimeSpan?)
		/// </summary>
		/// <param name="srcTs">変換もと</param>
		/// <returns>変換された値</returns>
        public static TimeSpan? CnvToTimeSpan(string srcTs)
        {
            // Same null-or-empty short-circuit as CnvToDateTime, so a missing duration string maps
            // to null, not to TimeSpan.Zero.
            if (string.IsNullOrEmpty(srcTs))
            {
                return null;
            }

            TimeSpan result;
            // TimeSpan.TryParse accepts the constant form that CnvFromTimeSpan writes, such as
            // '01:30:00' for ninety minutes or '1.02:00:00' for one day and two hours. Text it
            // cannot read yields null instead of an exception.
            if (!TimeSpan.TryParse(srcTs, out result))
            {
                return null;
            }
            return result;
        }

		/// <summary>
		/// 時間型→文字列型変換(TimeSpan?→String)
		/// </summary>
		/// <param name="srcTs">変換もと</param>
		/// <returns>変換された値</returns>
        public static string CnvFromTimeSpan(TimeSpan? srcTs)
        {
            // A null input returns null, so the string side stays null rather than holding
            // '00:00:00'.
            if (srcTs == null)
            {
                return null;
            }
            // ToString on the nullable forwards to the underlying value, which uses the constant
            // 'c' format. Ninety minutes prints '01:30:00', one day and two hours prints
            // '1.02:00:00', and fractional seconds add seven digits, as in '00:00:01.5000000' for
            // one and a half seconds.
            return srcTs.ToString();
        }

		/// <summary>
		/// タイムゾーンリストの取得
		/// </summary>
		/// <returns>変換された値。存在しない場合は空。</returns>
        public static FEBase.TimeInfo.TimeZoom[] GetTimeZoneList()
        {
            // The zones come from a freshly constructed FESDK.TimeInfo, so the result is whatever
            // that object holds in TimeZoneList after construction. This method makes no other
            // call to obtain them.
            List<FEBase.TimeInfo.TimeZoom> fEBaseList = new List<FEBase.TimeInfo.TimeZoom>();

            FESDK.TimeInfo info = new FESDK.TimeInfo();
            
            // Order is kept: index i of the returned array matches index i of the SDK list. An
            // empty SDK list gives an empty array, not null.
            for (int i = 0; i < info.TimeZoneList.Length; i++)
            {
                FESDK.TimeInfo.TimeZoom result = info.TimeZoneList[i];
                // Each entry is rebuilt through the three-argument FEBase constructor, not through
                // CnvToTimeZoom, which uses the parameterless constructor and setters. A null
                // entry in the SDK list throws NullReferenceException here, because its properties
                // are read directly.
                fEBaseList.Add(new FEBase.TimeInfo.TimeZoom(result.ShortAreaName,result.LongAreaName,result.TimeDifference));
            }

            // ToArray returns a new array, so later changes to the local list cannot reach the
            // caller.
            return fEBaseList.ToArray();

        }
        #endregion

        #region CnvToFE / CnvFromFE

		/// <summary>
		/// SystemInfo変換(FESDK.SystemInfo→SystemInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
		public static FEBase.SystemInfo CnvToSystemInfo(FESDK.SystemInfo srcInfo)
		{
			// Null returns null. Otherwise all nine properties are set in one object initializer,
			// and CnvFromSystemInfo sets the same nine. A property added to either SystemInfo type
			// needs an assignment in both converters to survive a round trip.
			if (srcInfo == null) return null;

			return new FEBase.SystemInfo()
			{
				RecorderVersion = srcInfo.RecorderVersion,
				MicrocontrollerVersion = srcInfo.MicrocontrollerVersion,
				RecorderMACAddress1 = srcInfo.RecorderMACAddress1,
				RecorderMACAddress2 = srcInfo.RecorderMACAddress2,
				BIOSCreationDate = srcInfo.BIOSCreationDate,
				ControlPanelVersion = srcInfo.ControlPanelVersion,
				SDControllerVersion = srcInfo.SDControllerVersion,
				RecorderSerialNumber = srcInfo.RecorderSerialNumber,
				RecorderModelName = srcInfo.RecorderModelName
			};
		}

		/// <summary>
		/// SystemInfo変換(SystemInfo→FESDK.SystemInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
		public static FESDK.SystemInfo CnvFromSystemInfo(FEBase.SystemInfo srcInfo)
		{
			// Mirror of CnvToSystemInfo. Version, MAC address, date and serial values pass through
			// unchanged, in whatever type both sides declare, with no formatting or validation.
			if(srcInfo == null) return null;

			return new FESDK.SystemInfo()
			{
				RecorderVersion = srcInfo.RecorderVersion,
				MicrocontrollerVersion = srcInfo.MicrocontrollerVersion,
				RecorderMACAddress1 = srcInfo.RecorderMACAddress1,
				RecorderMACAddress2 = srcInfo.RecorderMACAddress2,
				BIOSCreationDate = srcInfo.BIOSCreationDate,
				ControlPanelVersion = srcInfo.ControlPanelVersion,
				SDControllerVersion = srcInfo.SDControllerVersion,
				RecorderSerialNumber = srcInfo.RecorderSerialNumber,
				RecorderModelName = srcInfo.RecorderModelName
			};

		}

		/// <summary>
		/// CardInfo変換(FESDK.CardInfo→CardInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.CardInfo CnvToCardInfo(FESDK.CardInfo srcInfo)
        {
            // Null input returns null before the destination is created, so callers can pass an
            // absent card status straight through.
            if (srcInfo == null) return null;

            // The destination is sized from the source's MaxCard. The loops below index every
            // per-slot array from 0 to MaxCard-1 on both objects, so each of those arrays must
            // hold at least MaxCard elements, or IndexOutOfRangeException is thrown. With MaxCard
            // of 2, exactly indexes 0 and 1 are copied.
            var dstInfo = new FEBase.CardInfo(srcInfo.MaxCard);
            dstInfo.FreeSpace = srcInfo.FreeSpace;
            dstInfo.RecordingSlot = srcInfo.RecordingSlot;
            // Elements are written one by one into the arrays the destination already holds; no
            // array is replaced by reference. The destination therefore keeps its own array
            // instances, whatever the element values are.
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.Card[i] = srcInfo.Card[i];
                dstInfo.ReadWrite[i] = srcInfo.ReadWrite[i];
                dstInfo.Format[i] = srcInfo.Format[i];
                dstInfo.TotalCapacity[i] = srcInfo.TotalCapacity[i];
                dstInfo.RemainCapacity[i] = srcInfo.RemainCapacity[i];
            }
            dstInfo.EntryNumber = srcInfo.EntryNumber;
            dstInfo.NeedRestore = srcInfo.NeedRestore;
            dstInfo.NumberOfPlaybackFiles = srcInfo.NumberOfPlaybackFiles;
            // No assignment in this method reads a value written earlier in the same method, so
            // the order of these loops and scalar blocks has no effect on the result.
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.NeedReplaceCard[i] = srcInfo.NeedReplaceCard[i];
                dstInfo.DetailCard[i] = srcInfo.DetailCard[i];
                dstInfo.DetailFormat[i] = srcInfo.DetailFormat[i];
            }
            dstInfo.RemainMinutes = srcInfo.RemainMinutes;
            // DetailState uses the same 0 to MaxCard-1 range and needs the same minimum array
            // length on both sides.
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.DetailState[i] = srcInfo.DetailState[i];
            }
            // The BG-suffixed values are assigned whole, with no per-slot loop, unlike the slot
            // arrays above.
            dstInfo.FreeSpaceBG = srcInfo.FreeSpaceBG;
            dstInfo.RecordingSlotBG = srcInfo.RecordingSlotBG;
            dstInfo.CardBG = srcInfo.CardBG;
            dstInfo.ReadWriteBG = srcInfo.ReadWriteBG;
            dstInfo.FormatBG = srcInfo.FormatBG;
            dstInfo.TotalCapacityBG = srcInfo.TotalCapacityBG;
            dstInfo.RemainCapacityBG = srcInfo.RemainCapacityBG;
            dstInfo.TotalRecTimeBG = srcInfo.TotalRecTimeBG;
            // Model and serial values exist only for slots 1 and 2. They are copied whatever
            // MaxCard is, so they do not depend on the loop range.
            dstInfo.Slot1ModelName = srcInfo.Slot1ModelName;
            dstInfo.Slot1SerialNo = srcInfo.Slot1SerialNo;
            dstInfo.Slot2ModelName = srcInfo.Slot2ModelName;
            dstInfo.Slot2SerialNo = srcInfo.Slot2SerialNo;

            return dstInfo;

        }

		/// <summary>
		/// CardInfo変換(CardInfo→FESDK.CardInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.CardInfo CnvFromCardInfo(FEBase.CardInfo srcInfo)
        {
            // Reverse of CnvToCardInfo with the same fields. The FESDK object is sized from the
            // FEBase MaxCard, so the count carries over unchanged, and the same array-length rule
            // applies to both objects.
            if (srcInfo == null) return null;

            var dstInfo = new FESDK.CardInfo(srcInfo.MaxCard);
            dstInfo.FreeSpace = srcInfo.FreeSpace;
            dstInfo.RecordingSlot = srcInfo.RecordingSlot;
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.Card[i] = srcInfo.Card[i];
                dstInfo.ReadWrite[i] = srcInfo.ReadWrite[i];
                dstInfo.Format[i] = srcInfo.Format[i];
                dstInfo.TotalCapacity[i] = srcInfo.TotalCapacity[i];
                dstInfo.RemainCapacity[i] = srcInfo.RemainCapacity[i];
            }
            // Scalar fields between the loops follow the forward converter's layout. Keeping the
            // two converters line for line alike makes a missing field easy to spot.
            dstInfo.EntryNumber = srcInfo.EntryNumber;
            dstInfo.NeedRestore = srcInfo.NeedRestore;
            dstInfo.NumberOfPlaybackFiles = srcInfo.NumberOfPlaybackFiles;
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.NeedReplaceCard[i] = srcInfo.NeedReplaceCard[i];
                dstInfo.DetailCard[i] = srcInfo.DetailCard[i];
                dstInfo.DetailFormat[i] = srcInfo.DetailFormat[i];
            }
            dstInfo.RemainMinutes = srcInfo.RemainMinutes;
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.DetailState[i] = srcInfo.DetailState[i];
            }
            // The background-recording values and the slot model and serial strings close the
            // copy, as in CnvToCardInfo.
            dstInfo.FreeSpaceBG = srcInfo.FreeSpaceBG;
            dstInfo.RecordingSlotBG = srcInfo.RecordingSlotBG;
            dstInfo.CardBG = srcInfo.CardBG;
            dstInfo.ReadWriteBG = srcInfo.ReadWriteBG;
            dstInfo.FormatBG = srcInfo.FormatBG;
            dstInfo.TotalCapacityBG = srcInfo.TotalCapacityBG;
            dstInfo.RemainCapacityBG = srcInfo.RemainCapacityBG;
            dstInfo.TotalRecTimeBG = srcInfo.TotalRecTimeBG;
            dstInfo.Slot1ModelName = srcInfo.Slot1ModelName;
            dstInfo.Slot1SerialNo = srcInfo.Slot1SerialNo;
            dstInfo.Slot2ModelName = srcInfo.Slot2ModelName;
            dstInfo.Slot2SerialNo = srcInfo.Slot2SerialNo;

            return dstInfo;

        }

		/// <summary>
		/// VersionUpInfo変換(FESDK.VersionUpInfo→VersionUpInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
		public static FEBase.VersionUpInfo CnvToVersionUpInfo(FESDK.VersionUpInfo srcInfo)
		{
            // Copies the four version strings. This is a subset of what SystemInfo carries, and no
            // nested conversion is needed.
            if (srcInfo == null) return null;

            return new FEBase.VersionUpInfo()
            {
                RecorderVersion = srcInfo.RecorderVersion,
                MicrocontrollerVersion = srcInfo.MicrocontrollerVersion,
                ControlPanelVersion = srcInfo.ControlPanelVersion,
                SDControllerVersion = srcInfo.SDControllerVersion
            };
		}

		/// <summary>
		/// VersionUpInfo変換(VersionUpInfo→FESDK.VersionUpInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.VersionUpInfo CnvFromVersionUpInfo(FEBase.VersionUpInfo srcInfo)
        {
            // Reverse mapping of the same four properties; null input gives null.
            if (srcInfo == null) return null;

            return new FESDK.VersionUpInfo()
            {
                RecorderVersion = srcInfo.RecorderVersion,
                MicrocontrollerVersion = srcInfo.MicrocontrollerVersion,
                ControlPanelVersion = srcInfo.ControlPanelVersion,
                SDControllerVersion = srcInfo.SDControllerVersion
            };
        }

		/// <summary>
		/// ServiceInfo変換(FESDK.ServiceInfo→ServiceInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.ServiceInfo CnvToServiceInfo(FESDK.ServiceInfo srcInfo)
        {
            // Ten counters and operating times are copied as they are. Nothing here scales or
            // converts them, so both types must use the same units and value types.
            if (srcInfo == null) return null;

            return new FEBase.ServiceInfo()
            {
                Slot0WritingCount = srcInfo.Slot0WritingCount,
                Slot1WritingCount = srcInfo.Slot1WritingCount,
                RecorderOperatingTime = srcInfo.RecorderOperatingTime,
                FANOperatingTime = srcInfo.FANOperatingTime,
                CameraStartingCount = srcInfo.CameraStartingCount,
                CameraOperatingTime = srcInfo.CameraOperatingTime,
                IRChangeCount = srcInfo.IRChangeCount,
                ZoomOperatingCount = srcInfo.ZoomOperatingCount,
                ControlPanelOperatingTime = srcInfo.ControlPanelOperatingTime,
                BackLightOperatingTime = srcInfo.BackLightOperatingTime
            };
        }

		/// <summary>
		/// ServiceInfo変換(ServiceInfo→FESDK.ServiceInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.ServiceInfo CnvFromServiceInfo(FEBase.ServiceInfo srcInfo)
        {
            // Mirror of CnvToServiceInfo, property for property, so a round trip returns equal
            // values.
            if (srcInfo == null) return null;

            return new FESDK.ServiceInfo()
            {
                Slot0WritingCount = srcInfo.Slot0WritingCount,
                Slot1WritingCount = srcInfo.Slot1WritingCount,
                RecorderOperatingTime = srcInfo.RecorderOperatingTime,
                FANOperatingTime = srcInfo.FANOperatingTime,
                CameraStartingCount = srcInfo.CameraStartingCount,
                CameraOperatingTime = srcInfo.CameraOperatingTime,
                IRChangeCount = srcInfo.IRChangeCount,
                ZoomOperatingCount = srcInfo.ZoomOperatingCount,
                ControlPanelOperatingTime = srcInfo.ControlPanelOperatingTime,
                BackLightOperatingTime = srcInfo.BackLightOperatingTime
            };
        }

		/// <summary>
		/// OfficerNameInfo変換(COMMON.OfficerNameInfo→FEBase.OfficerNameInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.OfficerNameInfo CnvToOfficerNameInfo(COMMON.OfficerNameInfo srcInfo)
        {
            // The COMMON and FEBase officer types carry the same six properties, including
            // Password, which is passed across as stored. CnvToOfficerNameList, CnvToOfficerInfo
            // and CnvToAdminInfo call this for every element.
            if (srcInfo == null) return null;

            return new FEBase.OfficerNameInfo()
            {
                Id = srcInfo.Id,
                No = srcInfo.No,
                FirstName = srcInfo.FirstName,
                MiddleName = srcInfo.MiddleName,
                LastName = srcInfo.LastName,
                Password = srcInfo.Password
            };
        }

		/// <summary>
		/// OfficerNameInfo変換(FEBase.OfficerNameInfo→COMMON.OfficerNameInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static COMMON.OfficerNameInfo CnvFromOfficerNameInfo(FEBase.OfficerNameInfo srcInfo)
        {
            // Inverse of CnvToOfficerNameInfo, called per element by CnvFromOfficerNameList,
            // CnvFromOfficerInfo and CnvFromAdminInfo.
            if (srcInfo == null) return null;

            return new COMMON.OfficerNameInfo()
            {
                Id = srcInfo.Id,
                No = srcInfo.No,
                FirstName = srcInfo.FirstName,
                MiddleName = srcInfo.MiddleName,
                LastName = srcInfo.LastName,
                Password = srcInfo.Password
            };
        }

		/// <summary>
		/// OfficerNameInfoリスト変換(COMMON.OfficerNameList→FEBase.OfficerNameList)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.OfficerNameList CnvToOfficerNameList(COMMON.OfficerNameList srcInfo)
        {
            // Walks the list by index and appends one converted element for each source element,
            // so order and count are kept. A null element becomes a null entry, because
            // CnvToOfficerNameInfo returns null for it instead of throwing.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.OfficerNameList();
            for (int i = 0; i < srcInfo.Count; i++)
            {
                dstInfo.Add(CnvToOfficerNameInfo(srcInfo[i]));
            }
            return dstInfo;
        }

		/// <summary>
		/// OfficerNameInfoリスト変換(FEBase.OfficerNameList→COMMON.OfficerNameList)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static COMMON.OfficerNameList CnvFromOfficerNameList(FEBase.OfficerNameList srcInfo)
        {
            // Same index walk in the other direction. An empty source gives an empty list, not
            // null.
            if (srcInfo == null) return null;

            var dstInfo = new COMMON.OfficerNameList();
            for (int i = 0; i < srcInfo.Count; i++)
            {
                dstInfo.Add(CnvFromOfficerNameInfo(srcInfo[i]));
            }
            return dstInfo;
        }

		/// <summary>
		/// OfficerInfo変換(COMMON.OfficerInfo→FEBase.OfficerInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.OfficerInfo CnvToOfficerInfo(COMMON.OfficerInfo srcInfo)
        {
            // Times travel as strings on the FEBase side. TimeStamp, ShiftStart and ShiftEnd go
            // through CnvFromDateTime, so a null DateTime? becomes a null string and a set value
            // becomes text in the current culture's date format.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.OfficerInfo();
            dstInfo.TimeStamp = FEBaseUtil.CnvFromDateTime(srcInfo.TimeStamp);
            // Names and values are copied through accessor methods with separate counts,
            // FieldNameNum and FieldValueNum, so the two sets need not be the same length. The
            // destination's SetFieldName and SetFieldValue must accept every index below the
            // source's counts.
            for (int i = 0; i < srcInfo.FieldNameNum; i++)
            {
                dstInfo.SetFieldName(i, srcInfo.GetFieldName(i));
            }
            for (int i = 0; i < srcInfo.FieldValueNum; i++)
            {
                dstInfo.SetFieldValue(i, srcInfo.GetFieldValue(i));
            }
            dstInfo.ShiftStart = FEBaseUtil.CnvFromDateTime(srcInfo.ShiftStart);
            dstInfo.ShiftEnd = FEBaseUtil.CnvFromDateTime(srcInfo.ShiftEnd);
            // A null NameList stays null on the destination rather than becoming an empty list, so
            // the two cases remain distinct after conversion.
            if (srcInfo.NameList != null)
            {
                dstInfo.NameList = new FEBase.OfficerNameList();
                for (int i = 0; i < srcInfo.NameList.Count; i++)
                {
                    dstInfo.NameList.Add(CnvToOfficerNameInfo(srcInfo.NameList[i]));
                }
            }
            // FrontEndAuth and ServerAuth are written through the instances the destination
            // already holds; they are never replaced. Both objects must therefore have non-null
            // auth holders, or these lines throw NullReferenceException.
            dstInfo.FrontEndAuth._authMode = srcInfo.FrontEndAuth._authMode;
            dstInfo.FrontEndAuth._authID = srcInfo.FrontEndAuth._authID;
            dstInfo.FrontEndAuth._authPW = srcInfo.FrontEndAuth._authPW;
            dstInfo.ServerAuth._authMode = srcInfo.ServerAuth._authMode;
            dstInfo.ServerAuth._authID = srcInfo.ServerAuth._authID;
            dstInfo.ServerAuth._authPW = srcInfo.ServerAuth._authPW;
            return dstInfo;
        }

		/// <summary>
		/// OfficerInfo変換(FEBase.OfficerInfo→COMMON.OfficerInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static COMMON.OfficerInfo CnvFromOfficerInfo(FEBase.OfficerInfo srcInfo)
        {
            // Reverse path: each time string is parsed with CnvToDateTime. A null, empty or
            // unreadable string becomes a null DateTime? here, without an exception, because no
            // cast is applied.
            if (srcInfo == null) return null;

            var dstInfo = new COMMON.OfficerInfo();
            dstInfo.TimeStamp = FEBaseUtil.CnvToDateTime(srcInfo.TimeStamp);
            // Field names and values again use independent counts, now taken from the FEBase
            // object.
            for (int i = 0; i < srcInfo.FieldNameNum; i++)
            {
                dstInfo.SetFieldName(i, srcInfo.GetFieldName(i));
            }
            for (int i = 0; i < srcInfo.FieldValueNum; i++)
            {
                dstInfo.SetFieldValue(i, srcInfo.GetFieldValue(i));
            }
            dstInfo.ShiftStart = FEBaseUtil.CnvToDateTime(srcInfo.ShiftStart);
            dstInfo.ShiftEnd = FEBaseUtil.CnvToDateTime(srcInfo.ShiftEnd);
            // NameList is rebuilt only when present, matching the forward converter's null
            // handling.
            if (srcInfo.NameList != null)
            {
                dstInfo.NameList = new COMMON.OfficerNameList();
                for (int i = 0; i < srcInfo.NameList.Count; i++)
                {
                    dstInfo.NameList.Add(CnvFromOfficerNameInfo(srcInfo.NameList[i]));
                }
            }
            // The six auth values go into the destination's existing holders, mirroring the
            // forward converter; the same non-null requirement applies.
            dstInfo.FrontEndAuth._authMode = srcInfo.FrontEndAuth._authMode;
            dstInfo.FrontEndAuth._authID = srcInfo.FrontEndAuth._authID;
            dstInfo.FrontEndAuth._authPW = srcInfo.FrontEndAuth._authPW;
            dstInfo.ServerAuth._authMode = srcInfo.ServerAuth._authMode;
            dstInfo.ServerAuth._authID = srcInfo.ServerAuth._authID;
            dstInfo.ServerAuth._authPW = srcInfo.ServerAuth._authPW;
            return dstInfo;
        }

		/// <summary>
		/// AdminInfo変換(FESDK.AdminInfo→FEBase.AdminInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.AdminInfo CnvToAdminInfo(FESDK.AdminInfo srcInfo)
        {
            // The SDK admin list is indexed like a list of COMMON.OfficerNameInfo, so each entry
            // goes through CnvToOfficerNameInfo. The result keeps order and count, and an empty
            // source gives an empty list.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.AdminInfo();
            for (int i = 0; i < srcInfo.Count; i++)
            {
                FEBase.OfficerNameInfo onInfo = CnvToOfficerNameInfo(srcInfo[i]);
                dstInfo.Add(onInfo);
            }
            return dstInfo;

        }

		/// <summary>
		/// AdminInfo変換(FEBase.AdminInfo→FESDK.AdminInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.AdminInfo CnvFromAdminInfo(FEBase.AdminInfo srcInfo)
        {
            // Reverse walk that produces COMMON.OfficerNameInfo entries for the SDK admin list, in
            // the same order.
            if (srcInfo == null) return null;

            var dstInfo = new FESDK.AdminInfo();
            for (int i = 0; i < srcInfo.Count; i++)
            {
                COMMON.OfficerNameInfo onInfo = CnvFromOfficerNameInfo(srcInfo[i]);
                dstInfo.Add(onInfo);
            }
            return dstInfo;

        }

		/// <summary>
		/// PlayTimeInfo変換(FESDK.PlayTimeInfo→FEBase.PlayTimeInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.PlayTimeInfo CnvToPlayTimeInfo(FESDK.PlayTimeInfo srcInfo)
        {
            // Start and end become strings through CnvFromDateTime, and the duration through
            // CnvFromTimeSpan. A clip of ninety seconds, for example, gets the duration
            // '00:01:30'.
            if (srcInfo == null) return null;

            return new FEBase.PlayTimeInfo()
            {
                startTime = CnvFromDateTime(srcInfo.StartTime),
                endTime = CnvFromDateTime(srcInfo.EndTime),
                duration = CnvFromTimeSpan(srcInfo.Duration)
            };
        }

		/// <summary>
		/// PlayTimeInfo変換(FEBase.PlayTimeInfo→FESDK.PlayTimeInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.PlayTimeInfo CnvFromPlayTimeInfo(FEBase.PlayTimeInfo srcInfo)
        {
            // The casts from DateTime? and TimeSpan? need each string to parse. A null, empty or
            // unreadable startTime, endTime or duration makes the helper return null, and casting
            // that null throws InvalidOperationException.
            if (srcInfo == null) return null;

            return new FESDK.PlayTimeInfo()
            {
                StartTime = (DateTime)CnvToDateTime(srcInfo.startTime),
                EndTime = (DateTime)CnvToDateTime(srcInfo.endTime),
                Duration = (TimeSpan)CnvToTimeSpan(srcInfo.duration)
            };
        }

		/// <summary>
		/// TimeZoom変換(FESDK.TimeZoom→FEBase.TimeZoom)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.TimeInfo.TimeZoom CnvToTimeZoom(FESDK.TimeInfo.TimeZoom srcInfo)
        {
            // Builds the FEBase zone with the parameterless constructor and setters; the three
            // properties map one to one. The null check lets null list entries pass through
            // CnvToTimeInfo.
            if (srcInfo == null) return null;

            return new FEBase.TimeInfo.TimeZoom()
            {
                ShortAreaName = srcInfo.ShortAreaName,
                LongAreaName = srcInfo.LongAreaName,
                TimeDifference = srcInfo.TimeDifference
            };
        }

		/// <summary>
		/// TimeZoom変換(FEBase.TimeZoom→FESDK.TimeZoom)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.TimeInfo.TimeZoom CnvFromTimeZoom(FEBase.TimeInfo.TimeZoom srcInfo)
        {
            // Inverse of CnvToTimeZoom, used per element and for CurrentTimeZone by
            // CnvFromTimeInfo.
            if (srcInfo == null) return null;

            return new FESDK.TimeInfo.TimeZoom()
            {
                ShortAreaName = srcInfo.ShortAreaName,
                LongAreaName = srcInfo.LongAreaName,
                TimeDifference = srcInfo.TimeDifference
            };
        }

		/// <summary>
		/// TimeInfo変換(FESDK.TimeInfo→FEBase.TimeInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
		public static FEBase.TimeInfo CnvToTimeInfo(FESDK.TimeInfo srcInfo)
		{
			// srcInfo and its TimeZoneList must be non-null, since Length is read before any
			// element is converted. Null entries and a null CurrentTimeZone carry over as null
			// through CnvToTimeZoom.
			FEBase.TimeInfo dstInfo = new FEBase.TimeInfo();
			// The destination array is allocated at the source length up front. The loop fills
			// indexes 0 to Length-1, so the order of zones is kept.
			dstInfo.TimeZoneList = new FEBase.TimeInfo.TimeZoom[srcInfo.TimeZoneList.Length];
			for (int i = 0; i < srcInfo.TimeZoneList.Length; i++)
			{
				dstInfo.TimeZoneList[i] = CnvToTimeZoom(srcInfo.TimeZoneList[i]);
			}
			// CurrentTimeZone is converted as its own object, not looked up in the converted list.
			// It is a separate instance even when it describes the same zone as a list entry.
			dstInfo.CurrentTimeZone = CnvToTimeZoom(srcInfo.CurrentTimeZone);
			// TimeZone and TimeSelect are plain assignments with no conversion.
			dstInfo.TimeZone = srcInfo.TimeZone;
			dstInfo.TimeSelect = srcInfo.TimeSelect;
			return dstInfo;
		}

		/// <summary>
		/// TimeInfo変換(FEBase.TimeInfo→FESDK.TimeInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.TimeInfo CnvFromTimeInfo(FEBase.TimeInfo srcInfo)
        {
            // Same preconditions in this direction: srcInfo and srcInfo.TimeZoneList must be
            // non-null. Any list the new FESDK.TimeInfo set up on construction is replaced by the
            // array built below.
            FESDK.TimeInfo dstInfo = new FESDK.TimeInfo();
            dstInfo.TimeZoneList = new FESDK.TimeInfo.TimeZoom[srcInfo.TimeZoneList.Length];
            for (int i = 0; i < srcInfo.TimeZoneList.Length; i++)
            {
                dstInfo.TimeZoneList[i] = CnvFromTimeZoom(srcInfo.TimeZoneList[i]);
            }
            dstInfo.CurrentTimeZone = CnvFromTimeZoom(srcInfo.CurrentTimeZone);
            dstInfo.TimeZone = srcInfo.TimeZone;
            dstInfo.TimeSelect = srcInfo.TimeSelect;
            return dstInfo;
        }

		/// <summary>
		/// NetworkInfo変換(FESDK.NetworkInfo→FEBase.NetworkInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.NetworkInfo CnvToNetworkInfo(FESDK.NetworkInfo srcInfo)
        {
            // Copies the two HTTP port values, then each port entry field by field. Null input
            // gives null.
            if (srcInfo == null) return null;

            FEBase.NetworkInfo dstInfo = new FEBase.NetworkInfo();
            dstInfo.HTTPPortMedia = srcInfo.HTTPPortMedia;
            dstInfo.HTTPPortRAM = srcInfo.HTTPPortRAM;
            // The loop bound is the destination's MaxPort, and the source is read at the same
            // index, so the source must expose at least that many ports. Values are written into
            // the object that dstInfo.GetPortInfo returns, and dstInfo is never reassigned, so the
            // copy takes effect only if that method returns the instance dstInfo holds.
            for (int i = 0; i < dstInfo.MaxPort; i++)
            {
                FESDK.NetworkInfo.Network srcNetwork = srcInfo.GetPortInfo(i);
                FEBase.NetworkInfo.Network dstNetwork = dstInfo.GetPortInfo(i);
                dstNetwork.DefaultGateway = srcNetwork.DefaultGateway;
                dstNetwork.DHCP = srcNetwork.DHCP;
                dstNetwork.DNSServer = srcNetwork.DNSServer;
                dstNetwork.IPAddress = srcNetwork.IPAddress;
                dstNetwork.Priority = srcNetwork.Priority;
                dstNetwork.SubnetMask = srcNetwork.SubnetMask;
            }
            return dstInfo;
        }

		/// <summary>
		/// NetworkInfo変換(FEBase.NetworkInfo→FESDK.NetworkInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.NetworkInfo CnvFromNetworkInfo(FEBase.NetworkInfo srcInfo)
        {
            // Reverse of CnvToNetworkInfo. The bound now comes from the new FESDK object's
            // MaxPort.
            if (srcInfo == null) return null;

            FESDK.NetworkInfo dstInfo = new FESDK.NetworkInfo();
            dstInfo.HTTPPortMedia = srcInfo.HTTPPortMedia;
            dstInfo.HTTPPortRAM = srcInfo.HTTPPortRAM;
            for (int i = 0; i < dstInfo.MaxPort; i++)
            {
                FEBase.NetworkInfo.Network srcNetwork = srcInfo.GetPortInfo(i);
                FESDK.NetworkInfo.Network dstNetwork = dstInfo.GetPortInfo(i);
                dstNetwork.DefaultGateway = srcNetwork.DefaultGateway;
                dstNetwork.DHCP = srcNetwork.DHCP;
                dstNetwork.DNSServer = srcNetwork.DNSServer;
                dstNetwork.IPAddress = srcNetwork.IPAddress;
                dstNetwork.Priority = srcNetwork.Priority;
                dstNetwork.SubnetMask = srcNetwork.SubnetMask;
            }
            return dstInfo;
        }

		/// <summary>
		/// WLANInfo変換(FESDK.WLANInfo→FEBase.WLANInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.WLANInfo CnvToWLANInfo(FESDK.WLANInfo srcInfo)
        {
            // ConnectionOrder is copied first, then each entry below the new destination's
            // MaxSetting. As in the network converter, values are written into the objects
            // GetSetting returns and are never stored back.
            if (srcInfo == null) return null;

            FEBase.WLANInfo dstInfo = new FEBase.WLANInfo();
            dstInfo.ConnectionOrder = srcInfo.ConnectionOrder;
            for (int i = 0; i < dstInfo.MaxSetting; i++)
            {
                FESDK.WLANInfo.WLAN srcSetting = srcInfo.GetSetting(i);
                FEBase.WLANInfo.WLAN dstSetting = dstInfo.GetSetting(i);
                dstSetting.Encryption = srcSetting.Encryption;
                dstSetting.IndexKey = srcSetting.IndexKey;
                dstSetting.NetworkID = srcSetting.NetworkID;
                dstSetting.SSID = srcSetting.SSID;
            }

            return dstInfo;
        }

		/// <summary>
		/// WLANInfo変換(FEBase.WLANInfo→FESDK.WLANInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.WLANInfo CnvFromWLANInfo(FEBase.WLANInfo srcInfo)
        {
            // Inverse mapping. The source must provide a setting for every index below the FESDK
            // destination's MaxSetting.
            if (srcInfo == null) return null;

            FESDK.WLANInfo dstInfo = new FESDK.WLANInfo();
            dstInfo.ConnectionOrder = srcInfo.ConnectionOrder;
            for (int i = 0; i < dstInfo.MaxSetting; i++)
            {
                FEBase.WLANInfo.WLAN srcSetting = srcInfo.GetSetting(i);
                FESDK.WLANInfo.WLAN dstSetting = dstInfo.GetSetting(i);
                dstSetting.Encryption = srcSetting.Encryption;
                dstSetting.IndexKey = srcSetting.IndexKey;
                dstSetting.NetworkID = srcSetting.NetworkID;
                dstSetting.SSID = srcSetting.SSID;
            }

            return dstInfo;
        }


		/// <summary>
		/// ProgramedRecordInfo変換(FESDK.ProgramedRecordInfo→FEBase.ProgramedRecordInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
		public static FEBase.ProgramedRecordInfo CnvToProgramedRecordInfo(FESDK.ProgramedRecordInfo srcInfo)
		{
            // The schedule is read and written one day at a time through out parameters, which is
            // why each pass declares fresh locals for the flag and the two times.
            if (srcInfo == null) return null;

			FEBase.ProgramedRecordInfo dstInfo = new FEBase.ProgramedRecordInfo();
			dstInfo.IsProgramedRecord = srcInfo.IsProgramedRecord;
			// The index runs over the fixed values 0 through 7, each cast to
			// FESDK.ProgramRecordDay. The FEBase SetDateTime takes that same FESDK enum, so no day
			// mapping is needed.
			for (int day = 0; day < 8; day++)
			{
				bool isProgram;
				DateTime startTime;
				DateTime endTime;
				srcInfo.GetDateTime((FESDK.ProgramRecordDay)day, out isProgram, out startTime, out endTime);
				// The times come out as non-nullable DateTime values, so CnvFromDateTime never
				// returns null here and every day gets two strings, even when isProgram is false.
				dstInfo.SetDateTime((FESDK.ProgramRecordDay)day, isProgram, CnvFromDateTime(startTime), CnvFromDateTime(endTime));
			}
			return dstInfo;
		}

		/// <summary>
		/// ProgramedRecordInfo変換(FEBase.ProgramedRecordInfo→FESDK.ProgramedRecordInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.ProgramedRecordInfo CnvFromProgramedRecordInfo(FEBase.ProgramedRecordInfo srcInfo)
        {
            // Reverse direction over the same eight day indexes and the same FESDK enum.
            if (srcInfo == null) return null;

            FESDK.ProgramedRecordInfo dstInfo = new FESDK.ProgramedRecordInfo();
            dstInfo.IsProgramedRecord = srcInfo.IsProgramedRecord;
            for (int day = 0; day < 8; day++)
            {
                bool isProgram;
                string stStartTime;
                string stEndTime;
                srcInfo.GetDateTime((FESDK.ProgramRecordDay)day, out isProgram, out stStartTime, out stEndTime);
                // Both strings must parse. CnvToDateTime returns null for a null, empty or
                // unreadable string, and the cast then throws InvalidOperationException. Each
                // day's start and end must be filled even when isProgram is false.
                var startTime = (DateTime)CnvToDateTime(stStartTime);
                var endTime = (DateTime)CnvToDateTime(stEndTime);
                dstInfo.SetDateTime((FESDK.ProgramRecordDay)day, isProgram, startTime, endTime);
            }
            return dstInfo;
        }

		/// <summary>
		/// CameraList変換(FESDK.CameraList→FEBase.CameraList)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.CameraList CnvToCameraList(FESDK.CameraList srcInfo)
        {
            if (srcInfo == null) return null;

            return new FEBase.CameraList();
        }

		/// <summary>
		/// CameraList変換(FEBase.CameraList→FESDK.CameraList)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.CameraList CnvFromCameraList(FEBase.CameraList srcInfo)
        {
            if (srcInfo == null) return null;

            return new FESDK.CameraList();
        }

		/// <summary>
		/// CameraInfo変換(FESDK.CameraInfo→FEBase.CameraInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.CameraInfo CnvToCameraInfo(FESDK.CameraInfo srcInfo)
        {
            // Nine camera settings are copied one to one, with no range checks, so any value the
            // source holds is passed on.
            if (srcInfo == null) return null;

            return new FEBase.CameraInfo()
            {
                AGCLevel = srcInfo.AGCLevel,
                AutoFocus = srcInfo.AutoFocus,
                AutoZoomEndPosition = srcInfo.AutoZoomEndPosition,
                AutoZoomMagnification = srcInfo.AutoZoomMagnification,
                AutoZoomTime = srcInfo.AutoZoomTime,
                Flip = srcInfo.Flip,
                IRLevel = srcInfo.IRLevel,
                IRTime = srcInfo.IRTime,
                ZoomLimit = srcInfo.ZoomLimit
            };
        }

		/// <summary>
		/// CameraInfo変換(FEBase.CameraInfo→FESDK.CameraInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.CameraInfo CnvFromCameraInfo(FEBase.CameraInfo srcInfo)
        {
            // Mirror of CnvToCameraInfo, so both types must keep the same nine properties.
            if (srcInfo == null) return null;

            return new FESDK.CameraInfo()
            {
                AGCLevel = srcInfo.AGCLevel,
                AutoFocus = srcInfo.AutoFocus,
                AutoZoomEndPosition = srcInfo.AutoZoomEndPosition,
                AutoZoomMagnification = srcInfo.AutoZoomMagnification,
                AutoZoomTime = srcInfo.AutoZoomTime,
                Flip = srcInfo.Flip,
                IRLevel = srcInfo.IRLevel,
                IRTime = srcInfo.IRTime,
                ZoomLimit = srcInfo.ZoomLimit
            };
        }

		/// <summary>
		/// GPI変換(FESDK.GPI→FEBase.GPI)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.GPIInfo.GPI CnvToGPI(FESDK.GPIInfo.GPI srcInfo)
        {
            // Converts a single channel, copying five properties one to one. CnvToGPIInfo copies
            // the same five inline instead of calling this method, so a property added to GPI must
            // be handled in both places.
            if (srcInfo == null) return null;

            return new FEBase.GPIInfo.GPI()
            {
                Name = srcInfo.Name,
                Action = srcInfo.Action,
                Detection = srcInfo.Detection,
                Printable = srcInfo.Printable,
                Signal = srcInfo.Signal
            };
        }

		/// <summary>
		/// GPI変換(FEBase.GPI→FESDK.GPI)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.GPIInfo.GPI CnvFromGPI(FEBase.GPIInfo.GPI srcInfo)
        {
            // Inverse of CnvToGPI. CnvFromGPIInfo also repeats the five assignments instead of
            // calling this.
            if (srcInfo == null) return null;

            return new FESDK.GPIInfo.GPI()
            {
                Name = srcInfo.Name,
                Action = srcInfo.Action,
                Detection = srcInfo.Detection,
                Printable = srcInfo.Printable,
                Signal = srcInfo.Signal
            };
        }

		/// <summary>
		/// GPIInfo変換(FESDK.GPIInfo→FEBase.GPIInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.GPIInfo CnvToGPIInfo(FESDK.GPIInfo srcInfo)
        {
            // The destination is constructed with the source's MaxChannel, and the loop writes
            // through GetGPI(i) on both sides for each channel below that count.
            if (srcInfo == null) return null;

            FEBase.GPIInfo dstInfo = new FEBase.GPIInfo(srcInfo.MaxChannel);
            dstInfo.Signal = srcInfo.Signal;
            dstInfo.Enable = srcInfo.Enable;
            for(int i =0;i<srcInfo.MaxChannel;i++)
            {
                // C# allows assigning a property on a method's return value only for reference
                // types, so GetGPI returns the channel object dstInfo keeps, and these writes land
                // in dstInfo. GetGPI is called once per property, five calls per side for each
                // channel.
                dstInfo.GetGPI(i).Name = srcInfo.GetGPI(i).Name;
                dstInfo.GetGPI(i).Action = srcInfo.GetGPI(i).Action;
                dstInfo.GetGPI(i).Detection = srcInfo.GetGPI(i).Detection;
                dstInfo.GetGPI(i).Printable = srcInfo.GetGPI(i).Printable;
                dstInfo.GetGPI(i).Signal = srcInfo.GetGPI(i).Signal;
            }
            return dstInfo;
        }

		/// <summary>
		/// GPIInfo変換(FEBase.GPIInfo→FESDK.GPIInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.GPIInfo CnvFromGPIInfo(FEBase.GPIInfo srcInfo)
        {
            // Reverse conversion. The channel count again comes from the source, and the same
            // reference-type reasoning applies to GetGPI.
            if (srcInfo == null) return null;

            FESDK.GPIInfo dstInfo = new FESDK.GPIInfo(srcInfo.MaxChannel);
            dstInfo.Signal = srcInfo.Signal;
            dstInfo.Enable = srcInfo.Enable;
            for (int i = 0; i < srcInfo.MaxChannel; i++)
            {
                dstInfo.GetGPI(i).Name = srcInfo.GetGPI(i).Name;
                dstInfo.GetGPI(i).Action = srcInfo.GetGPI(i).Action;
                dstInfo.GetGPI(i).Detection = srcInfo.GetGPI(i).Detection;
                dstInfo.GetGPI(i).Printable = srcInfo.GetGPI(i).Printable;
                dstInfo.GetGPI(i).Signal = srcInfo.GetGPI(i).Signal;
            }
            return dstInfo;
        }

		/// <summary>
		/// GPSInfo変換(FESDK.GPSInfo→FEBase.GPSInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.GPSInfo CnvToGPSInfo(FESDK.GPSInfo srcInfo)
        {
            // CollectionTime, Connect and Geodetic are assigned unchanged. CollectionTime does not
            // pass through the date-string helpers, so it keeps whatever type both sides declare.
            if (srcInfo == null) return null;

            return new FEBase.GPSInfo()
            {
                CollectionTime = srcInfo.CollectionTime,
                Connect = srcInfo.Connect,
                Geodetic = srcInfo.Geodetic
            };
        }

		/// <summary>
		/// GPSInfo変換(FEBase.GPSInfo→FESDK.GPSInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.GPSInfo CnvFromGPSInfo(FEBase.GPSInfo srcInfo)
        {
            // Mirror of CnvToGPSInfo.
            if (srcInfo == null) return null;

            return new FESDK.GPSInfo()
            {
                CollectionTime = srcInfo.CollectionTime,
                Connect = srcInfo.Connect,
                Geodetic = srcInfo.Geodetic
            };
        }

		/// <summary>
		/// RadarGunInfo変換(FESDK.RadarGunInfo→FEBase.RadarGunInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.RadarGunInfo CnvToRadarGunInfo(FESDK.RadarGunInfo srcInfo)
        {
            // Fourteen serial-link and speed settings are copied one to one, including ModelList,
            // which is assigned as a single value rather than element by element.
            if (srcInfo == null) return null;

            return new FEBase.RadarGunInfo()
            {
                BaudRate = srcInfo.BaudRate,
                BitLength = srcInfo.BitLength,
                BufferSize = srcInfo.BufferSize,
                CameraSelection = srcInfo.CameraSelection,
                Connect = srcInfo.Connect,
                Delimiter = srcInfo.Delimiter,
                Model = srcInfo.Model,
                ModelList = srcInfo.ModelList,
                OwnSpeed = srcInfo.OwnSpeed,
                Parity = srcInfo.Parity,
                ReceiveTimeout = srcInfo.ReceiveTimeout,
                StopBit = srcInfo.StopBit,
                TargetSpeed = srcInfo.TargetSpeed,
                Unit = srcInfo.Unit

            };
        }

		/// <summary>
		/// RadarGunInfo変換(FEBase.RadarGunInfo→FESDK.RadarGunInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.RadarGunInfo CnvFromRadarGunInfo(FEBase.RadarGunInfo srcInfo)
        {
            // Inverse mapping with the same fourteen properties, ModelList again assigned whole.
            if (srcInfo == null) return null;

            return new FESDK.RadarGunInfo()
            {
                BaudRate = srcInfo.BaudRate,
                BitLength = srcInfo.BitLength,
                BufferSize = srcInfo.BufferSize,
                CameraSelection = srcInfo.CameraSelection,
                Connect = srcInfo.Connect,
                Delimiter = srcInfo.Delimiter,
                Model = srcInfo.Model,
                ModelList = srcInfo.ModelList,
                OwnSpeed = srcInfo.OwnSpeed,
                Parity = srcInfo.Parity,
                ReceiveTimeout = srcInfo.ReceiveTimeout,
                StopBit = srcInfo.StopBit,
                TargetSpeed = srcInfo.TargetSpeed,
                Unit = srcInfo.Unit

            };
        }

		/// <summary>
		/// GPO変換(FESDK.GPO→FEBase.GPO)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.GPOInfo.GPO CnvToGPOInfo(FESDK.GPOInfo.GPO srcInfo)
        {
            // The name CnvToGPOInfo is overloaded. This version takes one GPO and copies only
            // Signal; the one below takes a whole GPOInfo. The compiler picks the overload by
            // argument type.
            if (srcInfo == null) return null;

            return new FEBase.GPOInfo.GPO()
            {
                Signal = srcInfo.Signal
            };
        }

		/// <summary>
		/// GPO変換(FEBase.GPO→FESDK.GPO)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.GPOInfo.GPO CnvFromGPOInfo(FEBase.GPOInfo.GPO srcInfo)
        {
            // Inverse single-channel version; it also shares its name with the GPOInfo overload
            // below.
            if (srcInfo == null) return null;

            return new FESDK.GPOInfo.GPO()
            {
                Signal = srcInfo.Signal
            };
        }

		/// <summary>
		/// GPOInfo変換(FESDK.GPOInfo→FEBase.GPOInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.GPOInfo CnvToGPOInfo(FESDK.GPOInfo srcInfo)
        {
            if (srcInfo == null) return null;

            // Unlike GPIInfo, the destination is built with the parameterless constructor, while
            // the loop runs to the source's MaxChannel. The new FEBase.GPOInfo must therefore
            // already hold at least that many channels. As with GetGPI, assigning Signal on
            // GetGPO's return value requires a reference type, so the write reaches dstInfo.
            FEBase.GPOInfo dstInfo = new FEBase.GPOInfo();

            for (int i = 0; i < srcInfo.MaxChannel; i++)
            {
                dstInfo.GetGPO(i).Signal = srcInfo.GetGPO(i).Signal;
            }
            return dstInfo;
        }

		/// <summary>
		/// GPOInfo変換(FEBase.GPOInfo→FESDK.GPOInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.GPOInfo CnvFromGPOInfo(FEBase.GPOInfo srcInfo)
        {
            if (srcInfo == null) return null;

            // Same pattern toward the SDK: a default-constructed destination and a channel count
            // taken from the source.
            FESDK.GPOInfo dstInfo = new FESDK.GPOInfo();

            for (int i = 0; i < srcInfo.MaxChannel; i++)
            {
                dstInfo.GetGPO(i).Signal = srcInfo.GetGPO(i).Signal;
            }
            return dstInfo;
        }

		/// <summary>
		/// OSDInfo変換(FESDK.OSDInfo→FEBase.OSDInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.OSDInfo CnvToOSDInfo(FESDK.OSDInfo srcInfo)
        {
            // Eight on-screen display settings are copied one to one. CnvToMetaInfo uses this for
            // its OSDSetting.
            if (srcInfo == null) return null;

            return new FEBase.OSDInfo()
            {
                DateStyle = srcInfo.DateStyle,
                MainDisplayPosition = srcInfo.MainDisplayPosition,
                ShowGPI = srcInfo.ShowGPI,
                ShowMainOSD = srcInfo.ShowMainOSD,
                ShowSubOSD = srcInfo.ShowSubOSD,
                ShowTime = srcInfo.ShowTime,
                ShowVehicleID = srcInfo.ShowVehicleID,
                SubDisplayPosition = srcInfo.SubDisplayPosition
            };
        }

		/// <summary>
		/// OSDInfo変換(FEBase.OSDInfo→FESDK.OSDInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.OSDInfo CnvFromOSDInfo(FEBase.OSDInfo srcInfo)
        {
            // Inverse, used by CnvFromMetaInfo for OSDSetting.
            if (srcInfo == null) return null;

            return new FESDK.OSDInfo()
            {
                DateStyle = srcInfo.DateStyle,
                MainDisplayPosition = srcInfo.MainDisplayPosition,
                ShowGPI = srcInfo.ShowGPI,
                ShowMainOSD = srcInfo.ShowMainOSD,
                ShowSubOSD = srcInfo.ShowSubOSD,
                ShowTime = srcInfo.ShowTime,
                ShowVehicleID = srcInfo.ShowVehicleID,
                SubDisplayPosition = srcInfo.SubDisplayPosition
            };
        }

		/// <summary>
		/// OSDInfoMetaver25変換(FESDK.OSDInfoMetaver25→FEBase.OSDInfoMetaver25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.OSDInfoMetaVer25 CnvToOSDInfoMetaVer25(FESDK.OSDInfoMetaVer25 srcInfo)
        {
            // Per-entry converter for the OSDSettingVer25 array in MetaInfo. Seven properties are
            // copied one to one.
            if (srcInfo == null) return null;

            return new FEBase.OSDInfoMetaVer25()
            {
                Id = srcInfo.Id,
                ShowDate = srcInfo.ShowDate,
                ShowField = srcInfo.ShowField,
                ShowTrigger = srcInfo.ShowTrigger,
                ShowOfficerId = srcInfo.ShowOfficerId,
                ShowCameraId = srcInfo.ShowCameraId,
                ShowOSDPosition = srcInfo.ShowOSDPosition
            };
        }

		/// <summary>
		/// OSDInfoMetaver25変換(FEBase.OSDInfoMetaver25→FESDK.OSDInfoMetaver25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.OSDInfoMetaVer25 CnvFromOSDInfoMetaVer25(FEBase.OSDInfoMetaVer25 srcInfo)
        {
            // Inverse, called per element by CnvFromMetaInfo.
            if (srcInfo == null) return null;

            return new FESDK.OSDInfoMetaVer25()
            {
                Id = srcInfo.Id,
                ShowDate = srcInfo.ShowDate,
                ShowField = srcInfo.ShowField,
                ShowTrigger = srcInfo.ShowTrigger,
                ShowOfficerId = srcInfo.ShowOfficerId,
                ShowCameraId = srcInfo.ShowCameraId,
                ShowOSDPosition = srcInfo.ShowOSDPosition
            };
        }
		
		/// <summary>RecordInfo変換(FESDK.RecordInfo→FEBase.RecordInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.RecordInfo CnvToRecordInfo(FESDK.RecordInfo srcInfo)
        {
            // Seventeen recording settings are copied one to one. The pre- and post-record times
            // are passed as values, not through the TimeSpan string helpers.
            if (srcInfo == null) return null;

            return new FEBase.RecordInfo()
            {
                Audio2Record = srcInfo.Audio2Record,
                AudioPostRecordTime = srcInfo.AudioPostRecordTime,
                AudioPreRecordTime = srcInfo.AudioPreRecordTime,
                AudioSelect = srcInfo.AudioSelect,
                BackgroundRecMod = srcInfo.BackgroundRecMod,
                BackRecPreset = srcInfo.BackRecPreset,
                EndlessRecord = srcInfo.EndlessRecord,
                ErrorTally = srcInfo.ErrorTally,
                ForceClassify = srcInfo.ForceClassify,
                IntermittentRecord = srcInfo.IntermittentRecord,
                PowerOnRecord = srcInfo.PowerOnRecord,
                RecordQuality = srcInfo.RecordQuality,
                RecordTally = srcInfo.RecordTally,
                RecordTime = srcInfo.RecordTime,
                UploadDuringRecord = srcInfo.UploadDuringRecord,
                VideoPostRecordTime = srcInfo.VideoPostRecordTime,
                VideoPreRecordTime = srcInfo.VideoPreRecordTime
            };
        }

		/// <summary>
		/// RecordInfo変換(FEBase.RecordInfo→FESDK.RecordInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.RecordInfo CnvFromRecordInfo(FEBase.RecordInfo srcInfo)
        {
            // Mirror of CnvToRecordInfo. RecordInfoVer25 further down adds five channel-selection
            // properties to these seventeen.
            if (srcInfo == null) return null;

            return new FESDK.RecordInfo()
            {
                Audio2Record = srcInfo.Audio2Record,
                AudioPostRecordTime = srcInfo.AudioPostRecordTime,
                AudioPreRecordTime = srcInfo.AudioPreRecordTime,
                AudioSelect = srcInfo.AudioSelect,
                BackgroundRecMod = srcInfo.BackgroundRecMod,
                BackRecPreset = srcInfo.BackRecPreset,
                EndlessRecord = srcInfo.EndlessRecord,
                ErrorTally = srcInfo.ErrorTally,
                ForceClassify = srcInfo.ForceClassify,
                IntermittentRecord = srcInfo.IntermittentRecord,
                PowerOnRecord = srcInfo.PowerOnRecord,
                RecordQuality = srcInfo.RecordQuality,
                RecordTally = srcInfo.RecordTally,
                RecordTime = srcInfo.RecordTime,
                UploadDuringRecord = srcInfo.UploadDuringRecord,
                VideoPostRecordTime = srcInfo.VideoPostRecordTime,
                VideoPreRecordTime = srcInfo.VideoPreRecordTime
            };
        }


		/// <summary>
		/// AdminSetInfo変換(FESDK.AdminSetInfo→FEBase.AdminSetInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.AdminSetInfo CnvToAdminSetInfo(FESDK.AdminSetInfo srcInfo)
        {
            // Six administrative settings are copied as they are. PowerOffTime is assigned
            // directly, not turned into a string.
            if (srcInfo == null) return null;

            return new FEBase.AdminSetInfo()
            {
                AdminLock = srcInfo.AdminLock,
                ExportOperation = srcInfo.ExportOperation,
                PowerOffTime = srcInfo.PowerOffTime,
                PresetOperation = srcInfo.PresetOperation,
                SystemName = srcInfo.SystemName,
                UploadMode = srcInfo.UploadMode
            };
        }

		/// <summary>
		/// AdminSetInfo変換(FEBase.AdminSetInfo→FESDK.AdminSetInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.AdminSetInfo CnvFromAdminSetInfo(FEBase.AdminSetInfo srcInfo)
        {
            // Inverse of CnvToAdminSetInfo.
            if (srcInfo == null) return null;

            return new FESDK.AdminSetInfo()
            {
                AdminLock = srcInfo.AdminLock,
                ExportOperation = srcInfo.ExportOperation,
                PowerOffTime = srcInfo.PowerOffTime,
                PresetOperation = srcInfo.PresetOperation,
                SystemName = srcInfo.SystemName,
                UploadMode = srcInfo.UploadMode
            };
        }

		/// <summary>
		/// PCSetInfo変換(FESDK.PCSetInfo→FEBase.PCSetInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.PCSetInfo CnvToPCSetInfo(FESDK.PCSetInfo srcInfo)
        {
            // Two flags copied one to one.
            if (srcInfo == null) return null;

            return new FEBase.PCSetInfo()
            {
                GuestLogin = srcInfo.GuestLogin,
                ClearUserInfo = srcInfo.ClearUserInfo
            };
        }

		/// <summary>
		/// PCSetInfo変換(FEBase.PCSetInfo→FESDK.PCSetInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.PCSetInfo CnvFromPCSetInfo(FEBase.PCSetInfo srcInfo)
        {
            // Inverse of CnvToPCSetInfo.
            if (srcInfo == null) return null;

            return new FESDK.PCSetInfo()
            {
                GuestLogin = srcInfo.GuestLogin,
                ClearUserInfo = srcInfo.ClearUserInfo
            };
        }

		/// <summary>
		/// VideoAllocationInfo変換(FESDK.VideoAllocationInfo→FEBase.VideoAllocationInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.VideoAllocationInfo CnvToVideoAllocationInfo(FESDK.VideoAllocationInfo srcInfo)
        {
            // Preset storage on the destination is sized from the source's MaxPreset, so the loop
            // below can index both objects up to MaxPreset-1.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.VideoAllocationInfo(srcInfo.MaxPreset);
            // The camera connection is moved through its getter and setter methods rather than a
            // property.
            dstInfo.SetCameraConnection(srcInfo.GetCameraConnection());
            // Both the FEBase and the FESDK quality accessors take the
            // FESDK.VideoAllocationInfo.Stream enum. Only the MainStream and SubStream qualities
            // are copied.
            dstInfo.SetQuality(FESDK.VideoAllocationInfo.Stream.MainStream, srcInfo.GetQuality(FESDK.VideoAllocationInfo.Stream.MainStream));
            dstInfo.SetQuality(FESDK.VideoAllocationInfo.Stream.SubStream, srcInfo.GetQuality(FESDK.VideoAllocationInfo.Stream.SubStream));
            // Presets are changed in place through the destination's GetPreset, so the copy lands
            // only if GetPreset returns the instance dstInfo stores.
            for (int i = 0; i < srcInfo.MaxPreset; i++)
            {
                FESDK.VideoAllocationInfo.Preset srcPreset = srcInfo.GetPreset(i);
                FEBase.VideoAllocationInfo.Preset dstPreset = dstInfo.GetPreset(i);
                dstPreset.MainStreamCamera = srcPreset.MainStreamCamera;
                dstPreset.SubStreamCamera = srcPreset.SubStreamCamera;
                dstPreset.SubVideoSplit = srcPreset.SubVideoSplit;
            }
            return dstInfo;
        }

		/// <summary>
		/// VideoAllocationInfo変換(FEBase.VideoAllocationInfo→FESDK.VideoAllocationInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.VideoAllocationInfo CnvFromVideoAllocationInfo(FEBase.VideoAllocationInfo srcInfo)
        {
            if (srcInfo == null) return null;

            // The SDK object is built with its parameterless constructor, while the loop runs to
            // the source's MaxPreset. The default FESDK preset count must therefore be at least
            // that large for every GetPreset call to succeed.
            var dstInfo = new FESDK.VideoAllocationInfo();
            dstInfo.SetCameraConnection(srcInfo.GetCameraConnection());
            dstInfo.SetQuality(FESDK.VideoAllocationInfo.Stream.MainStream, srcInfo.GetQuality(FESDK.VideoAllocationInfo.Stream.MainStream));
            dstInfo.SetQuality(FESDK.VideoAllocationInfo.Stream.SubStream, srcInfo.GetQuality(FESDK.VideoAllocationInfo.Stream.SubStream));
            for (int i = 0; i < srcInfo.MaxPreset; i++)
            {
                FEBase.VideoAllocationInfo.Preset srcPreset = srcInfo.GetPreset(i);
                FESDK.VideoAllocationInfo.Preset dstPreset = dstInfo.GetPreset(i);
                dstPreset.MainStreamCamera = srcPreset.MainStreamCamera;
                dstPreset.SubStreamCamera = srcPreset.SubStreamCamera;
                dstPreset.SubVideoSplit = srcPreset.SubVideoSplit;
            }
            return dstInfo;
        }

		/// <summary>
		/// VideoAllocationInfoVer25変換(FESDK.VideoAllocationInfoVer25→FEBase.VideoAllocationInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.VideoAllocationInfoVer25 CnvToVideoAllocationInfoVer25(FESDK.VideoAllocationInfoVer25 srcInfo)
        {
            if (srcInfo == null) return null;

            // Starts with the same connection, quality and preset copy as the base converter, then
            // copies the per-camera values only the Ver25 types carry. The destination is
            // default-constructed, so its preset count must cover the source's MaxPreset.
            var dstInfo = new FEBase.VideoAllocationInfoVer25();
            dstInfo.SetCameraConnection(srcInfo.GetCameraConnection());
            dstInfo.SetQuality(FESDK.VideoAllocationInfo.Stream.MainStream, srcInfo.GetQuality(FESDK.VideoAllocationInfo.Stream.MainStream));
            dstInfo.SetQuality(FESDK.VideoAllocationInfo.Stream.SubStream, srcInfo.GetQuality(FESDK.VideoAllocationInfo.Stream.SubStream));
            for (int i = 0; i < srcInfo.MaxPreset; i++)
            {
                FESDK.VideoAllocationInfo.Preset srcPreset = srcInfo.GetPreset(i);
                // GetPreset on the Ver25 types returns the base VideoAllocationInfo.Preset type on
                // each side, so the same three preset values are copied as in
                // CnvToVideoAllocationInfo.
                FEBase.VideoAllocationInfo.Preset dstPreset = dstInfo.GetPreset(i);
                dstPreset.MainStreamCamera = srcPreset.MainStreamCamera;
                dstPreset.SubStreamCamera = srcPreset.SubStreamCamera;
                dstPreset.SubVideoSplit = srcPreset.SubVideoSplit;
            }

            // The front camera and four other cameras each have their own name, resolution, bit
            // rate, encoding and model name. This block copies all of them, plus the grouped
            // ResolutionOtherCameras, BitRateOtherCameras and VideoEncodingOtherCameras values.
            dstInfo.FrontCameraName = srcInfo.FrontCameraName;
            dstInfo.Other1CameraName = srcInfo.Other1CameraName;
            dstInfo.Other2CameraName = srcInfo.Other2CameraName;
            dstInfo.Other3CameraName = srcInfo.Other3CameraName;
            dstInfo.Other4CameraName = srcInfo.Other4CameraName;
            dstInfo.ResolutionFrontCamera = srcInfo.ResolutionFrontCamera;
            dstInfo.ResolutionOtherCameras = srcInfo.ResolutionOtherCameras;
            dstInfo.BitRateFrontCamera = srcInfo.BitRateFrontCamera;
            dstInfo.BitRateOtherCameras = srcInfo.BitRateOtherCameras;
            dstInfo.VideoEncodingFrontCamera = srcInfo.VideoEncodingFrontCamera;
            dstInfo.VideoEncodingOtherCameras = srcInfo.VideoEncodingOtherCameras;
            // CameraConnection is also set as a property, after the SetCameraConnection call
            // above. If both refer to the same state, the value assigned here is the one that
            // remains.
            dstInfo.CameraConnection = srcInfo.CameraConnection;
            dstInfo.ResolutionOtherCamera1 = srcInfo.ResolutionOtherCamera1;
            dstInfo.ResolutionOtherCamera2 = srcInfo.ResolutionOtherCamera2;
            dstInfo.ResolutionOtherCamera3 = srcInfo.ResolutionOtherCamera3;
            dstInfo.ResolutionOtherCamera4 = srcInfo.ResolutionOtherCamera4;
            dstInfo.BitRateOtherCamera1 = srcInfo.BitRateOtherCamera1;
            dstInfo.BitRateOtherCamera2 = srcInfo.BitRateOtherCamera2;
            dstInfo.BitRateOtherCamera3 = srcInfo.BitRateOtherCamera3;
            dstInfo.BitRateOtherCamera4 = srcInfo.BitRateOtherCamera4;
            dstInfo.VideoEncodingOtherCamera1 = srcInfo.VideoEncodingOtherCamera1;
            dstInfo.VideoEncodingOtherCamera2 = srcInfo.VideoEncodingOtherCamera2;
            dstInfo.VideoEncodingOtherCamera3 = srcInfo.VideoEncodingOtherCamera3;
            dstInfo.VideoEncodingOtherCamera4 = srcInfo.VideoEncodingOtherCamera4;
            dstInfo.FrontCameraModelName = srcInfo.FrontCameraModelName;
            dstInfo.Other1CameraModelName = srcInfo.Other1CameraModelName;
            dstInfo.Other2CameraModelName = srcInfo.Other2CameraModelName;
            dstInfo.Other3CameraModelName = srcInfo.Other3CameraModelName;
            dstInfo.Other4CameraModelName = srcInfo.Other4CameraModelName;

            return dstInfo;
        }

		/// <summary>
		/// VideoAllocationInfoVer25変換(FEBase.VideoAllocationInfoVer25→FESDK.VideoAllocationInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.VideoAllocationInfoVer25 CnvFromVideoAllocationInfoVer25(FEBase.VideoAllocationInfoVer25 srcInfo)
        {
            if (srcInfo == null) return null;

            // Reverse of CnvToVideoAllocationInfoVer25 in the same order: accessor-based settings,
            // then presets, then per-camera properties. CameraConnection is again assigned after
            // SetCameraConnection.
            var dstInfo = new FESDK.VideoAllocationInfoVer25();
            dstInfo.SetCameraConnection(srcInfo.GetCameraConnection());
            dstInfo.SetQuality(FESDK.VideoAllocationInfo.Stream.MainStream, srcInfo.GetQuality(FESDK.VideoAllocationInfo.Stream.MainStream));
            dstInfo.SetQuality(FESDK.VideoAllocationInfo.Stream.SubStream, srcInfo.GetQuality(FESDK.VideoAllocationInfo.Stream.SubStream));
            for (int i = 0; i < srcInfo.MaxPreset; i++)
            {
                FEBase.VideoAllocationInfo.Preset srcPreset = srcInfo.GetPreset(i);
                FESDK.VideoAllocationInfo.Preset dstPreset = dstInfo.GetPreset(i);
                dstPreset.MainStreamCamera = srcPreset.MainStreamCamera;
                dstPreset.SubStreamCamera = srcPreset.SubStreamCamera;
                dstPreset.SubVideoSplit = srcPreset.SubVideoSplit;
            }

            dstInfo.FrontCameraName = srcInfo.FrontCameraName;
            dstInfo.Other1CameraName = srcInfo.Other1CameraName;
            dstInfo.Other2CameraName = srcInfo.Other2CameraName;
            dstInfo.Other3CameraName = srcInfo.Other3CameraName;
            dstInfo.Other4CameraName = srcInfo.Other4CameraName;
            dstInfo.ResolutionFrontCamera = srcInfo.ResolutionFrontCamera;
            dstInfo.ResolutionOtherCameras = srcInfo.ResolutionOtherCameras;
            dstInfo.BitRateFrontCamera = srcInfo.BitRateFrontCamera;
            dstInfo.BitRateOtherCameras = srcInfo.BitRateOtherCameras;
            dstInfo.VideoEncodingFrontCamera = srcInfo.VideoEncodingFrontCamera;
            dstInfo.VideoEncodingOtherCameras = srcInfo.VideoEncodingOtherCameras;
            dstInfo.CameraConnection = srcInfo.CameraConnection;
            dstInfo.ResolutionOtherCamera1 = srcInfo.ResolutionOtherCamera1;
            dstInfo.ResolutionOtherCamera2 = srcInfo.ResolutionOtherCamera2;
            dstInfo.ResolutionOtherCamera3 = srcInfo.ResolutionOtherCamera3;
            dstInfo.ResolutionOtherCamera4 = srcInfo.ResolutionOtherCamera4;
            dstInfo.BitRateOtherCamera1 = srcInfo.BitRateOtherCamera1;
            dstInfo.BitRateOtherCamera2 = srcInfo.BitRateOtherCamera2;
            dstInfo.BitRateOtherCamera3 = srcInfo.BitRateOtherCamera3;
            dstInfo.BitRateOtherCamera4 = srcInfo.BitRateOtherCamera4;
            dstInfo.VideoEncodingOtherCamera1 = srcInfo.VideoEncodingOtherCamera1;
            dstInfo.VideoEncodingOtherCamera2 = srcInfo.VideoEncodingOtherCamera2;
            dstInfo.VideoEncodingOtherCamera3 = srcInfo.VideoEncodingOtherCamera3;
            dstInfo.VideoEncodingOtherCamera4 = srcInfo.VideoEncodingOtherCamera4;
            dstInfo.FrontCameraModelName = srcInfo.FrontCameraModelName;
            dstInfo.Other1CameraModelName = srcInfo.Other1CameraModelName;
            dstInfo.Other2CameraModelName = srcInfo.Other2CameraModelName;
            dstInfo.Other3CameraModelName = srcInfo.Other3CameraModelName;
            dstInfo.Other4CameraModelName = srcInfo.Other4CameraModelName;

            return dstInfo;
        }

		/// <summary>
		/// CameraHardwareInfo変換(FESDK.CameraHardwareInfo→FEBase.CameraHardwareInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.CameraHardwareInfo CnvToCameraHardwareInfo(FESDK.CameraHardwareInfo srcInfo)
        {
            // srcInfo must be non-null, since the first field read dereferences it. The five
            // strings are packed in a fixed order, model, two firmware versions, then two firmware
            // file names, and handed to the constructor with the port, so that constructor must
            // expect the same order.
            var info = new string[] { srcInfo.cameraModel, srcInfo.fw1Version, srcInfo.fw2Version, srcInfo.fw1Filename, srcInfo.fw2Filename };
            var dstInfo = new FEBase.CameraHardwareInfo(srcInfo.port, info);
            return dstInfo;
        }

		/// <summary>
		/// CameraHardwareInfo変換(FEBase.CameraHardwareInfo→FESDK.CameraHardwareInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.CameraHardwareInfo CnvFromCameraHardwareInfo(FEBase.CameraHardwareInfo srcInfo)
        {
            // Same five-element order toward the SDK constructor. All five are strings, so a
            // reordering on either side would still compile and swap values without any error.
            var info = new string[] { srcInfo.cameraModel, srcInfo.fw1Version, srcInfo.fw2Version, srcInfo.fw1Filename, srcInfo.fw2Filename };
            var dstInfo = new FESDK.CameraHardwareInfo(srcInfo.port, info);
            return dstInfo;
        }

		/// <summary>
		/// AccessPointInfo変換(FESDK.AccessPointInfo→FEBase.AccessPointInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.AccessPointInfo CnvToAccessPointInfo(FESDK.AccessPointInfo srcInfo)
        {
            // MAC address and SSID are copied one to one. CnvToSystemInfoVer25 uses this for its
            // single access point, so a null one stays null.
            if (srcInfo == null) return null;

            return new FEBase.AccessPointInfo()
            {
                MacAddress = srcInfo.MacAddress,
                SSID = srcInfo.SSID
            };
        }

		/// <summary>
		/// AccessPointInfo変換(FEBase.AccessPointInfo→FESDK.AccessPointInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.AccessPointInfo CnvFromAccessPointInfo(FEBase.AccessPointInfo srcInfo)
        {
            // Inverse, used by CnvFromSystemInfoVer25.
            if (srcInfo == null) return null;

            return new FESDK.AccessPointInfo()
            {
                MacAddress = srcInfo.MacAddress,
                SSID = srcInfo.SSID
            };
        }

		/// <summary>
		/// AudioAllocationInfo変換(FESDK.AudioAllocationInfo→FEBase.AudioAllocationInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.AudioAllocationInfo CnvToAudioAllocationInfo(FESDK.AudioAllocationInfo srcInfo)
        {
            // Channels are copied through SetAudioInput and GetAudioInput for each index below the
            // destination's MaxChannel, so the source must answer GetAudioInput for every one of
            // those indexes.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.AudioAllocationInfo();
            for (int i = 0; i < dstInfo.MaxChannel; i++)
            {
                dstInfo.SetAudioInput(i, srcInfo.GetAudioInput(i));
            }
            return dstInfo;
        }

		/// <summary>
		/// AudioAllocationInfo変換(FEBase.AudioAllocationInfo→FESDK.AudioAllocationInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
		public static FESDK.AudioAllocationInfo CnvFromAudioAllocationInfo(FEBase.AudioAllocationInfo srcInfo)
		{
			// Same per-channel copy toward the SDK, bounded by the new FESDK object's MaxChannel.
			if (srcInfo == null) return null;

			var dstInfo = new FESDK.AudioAllocationInfo();
			for (int i = 0; i < dstInfo.MaxChannel; i++)
			{
				dstInfo.SetAudioInput(i, srcInfo.GetAudioInput(i));
			}
			return dstInfo;

		}

		/// <summary>
		/// AudioAllocationInfoVer25変換(FESDK.AudioAllocationInfoVer25→FEBase.AudioAllocationInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.AudioAllocationInfoVer25 CnvToAudioAllocationInfoVer25(FESDK.AudioAllocationInfoVer25 srcInfo)
        {
            // Per-channel inputs as in the base converter, then the two selection values that only
            // the Ver25 types carry.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.AudioAllocationInfoVer25();
            for (int i = 0; i < dstInfo.MaxChannel; i++)
            {
                dstInfo.SetAudioInput(i, srcInfo.GetAudioInput(i));
            }
            dstInfo.AudioSelect = srcInfo.AudioSelect;
            dstInfo.CameraAudioSelect = srcInfo.CameraAudioSelect;

            return dstInfo;
        }

		/// <summary>
		/// AudioAllocationInfoVer25変換(FEBase.AudioAllocationInfoVer25→FESDK.AudioAllocationInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.AudioAllocationInfoVer25 CnvFromAudioAllocationInfoVer25(FEBase.AudioAllocationInfoVer25 srcInfo)
        {
            // Mirror of CnvToAudioAllocationInfoVer25; the channel count comes from the new FESDK
            // object.
            if (srcInfo == null) return null;

            var dstInfo = new FESDK.AudioAllocationInfoVer25();
            for (int i = 0; i < dstInfo.MaxChannel; i++)
            {
                dstInfo.SetAudioInput(i, srcInfo.GetAudioInput(i));
            }
            dstInfo.AudioSelect = srcInfo.AudioSelect;
            dstInfo.CameraAudioSelect = srcInfo.CameraAudioSelect;

            return dstInfo;
        }

		/// <summary>
		/// DefaultInfo変換(FESDK.DefaultInfo→FEBase.DefaultInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.DefaultInfo CnvToDefaultInfo(FESDK.DefaultInfo srcInfo)
        {
            // Ten default settings are copied one to one.
            if (srcInfo == null) return null;

            return new FEBase.DefaultInfo()
            {
                AEShift = srcInfo.AEShift,
                Audio2Record = srcInfo.Audio2Record,
                AudioRec = srcInfo.AudioRec,
                AudioSelection = srcInfo.AudioSelection,
                Backlight = srcInfo.Backlight,
                CameraLED = srcInfo.CameraLED,
                CameraSelection = srcInfo.CameraSelection,
                IR = srcInfo.IR,
                LPRMode = srcInfo.LPRMode,
                ThroughOut = srcInfo.ThroughOut
            };
        }

		/// <summary>
		/// DefaultInfo変換(FEBase.DefaultInfo→FESDK.DefaultInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.DefaultInfo CnvFromDefaultInfo(FEBase.DefaultInfo srcInfo)
        {
            // Inverse of CnvToDefaultInfo with the same ten settings.
            if (srcInfo == null) return null;

            return new FESDK.DefaultInfo()
            {
                AEShift = srcInfo.AEShift,
                Audio2Record = srcInfo.Audio2Record,
                AudioRec = srcInfo.AudioRec,
                AudioSelection = srcInfo.AudioSelection,
                Backlight = srcInfo.Backlight,
                CameraLED = srcInfo.CameraLED,
                CameraSelection = srcInfo.CameraSelection,
                IR = srcInfo.IR,
                LPRMode = srcInfo.LPRMode,
                ThroughOut = srcInfo.ThroughOut
            };
        }

		/// <summary>
		/// DefaultInfoVer25変換(FESDK.DefaultInfoVer25→FEBase.DefaultInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.DefaultInfoVer25 CnvToDefaultInfoVer25(FESDK.DefaultInfoVer25 srcInfo)
        {
            // The Ver25 defaults add CameraRec, FrontCameraLED, NightViewMode and RearCameraLED to
            // the ten base settings, and all fourteen are copied.
            if (srcInfo == null) return null;

            return new FEBase.DefaultInfoVer25()
            {
                AEShift = srcInfo.AEShift,
                Audio2Record = srcInfo.Audio2Record,
                AudioRec = srcInfo.AudioRec,
                AudioSelection = srcInfo.AudioSelection,
                Backlight = srcInfo.Backlight,
                CameraLED = srcInfo.CameraLED,
                CameraRec = srcInfo.CameraRec,
                CameraSelection = srcInfo.CameraSelection,
                FrontCameraLED = srcInfo.FrontCameraLED,
                IR = srcInfo.IR,
                LPRMode = srcInfo.LPRMode,
                NightViewMode = srcInfo.NightViewMode,
                RearCameraLED = srcInfo.RearCameraLED,
                ThroughOut = srcInfo.ThroughOut
            };
        }

		/// <summary>
		/// DefaultInfoVer25変換(FEBase.DefaultInfoVer25→FESDK.DefaultInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.DefaultInfoVer25 CnvFromDefaultInfoVer25(FEBase.DefaultInfoVer25 srcInfo)
        {
            // Inverse mapping of the same fourteen settings.
            if (srcInfo == null) return null;

            return new FESDK.DefaultInfoVer25()
            {
                AEShift = srcInfo.AEShift,
                Audio2Record = srcInfo.Audio2Record,
                AudioRec = srcInfo.AudioRec,
                AudioSelection = srcInfo.AudioSelection,
                Backlight = srcInfo.Backlight,
                CameraLED = srcInfo.CameraLED,
                CameraRec = srcInfo.CameraRec,
                CameraSelection = srcInfo.CameraSelection,
                FrontCameraLED = srcInfo.FrontCameraLED,
                IR = srcInfo.IR,
                LPRMode = srcInfo.LPRMode,
                NightViewMode = srcInfo.NightViewMode,
                RearCameraLED = srcInfo.RearCameraLED,
                ThroughOut = srcInfo.ThroughOut
            };
        }

		/// <summary>
		/// RecordInfoVer25変換(FESDK.RecordInfoVer25→FEBase.RecordInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.RecordInfoVer25 CnvToRecordInfoVer25(FESDK.RecordInfoVer25 srcInfo)
        {
            // The seventeen settings of RecordInfo plus five channel-selection values for
            // recording and background recording, twenty-two assignments in all.
            if (srcInfo == null) return null;

            return new FEBase.RecordInfoVer25()
            {
                Audio2Record = srcInfo.Audio2Record,
                AudioPostRecordTime = srcInfo.AudioPostRecordTime,
                AudioPreRecordTime = srcInfo.AudioPreRecordTime,
                AudioSelect = srcInfo.AudioSelect,
                BackgroundChannelSelectAudio = srcInfo.BackgroundChannelSelectAudio,
                BackgroundChannelSelectCamera = srcInfo.BackgroundChannelSelectCamera,
                BackgroundChannelSelectCameraAudio = srcInfo.BackgroundChannelSelectCameraAudio,
                BackgroundRecMod = srcInfo.BackgroundRecMod,
                BackRecPreset = srcInfo.BackRecPreset,
                EndlessRecord = srcInfo.EndlessRecord,
                ErrorTally = srcInfo.ErrorTally,
                ForceClassify = srcInfo.ForceClassify,
                IntermittentRecord = srcInfo.IntermittentRecord,
                PowerOnRecord = srcInfo.PowerOnRecord,
                RecChannelSelectAudio = srcInfo.RecChannelSelectAudio,
                RecChannelSelectCamera = srcInfo.RecChannelSelectCamera,
                RecordQuality = srcInfo.RecordQuality,
                RecordTally = srcInfo.RecordTally,
                RecordTime = srcInfo.RecordTime,
                UploadDuringRecord = srcInfo.UploadDuringRecord,
                VideoPostRecordTime = srcInfo.VideoPostRecordTime,
                VideoPreRecordTime = srcInfo.VideoPreRecordTime
            };
        }

		/// <summary>
		/// RecordInfoVer25変換(FEBase.RecordInfoVer25→FESDK.RecordInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.RecordInfoVer25 CnvFromRecordInfoVer25(FEBase.RecordInfoVer25 srcInfo)
        {
            // Inverse of the twenty-two-property copy; no value is converted on the way.
            if (srcInfo == null) return null;

            return new FESDK.RecordInfoVer25()
            {
                Audio2Record = srcInfo.Audio2Record,
                AudioPostRecordTime = srcInfo.AudioPostRecordTime,
                AudioPreRecordTime = srcInfo.AudioPreRecordTime,
                AudioSelect = srcInfo.AudioSelect,
                BackgroundChannelSelectAudio = srcInfo.BackgroundChannelSelectAudio,
                BackgroundChannelSelectCamera = srcInfo.BackgroundChannelSelectCamera,
                BackgroundChannelSelectCameraAudio = srcInfo.BackgroundChannelSelectCameraAudio,
                BackgroundRecMod = srcInfo.BackgroundRecMod,
                BackRecPreset = srcInfo.BackRecPreset,
                EndlessRecord = srcInfo.EndlessRecord,
                ErrorTally = srcInfo.ErrorTally,
                ForceClassify = srcInfo.ForceClassify,
                IntermittentRecord = srcInfo.IntermittentRecord,
                PowerOnRecord = srcInfo.PowerOnRecord,
                RecChannelSelectAudio = srcInfo.RecChannelSelectAudio,
                RecChannelSelectCamera = srcInfo.RecChannelSelectCamera,
                RecordQuality = srcInfo.RecordQuality,
                RecordTally = srcInfo.RecordTally,
                RecordTime = srcInfo.RecordTime,
                UploadDuringRecord = srcInfo.UploadDuringRecord,
                VideoPostRecordTime = srcInfo.VideoPostRecordTime,
                VideoPreRecordTime = srcInfo.VideoPreRecordTime
            };
        }

		/// <summary>
		/// WLANInfoVer25変換(FESDK.WLANInfoVer25→FEBase.WLANInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.WLANInfoVer25 CnvToWLANInfoVer25(FESDK.WLANInfoVer25 srcInfo)
        {
            // Copies the base WLAN settings the same way as CnvToWLANInfo, then the second-adapter
            // flags and a newly built access-point settings object.
            if (srcInfo == null) return null;

            FEBase.WLANInfoVer25 dstInfo = new FEBase.WLANInfoVer25();
            dstInfo.ConnectionOrder = srcInfo.ConnectionOrder;
            for (int i = 0; i < dstInfo.MaxSetting; i++)
            {
                // GetSetting on the Ver25 types returns the base WLANInfo.WLAN type, so the same
                // four values are copied per setting, again into the objects the destination
                // returns.
                FESDK.WLANInfo.WLAN srcSetting = srcInfo.GetSetting(i);
                FEBase.WLANInfo.WLAN dstSetting = dstInfo.GetSetting(i);
                dstSetting.Encryption = srcSetting.Encryption;
                dstSetting.IndexKey = srcSetting.IndexKey;
                dstSetting.NetworkID = srcSetting.NetworkID;
                dstSetting.SSID = srcSetting.SSID;
            }
            dstInfo.ConnectionOrder = srcInfo.ConnectionOrder;
            dstInfo.IsSettedWLAN2 = srcInfo.IsSettedWLAN2;
            dstInfo.IsWLAN2APUse = srcInfo.IsWLAN2APUse;
            // A new WLAN2AP is built and assigned whole instead of editing the destination's
            // existing settings, so srcInfo.WLAN2APSettings must be non-null. Its seven values,
            // PSK included, are copied without change.
            FEBase.WLANInfoVer25.WLAN2AP wlan2ap = new FEBase.WLANInfoVer25.WLAN2AP();
            wlan2ap.Band = srcInfo.WLAN2APSettings.Band;
            wlan2ap.Bonding = srcInfo.WLAN2APSettings.Bonding;
            wlan2ap.BroadcastSSID = srcInfo.WLAN2APSettings.BroadcastSSID;
            wlan2ap.Country = srcInfo.WLAN2APSettings.Country;
            wlan2ap.Protocol = srcInfo.WLAN2APSettings.Protocol;
            wlan2ap.PSK = srcInfo.WLAN2APSettings.PSK;
            wlan2ap.SSID = srcInfo.WLAN2APSettings.SSID;
            dstInfo.WLAN2APSettings = wlan2ap;

            return dstInfo;
        }

		/// <summary>
		/// WLANInfoVer25変換(FEBase.WLANInfoVer25→FESDK.WLANInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.WLANInfoVer25 CnvFromWLANInfoVer25(FEBase.WLANInfoVer25 srcInfo)
        {
            if (srcInfo == null) return null;

            // Same sequence toward the SDK: base settings, adapter flags, then access-point
            // settings.
            FESDK.WLANInfoVer25 dstInfo = new FESDK.WLANInfoVer25();
            dstInfo.ConnectionOrder = srcInfo.ConnectionOrder;
            for (int i = 0; i < dstInfo.MaxSetting; i++)
            {
                FEBase.WLANInfo.WLAN srcSetting = srcInfo.GetSetting(i);
                FESDK.WLANInfo.WLAN dstSetting = dstInfo.GetSetting(i);
                dstSetting.Encryption = srcSetting.Encryption;
                dstSetting.IndexKey = srcSetting.IndexKey;
                dstSetting.NetworkID = srcSetting.NetworkID;
                dstSetting.SSID = srcSetting.SSID;
            }
            dstInfo.ConnectionOrder = srcInfo.ConnectionOrder;
            dstInfo.IsSettedWLAN2 = srcInfo.IsSettedWLAN2;
            dstInfo.IsWLAN2APUse = srcInfo.IsWLAN2APUse;
            // A new FESDK access-point object is filled and assigned whole, so the FEBase
            // WLAN2APSettings must be non-null.
            FESDK.WLANInfoVer25.WLAN2AP wlan2ap = new FESDK.WLANInfoVer25.WLAN2AP();
            wlan2ap.Band = srcInfo.WLAN2APSettings.Band;
            wlan2ap.Bonding = srcInfo.WLAN2APSettings.Bonding;
            wlan2ap.BroadcastSSID = srcInfo.WLAN2APSettings.BroadcastSSID;
            wlan2ap.Country = srcInfo.WLAN2APSettings.Country;
            wlan2ap.Protocol = srcInfo.WLAN2APSettings.Protocol;
            wlan2ap.PSK = srcInfo.WLAN2APSettings.PSK;
            wlan2ap.SSID = srcInfo.WLAN2APSettings.SSID;
            dstInfo.WLAN2APSettings = wlan2ap;

            return dstInfo;
        }

		/// <summary>
		/// SystemInfoVer25変換(FESDK.SystemInfoVer25→FEBase.SystemInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.SystemInfoVer25 CnvToSystemInfoVer25(FESDK.SystemInfoVer25 srcInfo)
        {
            // The nine SystemInfo values come first, then operating times and LAN addresses, then
            // two arrays and one nested object converted through their own helpers.
            if (srcInfo == null) return null;

            FEBase.SystemInfoVer25 dstInfo = new FEBase.SystemInfoVer25();
            dstInfo.RecorderVersion = srcInfo.RecorderVersion;
            dstInfo.MicrocontrollerVersion = srcInfo.MicrocontrollerVersion;
            dstInfo.RecorderMACAddress1 = srcInfo.RecorderMACAddress1;
            dstInfo.RecorderMACAddress2 = srcInfo.RecorderMACAddress2;
            dstInfo.BIOSCreationDate = srcInfo.BIOSCreationDate;
            dstInfo.ControlPanelVersion = srcInfo.ControlPanelVersion;
            dstInfo.SDControllerVersion = srcInfo.SDControllerVersion;
            dstInfo.RecorderSerialNumber = srcInfo.RecorderSerialNumber;
            dstInfo.RecorderModelName = srcInfo.RecorderModelName;
            dstInfo.RecorderOperatingTime = srcInfo.RecorderOperatingTime;
            dstInfo.FANOperatingTime = srcInfo.FANOperatingTime;
            dstInfo.UploadLanMacaddress = srcInfo.UploadLanMacaddress;
            dstInfo.UploadLanIpaddress = srcInfo.UploadLanIpaddress;
            dstInfo.WirelessLanMacaddress = srcInfo.WirelessLanMacaddress;
            dstInfo.WirelessLanIpaddress = srcInfo.WirelessLanIpaddress;
            // ServiceCameraInfo and CameraHardwareInfo must be non-null, because their Length is
            // read. Each gets a new array of the same length, filled index by index. A null
            // ServiceCameraInfo entry stays null, but a null CameraHardwareInfo entry throws,
            // because CnvToCameraHardwareInfo reads its fields directly.
            dstInfo.ServiceCameraInfo = new FEBase.ServiceCameraInfo[srcInfo.ServiceCameraInfo.Length];
            for (int i = 0; i < srcInfo.ServiceCameraInfo.Length; i++)
            {
                dstInfo.ServiceCameraInfo[i] = CnvToServiceCameraInfo(srcInfo.ServiceCameraInfo[i]);
            }
            // A null AccessPointInfo carries over as null through its converter.
            dstInfo.AccessPointInfo = CnvToAccessPointInfo(srcInfo.AccessPointInfo);
            dstInfo.CameraHardwareInfo = new FEBase.CameraHardwareInfo[srcInfo.CameraHardwareInfo.Length];
            for (int i = 0; i < srcInfo.CameraHardwareInfo.Length; i++)
            {
                dstInfo.CameraHardwareInfo[i] = CnvToCameraHardwareInfo(srcInfo.CameraHardwareInfo[i]);
            }

            return dstInfo;
        }

		/// <summary>
		/// SystemInfoVer25変換(FEBase.SystemInfoVer25→FESDK.SystemInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.SystemInfoVer25 CnvFromSystemInfoVer25(FEBase.SystemInfoVer25 srcInfo)
        {
            // Reverse of CnvToSystemInfoVer25 in the same order.
            if (srcInfo == null) return null;

            FESDK.SystemInfoVer25 dstInfo = new FESDK.SystemInfoVer25();
            dstInfo.RecorderVersion = srcInfo.RecorderVersion;
            dstInfo.MicrocontrollerVersion = srcInfo.MicrocontrollerVersion;
            dstInfo.RecorderMACAddress1 = srcInfo.RecorderMACAddress1;
            dstInfo.RecorderMACAddress2 = srcInfo.RecorderMACAddress2;
            dstInfo.BIOSCreationDate = srcInfo.BIOSCreationDate;
            dstInfo.ControlPanelVersion = srcInfo.ControlPanelVersion;
            dstInfo.SDControllerVersion = srcInfo.SDControllerVersion;
            dstInfo.RecorderSerialNumber = srcInfo.RecorderSerialNumber;
            dstInfo.RecorderModelName = srcInfo.RecorderModelName;
            dstInfo.RecorderOperatingTime = srcInfo.RecorderOperatingTime;
            dstInfo.FANOperatingTime = srcInfo.FANOperatingTime;
            dstInfo.UploadLanMacaddress = srcInfo.UploadLanMacaddress;
            dstInfo.UploadLanIpaddress = srcInfo.UploadLanIpaddress;
            dstInfo.WirelessLanMacaddress = srcInfo.WirelessLanMacaddress;
            dstInfo.WirelessLanIpaddress = srcInfo.WirelessLanIpaddress;
            // Same array rules toward the SDK: both source arrays must be non-null, and every
            // CameraHardwareInfo entry must be non-null.
            dstInfo.ServiceCameraInfo = new FESDK.ServiceCameraInfo[srcInfo.ServiceCameraInfo.Length];
            for (int i = 0; i < srcInfo.ServiceCameraInfo.Length; i++)
            {
                dstInfo.ServiceCameraInfo[i] = CnvFromServiceCameraInfo(srcInfo.ServiceCameraInfo[i]);
            }
            dstInfo.AccessPointInfo = CnvFromAccessPointInfo(srcInfo.AccessPointInfo);
            dstInfo.CameraHardwareInfo = new FESDK.CameraHardwareInfo[srcInfo.CameraHardwareInfo.Length];
            for (int i = 0; i < srcInfo.CameraHardwareInfo.Length; i++)
            {
                dstInfo.CameraHardwareInfo[i] = CnvFromCameraHardwareInfo(srcInfo.CameraHardwareInfo[i]);
            }

            return dstInfo;
        }

		/// <summary>
		/// ServiceCameraInfo変換(FESDK.ServiceCameraInfo→FEBase.ServiceCameraInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.ServiceCameraInfo CnvToServiceCameraInfo(FESDK.ServiceCameraInfo srcInfo)
        {
            // Firmware version and IP address are copied one to one. The SystemInfoVer25
            // converters call this for each array element.
            if (srcInfo == null) return null;

            return new FEBase.ServiceCameraInfo()
            {
                FirmwareVersion = srcInfo.FirmwareVersion,
                IpAddress = srcInfo.IpAddress
            };
        }

		/// <summary>
		/// ServiceCameraInfo変換(FEBase.ServiceCameraInfo→FESDK.ServiceCameraInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.ServiceCameraInfo CnvFromServiceCameraInfo(FEBase.ServiceCameraInfo srcInfo)
        {
            // Inverse of CnvToServiceCameraInfo.
            if (srcInfo == null) return null;

            return new FESDK.ServiceCameraInfo()
            {
                FirmwareVersion = srcInfo.FirmwareVersion,
                IpAddress = srcInfo.IpAddress
            };
        }

		/// <summary>
		/// RadarGunInfover25変換(FESDK.RadarGunInfover25→FEBase.RadarGunInfover25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.RadarGunInfoVer25 CnvToRadarGunInfoVer25(FESDK.RadarGunInfoVer25 srcInfo)
        {
            // The fourteen base radar settings plus Vendor and OwnSpeedSource, then a rebuilt
            // radar library list.
            if (srcInfo == null) return null;

            FEBase.RadarGunInfoVer25 dstInfo = new FEBase.RadarGunInfoVer25();
            dstInfo.BaudRate = srcInfo.BaudRate;
            dstInfo.BitLength = srcInfo.BitLength;
            dstInfo.BufferSize = srcInfo.BufferSize;
            dstInfo.CameraSelection = srcInfo.CameraSelection;
            dstInfo.Connect = srcInfo.Connect;
            dstInfo.Delimiter = srcInfo.Delimiter;
            dstInfo.Model = srcInfo.Model;
            dstInfo.ModelList = srcInfo.ModelList;
            dstInfo.OwnSpeed = srcInfo.OwnSpeed;
            dstInfo.Parity = srcInfo.Parity;
            dstInfo.ReceiveTimeout = srcInfo.ReceiveTimeout;
            dstInfo.StopBit = srcInfo.StopBit;
            dstInfo.TargetSpeed = srcInfo.TargetSpeed;
            dstInfo.Unit = srcInfo.Unit;
            dstInfo.Vendor = srcInfo.Vendor;
            dstInfo.OwnSpeedSource = srcInfo.OwnSpeedSource;
            FESDK.RadarGunInfoVer25.RadarLibList srcRadarList = srcInfo.RadarList;
            // A new RadarLibList is built and assigned whole, and the loop writes Model and Vendor
            // into the entries its indexer returns. The new list must already hold entries at
            // indexes 0 through 24, and srcInfo.RadarList must be non-null with at least that
            // many.
            FEBase.RadarGunInfoVer25.RadarLibList dstRadarList = new FEBase.RadarGunInfoVer25.RadarLibList();
            // The count is the literal 25 on both sides, not a property of either list, so a list
            // of another length does not change how many entries are copied.
            for (int i = 0; i < 25; i++)
            {
                FESDK.RadarGunInfoVer25.RadarLib srcRadarLib = srcRadarList[i];
                FEBase.RadarGunInfoVer25.RadarLib dstRadarLib = dstRadarList[i];
                dstRadarLib.Model = srcRadarLib.Model;
                dstRadarLib.Vendor = srcRadarLib.Vendor;
            }
            dstInfo.RadarList = dstRadarList;

            return dstInfo;
        }

		/// <summary>
		/// RadarGunInfoVer25変換(FEBase.RadarGunInfoVer25→FESDK.RadarGunInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.RadarGunInfoVer25 CnvFromRadarGunInfoVer25(FEBase.RadarGunInfoVer25 srcInfo)
        {
            if (srcInfo == null) return null;

            // Reverse of CnvToRadarGunInfoVer25 with the same sixteen scalar assignments.
            FESDK.RadarGunInfoVer25 dstInfo = new FESDK.RadarGunInfoVer25();
            dstInfo.BaudRate = srcInfo.BaudRate;
            dstInfo.BitLength = srcInfo.BitLength;
            dstInfo.BufferSize = srcInfo.BufferSize;
            dstInfo.CameraSelection = srcInfo.CameraSelection;
            dstInfo.Connect = srcInfo.Connect;
            dstInfo.Delimiter = srcInfo.Delimiter;
            dstInfo.Model = srcInfo.Model;
            dstInfo.ModelList = srcInfo.ModelList;
            dstInfo.OwnSpeed = srcInfo.OwnSpeed;
            dstInfo.Parity = srcInfo.Parity;
            dstInfo.ReceiveTimeout = srcInfo.ReceiveTimeout;
            dstInfo.StopBit = srcInfo.StopBit;
            dstInfo.TargetSpeed = srcInfo.TargetSpeed;
            dstInfo.Unit = srcInfo.Unit;
            dstInfo.Vendor = srcInfo.Vendor;
            dstInfo.OwnSpeedSource = srcInfo.OwnSpeedSource;
            FEBase.RadarGunInfoVer25.RadarLibList srcRadarList = srcInfo.RadarList;
            // A new FESDK list is filled through its indexer over the same fixed 25 indexes and
            // then assigned whole.
            FESDK.RadarGunInfoVer25.RadarLibList dstRadarList = new FESDK.RadarGunInfoVer25.RadarLibList();
            for (int i = 0; i < 25; i++)
            {
                FEBase.RadarGunInfoVer25.RadarLib srcRadarLib = srcRadarList[i];
                FESDK.RadarGunInfoVer25.RadarLib dstRadarLib = dstRadarList[i];
                dstRadarLib.Model = srcRadarLib.Model;
                dstRadarLib.Vendor = srcRadarLib.Vendor;
            }
            dstInfo.RadarList = dstRadarList;

            return dstInfo;
        }


		/// <summary>
		/// NetworkInfoVer25変換(FESDK.NetworkInfoVer25→FEBase.NetworkInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.NetworkInfoVer25 CnvToNetworkInfoVer25(FESDK.NetworkInfoVer25 srcInfo)
        {
            // Adds IsSettedWLAN2, the per-port Selected flag and the DHCPPort data to what
            // CnvToNetworkInfo copies.
            if (srcInfo == null) return null;

            FEBase.NetworkInfoVer25 dstInfo = new FEBase.NetworkInfoVer25();
            dstInfo.HTTPPortMedia = srcInfo.HTTPPortMedia;
            dstInfo.HTTPPortRAM = srcInfo.HTTPPortRAM;
            dstInfo.IsSettedWLAN2 = srcInfo.IsSettedWLAN2;
            for (int i = 0; i < dstInfo.MaxPort; i++)
            {
                // An explicit cast is needed because GetPortInfo is not typed as NetworkVer25. A
                // port object of any other type makes the cast throw InvalidCastException.
                FESDK.NetworkInfoVer25.NetworkVer25 srcNetwork = (FESDK.NetworkInfoVer25.NetworkVer25)srcInfo.GetPortInfo(i);
                FEBase.NetworkInfoVer25.NetworkVer25 dstNetwork = (FEBase.NetworkInfoVer25.NetworkVer25)dstInfo.GetPortInfo(i);
                dstNetwork.DefaultGateway = srcNetwork.DefaultGateway;
                dstNetwork.DHCP = srcNetwork.DHCP;
                dstNetwork.DNSServer = srcNetwork.DNSServer;
                dstNetwork.IPAddress = srcNetwork.IPAddress;
                dstNetwork.Priority = srcNetwork.Priority;
                dstNetwork.SubnetMask = srcNetwork.SubnetMask;
                dstNetwork.Selected = srcNetwork.Selected;
                // The DHCPPort arrays are read into locals, and their elements are written in
                // place. The loop runs to the destination array's length, so the source array must
                // be at least that long.
                FEBase.NetworkInfo.Network[] dstDHCPPort = dstNetwork.DHCPPort;
                FESDK.NetworkInfo.Network[] srcDHCPPort = srcNetwork.DHCPPort;
                for (int j = 0; j < dstNetwork.DHCPPort.Length; j++)
                {
                    // Each DHCPPort element gets the same six network values as a top-level port,
                    // since both are typed as the base NetworkInfo.Network.
                    dstDHCPPort[j].DefaultGateway = srcDHCPPort[j].DefaultGateway;
                    dstDHCPPort[j].DHCP = srcDHCPPort[j].DHCP;
                    dstDHCPPort[j].DNSServer = srcDHCPPort[j].DNSServer;
                    dstDHCPPort[j].IPAddress = srcDHCPPort[j].IPAddress;
                    dstDHCPPort[j].Priority = srcDHCPPort[j].Priority;
                    dstDHCPPort[j].SubnetMask = srcDHCPPort[j].SubnetMask;
                }
            }
            return dstInfo;
        }

		/// <summary>
		/// NetworkInfoVer25変換(FEBase.NetworkInfoVer25→FESDK.NetworkInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.NetworkInfoVer25 CnvFromNetworkInfoVer25(FEBase.NetworkInfoVer25 srcInfo)
        {
            if (srcInfo == null) return null;

            // Reverse of CnvToNetworkInfoVer25. The port count comes from the new FESDK object's
            // MaxPort.
            FESDK.NetworkInfoVer25 dstInfo = new FESDK.NetworkInfoVer25();
            dstInfo.HTTPPortMedia = srcInfo.HTTPPortMedia;
            dstInfo.HTTPPortRAM = srcInfo.HTTPPortRAM;
            dstInfo.IsSettedWLAN2 = srcInfo.IsSettedWLAN2;
            for (int i = 0; i < dstInfo.MaxPort; i++)
            {
                FEBase.NetworkInfoVer25.NetworkVer25 srcNetwork = (FEBase.NetworkInfoVer25.NetworkVer25)srcInfo.GetPortInfo(i);
                FESDK.NetworkInfoVer25.NetworkVer25 dstNetwork = (FESDK.NetworkInfoVer25.NetworkVer25)dstInfo.GetPortInfo(i);
                dstNetwork.DefaultGateway = srcNetwork.DefaultGateway;
                dstNetwork.DHCP = srcNetwork.DHCP;
                dstNetwork.DNSServer = srcNetwork.DNSServer;
                dstNetwork.IPAddress = srcNetwork.IPAddress;
                dstNetwork.Priority = srcNetwork.Priority;
                dstNetwork.SubnetMask = srcNetwork.SubnetMask;
                dstNetwork.Selected = srcNetwork.Selected;
                FESDK.NetworkInfo.Network[] dstDHCPPort = dstNetwork.DHCPPort;
                FEBase.NetworkInfo.Network[] srcDHCPPort = srcNetwork.DHCPPort;
                // The nested loop is bounded by the FESDK destination's DHCPPort length, so the
                // FEBase source array must be at least as long.
                for (int j = 0; j < dstNetwork.DHCPPort.Length; j++)
                {
                    dstDHCPPort[j].DefaultGateway = srcDHCPPort[j].DefaultGateway;
                    dstDHCPPort[j].DHCP = srcDHCPPort[j].DHCP;
                    dstDHCPPort[j].DNSServer = srcDHCPPort[j].DNSServer;
                    dstDHCPPort[j].IPAddress = srcDHCPPort[j].IPAddress;
                    dstDHCPPort[j].Priority = srcDHCPPort[j].Priority;
                    dstDHCPPort[j].SubnetMask = srcDHCPPort[j].SubnetMask;
                }
            }
            return dstInfo;
        }

		/// <summary>
		/// CardInfoVer25変換(FESDK.CardInfoVer25→FEBase.CardInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.CardInfoVer25 CnvToCardInfoVer25(FESDK.CardInfoVer25 srcInfo)
        {
            // Same copy as CnvToCardInfo, followed by two error statuses and three more per-slot
            // arrays.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.CardInfoVer25(srcInfo.MaxCard);
            dstInfo.FreeSpace = srcInfo.FreeSpace;
            dstInfo.RecordingSlot = srcInfo.RecordingSlot;
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.Card[i] = srcInfo.Card[i];
                dstInfo.ReadWrite[i] = srcInfo.ReadWrite[i];
                dstInfo.Format[i] = srcInfo.Format[i];
                dstInfo.TotalCapacity[i] = srcInfo.TotalCapacity[i];
                dstInfo.RemainCapacity[i] = srcInfo.RemainCapacity[i];
            }
            dstInfo.EntryNumber = srcInfo.EntryNumber;
            dstInfo.NeedRestore = srcInfo.NeedRestore;
            dstInfo.NumberOfPlaybackFiles = srcInfo.NumberOfPlaybackFiles;
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.NeedReplaceCard[i] = srcInfo.NeedReplaceCard[i];
                dstInfo.DetailCard[i] = srcInfo.DetailCard[i];
                dstInfo.DetailFormat[i] = srcInfo.DetailFormat[i];
            }
            dstInfo.RemainMinutes = srcInfo.RemainMinutes;
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.DetailState[i] = srcInfo.DetailState[i];
            }
            dstInfo.FreeSpaceBG = srcInfo.FreeSpaceBG;
            dstInfo.RecordingSlotBG = srcInfo.RecordingSlotBG;
            dstInfo.CardBG = srcInfo.CardBG;
            dstInfo.ReadWriteBG = srcInfo.ReadWriteBG;
            dstInfo.FormatBG = srcInfo.FormatBG;
            dstInfo.TotalCapacityBG = srcInfo.TotalCapacityBG;
            dstInfo.RemainCapacityBG = srcInfo.RemainCapacityBG;
            dstInfo.TotalRecTimeBG = srcInfo.TotalRecTimeBG;
            dstInfo.Slot1ModelName = srcInfo.Slot1ModelName;
            dstInfo.Slot1SerialNo = srcInfo.Slot1SerialNo;
            dstInfo.Slot2ModelName = srcInfo.Slot2ModelName;
            dstInfo.Slot2SerialNo = srcInfo.Slot2SerialNo;

            dstInfo.EventRecCardErrorStatus = srcInfo.EventRecCardErrorStatus;
            dstInfo.BackgroundRecCardErrorStatus = srcInfo.BackgroundRecCardErrorStatus;
            // The per-slot arrays Occupied, ValidMedia and ValidMediaForGUI use the same 0 to
            // MaxCard-1 range, so they also need at least MaxCard elements on both objects.
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.Occupied[i] = srcInfo.Occupied[i];
                dstInfo.ValidMedia[i] = srcInfo.ValidMedia[i];
                dstInfo.ValidMediaForGUI[i] = srcInfo.ValidMediaForGUI[i];
            }

            return dstInfo;

        }

		/// <summary>
		/// CardInfoVer25変換(FEBase.CardInfoVer25→FESDK.CardInfoVer25)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.CardInfoVer25 CnvFromCardInfoVer25(FEBase.CardInfoVer25 srcInfo)
        {
            // Reverse of CnvToCardInfoVer25. The FESDK object is sized from the FEBase MaxCard.
            if (srcInfo == null) return null;

            var dstInfo = new FESDK.CardInfoVer25(srcInfo.MaxCard);
            dstInfo.FreeSpace = srcInfo.FreeSpace;
            dstInfo.RecordingSlot = srcInfo.RecordingSlot;
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.Card[i] = srcInfo.Card[i];
                dstInfo.ReadWrite[i] = srcInfo.ReadWrite[i];
                dstInfo.Format[i] = srcInfo.Format[i];
                dstInfo.TotalCapacity[i] = srcInfo.TotalCapacity[i];
                dstInfo.RemainCapacity[i] = srcInfo.RemainCapacity[i];
            }
            dstInfo.EntryNumber = srcInfo.EntryNumber;
            dstInfo.NeedRestore = srcInfo.NeedRestore;
            dstInfo.NumberOfPlaybackFiles = srcInfo.NumberOfPlaybackFiles;
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.NeedReplaceCard[i] = srcInfo.NeedReplaceCard[i];
                dstInfo.DetailCard[i] = srcInfo.DetailCard[i];
                dstInfo.DetailFormat[i] = srcInfo.DetailFormat[i];
            }
            dstInfo.RemainMinutes = srcInfo.RemainMinutes;
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.DetailState[i] = srcInfo.DetailState[i];
            }
            dstInfo.FreeSpaceBG = srcInfo.FreeSpaceBG;
            dstInfo.RecordingSlotBG = srcInfo.RecordingSlotBG;
            dstInfo.CardBG = srcInfo.CardBG;
            dstInfo.ReadWriteBG = srcInfo.ReadWriteBG;
            dstInfo.FormatBG = srcInfo.FormatBG;
            dstInfo.TotalCapacityBG = srcInfo.TotalCapacityBG;
            dstInfo.RemainCapacityBG = srcInfo.RemainCapacityBG;
            dstInfo.TotalRecTimeBG = srcInfo.TotalRecTimeBG;
            dstInfo.Slot1ModelName = srcInfo.Slot1ModelName;
            dstInfo.Slot1SerialNo = srcInfo.Slot1SerialNo;
            dstInfo.Slot2ModelName = srcInfo.Slot2ModelName;
            dstInfo.Slot2SerialNo = srcInfo.Slot2SerialNo;

            dstInfo.EventRecCardErrorStatus = srcInfo.EventRecCardErrorStatus;
            dstInfo.BackgroundRecCardErrorStatus = srcInfo.BackgroundRecCardErrorStatus;
            // The extra per-slot arrays follow the same length rule in this direction.
            for (int i = 0; i < srcInfo.MaxCard; i++)
            {
                dstInfo.Occupied[i] = srcInfo.Occupied[i];
                dstInfo.ValidMedia[i] = srcInfo.ValidMedia[i];
                dstInfo.ValidMediaForGUI[i] = srcInfo.ValidMediaForGUI[i];
            }

            return dstInfo;

        }
		
		/// <summary>
		/// ClassifyTagList変換(FESDK.ClassifyTagList→FEBase.ClassifyTagList)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.ClassifyTagList CnvToClassifyTagList(FESDK.ClassifyTagList srcInfo)
        {
            // AddRange adds each element the source enumerates, in order, with no per-element
            // conversion. The two list types must therefore share an element type.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.ClassifyTagList();
            dstInfo.AddRange(srcInfo);
            return dstInfo;
        }

		/// <summary>
		/// ClassifyTagList変換(FEBase.ClassifyTagList→FESDK.ClassifyTagList)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.ClassifyTagList CnvFromClassifyTagList(FEBase.ClassifyTagList srcInfo)
        {
            // Same AddRange pattern toward the SDK list.
            if (srcInfo == null) return null;

            var dstInfo = new FESDK.ClassifyTagList();
            dstInfo.AddRange(srcInfo);
            return dstInfo;
        }

		/// <summary>
		/// CFNRule変換(FESDK.CFNRule→FEBase.CFNRule)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.CFNRule CnvToCFNRule(FESDK.CFNRule srcInfo)
        {
            // Hash is copied as one value. HashBlock is rebuilt as a new array of the same length
            // in which each Info and its CFN are new objects, so srcInfo.HashBlock, each entry and
            // each entry's CFN must be non-null.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.CFNRule();
            dstInfo.Hash = srcInfo.Hash;
            dstInfo.HashBlock = new FEBase.CFNRule.Info[srcInfo.HashBlock.Length];
            for (int i = 0; i < srcInfo.HashBlock.Length; i++)
            {
                var tmpInfo = new FEBase.CFNRule.Info();
                tmpInfo.clsname = srcInfo.HashBlock[i].clsname;
                // A fresh CFN is created so the four assignments below write into an object owned
                // only by tmpInfo, not into the source entry's CFN.
                tmpInfo.CFN = new FEBase.CFNRule.CFN();
                tmpInfo.CFN.Description = srcInfo.HashBlock[i].CFN.Description;
                tmpInfo.CFN.Example = srcInfo.HashBlock[i].CFN.Example;
                tmpInfo.CFN.Format = srcInfo.HashBlock[i].CFN.Format;
                tmpInfo.CFN.req = srcInfo.HashBlock[i].CFN.req;
                dstInfo.HashBlock[i] = tmpInfo;
            }
            return dstInfo;
        }

		/// <summary>
		/// CFNRule変換(FEBase.CFNRule→FESDK.CFNRule)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.CFNRule CnvFromCFNRule(FEBase.CFNRule srcInfo)
        {
            if (srcInfo == null) return null;

            // On the SDK side the element types are FESDK.Info and FESDK.CFN at namespace level,
            // not nested in CFNRule; otherwise the rebuild is the same.
            var dstInfo = new FESDK.CFNRule();
            dstInfo.Hash = srcInfo.Hash;
            dstInfo.HashBlock = new FESDK.Info[srcInfo.HashBlock.Length];
            for (int i = 0; i < srcInfo.HashBlock.Length; i++)
            {
                var tmpInfo = new FESDK.Info();
                tmpInfo.clsname = srcInfo.HashBlock[i].clsname;
                tmpInfo.CFN = new FESDK.CFN();
                tmpInfo.CFN.Description = srcInfo.HashBlock[i].CFN.Description;
                tmpInfo.CFN.Example = srcInfo.HashBlock[i].CFN.Example;
                tmpInfo.CFN.Format = srcInfo.HashBlock[i].CFN.Format;
                tmpInfo.CFN.req = srcInfo.HashBlock[i].CFN.req;
                dstInfo.HashBlock[i] = tmpInfo;
            }
            return dstInfo;
        }

		/// <summary>
		/// FieldList変換(FESDK.FieldList→FEBase.FieldList)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.FieldList CnvToFieldList(FESDK.FieldList srcInfo)
        {
            // Same AddRange pattern as the tag list: order is kept and elements are not converted.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.FieldList();
            dstInfo.AddRange(srcInfo);
            return dstInfo;
        }

		/// <summary>
		/// FieldList変換(FEBase.FieldList→FESDK.FieldList)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.FieldList CnvFromFieldList(FEBase.FieldList srcInfo)
        {
            // AddRange toward the SDK field list.
            if (srcInfo == null) return null;

            var dstInfo = new FESDK.FieldList();
            dstInfo.AddRange(srcInfo);
            return dstInfo;
        }

		/// <summary>
		/// StreamFiles変換(FESDK.StreamFiles→FEBase.StreamFiles)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.StreamFiles CnvToStreamFiles(FESDK.StreamFiles srcInfo)
        {
            // Reads the SDK object's public properties and stores them in the FEBase object's
            // shorter-named fields, for example RestorationFile1 into rest1 and IsMk25Files into
            // isMk25.
            if (srcInfo == null) return null;

            return new FEBase.StreamFiles()
            {
                stream = srcInfo.StreamList,
                meta = srcInfo.MetaList,
                bookmark = srcInfo.BookmarkFile,
                rest1 = srcInfo.RestorationFile1,
                rest2 = srcInfo.RestorationFile2,
                rest = srcInfo.Restoration,
                restfail1 = srcInfo.RestorationFailFile1,
                restfail2 = srcInfo.RestorationFailFile2,
                restfail = srcInfo.RestorationFailure,
                isMk25 = srcInfo.IsMk25Files,
                isAVV = srcInfo.IsAVV,
                isDummyBookmark = srcInfo.IsDummyBookmark,
                anotherBookmark = srcInfo.AnotherBookmarkFile,
                isStandAloneAVV = srcInfo.IsStandAloneAVV
            };
        }

		/// <summary>
		/// StreamFiles変換(FEBase.StreamFiles→FESDK.StreamFiles)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.StreamFiles CnvFromStreamFiles(FEBase.StreamFiles srcInfo)
        {
            // Null input returns null before any reflection is attempted.
            if (srcInfo == null) return null;
            // The FESDK constructor receives stream, meta, bookmark, restfail, a literal false,
            // isAVV and isDummyBookmark. The remaining values are not constructor arguments here,
            // so they are written afterwards by reflection.
            FESDK.StreamFiles dstInfo = new FESDK.StreamFiles(srcInfo.stream, srcInfo.meta, srcInfo.bookmark, srcInfo.restfail, false, srcInfo.isAVV, srcInfo.isDummyBookmark);

            // Fields are found by name at run time. Renaming any of them in FESDK.StreamFiles
            // still compiles, but GetField then returns null and the SetValue call throws
            // NullReferenceException. NonPublic in the flags makes private instance fields
            // reachable; private fields declared only on a base class are not found this way.
            Type t = dstInfo.GetType();
            // SetValue needs the FEBase value's type to be assignable to the field's type;
            // otherwise it throws ArgumentException.
            t.GetField("rest1", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(dstInfo, srcInfo.rest1);
            t.GetField("rest2", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(dstInfo, srcInfo.rest2);
            t.GetField("rest", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(dstInfo, srcInfo.rest);
            t.GetField("restfail1", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(dstInfo, srcInfo.restfail1);
            t.GetField("restfail2", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(dstInfo, srcInfo.restfail2);
            t.GetField("isMk25", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(dstInfo, srcInfo.isMk25);
            t.GetField("anotherBookmark", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(dstInfo, srcInfo.anotherBookmark);
            t.GetField("isStandAloneAVV", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(dstInfo, srcInfo.isStandAloneAVV);

            // One of two private methods runs only when isMk25 is set: the AVV variant when isAVV
            // is also true, the other one otherwise. The call comes after all reflected fields are
            // set, so anything those methods read sees the copied values. When isMk25 is false,
            // neither runs.
            if (srcInfo.isMk25)
            {
                if (srcInfo.isAVV)
                {
                    // InvokeMember with a null argument list calls a parameterless instance method
                    // by name. A missing method throws MissingMethodException at run time, not at
                    // compile time.
                    t.InvokeMember("createMk30FolderInfoForAVV", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, dstInfo, null);
                }
                else
                {
                    t.InvokeMember("createMk30FolderInfo", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, dstInfo, null);
                }
            }

            return dstInfo;
        }

		/// <summary>
		/// Bookmark変換(COMMON.Bookmark→FEBase.Bookmark)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.Bookmark CnvToBookmark(COMMON.Bookmark srcInfo)
        {
            // The COMMON TimeStamp becomes a string through CnvFromDateTime; Note, VehicleId and
            // Area are copied as they are.
            if (srcInfo == null) return null;

            return new FEBase.Bookmark()
            {
                TimeStamp = FEBaseUtil.CnvFromDateTime(srcInfo.TimeStamp),
                Note = srcInfo.Note,
                VehicleId = srcInfo.VehicleId,
                Area = srcInfo.Area
            };
        }

		/// <summary>
		/// Bookmark変換(FEBase.Bookmark→COMMON.Bookmark)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static COMMON.Bookmark CnvFromBookmark(FEBase.Bookmark srcInfo)
        {
            // The cast to DateTime needs TimeStamp to parse. A null, empty or unreadable string
            // throws InvalidOperationException here.
            if (srcInfo == null) return null;

            return new COMMON.Bookmark()
            {
                TimeStamp = (DateTime)FEBaseUtil.CnvToDateTime(srcInfo.TimeStamp),
                Note = srcInfo.Note,
                VehicleId = srcInfo.VehicleId,
                Area = srcInfo.Area
            };
        }

		/// <summary>
		/// Classify変換(COMMON.Classify→FEBase.Classify)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.Classify CnvToClassify(COMMON.Classify srcInfo)
        {
            // Like Bookmark, plus EventType and the identifier named BID on the COMMON side and
            // Bid on the FEBase side.
            if (srcInfo == null) return null;

            return new FEBase.Classify()
            {
                TimeStamp = FEBaseUtil.CnvFromDateTime(srcInfo.TimeStamp),
                Note = srcInfo.Note,
                VehicleId = srcInfo.VehicleId,
                Area = srcInfo.Area,
                EventType = srcInfo.EventType,
                Bid = srcInfo.BID
            };
        }

		/// <summary>
		/// Classify変換(FEBase.Classify→COMMON.Classify)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static COMMON.Classify CnvFromClassify(FEBase.Classify srcInfo)
        {
            // Same parse requirement on TimeStamp as CnvFromBookmark.
            if (srcInfo == null) return null;

            return new COMMON.Classify()
            {
                TimeStamp = (DateTime)FEBaseUtil.CnvToDateTime(srcInfo.TimeStamp),
                Note = srcInfo.Note,
                VehicleId = srcInfo.VehicleId,
                Area = srcInfo.Area,
                EventType = srcInfo.EventType,
                BID = srcInfo.Bid
            };
        }

		/// <summary>
		/// Snapshot変換(COMMON.SnapShot→FEBase.SnapShot)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.Snapshot CnvToSnapshot(COMMON.Snapshot srcInfo)
        {
            // TimeStamp becomes a string; Frame and Md5key are copied unchanged along with Note
            // and VehicleId.
            if (srcInfo == null) return null;

            return new FEBase.Snapshot()
            {
                TimeStamp = FEBaseUtil.CnvFromDateTime(srcInfo.TimeStamp),
                Note = srcInfo.Note,
                VehicleId = srcInfo.VehicleId,
                Frame = srcInfo.Frame,
                Md5key = srcInfo.Md5key
            };
        }

		/// <summary>
		/// Snapshot変換(FEBase.Snapshot→COMMON.SnapShot)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static COMMON.Snapshot CnvFromSnapshot(FEBase.Snapshot srcInfo)
        {
            if (srcInfo == null) return null;

            // COMMON.Snapshot is built through its constructor, whose argument order is time,
            // Frame, Md5key, Note, then VehicleId. If Note and VehicleId are both strings,
            // swapping them would still compile, so the order must follow that constructor.
            // TimeStamp must parse, or the cast throws.
            return new COMMON.Snapshot(
                (DateTime)CnvToDateTime(srcInfo.TimeStamp),
                srcInfo.Frame,
                srcInfo.Md5key,
                srcInfo.Note,
                srcInfo.VehicleId
            );
        }

		/// <summary>
		/// SnapshotList変換(COMMON.SnapshotList→FEBase.SnapshotList)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.SnapshotList CnvToSnapshotList(COMMON.SnapshotList srcInfo)
        {
            // Keys change type: each DateTime key becomes a string through CnvFromDateTime, and
            // each value goes through CnvToSnapshot.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.SnapshotList();

            // Iteration order is whatever the source's Keys returns. Two keys that differ only
            // below one millisecond format to the same string, so the second Add receives a
            // duplicate key.
            foreach (var key in srcInfo.Keys)
            {
                var snapshotKey = CnvFromDateTime(key);
                var snapshot = CnvToSnapshot(srcInfo[key]);
                dstInfo.Add(snapshotKey, snapshot);
            }

            return dstInfo;
        }

		/// <summary>
		/// SnapshotList変換(FEBase.SnapshotList→COMMON.SnapShotList)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static COMMON.SnapshotList CnvFromSnapshotList(FEBase.SnapshotList srcInfo)
        {
            // Each string key is parsed back to DateTime under the current culture. A key that
            // does not parse throws InvalidOperationException at the cast before Add is reached.
            if (srcInfo == null) return null;

            var dstInfo = new COMMON.SnapshotList();

            foreach (var key in srcInfo.Keys)
            {
                var snapshotKey = (DateTime)CnvToDateTime(key);
                // Each value's TimeStamp must also parse, through CnvFromSnapshot.
                var snapshot = CnvFromSnapshot(srcInfo[key]);
                dstInfo.Add(snapshotKey, snapshot);
            }

            return dstInfo;
        }

		/// <summary>
		/// LastErrorLog変換(FESDK.LastErrorLog→FEBase.LastErrorLog)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.LastErrorLog CnvToLastErrorLog(FESDK.LastErrorLog srcInfo)
        {
            // Code, Type and Message are copied; TimeStamp becomes a string.
            if (srcInfo == null) return null;

            return new FEBase.LastErrorLog()
            {
                Code = srcInfo.Code,
                Type = srcInfo.Type,
                Message = srcInfo.Message,
                TimeStamp = FEBaseUtil.CnvFromDateTime(srcInfo.TimeStamp)
            };
        }

		/// <summary>
		/// LastErrorLog変換(FEBase.LastErrorLog→FESDK.LastErrorLog)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.LastErrorLog CnvFromLastErrorLog(FEBase.LastErrorLog srcInfo)
        {
            // TimeStamp must parse, or the cast throws InvalidOperationException.
            if (srcInfo == null) return null;

            return new FESDK.LastErrorLog()
            {
                Code = srcInfo.Code,
                Type = srcInfo.Type,
                Message = srcInfo.Message,
                TimeStamp = (DateTime)CnvToDateTime(srcInfo.TimeStamp)
            };
        }

		/// <summary>
		/// FileTransferProgress変換(FESDK.IFileTransferProgress→FEBase.FileTransferProgress)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.FileTransferProgress CnvToFileTransferProgress(FESDK.IFileTransferProgress srcInfo)
        {
            // The source is an interface, so any implementation of FESDK.IFileTransferProgress can
            // be converted. Each value is read through a getter and written through the matching
            // setter, eleven pairs in all, with no conversion.
            if (srcInfo == null) return null;

            FEBase.FileTransferProgress dstInfo = new FEBase.FileTransferProgress();
            dstInfo.SetID(srcInfo.GetID());
            dstInfo.SetCurrentFile(srcInfo.GetCurrentFile());
            dstInfo.SetCurrentFileOffset(srcInfo.GetCurrentFileOffset());
            dstInfo.SetCurrentFileProgress(srcInfo.GetCurrentFileProgress());
            dstInfo.SetTotalProgress(srcInfo.GetTotalProgress());
            dstInfo.SetFileNum(srcInfo.GetFileNum());
            dstInfo.SetRemainTransferTime(srcInfo.GetRemainTransferTime());
            dstInfo.SetVersion(srcInfo.GetVersion());
            dstInfo.SetFileListProgressForUpload(srcInfo.GetFileListProgressForUpload());
            dstInfo.SetMainFileForUpload(srcInfo.GetMainFileForUpload());
            dstInfo.SetTransferCurrentFileIndex(srcInfo.GetTransferCurrentFileIndex());
            return dstInfo;
        }

		/// <summary>
		/// MetaInfo変換(FESDK.MetaInfo→FEBase.MetaInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.MetaInfo CnvToMetaInfo(FESDK.MetaInfo srcInfo)
        {
            // The largest converter here. Scalar values are copied, nested settings go through
            // their own converters, DateTime values become strings through CnvFromDateTime and
            // TimeSpan values through CnvFromTimeSpan.
            if (srcInfo == null) return null;

            FEBase.MetaInfo dstInfo = new FEBase.MetaInfo();
            dstInfo.RecorderVersion = srcInfo.RecorderVersion;
            dstInfo.OSDSetting = CnvToOSDInfo(srcInfo.OSDSetting);

            // This is an exact type comparison. Only an object whose runtime type is exactly
            // FESDK.VideoAllocationInfoVer25 takes the Ver25 path. Any other type, including a
            // subclass of it, and null go to CnvToVideoAllocationInfo, which returns null for
            // null.
            if (srcInfo.VideoSetting != null && srcInfo.VideoSetting.GetType() == typeof(FESDK.VideoAllocationInfoVer25))
            {
                // The Ver25 converter also copies the per-camera values that the base converter
                // leaves out.
                dstInfo.VideoSetting = CnvToVideoAllocationInfoVer25((FESDK.VideoAllocationInfoVer25)srcInfo.VideoSetting);
            }
            else
            {
                dstInfo.VideoSetting = CnvToVideoAllocationInfo(srcInfo.VideoSetting);
            }

            // Audio uses the same exact-type choice between the Ver25 and base converters.
            if (srcInfo.AudioSetting != null && srcInfo.AudioSetting.GetType() == typeof(FESDK.AudioAllocationInfoVer25))
            {
                dstInfo.AudioSetting = CnvToAudioAllocationInfoVer25((FESDK.AudioAllocationInfoVer25)srcInfo.AudioSetting);
            }
            else
            {
                dstInfo.AudioSetting = CnvToAudioAllocationInfo(srcInfo.AudioSetting);
            }

            // OfficerSetting, GPISetting and OSDSetting each go through their own converter, which
            // turns null into null.
            dstInfo.OfficerSetting = CnvToOfficerInfo(srcInfo.OfficerSetting);
            dstInfo.MD5Key1 = srcInfo.MD5Key1;
            dstInfo.TimeZone = srcInfo.TimeZone;
            dstInfo.RecordTrigger = srcInfo.RecordTrigger;
            dstInfo.GPISetting = CnvToGPIInfo(srcInfo.GPISetting);
            dstInfo.SpeedUnit = srcInfo.SpeedUnit;
            // Record start and end times become strings, while RecordDuration is assigned
            // directly.
            dstInfo.RecordStartTime = CnvFromDateTime(srcInfo.RecordStartTime);
            dstInfo.RecordEndTime = CnvFromDateTime(srcInfo.RecordEndTime);
            dstInfo.RecordDuration = srcInfo.RecordDuration;
            dstInfo.IntermittentRecord = srcInfo.IntermittentRecord;
            dstInfo.RecordRate = srcInfo.RecordRate;
            dstInfo.RecordRateV2 = srcInfo.RecordRateV2;
            dstInfo.FileName = srcInfo.FileName;
            // Each of the nine play-time arrays is converted only when present. A null array stays
            // null; otherwise a new string array of the same length gets element i converted from
            // element i. The SDK arrays hold non-nullable values, so no element string is null.
            if (srcInfo.VideoPlayTimeSpan != null)
            {
                dstInfo.VideoPlayTimeSpan = new string[srcInfo.VideoPlayTimeSpan.Length];
                for (int i = 0; i < srcInfo.VideoPlayTimeSpan.Length; i++)
                {
                    dstInfo.VideoPlayTimeSpan[i] = CnvFromTimeSpan(srcInfo.VideoPlayTimeSpan[i]);
                }
            }
            if (srcInfo.VideoPlayTimeStart != null)
            {
                dstInfo.VideoPlayTimeStart = new string[srcInfo.VideoPlayTimeStart.Length];
                for (int i = 0; i < srcInfo.VideoPlayTimeStart.Length; i++)
                {
                    dstInfo.VideoPlayTimeStart[i] = CnvFromDateTime(srcInfo.VideoPlayTimeStart[i]);
                }
            }
            if (srcInfo.VideoPlayTimeEnd != null)
            {
                dstInfo.VideoPlayTimeEnd = new string[srcInfo.VideoPlayTimeEnd.Length];
                for (int i = 0; i < srcInfo.VideoPlayTimeEnd.Length; i++)
                {
                    dstInfo.VideoPlayTimeEnd[i] = CnvFromDateTime(srcInfo.VideoPlayTimeEnd[i]);
                }
            }
            if (srcInfo.AudioPlayTimeSpan != null)
            {
                dstInfo.AudioPlayTimeSpan = new string[srcInfo.AudioPlayTimeSpan.Length];
                for (int i = 0; i < srcInfo.AudioPlayTimeSpan.Length; i++)
                {
                    dstInfo.AudioPlayTimeSpan[i] = CnvFromTimeSpan(srcInfo.AudioPlayTimeSpan[i]);
                }
            }
            if (srcInfo.AudioPlayTimeStart != null)
            {
                dstInfo.AudioPlayTimeStart = new string[srcInfo.AudioPlayTimeStart.Length];
                for (int i = 0; i < srcInfo.AudioPlayTimeStart.Length; i++)
                {
                    dstInfo.AudioPlayTimeStart[i] = CnvFromDateTime(srcInfo.AudioPlayTimeStart[i]);
                }
            }
            if (srcInfo.AudioPlayTimeEnd != null)
            {
                dstInfo.AudioPlayTimeEnd = new string[srcInfo.AudioPlayTimeEnd.Length];
                for (int i = 0; i < srcInfo.AudioPlayTimeEnd.Length; i++)
                {
                    dstInfo.AudioPlayTimeEnd[i] = CnvFromDateTime(srcInfo.AudioPlayTimeEnd[i]);
                }
            }
            if (srcInfo.CamAudioPlayTimeSpan != null)
            {
                dstInfo.CamAudioPlayTimeSpan = new string[srcInfo.CamAudioPlayTimeSpan.Length];
                for (int i = 0; i < srcInfo.CamAudioPlayTimeSpan.Length; i++)
                {
                    dstInfo.CamAudioPlayTimeSpan[i] = CnvFromTimeSpan(srcInfo.CamAudioPlayTimeSpan[i]);
                }
            }
            if (srcInfo.CamAudioPlayTimeStart != null)
            {
                dstInfo.CamAudioPlayTimeStart = new string[srcInfo.CamAudioPlayTimeStart.Length];
                for (int i = 0; i < srcInfo.CamAudioPlayTimeStart.Length; i++)
                {
                    dstInfo.CamAudioPlayTimeStart[i] = CnvFromDateTime(srcInfo.CamAudioPlayTimeStart[i]);
                }
            }
            if (srcInfo.CamAudioPlayTimeEnd != null)
            {
                dstInfo.CamAudioPlayTimeEnd = new string[srcInfo.CamAudioPlayTimeEnd.Length];
                for (int i = 0; i < srcInfo.CamAudioPlayTimeEnd.Length; i++)
                {
                    dstInfo.CamAudioPlayTimeEnd[i] = CnvFromDateTime(srcInfo.CamAudioPlayTimeEnd[i]);
                }
            }
            // OSDSettingVer25 follows the same null-keeping array rule and converts each entry
            // with CnvToOSDInfoMetaVer25.
            if (srcInfo.OSDSettingVer25 != null)
            {
                dstInfo.OSDSettingVer25 = new FEBase.OSDInfoMetaVer25[srcInfo.OSDSettingVer25.Length];
                for (int i = 0; i < srcInfo.OSDSettingVer25.Length; i++)
                {
                    dstInfo.OSDSettingVer25[i] = CnvToOSDInfoMetaVer25(srcInfo.OSDSettingVer25[i]);
                }
            }
            // GPIInfoVer25 is assigned as a single value rather than converted, unlike GPISetting
            // above.
            dstInfo.GPIInfoVer25 = srcInfo.GPIInfoVer25;
            dstInfo.SpeedTriggerTarget = srcInfo.SpeedTriggerTarget;
            dstInfo.SpeedTriggerOwn = srcInfo.SpeedTriggerOwn;

            // The remaining status, firmware, BWC and channel values are direct assignments.
            dstInfo.RecStatVideo = srcInfo.RecStatVideo;
            dstInfo.RecStatAudio = srcInfo.RecStatAudio;
            dstInfo.RecStatCamAudio = srcInfo.RecStatCamAudio;
            dstInfo.FirmwareVersion = srcInfo.FirmwareVersion;
            dstInfo.Mask = srcInfo.Mask;
            dstInfo.ValidFlag = srcInfo.ValidFlag;
            dstInfo.IsBWC = srcInfo.IsBWC;
            dstInfo.IsBWCSnapshot = srcInfo.IsBWCSnapshot;
            dstInfo.BwcCameraId = srcInfo.BwcCameraId;
            dstInfo.VideoChannel = srcInfo.VideoChannel;
            dstInfo.ImageStabilization = srcInfo.ImageStabilization;

            return dstInfo;
        }

		/// <summary>
		/// MetaInfo変換(FEBase.MetaInfo→FESDK.MetaInfo)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.MetaInfo CnvFromMetaInfo(FEBase.MetaInfo srcInfo)
        {
            // Reverse of CnvToMetaInfo. Every time string is cast from the nullable parse result,
            // so RecordStartTime, RecordEndTime and every play-time array element must hold
            // readable text. Any null or unreadable entry throws InvalidOperationException, and no
            // partly filled result is returned.
            if (srcInfo == null) return null;

            FESDK.MetaInfo dstInfo = new FESDK.MetaInfo();
            dstInfo.RecorderVersion = srcInfo.RecorderVersion;
            dstInfo.OSDSetting = CnvFromOSDInfo(srcInfo.OSDSetting);            
            
            // Exact-type choice again, now on FEBase.VideoAllocationInfoVer25; null falls through
            // to the base converter.
            if (srcInfo.VideoSetting != null && srcInfo.VideoSetting.GetType() == typeof(FEBase.VideoAllocationInfoVer25))
            {
                dstInfo.VideoSetting = CnvFromVideoAllocationInfoVer25((FEBase.VideoAllocationInfoVer25)srcInfo.VideoSetting);
            }
            else
            {
                dstInfo.VideoSetting = CnvFromVideoAllocationInfo(srcInfo.VideoSetting);
            }

            if (srcInfo.AudioSetting != null && srcInfo.AudioSetting.GetType() == typeof(FEBase.AudioAllocationInfoVer25))
            {
                dstInfo.AudioSetting = CnvFromAudioAllocationInfoVer25((FEBase.AudioAllocationInfoVer25)srcInfo.AudioSetting);
            }
            else
            {
                dstInfo.AudioSetting = CnvFromAudioAllocationInfo(srcInfo.AudioSetting);
            }

            dstInfo.OfficerSetting = CnvFromOfficerInfo(srcInfo.OfficerSetting);
            dstInfo.MD5Key1 = srcInfo.MD5Key1;
            dstInfo.TimeZone = srcInfo.TimeZone;
            dstInfo.RecordTrigger = srcInfo.RecordTrigger;
            dstInfo.GPISetting = CnvFromGPIInfo(srcInfo.GPISetting);
            dstInfo.SpeedUnit = srcInfo.SpeedUnit;
            // A value written as '13:05:09.042' by CnvToMetaInfo parses back to the same
            // millisecond when the culture has not changed in between.
            dstInfo.RecordStartTime = (DateTime)CnvToDateTime(srcInfo.RecordStartTime);
            dstInfo.RecordEndTime = (DateTime)CnvToDateTime(srcInfo.RecordEndTime);
            dstInfo.RecordDuration = srcInfo.RecordDuration;
            dstInfo.IntermittentRecord = srcInfo.IntermittentRecord;
            dstInfo.RecordRate = srcInfo.RecordRate;
            dstInfo.RecordRateV2 = srcInfo.RecordRateV2;
            dstInfo.FileName = srcInfo.FileName;
            if (srcInfo.VideoPlayTimeSpan != null)
            {
                // Arrays are rebuilt as TimeSpan[] and DateTime[] of the source length, and a null
                // array stays null.
                dstInfo.VideoPlayTimeSpan = new TimeSpan[srcInfo.VideoPlayTimeSpan.Length];
                for (int i = 0; i < srcInfo.VideoPlayTimeSpan.Length; i++)
                {
                    dstInfo.VideoPlayTimeSpan[i] = (TimeSpan)CnvToTimeSpan(srcInfo.VideoPlayTimeSpan[i]);
                }
            }
            if (srcInfo.VideoPlayTimeStart != null)
            {
                dstInfo.VideoPlayTimeStart = new DateTime[srcInfo.VideoPlayTimeStart.Length];
                for (int i = 0; i < srcInfo.VideoPlayTimeStart.Length; i++)
                {
                    dstInfo.VideoPlayTimeStart[i] = (DateTime)CnvToDateTime(srcInfo.VideoPlayTimeStart[i]);
                }
            }
            if (srcInfo.VideoPlayTimeEnd != null)
            {
                dstInfo.VideoPlayTimeEnd = new DateTime[srcInfo.VideoPlayTimeEnd.Length];
                for (int i = 0; i < srcInfo.VideoPlayTimeEnd.Length; i++)
                {
                    dstInfo.VideoPlayTimeEnd[i] = (DateTime)CnvToDateTime(srcInfo.VideoPlayTimeEnd[i]);
                }
            }
            if (srcInfo.AudioPlayTimeSpan != null)
            {
                dstInfo.AudioPlayTimeSpan = new TimeSpan[srcInfo.AudioPlayTimeSpan.Length];
                for (int i = 0; i < srcInfo.AudioPlayTimeSpan.Length; i++)
                {
                    dstInfo.AudioPlayTimeSpan[i] = (TimeSpan)CnvToTimeSpan(srcInfo.AudioPlayTimeSpan[i]);
                }
            }
            if (srcInfo.AudioPlayTimeStart != null)
            {
                dstInfo.AudioPlayTimeStart = new DateTime[srcInfo.AudioPlayTimeStart.Length];
                for (int i = 0; i < srcInfo.AudioPlayTimeStart.Length; i++)
                {
                    dstInfo.AudioPlayTimeStart[i] = (DateTime)CnvToDateTime(srcInfo.AudioPlayTimeStart[i]);
                }
            }
            if (srcInfo.AudioPlayTimeEnd != null)
            {
                dstInfo.AudioPlayTimeEnd = new DateTime[srcInfo.AudioPlayTimeEnd.Length];
                for (int i = 0; i < srcInfo.AudioPlayTimeEnd.Length; i++)
                {
                    dstInfo.AudioPlayTimeEnd[i] = (DateTime)CnvToDateTime(srcInfo.AudioPlayTimeEnd[i]);
                }
            }
            if (srcInfo.CamAudioPlayTimeSpan != null)
            {
                dstInfo.CamAudioPlayTimeSpan = new TimeSpan[srcInfo.CamAudioPlayTimeSpan.Length];
                for (int i = 0; i < srcInfo.CamAudioPlayTimeSpan.Length; i++)
                {
                    dstInfo.CamAudioPlayTimeSpan[i] = (TimeSpan)CnvToTimeSpan(srcInfo.CamAudioPlayTimeSpan[i]);
                }
            }
            if (srcInfo.CamAudioPlayTimeStart != null)
            {
                dstInfo.CamAudioPlayTimeStart = new DateTime[srcInfo.CamAudioPlayTimeStart.Length];
                for (int i = 0; i < srcInfo.CamAudioPlayTimeStart.Length; i++)
                {
                    dstInfo.CamAudioPlayTimeStart[i] = (DateTime)CnvToDateTime(srcInfo.CamAudioPlayTimeStart[i]);
                }
            }
            if (srcInfo.CamAudioPlayTimeEnd != null)
            {
                dstInfo.CamAudioPlayTimeEnd = new DateTime[srcInfo.CamAudioPlayTimeEnd.Length];
                for (int i = 0; i < srcInfo.CamAudioPlayTimeEnd.Length; i++)
                {
                    dstInfo.CamAudioPlayTimeEnd[i] = (DateTime)CnvToDateTime(srcInfo.CamAudioPlayTimeEnd[i]);
                }
            }
            // OSDSettingVer25 entries go through CnvFromOSDInfoMetaVer25 under the same
            // null-keeping array rule.
            if (srcInfo.OSDSettingVer25 != null)
            {
                dstInfo.OSDSettingVer25 = new FESDK.OSDInfoMetaVer25[srcInfo.OSDSettingVer25.Length];
                for (int i = 0; i < srcInfo.OSDSettingVer25.Length; i++)
                {
                    dstInfo.OSDSettingVer25[i] = CnvFromOSDInfoMetaVer25(srcInfo.OSDSettingVer25[i]);
                }
            }
            // As in the forward direction, GPIInfoVer25 is assigned whole.
            dstInfo.GPIInfoVer25 = srcInfo.GPIInfoVer25;
            dstInfo.SpeedTriggerTarget = srcInfo.SpeedTriggerTarget;
            dstInfo.SpeedTriggerOwn = srcInfo.SpeedTriggerOwn;
            dstInfo.RecStatVideo = srcInfo.RecStatVideo;
            dstInfo.RecStatAudio = srcInfo.RecStatAudio;
            dstInfo.RecStatCamAudio = srcInfo.RecStatCamAudio;
            dstInfo.FirmwareVersion = srcInfo.FirmwareVersion;
            dstInfo.Mask = srcInfo.Mask;
            dstInfo.ValidFlag = srcInfo.ValidFlag;
            dstInfo.IsBWC = srcInfo.IsBWC;
            dstInfo.BwcCameraId = srcInfo.BwcCameraId;
            dstInfo.VideoChannel = srcInfo.VideoChannel;
            dstInfo.ImageStabilization = srcInfo.ImageStabilization;


            return dstInfo;
        }

		/// <summary>
		/// FESDK.DVDOSDInfoをFEBase用のメンバに変換
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.DVD.OSDInfo CnvToDVDOSDInfo(FESDK.DVD.OSDInfo srcInfo)
        {

            // srcInfo must be non-null, since its fields are read without a check. The paths and
            // wnd are copied as they are, and metaInfo goes through CnvToMetaInfo, so a null
            // metaInfo stays null.
            return new FEBase.DVD.OSDInfo()
            {
                srcPath = srcInfo.srcPath,
                metaPath = srcInfo.metaPath,
                wnd = srcInfo.wnd,
                metaInfo = CnvToMetaInfo(srcInfo.metaInfo)
            };
        }

		/// <summary>
		/// FEBase用のDVDOSDInfoをFESDK用に変換
		/// </summary>
		/// <param name="srcInfo">变换元</param>
		/// <returns>变换后オブジェクト</returns>
        public static FESDK.DVD.OSDInfo CnvFromDVDOSDInfo(FEBase.DVD.OSDInfo srcInfo)
        {

            // Same shape toward the SDK. metaInfo passes through CnvFromMetaInfo, which throws if
            // any of its time strings fails to parse.
            return new FESDK.DVD.OSDInfo()
            {
                srcPath = srcInfo.srcPath,
                metaPath = srcInfo.metaPath,
                wnd = srcInfo.wnd,
                metaInfo = CnvFromMetaInfo(srcInfo.metaInfo)
            };
        }

		/// <summary>
		/// EventData変換(FESDK.EventData→FEBase.EventData)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.EventData CnvToEventData(FESDK.EventData srcInfo)
        {
            // The start time becomes a string; the three paths, three sizes, file type and hash
            // key are copied unchanged.
            if (srcInfo == null) return null;

            return new FEBase.EventData()
            {
                EventRecoredStartDateTime = FEBaseUtil.CnvFromDateTime(srcInfo.EventRecoredStartDateTime),
                BookmarkFilePath = srcInfo.BookmarkFilePath,
                BookmarkFileSize = srcInfo.BookmarkFileSize,
                Av3FilePath = srcInfo.Av3FilePath,
                Av3FileSize = srcInfo.Av3FileSize,
                Av3FileType = srcInfo.Av3FileType,
                MetaFilePath = srcInfo.MetaFilePath,
                MetaFileSize = srcInfo.MetaFileSize,
                EventHashKey = srcInfo.EventHashKey
            };
        }


		/// <summary>
		/// EventData変換(FEBase.EventData→FESDK.EventData)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.EventData CnvFromEventData(FEBase.EventData srcInfo)
        {
            // The start time must parse, or the cast throws InvalidOperationException.
            if (srcInfo == null) return null;

            return new FESDK.EventData()
            {
                EventRecoredStartDateTime = (DateTime)FEBaseUtil.CnvToDateTime(srcInfo.EventRecoredStartDateTime),
                BookmarkFilePath = srcInfo.BookmarkFilePath,
                BookmarkFileSize = srcInfo.BookmarkFileSize,
                Av3FilePath = srcInfo.Av3FilePath,
                Av3FileSize = srcInfo.Av3FileSize,
                Av3FileType = srcInfo.Av3FileType,
                MetaFilePath = srcInfo.MetaFilePath,
                MetaFileSize = srcInfo.MetaFileSize,
                EventHashKey = srcInfo.EventHashKey
            };
        }


		/// <summary>
		/// CurrentSetting変換(FESDK.DVD.CurrentSetting→FEBase.DVD.CurrentSetting)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FEBase.DVD.CurrentSetting CnvToCurrentSetting(FESDK.DVD.CurrentSetting srcInfo)
        {
            // Audio, camera-audio and video selections, drive and the verify flag are assigned
            // directly. eventDataList is the only collection converted element by element.
            if (srcInfo == null) return null;

            var dstInfo = new FEBase.DVD.CurrentSetting();
            dstInfo.audio1 = srcInfo.audio1;
            dstInfo.audio2 = srcInfo.audio2;
            dstInfo.audio3 = srcInfo.audio3;
            dstInfo.audio4 = srcInfo.audio4;
            dstInfo.camAudio2 = srcInfo.camAudio2;
            dstInfo.camAudio3 = srcInfo.camAudio3;
            dstInfo.camAudio4 = srcInfo.camAudio4;
            dstInfo.camAudio5 = srcInfo.camAudio5;
            dstInfo.checkVerifyAfterBurn = srcInfo.checkVerifyAfterBurn;
            dstInfo.drive = srcInfo.drive;
            // Elements are appended to the destination's existing eventDataList, so a new
            // CurrentSetting must start with a non-null list, and srcInfo.eventDataList must be
            // non-null too. A null element stays null through CnvToEventData.
            for (int i = 0; i < srcInfo.eventDataList.Count; i++)
            {
                dstInfo.eventDataList.Add(CnvToEventData(srcInfo.eventDataList[i]));
            }
            // filelist, osddatalist and selectIndexList are assigned as single values; none of
            // their elements is converted.
            dstInfo.filelist = srcInfo.filelist;
            dstInfo.osddatalist = srcInfo.osddatalist;
            dstInfo.position = srcInfo.position;
            dstInfo.selectIndexList = srcInfo.selectIndexList;
            dstInfo.video1 = srcInfo.video1;
            dstInfo.video2 = srcInfo.video2;
            dstInfo.video3 = srcInfo.video3;
            dstInfo.video4 = srcInfo.video4;
            dstInfo.video5 = srcInfo.video5;

            return dstInfo;
        }

		/// <summary>
		/// CurrentSetting変換(FEBase.DVD.CurrentSetting→FESDK.DVD.CurrentSetting)
		/// </summary>
		/// <param name="srcInfo">変換もと</param>
		/// <returns>変換後オブジェクト</returns>
        public static FESDK.DVD.CurrentSetting CnvFromCurrentSetting(FEBase.DVD.CurrentSetting srcInfo)
        {
            // Reverse of CnvToCurrentSetting in the same field order.
            if (srcInfo == null) return null;

            var dstInfo = new FESDK.DVD.CurrentSetting();
            dstInfo.audio1 = srcInfo.audio1;
            dstInfo.audio2 = srcInfo.audio2;
            dstInfo.audio3 = srcInfo.audio3;
            dstInfo.audio4 = srcInfo.audio4;
            dstInfo.camAudio2 = srcInfo.camAudio2;
            dstInfo.camAudio3 = srcInfo.camAudio3;
            dstInfo.camAudio4 = srcInfo.camAudio4;
            dstInfo.camAudio5 = srcInfo.camAudio5;
            dstInfo.checkVerifyAfterBurn = srcInfo.checkVerifyAfterBurn;
            dstInfo.drive = srcInfo.drive;
            // Each event's start time must parse in CnvFromEventData, so one bad entry throws and
            // stops the whole conversion.
            for (int i = 0; i < srcInfo.eventDataList.Count; i++)
            {
                dstInfo.eventDataList.Add(CnvFromEventData(srcInfo.eventDataList[i]));
            }
            // The three lists are assigned whole here as well.
            dstInfo.filelist = srcInfo.filelist;
            dstInfo.osddatalist = srcInfo.osddatalist;
            dstInfo.position = srcInfo.position;
            dstInfo.selectIndexList = srcInfo.selectIndexList;
            dstInfo.video1 = srcInfo.video1;
            dstInfo.video2 = srcInfo.video2;
            dstInfo.video3 = srcInfo.video3;
            dstInfo.video4 = srcInfo.video4;
            dstInfo.video5 = srcInfo.video5;

            return dstInfo;
        }


        #endregion
    }
	#endregion
}
