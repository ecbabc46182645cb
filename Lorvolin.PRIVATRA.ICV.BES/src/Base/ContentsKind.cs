namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>コンテンツの種類</summary>
	public enum ContentsKind
	{
		/// <summary>
		/// ヌル
		/// </summary>
		Nothing,
		/// <summary>
		/// AVコンテンツ
		/// </summary>
		AVContents,
		/// <summary>
		/// エルスコンテンツ
		/// </summary>
		ElseContents,
		/// <summary>
		/// WCAMコンテンツ
		/// </summary>
		WCAMContents,
		/// <summary>
		/// Mk-3コンテンツ
		/// </summary>
		Mk3Contents,

		/// <summary>
		/// BWC2
		/// </summary>
		Bwc2Contents,
		/// <summary>
		/// フィスクドセキュリティー
		/// </summary>
		FixedSecurityContents,
		/// <summary>
		/// MP4コンテンツ
		/// </summary>
		MP4Contents,
		/// <summary>
		/// Mk-3B 無線
		/// </summary>
		Bwc4Contents,
		/// <summary>
		/// Mk-4
		/// </summary>
		Mk4Contents,

		// BEC(014)での呼び名
		Mk2Contents = AVContents,
		Movie = AVContents,
		VMB = Mk3Contents,
		VMsubset = Mk4Contents,
		Bwc = Bwc2Contents,
		/// <summary>音声なしの映像</summary>
		WithOutAudio = Mk4Contents + 1,
		/// <summary>スナップショット</summary>
		Snapshot,
		/// <summary>分類</summary>
		Classify,
		/// <summary>BWCのスナップショット</summary>
		BWCSnapshot,
		/// <summary>BWCの分類</summary>
		BWCClassify,
		/// <summary>AV3入力/UDのイベント(ライブ・VOD)</summary>
		eContentsAV3InputLive,
		eContentsUDLive,
		eContentsAV3InputVod,
		eContentsUDVod,
		/// <summary>再生ログに種別名で出すファイル種別(ZZ:WMVファイル)</summary>
		AJ,
		LF,
		DD,
		FF,
		CA,
		ZZ,
	}
}
