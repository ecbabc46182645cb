/*
 * Holds the remote host string and an optional hardware description for a remote connection, both
 * exposed read-only; values are fixed at construction and nothing here validates them.
 */
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// リモート接続時の引数情報
	/// </summary>
	public class BERemoteArgs
	{
		protected string host;                                                          // リモート接続先情報
		protected HardwareInfo? hdInfo;

		public string Host
		{
			get
			{
				return host;
			}
		}
		public HardwareInfo? HardwareInfo
		{
			get
			{
				return hdInfo;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="host">ホスト情報</param>
		public BERemoteArgs(string host)
		{
			this.host = host;
			// The host-only constructor leaves HardwareInfo without a value, so readers must check
			// HasValue before using it.
			this.hdInfo = null;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="host">ホスト情報</param>
		public BERemoteArgs(string host, HardwareInfo? info)
		{
			this.host = host;
			this.hdInfo = info;
		}
	}
}
