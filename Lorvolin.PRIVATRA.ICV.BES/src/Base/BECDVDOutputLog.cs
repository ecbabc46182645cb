/*
 * Static error-logging helpers that build a new ICVLoggingForBE for each call and log with a name
 * array headed by the caller's method.
 */
using System;
using Lorvolin.PRIVATRA.ICV.BES.LOG;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{

	/// <summary>
	/// BECDVDOutputLog クラス
	/// </summary>
	internal class BECDVDOutputLog : ICVLoggingForBE
	{
		#region publicメソッド
		/// <summary>
		/// OutputErrLog
		/// </summary>
		public static void OutputError(uint userID, String paramA, String paramB, string method)
		{
			string[] cmdName = new String[] { method, "OutputErrLog", "OutputError" };
			ICVLoggingForBE icvLog = new ICVLoggingForBE(userID, paramA, paramB);
			icvLog.OutputErrLog(cmdName);
		}

		public static void OutputError(String param)
		{
			// Shortcut that logs with user ID 0, an empty second string and "OutputError" as the
			// method.
			OutputError(0u, param, String.Empty, "OutputError");
		}
		#endregion
	}
}
