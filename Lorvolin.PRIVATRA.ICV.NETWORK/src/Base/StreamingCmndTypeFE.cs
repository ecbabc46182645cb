using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {
    /// <summary>Command種別(FE→VPU)　※非公開</summary>
    public enum StreamingCmndTypeFE {
        /// <summary>不明/不正(基本的にはコード定義ミス)</summary>
        Nothing = 0,

        //++++++++++++++++++++++++++++++++++++++++++++++++++++
        // システム
        //++++++++++++++++++++++++++++++++++++++++++++++++++++
        /// <summary>[SYSTEM]システムコード開始</summary>
        Start = 1000,
        /// <summary>[SYSTEM]システムコード開始 aliasがあっても迷わないように</summary>
        SystemStart = 1000,

        /// <summary>[SYSTEM]ストリーム開通要求(FE⇒VPU)</summary>
        Open = 1001,
        /// <summary>[SYSTEM]ストリーム切断要求(FE⇔VPU)</summary>
        Close = 1002,
        /// <summary>[SYSTEM]ストリーム開通結果(FE←VPU)</summary>
        Result = 1003,
        /// <summary>[SYSTEM]キープアライブ要求(FE→VPU)</summary>
        KeepAlive = 1004,
        /// <summary>[SYSTEM]通知先登録要求(FE→VPU)</summary>
        RegistTarget = 1005,
        /// <summary>[SYSTEM]通知先削除要求(FE→VPU)</summary>
        UnRegistTarget = 1006,

        /// <summary>[SYSTEM]システムコード終了</summary>
        SystemEnd = 1099,


        //++++++++++++++++++++++++++++++++++++++++++++++++++++
        // 操作
        //++++++++++++++++++++++++++++++++++++++++++++++++++++
        /// <summary>[OPERATION]操作コード開始</summary>
        CommandStart = 1100,
        /// <summary>[OPERATION]通常操作(FE→VPU)</summary>
        Command = 1101,
        /// <summary>[OPERATION]直接操作要求(FE⇒VPU)</summary>
        DirectCommand = 1102,
        /// <summary>	現在のデフォルトチャンネル取得コマンド(FE⇒VPU)</summary>
        GetDefaultChannel = 1103,	
        /// <summary>	現在のイネーブルチャンネル取得コマンド(FE⇒VPU)</summary>
        GetEnableChannel = 1104,
        /// <summary>	現在のイネーブル音声チャンネル取得コマンド(FE⇒VPU)</summary>
        GetEnableAudioChannel = 1105,	
        /// <summary>現在の警官情報取得コマンド(FE⇒VPU)	20110523 Ph.3追加分</summary>
        GetOfficerInfo = 1106,	
        /// <summary>現在のレーダガン情報取得コマンド(FE⇒VPU)	</summary>
        GetRadarGun = 1107,
        /// <summary>[OPERATION]直接操作要求XML(FE⇒VPU)</summary>
        DirectCommandXML = 1108,
        /// <summary>[OPERATION]FEデバイス(GPIボード)コンフィグ取得要求コマンド(FE⇒VPU)</summary>
        GetGPIConfig = 1109,
        /// <summary>現在のカメラIR設定制御要求コマンド(FE⇒VPU)	20120405 v.30追加分</summary>
        GetCameraIROperation = 1110,
        /// <summary>[OPERATION]操作コード終了</summary>
        CommandEnd = 1199,


        //++++++++++++++++++++++++++++++++++++++++++++++++++++
        // 変更通知
        //++++++++++++++++++++++++++++++++++++++++++++++++++++
        /// <summary>[CHANGE_NOTICE]変更通知コード開始</summary>
        ChgNotifyStart = 1200,
        /// <summary>状態変化通知(FE←VPU)</summary>
        ChangeState = 1201,
        /// <summary>ストリーム切断要求(FE⇐VPU)</summary>
        ReqClose = 1202,
        /// <summary>指定状態変化(FE←VPU)</summary>
        ChgState = 1203,
        /// <summary>有効CH変化通知コマンド(FE←VPU)</summary>
        ChgEnableChannel = 1204,
        /// <summary>有効AUDIOCH変化通知コマンド(FE←VPU)</summary>
        ChgEnableAudioChannel = 1205,
        /// <summary>警官情報変化通知コマンド(FE←VPU)	20110523 Ph.3追加分</summary>
        ChgOfficerInfo = 1206,
        /// <summary>[CHANGE_NOTICE]変更通知コード終了</summary>
        ChgNotifyEnd = 1299,

        /// <summary>システムコード/操作コード/変更通知終了</summary>
        End = 1999,

    }
}
