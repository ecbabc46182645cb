/*
 * Sends plain-text mail through SmtpClient, using the host, credentials, SSL, port and timeout set
 * on the instance. Recipients go into listRcpTo, up to maxRecipCount. SendMail uses them up,
 * clearing every recipient list whether or not the send succeeds, so recipients must be added
 * again before each call. The time of the last successful send is static and guarded by a lock, so
 * it is shared across instances; the interval overload uses it to skip sends that come too soon.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /// <summary>
    /// Sends mail through an SMTP server.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    internal class Mail
    {
        public const int maxRecipCount = 20;

        public string host;
        public string user;
        public string pass;
        /// <summary>
        /// Null means the client sends with SSL off.
        /// </summary>
        public bool? ssl;
        public string from = string.Empty;
        public List<string> listRcpTo = new List<string>();
        public List<string> listRcpCC = new List<string>();
        public List<string> listRcpBCC = new List<string>();
        /// <summary>
        /// -1 keeps SmtpClient's default port; SendMail applies only positive values.
        /// </summary>
        public int portNo = -1;
        /// <summary>
        /// -1 keeps SmtpClient's default timeout; SendMail applies values of 0 or more, in
        /// milliseconds.
        /// </summary>
        public int timeout = -1;

        /// <summary>
        /// Time of the last successful send by any instance; read and written only under objLock.
        /// </summary>
        private static DateTime? dt = null;
        private static object objLock = new object();

        public Mail(string host)
        {
            this.host = host;
        }

        public bool SetAuthInfo(string user, string pass)
        {
            if (user == null || pass == null)
            {
                return false;
            }
            this.user = user;
            this.pass = pass;
            return true;
        }

        /// <summary>
        /// The only check is for an "@"; a malformed address makes SendMail fail later, when
        /// MailAddress parses it.
        /// </summary>
        public bool SetFrom(string fromAddress)
        {
            if (fromAddress == null)
            {
                return false;
            }
            if (!fromAddress.Contains("@"))
            {
                return false;
            }
            from = fromAddress;
            return true;
        }

        public string GetFrom()
        {
            return from;
        }

        /// <summary>
        /// Accepts 0, but SendMail applies only positive ports, so 0 leaves the default in place.
        /// </summary>
        public bool SetPortNo(int no)
        {
            if (0 > no || 65535 < no)
            {
                return false;
            }
            portNo = no;
            return true;
        }

        public bool SetSSL(bool on)
        {
            ssl = on;
            return true;
        }

        public bool SetTimeOut(int time)
        {
            timeout = time;
            return true;
        }

        public bool GetLastDate(out DateTime? dt)
        {
            dt = null;
            bool result;
            try
            {
                lock (objLock)
                {
                    dt = Mail.dt;
                }
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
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

        /// <summary>
        /// Returns false without sending when the interval has not yet passed; for example, a
        /// 1-hour interval with the last send 20 minutes ago returns false. With no earlier send,
        /// or a null interval, it always tries to send.
        /// </summary>
        public bool SendMail(string subject, string body, TimeSpan? interval)
        {
            DateTime? lastDate;
            if (!GetLastDate(out lastDate))
            {
                return false;
            }
            if (lastDate.HasValue && interval.HasValue)
            {
                TimeSpan elapsed = DateTime.Now - lastDate.Value;
                if (interval.Value > elapsed)
                {
                    return false;
                }
            }
            return SendMail(subject, body);
        }

        /// <summary>
        /// Fails when there is no To recipient. When no sender is set, From falls back to the first
        /// To address. Any exception, including a malformed address or an SMTP error, returns
        /// false. The last-send time is updated only after a successful Send.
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
                if (string.Empty != from)
                {
                    message.From = new MailAddress(from);
                }
                for (int i = 0; i < listRcpTo.Count; i++)
                {
                    message.To.Add(new MailAddress(listRcpTo[i]));
                    if (message.From == null)
                    {
                        message.From = new MailAddress(listRcpTo[i]);
                    }
                }
                SmtpClient client = new SmtpClient();
                client.Host = host;
                if (user != null)
                {
                    client.Credentials = new NetworkCredential(user, pass);
                }
                if (ssl.HasValue)
                {
                    client.EnableSsl = ssl.Value;
                }
                else
                {
                    client.EnableSsl = false;
                }
                if (0 < portNo)
                {
                    client.Port = portNo;
                }
                if (0 <= timeout)
                {
                    client.Timeout = timeout;
                }
                client.Send(message);
                SetLastDate(DateTime.Now);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Runs on success and on failure alike, so a failed send has to re-add its
                // recipients before trying again.
                ClearRecipient();
                if (message != null)
                {
                    message.Dispose();
                    message = null;
                }
            }
        }

        private void ClearRecipient()
        {
            listRcpTo.Clear();
            listRcpCC.Clear();
            listRcpBCC.Clear();
        }

        public bool AddRecipient(string name)
        {
            return AddRecipientList(new string[] { name });
        }

        /// <summary>
        /// All or nothing: with 18 recipients already listed, adding 3 makes 21 &gt; 20, so it
        /// returns false and adds none. A null or empty list also returns false. Addresses are not
        /// checked until SendMail.
        /// </summary>
        public bool AddRecipientList(string[] list)
        {
            try
            {
                if (list == null || list.Length == 0)
                {
                    throw new Exception("Error parameter.");
                }
                if (listRcpTo.Count + list.Length > maxRecipCount)
                {
                    throw new Exception("Cannot add recipient because list is max.");
                }
                listRcpTo.AddRange(list);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
