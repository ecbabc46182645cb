using Lorvolin.PRIVATRA.ICV.FESDK;
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>コンテンツのロック対象</summary>
	public enum ContentsLockKind
	{
		/// <summary>
		/// 異常
		/// </summary>
		Nothing,
		/// <summary>
		/// 読み込み
		/// </summary>
		FileRead = 0x1,
		/// <summary>
		/// 削除
		/// </summary>
		FileDelete = 0x2,
		/// <summary>
		/// アップロード
		/// </summary>
		FileUpload = 0x4,
		/// <summary>
		/// ダウンロード
		/// </summary>
		FileDownload = 0x8,
		/// <summary>
		/// 再生
		/// </summary>
		FilePlay = 0x10,
		/// <summary>
		/// 全てのファイルアクセスのロック
		/// </summary>
		AllFileAccess = ContentsLockKind.FilePlay | ContentsLockKind.FileDownload | ContentsLockKind.FileUpload | ContentsLockKind.FileDelete | ContentsLockKind.FileRead,
		/// <summary>
		/// コンテンツ詳細の表示
		/// </summary>
		ClusterViewContentsDetail = 0x20,
		/// <summary>
		/// BESだけのロック
		/// </summary>
		BESOnly = 0x40
	}
}
