/*
 * Composes the subject and body of a mail asking the DA manager to load magazines. Whether a
 * requesting user was given decides the request type: with no user it is a scheduled request,
 * which adds a suffix to the subject, labels the header with a schedule user name and omits the
 * email lines. Subject and Content are rebuilt on every read from localized resources, the body as
 * a header, a fixed message followed by one block per magazine, and a footer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using static Lorvolin.PRIVATRA.ICV.BES.Utility.DAMAccess;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// DAマネージャーにマガジン投入依頼を通知するメール情報を提供します。
    /// </summary>
    class MagazineLoadRequestMail
    {
        string _daManagerMailAddress = null;
        List<DAMMagInfo> _magazineInfoList = new List<DAMMagInfo>();
        UserDetailInfo _requestUserInfo = null;

        /// <summary>
        /// Derived on each read: a null requesting user means a scheduled request.
        /// </summary>
        RequestType _type
        {
            get
            {
                if (null != this._requestUserInfo)
                {
                    return RequestType.UserRequest;
                }
                return RequestType.Schedule;
            }
        }

        /// <summary>
        /// DAマネージャーにマガジン投入依頼を通知するメール情報を提供するクラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="daManagerMailAddress"></param>
        /// <param name="requestUserInfo"></param>
        /// <param name="magazineInfoList"></param>
        public MagazineLoadRequestMail(
            string daManagerMailAddress, UserDetailInfo requestUserInfo, List<DAMMagInfo> magazineInfoList)
        {
            // The address is required and the magazine list may not be null, but the user may be
            // null, which marks a scheduled request.
            if (string.IsNullOrEmpty(daManagerMailAddress))
            {
                throw new ArgumentException("daManagerMailAddress");
            }
            if (null == magazineInfoList)
            {
                throw new ArgumentNullException("magazineInfoList");
            }
            this._daManagerMailAddress = daManagerMailAddress;
            this._requestUserInfo = requestUserInfo;
            this._magazineInfoList = magazineInfoList;
        }

        /// <summary>
        /// メール差出人のメールアドレスを取得します。
        /// </summary>
        public string FromAddress
        {
            get { return this._daManagerMailAddress; }
        }

        /// <summary>
        /// メール宛先のメールアドレスを取得します。
        /// </summary>
        public string ToAddress
        {
            get { return this._daManagerMailAddress; }
        }

        /// <summary>
        /// メールの件名を取得します。
        /// </summary>
        public string Subject
        {
            get { return createSubject(); }
        }

        /// <summary>
        /// メールの内容を取得します。
        /// </summary>
        public string Content
        {
            get { return createContent(); } 
        }

        /// <summary>
        /// メールの件名を作成します。
        /// </summary>
        /// <returns></returns>
        private string createSubject()
        {
            string s = ICVResource.GetString("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.Subject");
            // Only scheduled requests get the extra suffix, appended directly after the base
            // subject with no separator.
            if (this._type == RequestType.Schedule)
            {
                return string.Format("{0}{1}", s, ICVResource.GetString("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.Subject.ScheduleProcessing"));
            }
            return s;
        }

        /// <summary>
        /// メールの内容を作成します。
        /// </summary>
        /// <returns></returns>
        private string createContent()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(createContentHeader());
            sb.AppendLine(createCotentMessage());
            // Each section is added with AppendLine, so another line break follows the breaks each
            // section already ends with.
            sb.AppendLine(createContentFooter());
            return sb.ToString();
        }

        /// <summary>
        /// メールの内容のヘッダを作成します。
        /// </summary>
        /// <returns></returns>
        private string createContentHeader()
        {
            // _requestUserInfo is only dereferenced in the user-request branch, where it is known
            // to be non-null.
            string userName = (RequestType.UserRequest == _type) ? _requestUserInfo.userName : ICVResource.GetString("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.User.Schedule");
            StringBuilder sb = new StringBuilder();
            // An empty user name, whether from the user record or the resource, leaves the name
            // line out.
            if (!string.IsNullOrEmpty(userName))
            {
                sb.AppendLine(BesOutputLog.StringFormat("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.HeaderFormat", userName));
            }
            // The requester's email line appears only for a user request that has an address.
            if (_type == RequestType.UserRequest
                && !string.IsNullOrEmpty(this._requestUserInfo.email))
            {
                sb.AppendLine(BesOutputLog.StringFormat("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.EmailFormat", this._requestUserInfo.email));
            }
            return sb.ToString();
        }

        /// <summary>
        /// メールの内容のメッセージを作成します。
        /// </summary>
        /// <returns></returns>
        private string createCotentMessage()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(ICVResource.GetString("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.Message"));
            // A blank line separates the fixed message from the magazine list.
            sb.AppendLine();
            sb.Append(createMagazineList());
            return sb.ToString();
        }

        private string createMagazineList()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var magazineInfo in this._magazineInfoList)
            {
                // Checking the builder length puts a blank line between entries but not before the
                // first. For two magazines the output is four lines, a blank line, then four more;
                // an empty list yields an empty string.
                if (0 < sb.Length)
                {
                    sb.AppendLine();
                }
                sb.AppendLine(ICVResource.GetString("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.MagazineInfo.Header"));
                sb.AppendLine(BesOutputLog.StringFormat("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.MagazineInfo.Content", magazineInfo.magazine_idnumber, magazineInfo.magazine_barcode));
                sb.AppendLine(ICVResource.GetString("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.DAInfo.Header"));
                sb.AppendLine(BesOutputLog.StringFormat("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.DAInfo.Content", magazineInfo.da_name, magazineInfo.da_serial));
            }
            return sb.ToString();
        }

        /// <summary>
        /// メールの内容の終端を作成します。
        /// </summary>
        /// <returns></returns>
        private string createContentFooter()
        {
            StringBuilder sb = new StringBuilder();

            // Uses the same condition as the header's email line, so the notify line and its
            // following blank line appear exactly when that line does.
            if (_type == RequestType.UserRequest
                && !string.IsNullOrEmpty(this._requestUserInfo.email))
            {
                sb.AppendLine(ICVResource.GetString("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.SendMailNotify"));
                sb.AppendLine();
            }
            sb.AppendLine(ICVResource.GetString("<RES>BESExtendServerClass.DataArchiver.MagazineLoadingRequest.FooterMessage"));

            return sb.ToString();
        }

        private enum RequestType
        {
            Schedule,
            UserRequest
        }
    }
}
