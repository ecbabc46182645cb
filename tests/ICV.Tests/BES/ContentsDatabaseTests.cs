/*
 * Checks contents, locks, case files and classifications against the test database, using managers
 * created in client mode through RequestService.Client. Each test opens its own RequestService and
 * adds rows through AddContents, or through LogIn for the lock test. It then reads them back
 * through search, detail, link or list calls and asserts on the returned error IDs and entity IDs.
 * Titles, field values, case-file numbers, user numbers and classification names all carry the run
 * suffix, so rows that earlier runs left in the shared database do not match these exact-value
 * searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Xunit;
using Item = Lorvolin.PRIVATRA.ICV.BES.Base.ContentsSearchParam.ContentsSearchItemID;

namespace ICV.Tests.BES
{
    /// <summary>
    /// Contents, their locks, case files and classifications through client-mode managers and the
    /// request service over the database (db/BES.sql in MariaDB; see RequestService.TestDatabase).
    /// </summary>
    public class ContentsDatabaseTests
    {
        /// <summary>
        /// Eight lowercase hex characters taken from a fresh GUID and fixed for the whole process.
        /// Because the suffix has no letters that change under case folding, the case-insensitive
        /// search in the first test differs from the case-sensitive one only in the "other"/"Other"
        /// part.
        /// </summary>
        private static readonly string run = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Adds one contents row through a client-mode contents manager, asserts the add succeeded
        /// and returns its entity ID. The title and field1 get the run suffix, the status is
        /// NormalArea, and one officer is attached. The officer oid "007" and the recording start
        /// time are exactly what the detail test reads back, so changing them here breaks that
        /// test.
        /// </summary>
        private static int AddContents(RequestService bes, string title, string field1)
        {
            var set = new ContentsEntitySet();
            set.reqEntity.title = title + run;
            set.reqEntity.status = ContentsStatus.NormalArea;
            set.fileInfo = new ContentsEntitySet.ContentsFileInfoSet { field1 = field1 + run, recStart = new DateTime(2024, 1, 2, 10, 0, 0) };
            set.officer = new List<ContentsEntitySet.ContentsOfcrSet> { new ContentsEntitySet.ContentsOfcrSet { first = "John", last = "Smith", oid = "007" } };
            using (IContentsManager contents = bes.Client(() => CreateBaseInstance.CreateContentsManager(true)))
            {
                int entityID;
                DBErrorInfo err;
                Assert.Equal(BesErrorID.ErrorSuccess, contents.Add(set, out entityID, out err));
                return entityID;
            }
        }

        /// <summary>
        /// Puts every item given into a single andItems group, so the result holds only contents
        /// that match all of them. It returns the entity IDs in the order the search delivers them,
        /// and the case-file test compares that order with the order the contents were added.
        /// </summary>
        private static List<int> Search(RequestService bes, params ContentsSearchParam.IContentsSearchItem[] all)
        {
            var param = new ContentsSearchParam();
            param.andItems.Add(all.ToList());
            using (IContentsManager contents = bes.Client(() => CreateBaseInstance.CreateContentsManager(true)))
            {
                ContentsSearchResult result;
                DBErrorInfo err;
                Assert.Equal(BesErrorID.ErrorSuccess, contents.SearchList(param, out result, out err));
                return result.contInfo.Select(c => c.entityID).ToList();
            }
        }

        /// <summary>
        /// Adds a user whose login name is number plus run and whose password is "pw", ignoring
        /// that call's result. It then ends the current session and logs in as that user. The lock
        /// test depends on the new login applying to the contents manager it already holds, so each
        /// LogIn switches who later lock calls act for.
        /// </summary>
        private static void LogIn(RequestService bes, string number)
        {
            int userID, loginID;
            string version;
            DBErrorInfo err;
            bes.AddUser(number + run, number, "pw", out userID, out err);
            using (IUserManager users = bes.Client(() => CreateBaseInstance.CreateUserManager(true)))
            {
                users.Logout();
                var login = new UserLogin { loginName = number + run, passwd = "pw", version = "1.0" };
                Assert.Equal(BesErrorID.ErrorSuccess, users.Login(login, true, out loginID, out version, out err));
            }
        }

        /// <summary>
        /// Two exact, case-sensitive matches on title and field1 return only the "Patrol" row.
        /// Pairing "Patrol" with "south" returns nothing, because every item in the and-group must
        /// match. "other" finds the "Other" row only under GeneralCI, not under GeneralCS.
        /// </summary>
        [Fact]
        public void ContentsAddedAreFoundBySearchOnTheirFieldsAndNotByAnother()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            {
                int patrol = AddContents(bes, "Patrol", "north");
                int other = AddContents(bes, "Other", "south");

                Assert.Equal(new List<int> { patrol }, Search(bes,
                    ContentsSearchParam.SetStringValue(Item.EntityTitle, "Patrol" + run, StringCollate.GeneralCS),
                    ContentsSearchParam.SetStringValue(Item.FileInfoField1, "north" + run, StringCollate.GeneralCS)));
                Assert.Empty(Search(bes,
                    ContentsSearchParam.SetStringValue(Item.EntityTitle, "Patrol" + run, StringCollate.GeneralCS),
                    ContentsSearchParam.SetStringValue(Item.FileInfoField1, "south" + run, StringCollate.GeneralCS)));
                Assert.Equal(new List<int> { other }, Search(bes,
                    ContentsSearchParam.SetStringValue(Item.EntityTitle, "other" + run, StringCollate.GeneralCI)));
                Assert.Empty(Search(bes,
                    ContentsSearchParam.SetStringValue(Item.EntityTitle, "other" + run, StringCollate.GeneralCS)));
            }
        }

        [Fact]
        public void TheDetailOfAddedContentsHoldsWhatWasAdded()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            {
                int id = AddContents(bes, "Detail", "x");
                using (IContentsManager contents = bes.Client(() => CreateBaseInstance.CreateContentsManager(true)))
                {
                    ContentsDetailInfo detail;
                    DBErrorInfo err;
                    // The load flags pick which parts the detail is filled with. The officer, file
                    // info and entity read below come only from the parts requested here.
                    var get = new ContentsGetInfomation { entityID = id, load = ContentsInfoLoad.Entity | ContentsInfoLoad.Officer | ContentsInfoLoad.FileInfo | ContentsInfoLoad.Files };
                    Assert.Equal(BesErrorID.ErrorSuccess, contents.GetContentsInformation(get, out detail, out err));
                    Assert.Equal("007", detail.officer[0].oid);
                    Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0), detail.fileInfo.recStart);
                    // AddContents sets no kind, so AVContents is the kind the add stores for a set
                    // that leaves it unset.
                    Assert.Equal(ContentsKind.AVContents, detail.entity.kind);
                }
            }
        }

        [Fact]
        public void ContentsLockedByOneUserCannotBeLockedByASecondUntilUnlocked()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            {
                int entityID = AddContents(bes, "Locked", "x");
                using (IContentsManager contents = bes.Client(() => CreateBaseInstance.CreateContentsManager(true)))
                {
                    long first, second;
                    DBErrorInfo err;
                    LogIn(bes, "first");
                    // The first user takes a FileDelete lock on the entity, and its lock ID is
                    // kept in first for the unlock below.
                    Assert.Equal(BesErrorID.ErrorSuccess, contents.LockContents(ContentsLock.UseNewLock(0, entityID, ContentsLockKind.FileDelete, 300, false), out first, out err));

                    LogIn(bes, "second");
                    // With the second user logged in, the same kind of lock on the same entity is
                    // refused and err carries ContentsLocking. The first user's lock is still in
                    // force.
                    Assert.NotEqual(BesErrorID.ErrorSuccess, contents.LockContents(ContentsLock.UseNewLock(0, entityID, ContentsLockKind.FileDelete, 300, false), out second, out err));
                    Assert.Equal(DBErrorID.ContentsLocking, err.errID);

                    // Unlocking by the first lock ID frees the entity. The second user's next lock
                    // then succeeds and gets a new lock ID, different from first.
                    Assert.Equal(BesErrorID.ErrorSuccess, contents.UnlockContents(new ContentsUnlock { lockID = first }, out err));
                    Assert.Equal(BesErrorID.ErrorSuccess, contents.LockContents(ContentsLock.UseNewLock(0, entityID, ContentsLockKind.FileDelete, 300, false), out second, out err));
                    Assert.NotEqual(first, second);
                }
                // Ends the second user's session before the service is disposed.
                using (IUserManager users = bes.Client(() => CreateBaseInstance.CreateUserManager(true))) { users.Logout(); }
            }
        }

        [Fact]
        public void ACaseFileSetWithTwoContentsListsThemAndASearchFindsIt()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            {
                int one = AddContents(bes, "One", "x");
                int two = AddContents(bes, "Two", "x");
                using (ICaseFileManager caseFiles = bes.Client(() => CreateBaseInstance.CreateCaseFileManager(true)))
                using (IContentsManager contents = bes.Client(() => CreateBaseInstance.CreateContentsManager(true)))
                {
                    int caseFileID, again;
                    DBErrorInfo err;
                    var set = new CaseFileSet();
                    set.reqInfo.number = "CF-" + run;
                    set.optInfo.entityID = one;
                    Assert.Equal(BesErrorID.ErrorSuccess, caseFiles.Add(set, out caseFileID, out err));
                    set.optInfo.entityID = two;
                    Assert.Equal(BesErrorID.ErrorSuccess, caseFiles.Add(set, out again, out err));
                    // Adding a set whose number already exists, now naming the second contents,
                    // returns the same case-file ID. So the second contents is linked to the
                    // existing case file instead of a new one being made.
                    Assert.Equal(caseFileID, again);

                    CaseFileLinkContents linked;
                    Assert.Equal(BesErrorID.ErrorSuccess, contents.GetContentsForLinkCaseFile(new GetCaseFileLinkContentsParam { sysID = 1, caseFileID = caseFileID }, out linked, out err));
                    // The linked contents come back in the order they were added: one, then two.
                    Assert.Equal(new[] { one, two }, linked.info.Select(i => i.eContentsID).ToArray());

                    CaseFileSearchResult found;
                    Assert.Equal(BesErrorID.ErrorSuccess, caseFiles.SearchList(new CaseFileSearchParam { number = "CF-" + run }, out found, out err));
                    Assert.Equal(caseFileID, found.info.Single().caseFileID);
                    // A contents search on the case-file number finds both linked contents, in the
                    // order they were linked.
                    Assert.Equal(new List<int> { one, two }, Search(bes, ContentsSearchParam.SetStringValue(Item.CaseFileNumber, "CF-" + run, StringCollate.GeneralCS)));
                }
            }
        }

        [Fact]
        public void AClassificationAddedIsListedAndOnlyDeletedOnceNotTheDefault()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (IClassifyManager classify = bes.Client(() => CreateBaseInstance.CreateClassifyManager(true)))
            {
                int classifyID;
                DBErrorInfo err;
                var set = new ClassifySet();
                set.reqInfo.name = "Traffic" + run;
                Assert.Equal(BesErrorID.ErrorSuccess, classify.Add(set, out classifyID, out err));

                ClassifySearchResult listed;
                Assert.Equal(BesErrorID.ErrorSuccess, classify.SearchList(new ClassifySearchParam { name = "Traffic" + run }, out listed, out err));
                Assert.Equal(classifyID, listed.info.Single().classifyID);

                // the default classification stays
                var change = new ClassifyChangeInfo();
                change.reqInfo.classifyID = classifyID;
                change.optInfo.name = "Traffic" + run;
                change.optInfo.isDefault = true;
                Assert.Equal(BesErrorID.ErrorSuccess, classify.ChangeInfo(change, out err));
                // While the classification is the default one, deleting it is refused with
                // ClassifyDelErr.
                Assert.NotEqual(BesErrorID.ErrorSuccess, classify.Del(new ClassifyDel { classifyID = classifyID }, out err));
                Assert.Equal(DBErrorID.ClassifyDelErr, err.errID);

                change.optInfo.isDefault = false;
                Assert.Equal(BesErrorID.ErrorSuccess, classify.ChangeInfo(change, out err));
                // Once isDefault is set back to false, the same delete succeeds. The search by
                // name then returns an empty list.
                Assert.Equal(BesErrorID.ErrorSuccess, classify.Del(new ClassifyDel { classifyID = classifyID }, out err));
                Assert.Equal(BesErrorID.ErrorSuccess, classify.SearchList(new ClassifySearchParam { name = "Traffic" + run }, out listed, out err));
                Assert.Empty(listed.info);
            }
        }
    }
}
