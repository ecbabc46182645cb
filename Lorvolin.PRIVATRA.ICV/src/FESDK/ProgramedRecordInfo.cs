/*
 * Holds scheduled recording: one enable flag plus eight slots, each with a valid flag and start
 * and end times. Slots are addressed by the integer value of a ProgramRecordDay. The slot class is
 * private, so GetDateTime and SetDateTime, which copy all three values out of or into one slot,
 * are the only way to reach the slots.
 */
using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 予約録画の設定を扱うクラス
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "-rename", Exclude = (false))]
    public class ProgramedRecordInfo
    {
        private bool isProgramedRecord;
        private ProgremedRecord[] programRecord;

        public ProgramedRecordInfo()
        {
            // Creates eight slots. Each starts with valid false and start and end at
            // DateTime.MinValue, which is what GetDateTime returns for a slot that was never set.
            programRecord = new ProgremedRecord[8];

            for (int i = 0; i < programRecord.Length; i++)
            {
                programRecord[i] = new ProgremedRecord();
            }
        }

        /// <summary>
        /// 予約録画の有効/無効
        /// </summary>
        public bool IsProgramedRecord
        {
            get { return isProgramedRecord; }
            set { isProgramedRecord = value; }
        }

        /// <summary>
        /// 指定曜日の予約録画時間を取得する
        /// </summary>
        public void GetDateTime(ProgramRecordDay day, out bool valid, out DateTime start, out DateTime end)
        {
            // No range check: a day whose integer value falls outside 0 to 7 makes the array
            // access throw IndexOutOfRangeException.
            start = programRecord[(int)day].start;
            end = programRecord[(int)day].end;
            valid = programRecord[(int)day].valid;
        }

        /// <summary>
        /// 指定曜日の予約録画時間を設定する
        /// </summary>
        public void SetDateTime(ProgramRecordDay day, bool valid, DateTime start, DateTime end)
        {
            // Stores start and end as given; nothing checks that start comes before end.
            programRecord[(int)day].valid = valid;
            programRecord[(int)day].start = start;
            programRecord[(int)day].end = end;
        }

        /// <summary>
        /// 曜日ごとの予約録画データ
        /// </summary>
        [Serializable]
        [Obfuscation(Feature = "-rename", Exclude = (false))]
        private class ProgremedRecord
        {
            public bool valid;
            public DateTime start;
            public DateTime end;
        }
    }
}
