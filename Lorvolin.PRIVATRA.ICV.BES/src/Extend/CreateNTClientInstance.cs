using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// ネットワーククライアント クラスのインスタンス作成用
	/// </summary>
	public class CreateNTClientInstance
	{
		/// <summary>
		/// プライベートデフォルト コンストラクタ
		/// </summary>
		private CreateNTClientInstance()
		{
		}


		/// <summary>
		/// ファイルのアップ・ダウンロードを行うインスタンスを作成する
		/// </summary>
		/// <returns></returns>
		public static IFileUploadUpdate CreateFileUploadUpdate()
		{
			// Each call creates a new instance; the caller owns it and frees it through Dispose.
			return new FileUploadUpdate();
		}


		/// <summary>
		/// インスタンスの削除
		/// </summary>
		public static void Dispose(object disp)
		{
			// Null is ignored; any other object that is not a BesDisposable throws
			// InvalidCastException.
			if (disp != null)
			{
				((BesDisposable)disp).Dispose();
			}
		}
	}
}
