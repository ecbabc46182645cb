/*
 * Checks users, groups, saved contents searches and free fields against the test database through
 * client-mode managers. The AddUser helper creates users through RequestService.AddUser with the
 * run suffix on their user numbers. The tests then log those users in, change, search or group
 * them, and compare error IDs and read-back values. The last test checks that a request refused
 * for a missing parameter does not stop the same manager from serving the next one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>
        /// Eight hex characters from a fresh GUID, fixed for the process. User numbers must be
        /// unique, so this suffix keeps them apart from earlier runs, and search patterns end with
        /// it so they match only this run's users.
        /// </summary>
        private static readonly string run = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Adds a user whose user number, which is also its login name, is number plus run, with
        /// the password "secret". It asserts success and returns the new user ID.
        /// </summary>
        private static int AddUser(RequestService bes, string number)
        {
            int userID;
            DBErrorInfo err;
            Assert.Equal(BesErrorID.ErrorSuccess, bes.AddUser(number + run, number, "secret", out userID, out err));
            return userID;
        }

        [Fact]
        public void AnAddedUserLogsInWithItsPasswordAndIsRefusedWithAnother()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            {
                int userID = AddUser(bes, "officer");
                // the user number is the login name: a second user of that number is refused
                int otherID;
                DBErrorInfo addErr;
                Assert.NotEqual(BesErrorID.ErrorSuccess, bes.AddUser("officer" + run, "officer", "other", out otherID, out addErr));
                Assert.Equal(DBErrorID.DuplicateKeyErr, addErr.errID);

                using (IUserManager users = bes.Client(() => CreateBaseInstance.CreateUserManager(true)))
                {
                    var login = new UserLogin { loginName = "officer" + run, passwd = "secret", version = "1.0" };
                    int loginID;
                    string version;
                    DBErrorInfo err;
                    Assert.Equal(BesErrorID.ErrorSuccess, users.Login(login, true, out loginID, out version, out err));
                    // A successful login returns the same ID that the add returned.
                    Assert.Equal(userID, loginID);
                    users.Logout();

                    login = new UserLogin { loginName = "officer" + run, passwd = "Secret", version = "1.0" };
                    // This password differs from the stored one only in the case of its first
                    // letter and is refused with UserNomatchPasswd, so the password comparison is
                    // case-sensitive.
                    Assert.NotEqual(BesErrorID.ErrorSuccess, users.Login(login, true, out loginID, out version, out err));
                    Assert.Equal(DBErrorID.UserNomatchPasswd, err.errID);
                    // the server refuses every login for 3 s after a failed one: later tests log in
                    System.Threading.Thread.Sleep(3100);
                }
            }
        }

        [Fact]
        public void TheUserSearchFiltersByWhatItIsHanded()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (IUserManager users = bes.Client(() => CreateBaseInstance.CreateUserManager(true)))
            {
                int kept = AddUser(bes, "search-kept");
                int changed = AddUser(bes, "search-invalid");
                var change = new UserChangeInfo();
                change.reqInfo.userID = changed;
                change.optInfo.validFlag = false;
                DBErrorInfo err;
                // Marking the second user invalid gives the last search below something to filter
                // out.
                Assert.Equal(BesErrorID.ErrorSuccess, users.ChangeInfo(change, false, out err));

                // user numbers are LIKE patterns, matched with the collation asked for
                UserSearchResult found;
                Assert.Equal(BesErrorID.ErrorSuccess, users.SearchList(new UserSearchParam { userNum = "search-%" + run }, out found, out err));
                // With the default collation, the pattern matches both users, in the order they
                // were added.
                Assert.Equal(new[] { kept, changed }, found.userInfo.Select(u => u.userID));
                Assert.Equal(BesErrorID.ErrorSuccess, users.SearchList(new UserSearchParam { userNum = "SEARCH-%" + run }, out found, out err));
                // The uppercase pattern matches nobody under the default collation, so that
                // collation is case-sensitive.
                Assert.Empty(found.userInfo);
                var param = new UserSearchParam { userNum = "SEARCH-%" + run, validFlag = false, collate = StringCollate.GeneralCI };
                Assert.Equal(BesErrorID.ErrorSuccess, users.SearchList(param, out found, out err));
                // GeneralCI lets the uppercase pattern match again, and validFlag false narrows
                // the result to the user marked invalid.
                Assert.Equal(new[] { changed }, found.userInfo.Select(u => u.userID));
            }
        }

        [Fact]
        public void ASavedVideoSearchIsReadBackWithItsOrAndAndLists()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (IUserManager users = bes.Client(() => CreateBaseInstance.CreateUserManager(true)))
            {
                int userID = AddUser(bes, "searcher");
                var set = new UserContentsSearchSet();
                set.reqInfo.userID = userID;
                // The angle brackets here and the apostrophe below come back unchanged in the
                // asserts that follow.
                set.reqInfo.name = "night <shift>";
                set.reqInfo.param.orItems.Add(new List<ContentsSearchParam.IContentsSearchItem>
                    { ContentsSearchParam.SetAnyValue(ContentsSearchParam.ContentsSearchItemID.EntityTitle, "O'Brien", null, StringCollate.GeneralCI) });
                set.reqInfo.param.andItems.Add(new List<ContentsSearchParam.IContentsSearchItem>
                    { ContentsSearchParam.SetAnyValue(ContentsSearchParam.ContentsSearchItemID.EntityNote, "a", "b") });
                int searchID;
                DBErrorInfo err;
                Assert.Equal(BesErrorID.ErrorSuccess, users.AddContentsSearchInfo(set, out searchID, out err));

                UserSearchContentsSearchResult result;
                Assert.Equal(BesErrorID.ErrorSuccess, users.SearchContentsSearchInfo(new UserSearchContentsSearch { userID = userID }, out result, out err));
                UserSearchContentsInfo saved = Assert.Single(result.searchInfo);
                Assert.Equal(new object[] { searchID, "night <shift>" }, new object[] { saved.searchID, saved.name });
                var or = Assert.Single(Assert.Single(saved.searchParam.orItems));
                // The or item is read back with its second value still null and with the GeneralCI
                // collation it was saved with.
                Assert.Equal(new object[] { ContentsSearchParam.ContentsSearchItemID.EntityTitle, "O'Brien", null, StringCollate.GeneralCI },
                    new object[] { or.ItemID, or.Item1, or.Item2, or.Collate });
                var and = Assert.Single(Assert.Single(saved.searchParam.andItems));
                Assert.Equal(new object[] { ContentsSearchParam.ContentsSearchItemID.EntityNote, "a", "b" }, new object[] { and.ItemID, and.Item1, and.Item2 });
            }
        }

        [Fact]
        public void AGroupGetsAMemberAndTheMembersGroupsListIt()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (IGroupManager groups = bes.Client(() => CreateBaseInstance.CreateGroupManager(true)))
            using (IUserManager users = bes.Client(() => CreateBaseInstance.CreateUserManager(true)))
            {
                int userID = AddUser(bes, "member");
                var group = new GroupSet();
                group.reqInfo.name = "patrol" + run;
                // The adLastSync time has whole seconds and is compared below for exact equality.
                group.optInfo.adLastSync = new DateTime(2020, 1, 2, 10, 11, 12);
                int groupID;
                DBErrorInfo err;
                Assert.Equal(BesErrorID.ErrorSuccess, groups.Add(group, out groupID, out err));

                var belong = new GroupBelongUserSet { groupID = groupID };
                belong.users.Add(new GroupBelongUserInfo { userID = userID });
                Assert.Equal(BesErrorID.ErrorSuccess, groups.BelongUser(belong, out err));

                UserDetailInfo user;
                Assert.Equal(BesErrorID.ErrorSuccess, users.GetUserInformation(new UserGetInformation { userID = userID }, out user, out err));
                // After BelongUser, the user's detail lists the group and the group's detail lists
                // the user.
                Assert.Equal(new[] { groupID }, user.groups);
                GroupDetailInfo detail;
                Assert.Equal(BesErrorID.ErrorSuccess, groups.GetGroupInformation(new GroupGetInformation { groupID = groupID }, out detail, out err));
                Assert.Equal(new[] { userID }, detail.member);
                Assert.Equal(new DateTime(2020, 1, 2, 10, 11, 12), detail.adLastSync);

                // a member who does not exist is refused with the procedure's error
                belong.users.Add(new GroupBelongUserInfo { userID = -1 });
                // The list now holds the real member and the ID -1. The whole call is refused with
                // UserNoExist.
                Assert.NotEqual(BesErrorID.ErrorSuccess, groups.BelongUser(belong, out err));
                Assert.Equal(DBErrorID.UserNoExist, err.errID);
            }
        }

        [Fact]
        public void FreeFieldsSetAreReadBack()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (IFreeFieldManager fields = bes.Client(() => CreateBaseInstance.CreateFreeFieldManager(true)))
            {
                DBErrorInfo err;
                var set = new FreeFieldSet { field1 = "Case " + run, field3 = "Unit" };
                Assert.Equal(BesErrorID.ErrorSuccess, fields.SetFreeField(set, out err));

                FreeFieldResult result;
                Assert.Equal(BesErrorID.ErrorSuccess, fields.GetFreeFieldInfo(new FreeFieldGetParam { sysID = 0 }, out result, out err));
                var info = Assert.Single(result.info);
                // Only field1 and field3 were set; the other three fields come back null.
                Assert.Equal(new[] { "Case " + run, null, "Unit", null, null }, new[] { info.field1, info.field2, info.field3, info.field4, info.field5 });
            }
        }

        [Fact]
        public void ARequestWithoutItsParameterLeavesTheManagerFreeForTheNext()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (IGroupManager groups = bes.Client(() => CreateBaseInstance.CreateGroupManager(true)))
            {
                GroupSearchResult found;
                DBErrorInfo err;
                // A null search parameter is refused with ErrorGenericParam. The next call on the
                // same manager then succeeds; its name matches nothing, and only the error ID is
                // checked.
                Assert.Equal(BesErrorID.ErrorGenericParam, groups.SearchList(null, out found, out err));
                Assert.Equal(BesErrorID.ErrorSuccess, groups.SearchList(new GroupSearchParam { name = "none" + run }, out found, out err));
            }
        }
    }
}
