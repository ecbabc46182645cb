/*
 * Holds one Active Directory user or group record as a mutable struct, including the account and
 * password used to reach the directory, plus comparers that order records by one string key. The
 * copy constructor assigns all nineteen fields from the source, but the two HashSet fields end up
 * pointing at the source's sets, so membership changes made through a copy also show in the
 * original. The comparers compare case-insensitively first and use a case-sensitive comparison
 * only to break ties between strings that differ just in case.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ActiveDirectory上のユーザー情報
    /// </summary>
    public struct UserInfoAD
    {
        public string domain;  //! ドメイン
        public string userID;  //! UserPrincipalName
        public string loginID;  //! sAMAccountName

        public string mailAddress;  //! mail

        public string displayName;  //! displayName

        public string firstName;  //! givenName

        public string lastName; //! sn

        public string middleName;   //! initials

        public string description;  //! description

        public string password; //! password

        public HashSet<string> memberOf;    //! MEMBER OF

        public HashSet<string> members; //! グループを所属させる場合のユーザーリスト
        
        public string distinguishedName;    //! allow account

        public bool accountdisable; //! account disabled

        public string GUID;

        public bool bIsGroup;   //! リモートオブジェクトとして使用時にグループ情報として利用される。

        public string adUser;   //! activeDirectoryユーザー
        public string adPassword;   //! activeDirectoryパスワード
        public bool adSSL;  //! activeデレクトリSSL利用

        public UserInfoAD(UserInfoAD info)
        {
            this.domain = info.domain;
            this.userID = info.userID;
            this.loginID = info.loginID;

            this.mailAddress = info.mailAddress;
            this.displayName = info.displayName;
            this.firstName = info.firstName;
            this.lastName = info.lastName;
            this.middleName = info.middleName;
            this.description = info.description;
            this.password = info.password;

            // After each pair of assignments the field refers to the source's own set (or null if
            // the source's is null), so the freshly created HashSet is not kept and both structs
            // share one set.
            this.memberOf = new HashSet<string>();
            this.memberOf = info.memberOf;
            this.members = new HashSet<string>();
            this.members = info.members;

            this.distinguishedName = info.distinguishedName;
            this.accountdisable = info.accountdisable;
            this.GUID = info.GUID;
            bIsGroup = info.bIsGroup;

            this.adUser = info.adUser;
            this.adPassword = info.adPassword;
            this.adSSL = info.adSSL;
        }
    }

    /// <summary>
    /// Base for UserInfoAD comparers; each subclass picks the string field it passes to
    /// CompareString, and a result below zero means src1 sorts first.
    /// </summary>
    abstract class CompareDirectoryInfo
    {
        public abstract int Compare(UserInfoAD src1, UserInfoAD src2);

        //! 文字列を比較
        protected int CompareString(string src1, string src2)
        {
            // Example: "abc" and "ABC" are equal ignoring case, so the case-sensitive second pass
            // decides their order; "abc" and "abd" are settled by this first pass. A null string
            // sorts before any non-null one, and two nulls compare equal.
            int result = string.Compare(src1, src2, true);
            if (result == 0)
            {
                result = string.Compare(src1, src2, false);
            }

            return result;
        }
    }

    /// <summary>
    /// ユーザー情報を比較
    /// </summary>
    class ComapreUserInfo : CompareDirectoryInfo
    {
        //! 比較
        public override int Compare(UserInfoAD src1, UserInfoAD src2)
        {
            // Orders users by userID, the UserPrincipalName field.
            return base.CompareString(src1.userID, src2.userID);
        }
    }

    /// <summary>
    /// グループ情報を比較
    /// </summary>
    class ComapreGroupInfo : CompareDirectoryInfo
    {
        //! 比較
        public override int Compare(UserInfoAD src1, UserInfoAD src2)
        {
            // Orders groups by displayName instead of userID.
            return base.CompareString(src1.displayName, src2.displayName);
        }
    }
}
