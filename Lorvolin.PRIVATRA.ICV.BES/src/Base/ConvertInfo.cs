namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>変換情報</summary>
	public struct ConvertInfo
	{
		/// <summary>
		/// ソースパス
		/// </summary>
		public string srcPath;
		/// <summary>
		/// 変換先パス
		/// </summary>
		public string dstPath;
		/// <summary>
		/// メタファイルパス
		/// </summary>
		public string metaPath;
		/// <summary>
		/// ＯＳＤポジション
		/// </summary>
		public OSDPosition osdpos;

		/// <summary>
		/// OSDで使うウィンドウ番号
		/// </summary>
		public int wnd;
	}
}
