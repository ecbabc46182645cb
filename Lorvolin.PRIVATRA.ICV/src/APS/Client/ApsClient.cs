using System;
using System.Text;
using System.Net;
using System.Web;
using System.IO;
using Lorvolin.PRIVATRA.ICV.APS.Utility;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.APS.Client
{
    /// <summary>
    /// Holds only the base address fixed at construction; each call creates fresh requests, so one
    /// instance can serve many calls.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false, Feature="-constants")]
    public class APSClient
    {
        /// <summary>
        /// Path segment requested first by every method; its response body is the raw session
        /// token.
        /// </summary>
        public const String REQUEST_GETSESSION = "GetSession";      // URLに記載するリクエスト：セッション
        /// <summary>
        /// Second-step segment, placed after the hashed session: /{hash}/SetDriveInfo.
        /// </summary>
        public const String REQUEST_SET_DRIVEINFO = "SetDriveInfo"; // URLに記載するリクエスト：BDドライブ情報登録

        /// <summary>
        /// Exit notice segment used by both SendExit overloads.
        /// </summary>
        public const String REQUEST_CLIENT_EXIT = "ClientExit";     // URLに記載するリクエスト：ICVクライアント終了

        /// <summary>
        /// Form key for the drive path; SendExit(String) reuses it for its single field.
        /// </summary>
        public const String PARAM_KEY_PATH = "p0";                    // BDドライブ情報登録メソッド 第1引数 : ドライブパス
        public const String PARAM_KEY_ACCOUNT = "p1";                 //                           第2引数 : アカウント
        public const String PARAM_KEY_PASSWORD = "p2";                //                           第3引数 : パスワード
        public const String PARAM_KEY_SVADDRESS = "p3";               //                           第4引数 : サーバアドレス
        
        /// <summary>
        /// The four retry and timeout keys carry ints that String.Format writes in decimal; their
        /// range is not checked here.
        /// </summary>
        public const String PARAM_KEY_WRITE_RETRY = "p4";             //                           第5引数 : 書き込みリトライ回数
        public const String PARAM_KEY_WRITE_TIMEOUT = "p5";           //                           第6引数 : 書き込みタイムアウト時間
        public const String PARAM_KEY_READ_RETRY = "p6";              //                           第7引数 : 読み込みリトライ回数
        public const String PARAM_KEY_READ_TIMEOUT = "p7";            //                           第8引数 : 読み込みタイムアウト時間


        private String baseUrl;
        private String host;
        private String port;


        /// <summary>
        /// Static and shared by all instances: decodes the session reply, encodes the hash input
        /// inside CreateHash and encodes POST bodies.
        /// </summary>
        private static Encoding encoding = Encoding.GetEncoding("shift_jis");


        /// <summary>
        /// Neither argument is checked; both are inserted verbatim, so the host must already be
        /// valid inside a URL and the port must be a numeric string.
        /// </summary>
        public APSClient(String host, String port)
        {
            this.host = host;
            this.port = port;
            baseUrl = "http://" + host + ":" + port;
        }

        /// <summary>
        /// Gets a session, then posts all eight parameters as a form. Returns the service's status
        /// on success; any network, protocol or encoding failure yields InternalServerError.
        /// </summary>
        public HttpStatusCode SendDriveInfo(String path, String account, String password, String serverAddress, int writeretry, int writetimeout, int readretry, int readtimeout)
        {
            HttpWebResponse response = null;

            try
            {
                /* セッションGET */
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(String.Format("{0}/{1}", baseUrl, REQUEST_GETSESSION));
                request.Method = "GET"; //Getメソッドを利用
                response = (HttpWebResponse)request.GetResponse();
                // The buffer is sized from the Content-Length header; a missing length (-1) makes
                // the array allocation throw, which ends in the catch block.
                Int64 iLen = response.ContentLength;
                byte[] resBytes = new byte[iLen];
                response.GetResponseStream().Read(resBytes, 0, (int)iLen);
                // The token decoded as Shift_JIS, for example "abc", becomes "abc@" followed by
                // the common key. The appended "@" keeps the string non-empty, so CreateHash's
                // empty check never rejects it, and CreateHash replaces the whole string in place
                // with its lowercase hex digest.
                String session = encoding.GetString(resBytes) + "@" + ApsEnviroment.CommonKey;
                APSUtil.CreateHash(ref session, encoding);  // パラメータにセットするセッションはMD5暗号化をしたものを利用
                 
                // Closed before the variable is reused for the second reply; the finally block
                // only sees the latest response, so without this the first connection would stay
                // open.
                response.Close();
                /* BDドライブ情報登録 */
                // パラメータにドライブパス、アカウント、パスワードをセット
                request = (HttpWebRequest)HttpWebRequest.Create(String.Format("{0}/{1}/{2}", baseUrl, session, REQUEST_SET_DRIVEINFO));
                // Produces p0=...&p1=...&p2=...&p3=...&p4=...&p5=...&p6=...&p7=..., with the four
                // strings URL-encoded so that '&' or '=' inside a password or path cannot split a
                // field.
                String req = String.Format("{0}={1}&{2}={3}&{4}={5}&{6}={7}&{8}={9}&{10}={11}&{12}={13}&{14}={15}", PARAM_KEY_PATH, HttpUtility.UrlEncode(path), PARAM_KEY_ACCOUNT, HttpUtility.UrlEncode(account), PARAM_KEY_PASSWORD, HttpUtility.UrlEncode(password), PARAM_KEY_SVADDRESS, HttpUtility.UrlEncode(serverAddress), PARAM_KEY_WRITE_RETRY, writeretry, PARAM_KEY_WRITE_TIMEOUT, writetimeout, PARAM_KEY_READ_RETRY, readretry, PARAM_KEY_READ_TIMEOUT, readtimeout);
                // HttpUtility.UrlEncode percent-encodes non-ASCII characters as UTF-8 bytes, so
                // the body is pure ASCII and the Shift_JIS conversion leaves it byte-for-byte the
                // same.
                byte[] reqBytes = encoding.GetBytes(req);
                request.Method = "POST"; // Postメソッドを利用
                request.ContentType = "application/x-www-form-urlencoded";
                // Length in bytes, set before GetRequestStream as HttpWebRequest requires.
                request.ContentLength = reqBytes.Length;
                Stream reqStream = request.GetRequestStream();
                reqStream.Write(reqBytes, 0, reqBytes.Length);
                // Closing the stream completes the body so that GetResponse can send the request
                // and wait for the reply.
                reqStream.Close();

                /* ドライブ情報登録実行 */
                response = (HttpWebResponse)request.GetResponse();

                // Only reached for statuses on which GetResponse does not throw; HttpWebRequest
                // raises WebException for error statuses, so those also end as
                // InternalServerError.
                return response.StatusCode;
            }
            catch (Exception e)
            {
                // Logs the original exception; the caller only sees InternalServerError, which
                // cannot be told apart from a genuine 500 reply.
                ICVApplication.AppLogger.Error(e);
                return HttpStatusCode.InternalServerError;
            }
            finally
            {
                // After a normal return this closes the second response; if the second request
                // failed, it closes the first response again. Exceptions from Close are swallowed
                // so they cannot replace the returned status.
                if (response != null)
                {
                    try
                    {
                        response.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }


        /**
         * 
         *  SendExit
         * 
         * @param なし
         * @return HttpStatusCode 
         */
        public HttpStatusCode SendExit()
        {
            // Follows the same session steps as SendDriveInfo; only the second request differs.
            HttpWebResponse response = null;

            try
            {
                /* セッションGET */
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(String.Format("{0}/{1}", baseUrl, REQUEST_GETSESSION));
                request.Method = "GET"; //Getメソッドを利用
                response = (HttpWebResponse)request.GetResponse();
                Int64 iLen = response.ContentLength;
                byte[] resBytes = new byte[iLen];
                response.GetResponseStream().Read(resBytes, 0, (int)iLen);
                String session = encoding.GetString(resBytes) + "@" + ApsEnviroment.CommonKey;
                APSUtil.CreateHash(ref session, encoding);  // パラメータにセットするセッションはMD5暗号化をしたものを利用

                response.Close();
                /* クライアント終了通知 */
                request = (HttpWebRequest)HttpWebRequest.Create(String.Format("{0}/{1}/{2}", baseUrl, session, REQUEST_CLIENT_EXIT));
                request.Method = "POST"; // Postメソッドを利用
                request.ContentType = "application/x-www-form-urlencoded";
                // Empty body: ContentLength is 0 and no request stream is opened, so GetResponse
                // sends the POST with headers only.
                request.ContentLength = 0;

                /* 終了通知実行 */
                response = (HttpWebResponse)request.GetResponse();

                return response.StatusCode;
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(e);
                return HttpStatusCode.InternalServerError;
            }
            finally
            {
                if (response != null)
                {
                    try
                    {
                        response.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }
        /**
         * 
         *  SendExit
         * 
         * @param drivePath ドライブパス
         * @return HttpStatusCode 
         */
        public HttpStatusCode SendExit(String path)
        {
            // Same exit notice as SendExit(), but the form body carries the drive path under p0,
            // for example p0=E%3a%5c for "E:\".
            HttpWebResponse response = null;

            try
            {
                /* セッションGET */
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(String.Format("{0}/{1}", baseUrl, REQUEST_GETSESSION));
                request.Method = "GET"; //Getメソッドを利用
                response = (HttpWebResponse)request.GetResponse();
                Int64 iLen = response.ContentLength;
                byte[] resBytes = new byte[iLen];
                response.GetResponseStream().Read(resBytes, 0, (int)iLen);
                String session = encoding.GetString(resBytes) + "@" + ApsEnviroment.CommonKey;
                APSUtil.CreateHash(ref session, encoding);  // パラメータにセットするセッションはMD5暗号化をしたものを利用

                response.Close();
                /* クライアント終了通知 */
                // パラメータにドライブパスをセット
                request = (HttpWebRequest)HttpWebRequest.Create(String.Format("{0}/{1}/{2}", baseUrl, session, REQUEST_CLIENT_EXIT));
                String req = String.Format("{0}={1}", PARAM_KEY_PATH, HttpUtility.UrlEncode(path));
                byte[] reqBytes = encoding.GetBytes(req);
                request.Method = "POST"; // Postメソッドを利用
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = reqBytes.Length;
                Stream reqStream = request.GetRequestStream();
                reqStream.Write(reqBytes, 0, reqBytes.Length);
                reqStream.Close();

                /* 終了通知実行 */
                response = (HttpWebResponse)request.GetResponse();

                return response.StatusCode;
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(e);
                return HttpStatusCode.InternalServerError;
            }
            finally
            {
                if (response != null)
                {
                    try
                    {
                        response.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
