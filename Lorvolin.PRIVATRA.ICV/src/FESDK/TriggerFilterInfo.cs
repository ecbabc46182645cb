/*
 * Describes which recording start and stop trigger events are switched on, plus a timeout for each
 * side. RecordInfo pairs a TriggerRecordEvent with a SwitchValue, and StopInfo pairs a
 * TriggerStopEvent with one. TriggerFilterInfo holds one array of each. The parameterless
 * constructor sizes the arrays by the number of values Enum.GetValues returns for each enum, while
 * the other constructor takes the counts directly. Either way every slot is filled with a default
 * entry, so the arrays have no null elements until a caller replaces them through the properties.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// トリガーフィルタ設定情報クラス(Ver23仕様)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class TriggerFilterInfo
    {
        /// <summary>
        /// 録画開始トリガーのイベント情報クラス
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class RecordInfo
        {
            private TriggerRecordEvent ev;
            /// <summary>
            /// 録画開始イベント
            /// </summary>
            public TriggerRecordEvent Event
            {
                get { return ev; }
                set { ev = value; }
            }

            /// <summary>
            /// Value starts Off. An entry built with the parameterless constructor leaves Event at
            /// the enum's zero value.
            /// </summary>
            private SwitchValue sw = SwitchValue.Off;
            /// <summary>
            /// SwitchValue
            /// </summary>
            public SwitchValue Value
            {
                get { return sw; }
                set { sw = value; }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public RecordInfo(){}

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="ev">ev：イベント情報</param>
            /// <param name="val">val：SwitchValue</param>
            public RecordInfo(TriggerRecordEvent ev, SwitchValue val)
            {
                this.ev = ev;
                this.sw = val;
            }
        }

        /// <summary>
        /// 録画停止トリガーのイベント情報クラス
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class StopInfo
        {
            private TriggerStopEvent ev;
            /// <summary>
            ///  録画停止イベント
            /// </summary>
            public TriggerStopEvent Event
            {
                get { return ev; }
                set { ev = value; }
            }

            private SwitchValue sw = SwitchValue.Off;
            /// <summary>
            /// SwitchValue
            /// </summary>
            public SwitchValue Value
            {
                get { return sw; }
                set { sw = value; }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public StopInfo() { }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="ev">ev：イベント情報</param>
            /// <param name="val">val：SwitchValue</param>
            public StopInfo(TriggerStopEvent ev, SwitchValue val)
            {
                this.ev = ev;
                this.sw = val;
            }
        }

        /// <summary>
        /// 録画開始トリガーのイベント情報
        /// </summary>
        private int recmaxChannel;
        /// <summary>
        /// Replaced in every constructor, so the null initializer is only visible if a setter
        /// assigns null.
        /// </summary>
        private RecordInfo[] recinfo = null;
        /// <summary>
        /// 録画開始トリガーのイベント情報
        /// </summary>
        public RecordInfo[] RecordStartInfo
        {
            get { return recinfo; }
            set { recinfo = value; }
        }

        /// <summary>
        /// 録画停止トリガーのイベント情報
        /// </summary>
        private int stopmaxChannel;
        private StopInfo[] stopinfo = null;
        /// <summary>
        /// 録画停止トリガーのイベント情報
        /// </summary>
        public StopInfo[] RecordStopInfo
        {
            get { return stopinfo; }
            set { stopinfo = value; }
        }

        /// <summary>
        /// 録画開始トリガー無効時間
        /// </summary>
        private int  recStartTimeout;
        /// <summary>
        /// 録画開始トリガー無効時間
        /// </summary>
        public int RecStartTimeout
        {
            // Starts at 0 and is stored without a range check. RecStopTimeout behaves the same
            // way.
            get { return recStartTimeout; }
            set { recStartTimeout = value; }
        }

        /// <summary>
        /// 録画停止イベント無効時間
        /// </summary>
        private int recStopTimeout;
        /// <summary>
        /// 録画停止イベント無効時間
        /// </summary>
        public int RecStopTimeout
        {
            get { return recStopTimeout; }
            set { recStopTimeout = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TriggerFilterInfo()
        {
            //録画トリガー
            this.recmaxChannel = Enum.GetValues(typeof(TriggerRecordEvent)).Length;
            // If TriggerRecordEvent has three values, for example, recinfo gets three entries. The
            // same rule sizes stopinfo from TriggerStopEvent.
            this.recinfo = new RecordInfo[this.recmaxChannel];
            for (int i = 0; i < this.recmaxChannel; i++)
            {
                // Default entries do not name an event. Every slot's Event is the enum's zero
                // value, so a slot's position alone does not say which event it describes.
                this.recinfo[i] = new RecordInfo();
            }

            //録画停止トリガー
            this.stopmaxChannel = Enum.GetValues(typeof(TriggerStopEvent)).Length;
            this.stopinfo = new StopInfo[this.stopmaxChannel];
            for (int i = 0; i < this.stopmaxChannel; i++)
            {
                this.stopinfo[i] = new StopInfo();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="recnum">録画トリガーイベント数</param>
        /// <param name="stopnum">停止イベント数</param>
        public TriggerFilterInfo(int recnum, int stopnum)
        {
            //録画トリガー
            this.recmaxChannel = recnum;
            // A zero count gives an empty array, and a negative count throws when the array is
            // allocated. The counts kept in recmaxChannel and stopmaxChannel are not updated if
            // the arrays are later replaced through the properties.
            this.recinfo = new RecordInfo[this.recmaxChannel];
            for (int i = 0; i < this.recmaxChannel; i++)
            {
                this.recinfo[i] = new RecordInfo();
            }

            //録画停止トリガー
            this.stopmaxChannel = stopnum;
            this.stopinfo = new StopInfo[this.stopmaxChannel];
            for (int i = 0; i < this.stopmaxChannel; i++)
            {
                this.stopinfo[i] = new StopInfo();
            }
        }
    }
}
