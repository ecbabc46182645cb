/*
 * Sends plain SMTP mail to up to 20 To recipients through System.Net.Mail. A caller sets the host
 * and optional credentials, sender, port, SSL and timeout, adds recipients, then calls SendMail.
 * The recipient lists are cleared after every attempt, so they must be added again before each
 * send. The time of the last successful send sits in one static field shared by every instance and
 * guarded by a lock. The interval overload uses it to refuse a send that comes too soon after any
 * earlier one. Failures return false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
	/// <summary>
	/// メール送信機能
    /// ex)
    ///     Mail lib = new Mail("hostname");   // ホスト名を指定して、インスタンスを作成
    ///     
    ///     lib.SetAuthInfo("user", "pass");   // 認証情報（任意）
    ///     
    ///     lib.SetFrom("sender@mail.example");   // 送信元設定（任意）
    ///     
    ///     lib.AddRecipient("user1@mail.example");
    ///         :
    ///     lib.AddRecipient("user10@mail.example"); // 宛先追加（少なくとも、１件以上）
    ///     
    ///     lib.SendMail("件名", "本文");
	/// </summary>
	[System.Reflection.ObfuscationAttribute(Exclude = false, Feature="-constants")]
	internal class Mail
	{
		#region const

		/// <summary>
		/// Limit on the To list, checked when adding; a batch that would exceed it is rejected as a
		/// whole.
		/// </summary>
		public const int maxRecipCount = 20;

		#endregion
		/* メンバ変数 */
		public	string					host;
		public string					user;
		public string					pass;
		public string					from = string.Empty;
		public List<string>			listRcpTo = new List<string>();
		public List<string>			listRcpCC = new List<string>();
		public List<string>			listRcpBCC = new List<string>();
		/// <summary>
		/// The -1, null and -1 defaults mean not set: SmtpClient keeps its own port and timeout,
		/// and SSL is turned off.
		/// </summary>
		public int						portNo  = -1;
		public bool?					ssl     = null;
		public int						timeout = -1;

		/// <summary>
		/// Static, so it is shared by all Mail instances; null until the first successful send.
		/// </summary>
		private static DateTime?		dt = null;
		private static object			objLock = new object();


		public Mail(string host)
		{
			this.host = host;
		}


		#region 認証情報

		public bool SetAuthInfo(string user, string pass)
		{
			if (null == user || null == pass)
				return false;

			this.user = user;
			this.pass = pass;

			return true;
		}

		#endregion

		#region From

		/// <summary>
		/// Only checks for '@'; the MailAddress built in SendMail parses the address fully, and a
		/// bad address there makes SendMail return false.
		/// </summary>
		public bool SetFrom(string fromAddress)
		{
			if (null == fromAddress)
				return false;

			if (fromAddress.Contains("@") == false)
				return false;

			from = fromAddress;
			return true;
		}

		public string GetFrom()
		{
			return from;
		}

		#endregion

		#region プロパティ設定

		/// <summary>
		/// Accepts 0 to 65535, but SendMail applies only a port above 0, so 0 keeps SmtpClient's
		/// default.
		/// </summary>
		public bool SetPortNo(int no)
		{
			if (0 > no || 65535 < no)
				return false;

			portNo = no;
			return true;
		}

		public bool SetSSL(bool on)
		{
			ssl = on;
			return true;
		}

		/// <summary>
		/// Stored unchecked; SendMail applies only values of 0 or more, so a negative time keeps
		/// the default.
		/// </summary>
		public bool SetTimeOut(int time)
		{
			timeout = time;
			return true;
		}

		#endregion

		#region 最終に送信した日時を取得

		public bool GetLastDate(out DateTime? dt)
		{
			dt = null;
			bool ret;

			try
			{
				lock (objLock)
				{
					dt = Mail.dt;
				}

				ret = true;
			}
			catch
			{
				ret = false;
			}
			return ret;
		}

		private void SetLastDate(DateTime dt)
		{
			try
			{
				lock (objLock)
				{
					Mail.dt = dt;
				}
			}
			catch
			{
			}
		}

		#endregion

		#region メール送信

		/// <summary>
		/// 間隔指定付き
		/// </summary>
		public bool SendMail(string subject, string body, TimeSpan? interval)
		{
			DateTime? dt;

			if (false == GetLastDate(out dt))
			{
				return false;
			}

			// If the last send time or the interval is missing, the send goes ahead. For example,
			// with an interval of 5 minutes and a last send 2 minutes ago, the span of 2 minutes
			// is below 5, so the method returns false without sending or clearing the recipients.
			if (dt.HasValue && interval.HasValue)
			{
				TimeSpan span = DateTime.Now - dt.Value;
				if (interval.Value > span)
				{
					return false;
				}
			}

			return SendMail(subject, body);
		}

		/// <summary>
		/// メール送信
		/// </summary>
		public bool SendMail(string subject, string body)
		{
			MailMessage message = null;

			try
			{
				if (0 >= listRcpTo.Count)
				{
					throw new Exception("Not set recipients.");
				}

				message = new MailMessage();
				message.Subject = subject;
				message.Body = body;

				// Without a successful SetFrom call, the first To address becomes the sender.
				if (string.Empty != from)
				{
					message.From = new MailAddress(from);
				}

				for (int i = 0; i < listRcpTo.Count; i++)
				{
					message.To.Add(new MailAddress(listRcpTo[i]));

					if (null == message.From)
					{
						message.From = new MailAddress(listRcpTo[i]);
					}
				}

				SmtpClient smtp = new SmtpClient();
				smtp.Host = host;
				// Credentials are attached only after SetAuthInfo succeeded, since it sets user
				// and pass together.
				if (null != user)
				{
					smtp.Credentials = new NetworkCredential(user, pass);
				}
				if (ssl.HasValue)
				{
					smtp.EnableSsl = ssl.Value;
				}
				else
				{
					smtp.EnableSsl = false;
				}
				if (0 < portNo)
				{
					smtp.Port = portNo;
				}
				if (0 <= timeout)
				{
					smtp.Timeout = timeout;
				}

				smtp.Send(message);

				// Recorded only after Send returns, so a failed send does not start the interval.
				SetLastDate(DateTime.Now);

				return true;
			}
			catch (Exception e)
			{
				return false;
			}
			finally
			{
				ClearRecipient();
				if (null != message)
				{
					message.Dispose();
					message = null;
				}
			}
		}

		#endregion

		#region 宛先情報

		/// <summary>
		/// リストをクリアする
		/// </summary>
		private void ClearRecipient()
		{
			listRcpTo.Clear();
			listRcpCC.Clear();
			listRcpBCC.Clear();
		}

		/// <summary>
		/// 宛先の追加
		/// </summary>
		public bool AddRecipient(string name)
		{
			return AddRecipientList(new string[] { name });
		}


		/// <summary>
		/// 宛先リストの追加
		/// </summary>
		public bool AddRecipientList(string[] list)
		{
			try
			{
				if (null == list || 0 == list.Length)
				{
					throw new Exception("Error parameter.");
				}

				// For example, with 18 recipients, adding 3 gives 21 > 20, so none are added and
				// false is returned; adding 2 reaches exactly 20 and succeeds.
				if (listRcpTo.Count + list.Length > maxRecipCount)
				{
					throw new Exception("Cannot add recipient because list is max.");
				}

				listRcpTo.AddRange(list);

				return true;
			}
			catch (Exception e)
			{
				return false;
			}
		}

		#endregion
	}
}
