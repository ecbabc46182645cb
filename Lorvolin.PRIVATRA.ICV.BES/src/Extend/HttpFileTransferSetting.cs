/*
 * Holds the HTTP transfer application buffer size in KB; any value set outside 50 to 4096 falls
 * back to the 256 default.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Extend {
	/// <summary>
	/// HTTP ファイル転送設定クラスです。
	/// </summary>
	internal class HttpFileTransferSetting {
		/// <summary>[KB]</summary>
		public int BesAppBufferSize {
			get {
				return _besAppBufferSize;
			}
			set {
				_besAppBufferSize = value;
				if (_besAppBufferSize < 50 || _besAppBufferSize > 4096)
				{
					_besAppBufferSize = 256;
				}
			}
		}
		private int _besAppBufferSize = 256;
	};
}
