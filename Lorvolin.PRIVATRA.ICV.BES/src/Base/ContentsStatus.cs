namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>コンテンツのステータス情報</summary>
	public enum ContentsStatus
	{
		/// <summary>
		/// ヌル
		/// </summary>
		Nothing = 0,
		None = Nothing,
		/// <summary>
		/// アップロード
		/// </summary>
		Upload = 0x1,
		/// <summary>
		/// アップロード完了
		/// </summary>
		UploadComp = 0x2,
		/// <summary>
		/// アップロードエラー
		/// </summary>
		UploadError = 0x4,
		/// <summary>
		/// 完全性エラー
		/// </summary>
		IntegrityError = 0x8,
		/// <summary>
		/// 通常領域
		/// </summary>
		NormalArea = 0x10,
		/// <summary>
		/// 保管
		/// </summary>
		Archive = 0x20,
		/// <summary>
		/// 削除処理中
		/// </summary>
		DeletionProc = 0x40,
		/// <summary>
		/// 完全性チェック未実施
		/// </summary>
		UploadNoIntChk = 0x80,
		/// <summary>
		/// 完全性エラー
		/// </summary>
		UploadIntChkErr = 0x100,
		/// <summary>
		/// 完全性チェック中
		/// </summary>
		UploadIntChk = 0x200,
		/// <summary>
		/// 削除済み
		/// </summary>
		Deleted = 0x400
	}
}
