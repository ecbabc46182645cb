/*
 * Defines codes and an interface for event logging. EventID gives each processing area a multiple
 * of 100, and EventTaskCategory numbers task categories 1 to 10 with short as its underlying type.
 * IICVApfwLogForSDK offers a level check for Fatal through Trace, and each level has message,
 * message-with-exception and exception-only overloads.
 */
using System;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
	public enum EventID : int
	{
		/// <summary>使用しない</summary>
		Nothing			= 0,

		/// <summary>
		/// Area codes step by 100, from 100 (AddToLib) to 700 (Else).
		/// </summary>
		AddToLib		= 100,		//ｱｰｶｲﾌﾞ保存処理
		Upload			= 200,		//ｱｯﾌﾟﾛｰﾄﾞ処理
		Streaming		= 300,		//ｽﾄﾘｰﾐﾝｸﾞ処理
		Schedule		= 400,		//ｽｹｼﾞｭｰﾙ処理
		BECWork         = 500,      //BEC特有の挙動
		HTTP            = 600,      //HTTP通信
        Else			= 700,		//上記に該当しないｴﾗｰ各部で固有に使用できる
	}

	/// <summary>
	/// No member is 0, so default(EventTaskCategory) matches no name.
	/// </summary>
	public enum EventTaskCategory : short
	{
		Device			= 1,	//デバイス（カメラなど）
		Disk			= 2,	//ディスク
		Printer			= 3,	//プリンタ
		Service			= 4,	//サービス
		Shell			= 5,	//シェル
		System			= 6,	//システム
		Network			= 7,	//ネットワーク
		UpAgent			= 8,	//UpAgent
		IcvXProc		= 9,	//IcvXProc
		AddToLib		= 10,	//ライブラリ登録
	}

    /// <summary>
    /// ApFwLoggerのSDK版独自Interface
    /// </summary>
    /// <remarks>
    /// ApFwLoggerは直接インスタンス化できないため、このInterfaceで代用する
    /// </remarks>
    public interface IICVApfwLogForSDK
    {
        /// <summary>
        /// Each Is*Enabled method reports whether its level is on, so a caller can test it before
        /// building a costly message.
        /// </summary>
        bool IsFatalEnabled();
        bool IsErrorEnabled();
        bool IsWarnEnabled();
        bool IsInfoEnabled();
        bool IsDebugEnabled();
        bool IsTraceEnabled();
        void Fatal(string msg);
        void Fatal(string msg, Exception ex);
        void Fatal(Exception ex);
        void Error(string msg);
        void Error(string msg, Exception ex);
        void Error(Exception ex);
        void Warn(string msg);
        void Warn(string msg, Exception ex);
        void Warn(Exception ex);
        void Info(string msg);
        void Info(string msg, Exception ex);
        void Info(Exception ex);
        void Debug(string msg);
        void Debug(string msg, Exception ex);
        void Debug(Exception ex);
        void Trace(string msg);
        void Trace(string msg, Exception ex);
        void Trace(Exception ex);
    }
}
