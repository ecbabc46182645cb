/*
 * Describes how camera video is placed on screen and in streams. It keeps a list of Preset layouts
 * (three by default, or a given count), a picture-quality value for each of two streams, and an
 * on/off connection state for six cameras. Each Preset holds split types and camera index arrays
 * for the main and sub stream, and derives a recording mode from those arrays. Access to presets,
 * qualities and connections is bounds-checked, returning null, Unknown or false for invalid
 * numbers.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 画面割り当てクラス
    /// </summary>
    [Serializable()]
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class VideoAllocationInfo
    {
        /// <summary>
        /// カメラ接続状態(GetCameraConnectionの値、0:接続)
        /// </summary>
        public enum VideoAllocationConnection
        {
        }

        /// <summary>
        /// ストリーム番号（SetQuality／GetQualityのstreamNo）
        /// </summary>
        public static class Stream
        {
            /// <summary>
            /// These two values are the only stream numbers that SetQuality and GetQuality accept.
            /// They also serve as indexes into the two-element quality array.
            /// </summary>
            public const int MainStream = 0;
            public const int SubStream = 1;
        }

        [Serializable()]
		[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		public class Preset
        {
            private VideoSplitType mainVideoSplit;
            private VideoSplitType subVideoSplit;
            /// <summary>
            /// Both arrays start as one-element arrays holding 0 (see Clear). RecordMode treats a
            /// first entry of 0 as empty.
            /// </summary>
            private int[] mainStreamCamera;
            private int[] subStreamCamera;

            /// <summary>
            /// 録画ch設定（HSP画面に表示する録画映像の数・情報）を返します。
            /// </summary>
            public RecordingModeType RecordMode
            {
                get
                {
                    // The checks run in order and the first match wins. Main {3} with sub {0}
                    // gives Record_1ch, and main {3} with sub {2} gives Record_2ch. Main {0} with
                    // sub {1,2,3,4} gives Record_4ch, and main {3} with sub {1,2,3,4} gives
                    // Record_5ch. Main {0} with sub {2} gives Record_None. Only the first entry of
                    // each array and the length of the sub array are examined.
                    if (mainStreamCamera[0] != 0 && subStreamCamera[0] == 0)
                        return RecordingModeType.Record_1ch;
                    else if (mainStreamCamera[0] != 0 && subStreamCamera.Length == 1 && subStreamCamera[0] != 0)
                        return RecordingModeType.Record_2ch;
                    else if ((mainStreamCamera[0] == 0 && subStreamCamera.Length > 1 && subStreamCamera[0] != 0))
                        return RecordingModeType.Record_4ch;
                    else if ((mainStreamCamera[0] != 0 && subStreamCamera.Length > 1 && subStreamCamera[0] != 0))
                        return RecordingModeType.Record_5ch;
                    else
                        return RecordingModeType.Record_None;
                }
            }
            /// <summary>
            /// 本線側の分割画面のタイプを返します。
            /// </summary>
            public VideoSplitType MainVideoSplit
            {
                // No setter exists, and only Clear assigns mainVideoSplit, always to Full.
                get { return mainVideoSplit; }
            }
            /// <summary>
            /// 副線側の分割画面のタイプを返します。
            /// </summary>
            public VideoSplitType SubVideoSplit
            {
                get { return subVideoSplit; }
                set { subVideoSplit = value; }
            }
            /// <summary>
            /// 本線ストリームに配置するパネルIndexを設定します。
            /// </summary>
            public int[] MainStreamCamera
            {
                get { return mainStreamCamera; }
                set { mainStreamCamera = value; }
            }
            /// <summary>
            /// 副線ストリームに配置するパネルIndexを設定します。
            /// </summary>
            public int[] SubStreamCamera
            {
                get { return subStreamCamera; }
                set { subStreamCamera = value; }
            }
            /// <summary>
            /// 配置した画面構成を初期化する。
            /// </summary>
            public Preset()
            {
                // Calling Clear gives every new Preset the same starting state that a cleared
                // Preset has.
                Clear();
            }
            /// <summary>
            /// 配置した画面構成を初期化する。
            /// </summary>
            public void Clear()
            {
                mainVideoSplit = VideoSplitType.Full;
                subVideoSplit = VideoSplitType.Full;
                // One-element arrays holding 0 make RecordMode return Record_None for a new or
                // cleared preset.
                mainStreamCamera = new int[1];
                subStreamCamera = new int[1];
            }
            /// <summary>
            /// 同じ配置状態かチェック。OnAir第三版用。
            /// </summary>
            /// <param name="p"></param>
            /// <returns></returns>
            public bool IsEqual(Preset p)
            {
                // nullだと失敗。
                if (p == null)
                    return false;

                if (this.mainVideoSplit != p.mainVideoSplit)
                    return false;
                if (this.subVideoSplit != p.subVideoSplit)
                    return false;

                // Arrays are compared by length first and then element by element in order, so
                // {1,2} and {2,1} count as different.
                if (this.mainStreamCamera.Length != p.mainStreamCamera.Length)
                    return false;
                for (int i = 0; i < this.mainStreamCamera.Length; i++)
                {
                    if (this.mainStreamCamera[i] != p.mainStreamCamera[i])
                        return false;
                }
                if (this.subStreamCamera.Length != p.subStreamCamera.Length)
                    return false;
                for (int i = 0; i < p.subStreamCamera.Length; i++)
                {
                    if (this.subStreamCamera[i] != p.subStreamCamera[i])
                        return false;
                }
                return true;
            }
        }


        /// <summary>
        /// コンストラクタ
        /// プリセットを3つ分ずつ格納する。
        /// </summary>
        public VideoAllocationInfo()
        {
            // The six connection slots match the 0 to 5 range that IsConnectCamera checks. They
            // start at SwitchValue's zero value.
            cameraConnection = new SwitchValue[6];
            presets.Add(new Preset());
            presets.Add(new Preset());
            presets.Add(new Preset());
        }
        /// <summary>
        /// コンストラクタ
        /// BE movieは4つ分格納する。
        /// </summary>
        public VideoAllocationInfo(int maxPreset)
        {
            cameraConnection = new SwitchValue[6];
            // A maxPreset of 0 or less adds nothing. MaxPreset is then 0, and GetPreset returns
            // null for every number.
            for (int i = 0; i < maxPreset; i++)
            {
                presets.Add(new Preset());
            }
        }
        /// <summary>
        /// The field initializer runs before either constructor body, so the list already exists
        /// when the constructors add presets to it.
        /// </summary>
        private List<Preset> presets = new List<Preset>();
        /// <summary>
        /// プリセットの最大登録数を返します。
        /// </summary>
        public int MaxPreset
        {
            get { return presets.Count; }
        }

        /// <summary>
        /// Index 0 is the main stream and index 1 the sub stream. Both hold RecordQualityValue's
        /// zero value until SetQuality runs.
        /// </summary>
        private RecordQualityValue[] quality = new RecordQualityValue[2];
        /// <summary>
        /// ストリームごとの画質を選択する。
        /// </summary>
        /// <param name="streamNo">ストリーム番号(0:本線／1:副線)</param>
        /// <param name="quality">画質</param>
        /// <returns>成功ならtrue／失敗ならfalse</returns>
        public bool SetQuality(int streamNo, RecordQualityValue quality)
        {
            if (streamNo != Stream.MainStream && streamNo != Stream.SubStream)
                return false;
            // Only these four quality values are accepted. Any other value, including Unknown,
            // leaves the stored quality unchanged and returns false.
            if (quality != RecordQualityValue.VGA_2Mbps && quality != RecordQualityValue.D1_STD 
                && quality != RecordQualityValue.VGA_1Mbps && quality != RecordQualityValue.CIF)
                return false;
            this.quality[streamNo] = quality;
            return true;
        }
        /// <summary>
        /// 設定されたストリームごとの画質を返す。
        /// </summary>
        /// <param name="streamNo">ストリーム番号(0:本線／1:副線)</param>
        /// <returns>画質種別</returns>
        public RecordQualityValue GetQuality(int streamNo)
        {
            if (streamNo != Stream.MainStream && streamNo != Stream.SubStream)
                return RecordQualityValue.Unknown;
            // Returns whatever was last stored for the stream, which is the enum's zero value if
            // SetQuality was never called for it.
            return quality[streamNo];
        }

        /// <summary>
        /// カメラ接続状態宣言
        /// </summary>
        protected SwitchValue[] cameraConnection;

        /// <summary>
        /// カメラ接続状態取得
        /// </summary>
        /// <param name="no">カメラ番号(0 - 5)</param>
        /// <returns></returns>
        public virtual bool IsConnectCamera(int no)
        {
            // A number outside 0 to 5 returns false, and any state other than ON also counts as
            // not connected.
            if (no < 0 || no >= 6)
                return false;

            if (cameraConnection[no] != SwitchValue.ON)
                return false;

            return true;
        }
        /// <summary>
        /// カメラの接続状態設定
        /// </summary>
        /// <param name="on_off">カメラ1～6の接続状態（カメラ1はカメラ+AIUでもあり）</param>
        public virtual bool SetCameraConnection(SwitchValue[] on_off)
        {
            // Rejects null and any length other than six, which keeps IsConnectCamera's fixed 0 to
            // 5 range valid.
            if ((on_off == null) || (on_off != null && on_off.Length != 6))
                return false;

            // Stores the caller's array itself, so later edits to that array change this object's
            // state. GetCameraConnection hands the same array back out.
            cameraConnection = on_off;

            return true;
        }
        /// <summary>
        /// カメラの接続状態取得
        /// </summary>
        /// <returns></returns>
        public virtual SwitchValue[] GetCameraConnection()
        {
            return this.cameraConnection;
        }

        /// <summary>
        /// プリセット取得
        /// </summary>
        /// <param name="presetNo"></param>
        /// <returns></returns>
        public Preset GetPreset(int presetNo)
        {
            // Returns the stored Preset rather than a copy, so changes made to it remain in this
            // object.
            if (presetNo < 0 || presetNo >= presets.Count)
                return null;
            else
                return presets[presetNo];
        }
    }
}
