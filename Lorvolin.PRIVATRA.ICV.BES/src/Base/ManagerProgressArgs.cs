/*
 * Defines two plain holders for progress notifications: ManagerProgressArgs pairs a phase with a
 * percentage, and BWCBatteryChargeProgessArgs carries a progress value and a battery value as
 * integers. Neither class checks its values, so the 0–100 range noted on progress is kept only by
 * whoever sets it.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------------
    /// <summary>
    /// 進捗表示用Argsクラス
    /// </summary>
    /// --------------------------------------------------------------------	
    public class ManagerProgressArgs
    {
        public enum ProgressType
        {
            Nothing,            // 処理の流れ進行なし
            Sending,            // データ送信中
            Receiving,          // データ受信中
            Working,            // サーバ/機材のみの処理中
        };

        /// <summary>
        /// Until set, type holds Nothing, the first enum member with value 0, and progress holds 0.
        /// </summary>
        protected ProgressType type;		// 進捗表示
        protected int progress;				// 進捗度（0-100：％）

        public ProgressType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public int Progress
        {
            get { return this.progress; }
            set { this.progress = value; }
        }
    };

    /// -------------------------------------------------------------------
    /// <summary>
    /// BWC進捗度変更通知用引数クラス
    /// </summary>
    /// --------------------------------------------------------------------	
    public class BWCBatteryChargeProgessArgs
    {
        /// <summary>
        /// 接続数
        /// </summary>
        public int ProgressValue { get; set; }
        /// <summary>
        /// バッテリ値
        /// </summary>
        public int BatteryValue { get; set; }
    }
}
