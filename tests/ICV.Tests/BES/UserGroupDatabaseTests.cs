using System;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Xunit;

namespace ICV.Tests.BES
{
    /// <summary>
    /// Users, groups and free fields through client-mode managers and the request service over the
    /// database (db/BES.sql in MariaDB; see RequestService.TestDatabase).
    /// </summary>
    public class UserGroupDatabaseTests
    {
        private static readonly string run = Guid.NewGuid().ToString("N").Substring(0, 8);

        private static int AddUser(RequestService bes, string number, string password)
        {
            using (IUserManager users = bes.Client(() => CreateBaseInstance.CreateUserManager(true)))
            {
                var user = new UserSet();
                user.reqInfo.userNum = number + run;
                user.reqInfo.userName = number;
                user.reqInfo.password = password;
                int userID;
                DBErrorInfo err;
                Assert.Equal(BesErrorID.ErrorSuccess, users.Add(user, true, out userID, out err));
                return userID;
            }
        }

        [Fact]
        public void AnAddedUserLogsInWithItsPasswordAndIsRefusedWithAnother()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            {
                int userID = AddUser(bes, "officer", "secret");
                using (IUserManager users = bes.Client(() => CreateBaseInstance.CreateUserManager(true)))
                {
                    var login = new UserLogin { loginName = "officer" + run, passwd = "secret", version = "1.0" };
                    int loginID;
                    string version;
                    DBErrorInfo err;
                    Assert.Equal(BesErrorID.ErrorSuccess, users.Login(login, true, out loginID, out version, out err));
                    Assert.Equal(userID, loginID);
                    users.Logout();

                    login = new UserLogin { loginName = "officer" + run, passwd = "Secret", version = "1.0" };
                    Assert.NotEqual(BesErrorID.ErrorSuccess, users.Login(login, true, out loginID, out version, out err));
                    Assert.Equal(DBErrorID.UserNomatchPasswd, err.errID);
                }
            }
        }
    }
}
