/*
 * Serializable network and tuning settings for the server: database connection string, office
 * name, streaming address, listening and streaming ports, SMTP account, polling intervals, and
 * buffer and timeout sizes. Plain nullable fields are stored as given. Each tuning value sits
 * behind a property whose getter returns a fixed default when the backing field is null. Its
 * setter swaps any out-of-range value for that same default instead of throwing. The null fallback
 * in the getters also covers older payloads that lack these OptionalField members.
 */
using System;
using System.Net;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// BEサーバのネットワーク設定
	/// </summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class ServerNetworkSetting
	{
		#region [データベース]
		/// <summary>GailaxyDBの接続文字列</summary>
		public string conectDBString;
		#endregion

		#region [通信]
		#region -IPアドレス関連-
		/// <summary>
		/// 営業所名
		/// </summary>
		public string officeName;

		/// <summary>
		/// Streaming用IPアドレス
		/// </summary>
		public IPAddress strmIPAddr;
		#endregion

		#region -Port関連-
		/// <summary>
		/// ICV端末との通信ポート
		/// </summary>
		public Nullable<int> becPort;

		/// <summary>
		/// ICV端末からの接続受け付け通信ポート（普通利用者向け）
		/// </summary>
		public Nullable<int> becUpPortForClient;

		/// <summary>
		/// ICV端末からの接続受け付け通信ポート（管理者向け）
		/// </summary>
		public Nullable<int> becUpPortForAdmin;

		/// <summary>
		/// FESDKの接続受入通信ポート
		/// </summary>
		public Nullable<int> feUpPort;

		/// <summary>
		/// メッセージブロードキャスト通信ポート
		/// </summary>
		public Nullable<int> broadCastPort;

		/// <summary>
		/// HTTP通信ポート
		/// </summary>
		public Nullable<int> httpPort;

		/// <summary>
		/// ストリーミングのクライアントポート
		/// </summary>
		public Nullable<int> strmClientPort;

		/// <summary>
		/// ストリーミングの開始指令を送る通信ポート
		/// </summary>
		public Nullable<int> strmFEPort;

		/// <summary>
		/// ストリーミングの映像データ通信ポートの開始番号
		/// </summary>
		public Nullable<int> strmBesVdoPort;

		/// <summary>
		/// ストリーミングの音声データの通信ポートの開始番号
		/// </summary>
		public Nullable<int> strmBesAdoPort;

		/// <summary>
		/// ストリーミングの制御データの通信ポートの開始番号
		/// </summary>
		public Nullable<int> strmBeCtrlPort;
		#endregion

		#region -Mail関連-
		/// <summary>
		/// メールサーバー
		/// </summary>
		public string smtpServer;

		/// <summary>
		/// アカウントに対応するメールアドレス
		/// </summary>
		public string smtpAccount;

		/// <summary>
		/// メールアドレスに対応するパスワード
		/// </summary>
		public string smtpPassword;

		/// <summary>
		/// メールサーバーのポート
		/// </summary>
		public Nullable<int> smtpPort;
		#endregion - Mail関連 -
		#endregion

		#region [ログ]
		/// <summary>ポーリング間隔</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=4)]
		public Nullable<Int32> pollingSetting;
		#endregion - ログ -
		#region [BES探索]
		/// <summary>BES探索するポート（FE用）</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=4)]
		public Nullable<int> beScanPortForFE;
		/// <summary>BES探索するポート（Recorder用）</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=4)]
		public Nullable<int> beScanPortForRecorder;
		#endregion - BES探索 -
				
		#region -接続パラメータ-
		/// <summary>
		/// DBとの接続パラメータ タイムアウト値
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=5)]
		private Nullable<Int32> _dbAccessTimeout; 
		/// <summary>
		/// DBとの接続パラメータ タイムアウト値
		/// </summary>
		public int DBAccessTimeout
		{
			// This backing field has no initializer, so it starts null and reads as 120000 ms
			// until set.
			get { return _dbAccessTimeout ?? 120000; }
			// Accepts 120000 to 3600000 inclusive, so 60000 or 3600001 are stored as 120000. The
			// setter takes a plain int, so the field can only become null again through
			// deserialization, not through this property.
			set { _dbAccessTimeout = value; if (_dbAccessTimeout < 120000 || 3600000 < _dbAccessTimeout) { _dbAccessTimeout = 120000; } }
		}
		#endregion - 接続パラメータ -

		/// <summary>
		/// ストリーミングのメタデータ通信ポート
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 6)]
		public Nullable<Int32> strmBesMetaPort;

		#region 非切自間用パラメータ
		/// <summary>Bec認証送受信タイムアウト値(ms)</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=3)]
		private Nullable<int> _becVerifyTimeout = 300000;	// デフォルトは5分間
		/// <summary>Bec認証送受信タイムアウト値(ms)</summary>
		public int BecVerifyTimeout
		{
			// Null reads as 300000 ms, matching the field initializer.
			get { return _becVerifyTimeout ?? 300000; }
			// 0 is kept as given; any other value must lie within 1000 to 3600000, so 500 becomes
			// 300000 while 1000 is kept.
			set { _becVerifyTimeout = value; if (_becVerifyTimeout != 0 && (_becVerifyTimeout < 1000 || 3600000 < _becVerifyTimeout)) { _becVerifyTimeout = 300000; } }
		}
		/// <summary>BES アプリケーション送受信バッファサイズ(Byte)</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=2)]
		private Nullable<int> _besAppBufferSize = 256;
		/// <summary>BES アプリケーション送受信バッファサイズ(Byte)</summary>
		public int besAppBufferSize
		{
			// Null reads as 256 bytes, matching the field initializer.
			get { return _besAppBufferSize ?? 256; }
			// The range is 50 to 4096 bytes, so 49 or 4097 are stored as 256.
			set { _besAppBufferSize = value; if ((_besAppBufferSize < 50 || 4096 < _besAppBufferSize)) { _besAppBufferSize = 256; } }
		}
		/// <summary>BES 受信バッファサイズ(Byte)</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=2)]
		private Nullable<int> _besReceiveBufferSize = 32768;
		/// <summary>BES 受信バッファサイズ(Byte)</summary>
		public int besReceiveBufferSize
		{
			// Null reads as 32768 bytes, matching the field initializer.
			get { return _besReceiveBufferSize ?? 32768; }
			// The range is 8 to 65536 bytes, so 70000 is stored as 32768.
			set { _besReceiveBufferSize = value; if ((_besReceiveBufferSize < 8 || 65536 < _besReceiveBufferSize)) { _besReceiveBufferSize = 32768; } }
		}
		/// <summary>FE アプリケーション送受信バッファサイズ(Byte)</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=2)]
		private Nullable<int> _feAppBufferSize = 256;
		/// <summary>FE アプリケーション送受信バッファサイズ(Byte)</summary>
		public int feAppBufferSize
		{
			get { return _feAppBufferSize ?? 256; }
			// Uses the same 50 to 4096 range and 256 default as besAppBufferSize.
			set { _feAppBufferSize = value; if ((_feAppBufferSize < 50 || 4096 < _feAppBufferSize)) { _feAppBufferSize = 256; } }
		}
		/// <summary>FE 送信バッファサイズ(Byte)</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=2)]
		private Nullable<int> _feSendBufferSize = 32768;
		/// <summary>FE 送信バッファサイズ(Byte)</summary>
		public int feSendBufferSize
		{
			get { return _feSendBufferSize ?? 32768; }
			// Uses the same 8 to 65536 range and 32768 default as besReceiveBufferSize.
			set { _feSendBufferSize = value; if ((_feSendBufferSize < 8 || 65536 < _feSendBufferSize)) { _feSendBufferSize = 32768; } }
		}
		/// <summary>検索一時停止周期(ms)</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=2)]
		private Nullable<int> _feSearchWait = 16;			// デフォルトは16ms
		/// <summary>検索一時停止周期(ms)</summary>
		public int feSearchWait
		{
			get { return _feSearchWait ?? 16; }
			// The range is 16 to 3600000 ms, and anything below 16 becomes 16, so the lower bound
			// and the default coincide.
			set { _feSearchWait = value; if ((_feSearchWait < 16 || 3600000 < _feSearchWait)) { _feSearchWait = 16; } }
		}
		/// <summary>検索一時停止期間(ms)</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=2)]
		private Nullable<int> _feSearchIdlePeriod = 0;	// デフォルトは0msecで検索一時停止なし
		/// <summary>検索一時停止期間(ms)</summary>
		public int feSearchIdlePeriod
		{
			get { return _feSearchIdlePeriod ?? 0; }
			// The range is 0 to 28800000 ms, so a negative value becomes 0.
			set { _feSearchIdlePeriod = value; if ((_feSearchIdlePeriod < 0 || 28800000 < _feSearchIdlePeriod)) { _feSearchIdlePeriod = 0; } }
		}
		#endregion
		/// <summary>
		/// UploadAgent Polling間隔
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 7)]
		public Nullable<Int32> bwcPollingSetting;
	}
}
