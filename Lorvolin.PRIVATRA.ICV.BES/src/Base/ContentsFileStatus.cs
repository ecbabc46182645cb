namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>コンテンツのファイルステータス</summary>
	public enum ContentsFileStatus
	{
		/// <summary>
		/// 未設定
		/// </summary>
		Nothing,
		/// <summary>
		/// アップロード中
		/// </summary>
		Uploading,
		/// <summary>
		/// アップロード中断
		/// </summary>
		UploadStop,
		/// <summary>
		/// アップロードエラー
		/// </summary>
		UploadError,
		/// <summary>
		/// 完了
		/// </summary>
		Complete
	}
}
