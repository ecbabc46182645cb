using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// ドライブイベントの引数情報
	/// </summary>
	public class CheckDriveArgs
	{
		protected string drive;						// ディレクトリ
		protected string[] listDir;					// ディレクトリ一覧
		/// <summary>
		/// Not set by the constructor, so it keeps its default value until a caller assigns ErrID.
		/// </summary>
		protected BesErrorID errid;						// エラーID
		/// <summary>
		/// ドライブ名プロパティ
		/// </summary>
		public string Drive
		{
			get { return drive; }
		}
		/// <summary>
		/// ディレクトリリストプロパティ
		/// </summary>
		public string[] DirectroyList
		{
			get { return listDir; }
		}
		/// <summary>
		/// ディレクトリ数プロパティ
		/// </summary>
		public int DirectoryNum
		{
			// A null list counts as zero directories instead of throwing.
			get { if (listDir != null) { return listDir.Length; } return 0; }
		}
		/// <summary>
		/// エラーIDプロパティ
		/// </summary>
		public BesErrorID ErrID
		{
			get { return errid; }
			set { errid = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="drive">ドライブ名</param>
		/// <param name="listDir">ディレクトリ一覧</param>
		public CheckDriveArgs(string drive, string[] listDir)
		{
			this.drive  = drive;
			// The array is stored by reference, and DirectroyList returns that same array.
			this.listDir= listDir;
		}

	}
}
