/*
 * Carries administrator-level device settings: system name, power-off time, key lock, preset and
 * export switches, and upload mode. Every property except SystemName stores its value as given,
 * with no range or combination check, so any validation must happen in the code that fills this
 * object.
 */
using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 管理者設定を扱うクラス
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "-rename",
        Exclude = (false))]
    public class AdminSetInfo
    {
        /// <summary>
        /// Starts as "" so SystemName returns a string even before any assignment.
        /// </summary>
        private string systemName = "";
        /// <summary>
        /// A plain int with no unit conversion; whatever the caller sets is returned unchanged.
        /// </summary>
        private int powerOffTime;
        private KeyLockValue adminLock;
        private SwitchValue presetOperation;
        private SwitchValue exportOperation;
        private UploadType uploadMode;

        /// <summary>
        /// 電源OFF設定時間
        /// </summary>
        public int PowerOffTime
        {
            get { return powerOffTime; }
            set { powerOffTime = value; }
        }

        /// <summary>
        /// キーロック状態
        /// </summary>
        public KeyLockValue AdminLock
        {
            get { return adminLock; }
            set { adminLock = value; }
        }

        /// <summary>
        /// データアップロードモード
        /// </summary>
        public UploadType UploadMode
        {
            get { return uploadMode; }
            set { uploadMode = value; }
        }

        /// <summary>
        /// エクスポート操作機能
        /// </summary>
        public SwitchValue ExportOperation
        {
            get { return exportOperation; }
            set { exportOperation = value; }
        }

        /// <summary>
        /// プリセット機能
        /// </summary>
        public SwitchValue PresetOperation
        {
            get { return presetOperation; }
            set { presetOperation = value; }
        }


		/// <summary>
		/// システム名
		/// </summary>
		public string SystemName
		{
			get { return systemName; }
			// IsNullOrEmpty maps both null and "" to "", so SystemName never returns null.
			set { systemName = (string.IsNullOrEmpty(value)) ? "" : value; }
		}
	}
}
