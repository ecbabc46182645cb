/*
 * Holds the time zone selection and the time display rule. The constructor fills a list of
 * fourteen TimeZoom entries. The selection is kept twice: as an index into that list and as a
 * TimeZoneValue whose integer equals that index. TimeZone and CurrentTimeZone update both
 * together, and TimeZoneList resets both when the old index no longer fits the new list.
 * CurrentTimeZone finds its entry by comparing all three strings.
 */
using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
	/// 日付/時刻表示規則、タイムゾーンの設定値を扱うクラス
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false))]
	public class TimeInfo
    {
        /// <summary>
        /// One time zone entry: short name, long name and a time difference string. Every setter
        /// turns null into "", so the string comparisons in CurrentTimeZone never meet a null
        /// field.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false))]
        public class TimeZoom
        {
            private string shortAreaName = "";
            private string longAreaName = "";
            private string timeDifference = "";

            public string ShortAreaName
            {
                get { return shortAreaName; }
                set { shortAreaName = (value == null) ? "" : value; }
            }

            public string LongAreaName
            {
                get { return longAreaName; }
                set { longAreaName = (value == null) ? "" : value; }
            }

            public string TimeDifference
            {
                get { return timeDifference; }
                set { timeDifference = (value == null) ? "" : value; }
            }

            public TimeZoom()
            {
            }

            /// <summary>
            /// Assigns through the property setters, so null arguments are stored as empty strings.
            /// </summary>
            public TimeZoom(string shortName, string longName, string td)
            {
                ShortAreaName = shortName;
                LongAreaName = longName;
                TimeDifference = td;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimeInfo()
        {
            // Order matters. Position i in this array is the entry selected when TimeZone is set
            // to the TimeZoneValue whose integer is i, so inserting or reordering entries shifts
            // which entry each TimeZoneValue means.
            timeZoneList = new TimeZoom[] { new TimeZoom("Hawaii", "Hawaii Standard Time", "STD+10:00:00"),
                              new TimeZoom("Yukon",  "Yukon Standard Time",  "STD+09:00:00"),
                              new TimeZoom("Yukon DST",  "Yukon Daylight Saving Time",  "STD+09:00:00DST+08:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                              new TimeZoom("Pacific",  "Pacific Standard Time",  "STD+08:00:00"),
                              new TimeZoom("Pacific DST",  "Pacific Daylight Saving Time",  "STD+08:00:00DST+07:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                              new TimeZoom("Mountain" ,"Mountain Standard Time" , "STD+07:00:00"),
                              new TimeZoom("Mountain DST" ,"Mountain Daylight Saving Time" , "STD+07:00:00DST+06:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                              new TimeZoom("Central" ,"Central Standard Time" , "STD+06:00:00"),
                              new TimeZoom("Central DST" ,"Central Daylight Saving Time" , "STD+06:00:00DST+05:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                              new TimeZoom("Eastern" ,"Eastern Standard Time" , "STD+05:00:00"),
                              new TimeZoom("Eastern DST" ,"Eastern Daylight Saving Time" , "STD+05:00:00DST+04:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                              new TimeZoom("Atlantic" ,"Atlantic Standard Time" , "STD+04:00:00"),
                              new TimeZoom("Atlantic DST" ,"Atlantic Daylight Saving Time" , "STD+04:00:00DST+03:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00"),
                              new TimeZoom("Asia Tokyo" ,"Asia Tokyo" , "STD-09:00:00")
                            };
        }

        private TimeZoom[] timeZoneList;
        /// <summary>
        /// Starts at 0, so CurrentTimeZone returns the first entry until a selection is made.
        /// </summary>
        private int selectTimeZoneIndex;

        /// <summary>
        /// タイムゾーン一覧
        /// </summary>
        public TimeZoom[] TimeZoneList
        {
            set
            {
                timeZoneList = value;
                // A replacement list keeps the current index only if it is still in range. For
                // example, with index 13 selected, a new list of 10 entries resets the index to 0
                // and TimeZone to HawaiiStandardTime. A list of 14 or more keeps index 13, even if
                // entry 13 is now a different zone.
                if (timeZoneList == null || timeZoneList.Length <= selectTimeZoneIndex)
                {
                    selectTimeZoneIndex = 0;
                    timeZone = TimeZoneValue.HawaiiStandardTime;
                }
            }
            get { return timeZoneList; }
        }

        /// <summary>
        /// 選択されているタイムゾーン
        /// </summary>
        public TimeZoom CurrentTimeZone
        {
            get
            {
                // With no list there is nothing to select, so null is returned instead of
                // indexing.
                if (timeZoneList == null) { return null; }
                return timeZoneList[selectTimeZoneIndex];
            }
            set
            {
                if (timeZoneList == null) { return; }
                // Matches on all three strings. The first equal entry wins, so duplicates resolve
                // to the lowest index.
                for (int i = 0; i < timeZoneList.Length; i++)
                {
                    if (timeZoneList[i].LongAreaName == value.LongAreaName &&
                        timeZoneList[i].ShortAreaName == value.ShortAreaName &&
                        timeZoneList[i].TimeDifference == value.TimeDifference)
                    {
                        selectTimeZoneIndex = i;
                        timeZone = (TimeZoneValue)i;
                        return;
                    }
                }
                // Reached only when no entry matched; the selection stays as it was, and the
                // assertion fires only in debug builds.
                System.Diagnostics.Debug.Assert(false, string.Format("TimeZone Not Found in TimeZoneList.\n LongAreaName = {0},\n ShortAreaName = {1},\n TimeDifference = {2}\n", value.LongAreaName, value.ShortAreaName, value.TimeDifference));
            }
        }

        private TimeZoneValue timeZone;
        /// <summary>
        /// タイムゾーンのインデックス値
        /// </summary>
        public TimeZoneValue TimeZone
        {
            set
            {
                // Values whose integer is at or past the list length are ignored. With the default
                // fourteen entries, 13 selects the Asia Tokyo entry and 14 leaves the selection
                // unchanged.
                if (timeZoneList == null || timeZoneList.Length <= (int)value) { return; }
                timeZone = value;
                selectTimeZoneIndex = (int)value;
            }
            get { return timeZone; }
        }

        /// <summary>
        /// Backs TimeSelect, which is independent of the time zone fields and is stored unchanged.
        /// </summary>
        private FilenameRule timeSelect;
		/// <summary>
		/// 時刻表示規則
		/// </summary>
		public FilenameRule TimeSelect
		{ 
			get{return timeSelect;}
			set{timeSelect = value;}
		}
	}
}
