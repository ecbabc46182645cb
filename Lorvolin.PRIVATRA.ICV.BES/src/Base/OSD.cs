using System;
using System.Text;


namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    #region PInvoke
    /// <summary>
    /// OSD項目定義
    /// </summary>
    public enum OSDTag
    {
        /// <summary>
        /// フリー文字列１
        /// </summary>
        Field1,

        /// <summary>
        /// フリー文字列２
        /// </summary>
        Field2,

        /// <summary>
        /// フリー文字列３
        /// </summary>
        Field3,

        /// <summary>
        /// フリー文字列４
        /// </summary>
        Field4,

        /// <summary>
        /// フリー文字列５
        /// </summary>
        Field5,

        ////////////////////////////////
        ////////////BWC独自項目
        ////////////////////////////////

        /// <summary>
        /// 登録者認識番号
        /// </summary>
        OfficerID,

        /// <summary>
        /// 登録者氏名
        /// </summary>
        OfficerFullName,

        /// <summary>
        /// 貸与者認識番号
        /// </summary>
        OfficerID2,

        /// <summary>
        /// 貸与者氏名
        /// </summary>
        OfficerFullName2,

        /// <summary>
        /// カメラ番号
        /// </summary>
        CameraID,
        
        /// <summary>
        /// 緯度
        /// </summary>
        GPSLAT,

        /// <summary>
        /// 経度
        /// </summary>
        GPSLNG,

        /// <summary>
        /// 速度
        /// </summary>
        GPSSPD,

        /// <summary>
        /// 速度（自車）
        /// </summary>
        RadarOWN,

        /// <summary>
        /// 速度（対象車）
        /// </summary>
        RadarTGT,


        /// <summary>
        /// 車両ID
        /// </summary>
        VehicleIDAera,


        /// <summary>
        /// 車両ID2
        /// </summary>
        VehicleIDAeraBWC,


        /// <summary>
        /// 状態記号
        /// </summary>
        GPIO,

        /// <summary>
        /// 時刻
        /// </summary>
        TS,

        /// <summary>
        /// 最大
        /// </summary>
        NUM,

        // 変換(014 MultiConvertInfo)で除外・同期に使うタグ
        LBLCameraInfo,
        TXTCameraInfo,
        LBLErrorMessage1,
        ErrorMessage1,
        Synchronize,
        SyncOffset,
        LBLCautionInfo,
        ExtInfo,
        CDInfo,
    }

    /// <summary>
    /// フォント情報
    /// </summary>
    public struct P2FontInf
    {
        public int Width;

        public int Height;
    }

    #region FonScript-OSD用
    /// <summary>
	/// OSD配置位置
	/// </summary>
	public enum OSDPosition
	{
		/// <summary>
		/// Zero, so default(OSDPosition) and an unset field both mean automatic placement.
		/// </summary>
		AUTO = 0,
		/// <summary>
		/// L_Upper and L_Bottom take implicit values 1 and 2; a member inserted above them shifts
		/// both.
		/// </summary>
		L_Upper,	// 左上固定
		L_Bottom,   // 左下固定
		LEFT_UPPER = L_Upper,
		BottomLeft = L_Bottom,
	}

	/// <summary>
	/// OSD情報(WxH指定)
	/// </summary>
    public struct OSDInfoWH
	{
		/// <summary>
		/// 画像ファイルパス
		/// </summary>
		public string srcPath;
		
		/// <summary>
		/// メタデータファイルパス
		/// </summary>
		public string metaPath;

		/// <summary>
		/// Main or Sub(1 or 2)
		/// </summary>
		public int wnd;

        /// <summary>
        /// OSD領域　：　幅
        /// </summary>
        public int width;

        /// <summary>
        /// OSD領域　：　高さ
        /// </summary>
        public int height;
	}

    /// <summary>
    /// OSD情報
    /// </summary>
    public struct OSDInfo
    {
        /// <summary>
        /// 画像ファイルパス
        /// </summary>
        public string srcPath;

        /// <summary>
        /// メタデータファイルパス
        /// </summary>
        public string metaPath;

        /// <summary>
        /// Main or Sub(1 or 2)
        /// </summary>
        public int wnd;
    }

    /// <summary>
    /// If an instance is handed to native code, keep a managed reference to it, such as cbfnc, for
    /// as long as native code may call it. Otherwise the garbage collector can reclaim the delegate
    /// while it is still in use.
    /// </summary>
    public delegate int OSDCALLBACK(StringBuilder val, IntPtr genval, IntPtr region);

    /// <summary>
    /// OSDタグ情報
    /// </summary>
    public struct OSDDataInfo
    {
        /// <summary>
        /// OSDタグ
        /// </summary>
        public OSDTag tag;
    }

    /// <summary>
    /// OSD文字情報
    /// </summary>
    public struct OSDDataDetailInfo
    {
        /// <summary>
        /// OSDタグ
        /// </summary>
        public OSDTag tag;

        /// <summary>
        /// OSDタグの正規文字列
        /// </summary>
        public string tagString;

        /// <summary>
        /// OSDタグの表示用デフォルト文字列
        /// </summary>
        public string deftag;

        /// <summary>
        /// OSDタグの配布用デフォルト文字列
        /// </summary>
        public string deftagForWrite;
    }

    /// <summary>
    /// OSD情報拡張
    /// </summary>
    public struct OSDDataDetailInfoEx
    {
        /// <summary>
        /// OSDタグ
        /// </summary>
        public OSDTag tag;

        /// <summary>
        /// OSDタグの正規文字列
        /// </summary>
        public string tagString;

        /// <summary>
        /// OSDタグの表示用デフォルト文字列
        /// </summary>
        public string deftag;

        /// <summary>
        /// OSDタグの配布用デフォルト文字列
        /// </summary>
        public string deftagForWrite;

        /// <summary>
        /// Struct copies share this delegate reference, so clearing it in one copy leaves the other
        /// copies still holding it.
        /// </summary>
        public OSDCALLBACK cbfnc;

        /// <summary>
        /// Copying the struct copies the pointer, not the memory behind it. All copies then address
        /// the same block, so if the block is freed, free it through one copy only.
        /// </summary>
        public IntPtr intptrRect;

        public IntPtr intptrString;

        /// <summary>
        /// False in default(OSDDataDetailInfoEx).
        /// </summary>
        public bool osdUsed;
    }
    #endregion

    #endregion PInvoke


}
