namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// 受信進捗イベントハンドラ
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">進捗情報</param>
    public delegate void ManagerReceivingProgressHandler(object sender, ManagerProgressArgs e);

    /// <summary>
    /// 送信進捗イベントハンドラ
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">進捗情報</param>
    public delegate void ManagerSendingProgressHandler(object sender, ManagerProgressArgs e);

    /// <summary>
    /// 作業進捗イベントハンドラ
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">進捗情報</param>
    public delegate void ManagerWorkingProgressHandler(object sender, ManagerProgressArgs e);

    /// <summary>
    /// MachineStatusフラグ定義
    /// </summary>
    public enum MachineStatusFlagValue
    {
        /// <summary>
        /// 待機(両接続)
        /// </summary>
        StandbyStreamingViaDirectConnection = 0x1,

        /// <summary>
        /// 映像送信中
        /// </summary>
        StreamingViaDirectConnection = 0x2,

        /// <summary>
        /// 更新待機中：フロントエンド経由
        /// </summary>
        StandbyUpdateViaFrontEnd = 0x10,

        /// <summary>
        /// 更新待機中：直接接続
        /// </summary>
        StandbyUpdateViaDirectConnection = 0x20
    }

    /// <summary>
    /// 機器の種別を表す列挙型
    /// </summary>
    public enum MachineType
    {
        /// <summary>
        /// 未定義
        /// </summary>
        Nothing = 0x00,

        /// <summary>
        /// 車載機本体（ファームウェア）
        /// </summary>
        VPUFirm = 0x01,

        /// <summary>
        /// 車載機本体（設定）
        /// </summary>
        VPUSetting = 0x02,

        /// <summary>
        /// フロントエンドサーバ
        /// </summary>
        FrontEnd = 0x03,

        /// <summary>
        /// 管理サーバ
        /// </summary>
        BEAdmin = 0x04,

        /// <summary>
        /// アップロードサーバ
        /// </summary>
        BEOperate = 0x05,

        /// <summary>
        /// 車載機本体（映像送信）
        /// </summary>
        VPUStream = 0x06,

        /// <summary>
        /// フロントエンドサーバ（映像送信：車載機からの経路）
        /// </summary>
        FrontEndStream = 0x07,

        /// <summary>
        /// BWC本体（ファームウェア）内部情報
        /// </summary>
        BWCSetting = 0x08,

        /// <summary>
        /// BWC本体（ファームウェア取得）
        /// </summary>
        BWCFirm = 0x09,

        /// <summary>
        /// コントロールパネル
        /// </summary>
        ControlPanel = 0x0A,
        /// <summary>
        /// WVカメラ(BWC以外)
        /// </summary>
        WV = 0x0B,
        /// <summary>
        /// Tornado WVカメラ(BWC以外)
        /// </summary>
        TornadoWV = 0x0C,
    }

    /// <summary>
    /// 最低空き容量単位定義
    /// </summary>
    public enum MinimumFreeSpaceKind
    {
        /// <summary>
        /// 無効
        /// </summary>
        Invalid = 0x00,

        /// <summary>
        /// GB
        /// </summary>
        GB = 0x01,

        /// <summary>
        /// TB
        /// </summary>
        TB = 0x02,

        /// <summary>
        /// %
        /// </summary>
        Percentage = 0x03,
    }
}
