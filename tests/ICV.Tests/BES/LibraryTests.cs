/*
 * These tests cover the server's library step. LibraryDrives writes an inbox drive and a library
 * drive directly into the Drive tables under a temporary folder, puts contents with their files on
 * the inbox, and adds an evidence rule that matches field 1. WaitInLibrary then polls each
 * contents' detail until its only drive is the library and every one of its files exists there.
 * One test plays a full upload through the upload handler (list start, a start and a finish per
 * file, list end), with the XML and library workers started by reflection and stopped in finally.
 * Other tests reach internal types by reflection: the library worker before its start, and the
 * bookmark reader on a truncated file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Xunit;

namespace ICV.Tests.BES
{
    /// <summary>
    /// A video inbox and a library drive (unlimited retention) in a folder of their own, written to
    /// the drive tables as the settings manager's drive registration would (it needs Windows' mpr.dll),
    /// and an evidence rule that puts the contents of field 1 Field1 on the library.
    /// </summary>
    internal sealed class LibraryDrives : IDisposable
    {
        /// <summary>
        /// The first 8 hex characters of a new GUID. It is appended to the folder, the rule name,
        /// the titles and the field 1 value, so this instance's rows and files can be found and
        /// deleted by name.
        /// </summary>
        public readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Stored as the Drive column of both drive rows. Each row's Path column holds only its
        /// subfolder ("inbox" or "library").
        /// </summary>
        public readonly string Root;
        /// <summary>
        /// DriveIDs read back by Add right after each row is inserted.
        /// </summary>
        public readonly int Inbox, Library;

        /// <summary>
        /// The folders are created before the rows, and the rollover row is inserted only once the
        /// library's DriveID is known, because that row references it.
        /// </summary>
        public LibraryDrives()
        {
            Root = Path.Combine(Path.GetTempPath(), "icvlib" + Run);
            Directory.CreateDirectory(Path.Combine(Root, "inbox"));
            Directory.CreateDirectory(Path.Combine(Root, "library"));
            Inbox = Add("inbox", DriveAttribute.ContentsInBox);
            Library = Add("library", DriveAttribute.Library);
            // Unlimited = 1 is set on the library's rollover row only; the inbox gets no rollover
            // row.
            RequestService.Sql("INSERT INTO DriveRollover (DriveID, SystemID, Name, Unlimited) VALUES (@p0, 1, @p1, 1)", Library, "library" + Run);
        }

        /// <summary>
        /// The value the rule's optInfo.field1 filters on. Meta and the matching contents carry it;
        /// other contents use a different value so the rule leaves them alone.
        /// </summary>
        public string Field1 { get { return "agency" + Run; } }

        /// <summary>The name an FE event's files start with.</summary>
        public string EventName { get { return Run + "_20240102100000e1_20240102100500_01_001"; } }

        /// <summary>The FE event's meta file; field 1 is in it only.</summary>
        public byte[] Meta()
        {
            // Field 1 appears only as the Agency element here, so any field1 found later on the
            // contents must have been read from this meta file.
            return Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><META><MetaVersion>4.0</MetaVersion><F-Info>"
                + "<TZoneInfo name1=\"UTC\" name2=\"UTC\" gmt=\"+00:00\" /><RecST>2024/01/02 10:00:00</RecST><Agency>" + Field1 + "</Agency></F-Info></META>");
        }

        /// <summary>
        /// Inserts a drive row for SystemID 1 and returns its ID by reading MAX(DriveID) for the
        /// same Drive and Path. Root is unique per instance, so this finds the row just added.
        /// </summary>
        private int Add(string path, DriveAttribute attr)
        {
            RequestService.Sql("INSERT INTO Drive (SystemID, Drive, Path, DriveAttr) VALUES (1, @p0, @p1, @p2)", Root, path, (int)attr);
            // The scalar comes back under the alias v and is converted to int.
            return Convert.ToInt32(RequestService.Sql("SELECT MAX(DriveID) AS v FROM Drive WHERE Drive = @p0 AND Path = @p1", Root, path));
        }

        /// <summary>Adds the rule through the request service (which asks the scheduler to allocate at once).</summary>
        public void AddRule(IContentsManager contents)
        {
            // Rule name "library"+Run (Dispose deletes the rule by this name), a single target
            // drive (the library), and a field 1 filter.
            var rule = new EvidenceRuleSet();
            rule.reqInfo.name = "library" + Run;
            rule.reqInfo.drives.Add(Library);
            rule.optInfo.field1 = Field1;
            int ruleID;
            DBErrorInfo err;
            // The new rule ID is not kept; cleanup goes by name instead.
            Assert.Equal(BesErrorID.ErrorSuccess, contents.AddEvidenceRule(rule, out ruleID, out err));
        }

        /// <summary>A contents of status on the inbox (folder c1) with its files written there.</summary>
        public int AddContents(IContentsManager contents, ContentsStatus status, string field1, Dictionary<string, byte[]> files)
        {
            // Every contents added by this instance shares the folder c1. Files from a second call
            // land next to the first call's files, so their names must differ.
            Directory.CreateDirectory(Path.Combine(Root, "inbox", "c1"));
            var set = new ContentsEntitySet();
            set.reqEntity.title = "library" + Run;
            set.reqEntity.status = status;
            // The recording start is set one day back.
            set.fileInfo = new ContentsEntitySet.ContentsFileInfoSet { field1 = field1, recStart = DateTime.Now.AddDays(-1) };
            set.file = new List<ContentsEntitySet.ContentsFileSet>();
            foreach (var file in files)
            {
                File.WriteAllBytes(Path.Combine(Root, "inbox", "c1", file.Key), file.Value);
                // The kind is chosen from the extension: a name ending ".xml" is a MetaFile,
                // anything else is a WCAMFile (e.g. "a.mp4"). Each file is registered as Complete
                // with compSize equal to its byte length.
                set.file.Add(new ContentsEntitySet.ContentsFileSet { kind = file.Key.EndsWith(".xml") ? ContentsFileKind.MetaFile : ContentsFileKind.WCAMFile,
                    fileName = file.Key, status = ContentsFileStatus.Complete, regStart = DateTime.Now, compSize = file.Value.Length });
            }
            // The contents' one drive entry is the inbox, with the relative path c1.
            set.drive = new List<ContentsEntitySet.ContentsDriveSet> { new ContentsEntitySet.ContentsDriveSet { driveID = Inbox, path = "c1" } };
            int entityID;
            DBErrorInfo err;
            Assert.Equal(BesErrorID.ErrorSuccess, contents.Add(set, out entityID, out err));
            return entityID;
        }

        /// <summary>The contents' detail once its files are on the library (null: not within 20 s).</summary>
        public ContentsDetailInfo WaitInLibrary(IContentsManager contents, int entityID)
        {
            // 100 attempts with a 200 ms sleep each gives about 20 s before null is returned.
            for (int i = 0; i < 100; i++)
            {
                ContentsDetailInfo detail;
                DBErrorInfo err;
                // Entity, drive, files and file info are all loaded so callers can check the
                // status and field1 on the returned detail.
                var get = new ContentsGetInfomation { entityID = entityID, load = ContentsInfoLoad.Entity | ContentsInfoLoad.Drive | ContentsInfoLoad.Files | ContentsInfoLoad.FileInfo };
                Assert.Equal(BesErrorID.ErrorSuccess, contents.GetContentsInformation(get, out detail, out err));
                // Passes only when there is exactly one drive, that drive is the library, and
                // every listed file exists under its fullPath. A contents with no files passes as
                // soon as its drive is the library, because All on an empty list is true.
                if (detail.drive.Count == 1 && detail.drive[0].driveID == Library
                    && detail.file.All(f => File.Exists(Path.Combine(detail.drive[0].fullPath, f.fileName))))
                {
                    return detail;
                }
                Thread.Sleep(200);
            }
            return null;
        }

        public void Dispose()
        {
            // Deletes the rule first, then the rollover row that references the library, then both
            // drive rows, and finally the folder tree.
            RequestService.Sql("DELETE r FROM EvidenceRule r WHERE r.Name = @p0", "library" + Run);
            RequestService.Sql("DELETE r FROM DriveRollover r WHERE r.DriveID = @p0", Library);
            RequestService.Sql("DELETE v FROM Drive v WHERE v.DriveID IN (@p0, @p1)", Inbox, Library);
            Directory.Delete(Root, true);
        }
    }

    /// <summary>The server's library: the scheduler's daily work and the step after an FE upload.</summary>
    public class LibraryTests
    {
        /// <summary>
        /// Looks up the type by full name in the assembly of CreateBaseInstance, throwing if it is
        /// absent. It calls the type's public static CreateInterface with no arguments, then calls
        /// the named public method on the returned object and casts the result to BesErrorID.
        /// </summary>
        internal static BesErrorID Call(string type, string method, params object[] args)
        {
            Type t = typeof(CreateBaseInstance).Assembly.GetType(type, true);
            object target = t.GetMethod("CreateInterface", BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
            return (BesErrorID)target.GetType().GetMethod(method).Invoke(target, args);
        }

        /// <summary>A contents handed to the library worker before its start waits for the start (which queues every UploadComp one).</summary>
        [Fact]
        public void AContentsRegisteredBeforeTheLibraryWorkerStartsIsAnsweredStandby()
        {
            // The '+' names the nested type AddtoLibraryObject. Passing true to CreateInstance
            // allows a non-public constructor. The worker is built fresh and never started, so
            // RegisterContents(1) must answer ErrorGenericStandby.
            Type t = typeof(CreateBaseInstance).Assembly.GetType("Lorvolin.PRIVATRA.ICV.BES.Extend.AddtoLibrary+AddtoLibraryObject", true);
            object worker = Activator.CreateInstance(t, true);
            Assert.Equal(BesErrorID.ErrorGenericStandby, (BesErrorID)t.GetMethod("RegisterContents").Invoke(worker, new object[] { 1 }));
        }

        /// <summary>
        /// Two UploadComp contents are used: one matches the rule and carries a.mp4, the other has
        /// a different field 1 and no files. Two login logs are added, the older backdated 31 days
        /// against a 30-day period, so only that one may be deleted.
        /// </summary>
        [Fact]
        public void AnEvidenceRuleAddedHasTheSchedulerMoveItsContentsToTheLibraryAndDeleteTheLogsPastTheirPeriod()
        {
            using (var drives = new LibraryDrives())
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (IContentsManager contents = bes.Client(() => CreateBaseInstance.CreateContentsManager(true)))
            using (ISettingsManager settings = bes.Client(() => CreateBaseInstance.CreateSettingsManager(true)))
            using (ILogManager logs = bes.Client(() => CreateBaseInstance.CreateLogManager(true)))
            {
                int entityID = drives.AddContents(contents, ContentsStatus.UploadComp, drives.Field1, new Dictionary<string, byte[]> { { "a.mp4", new byte[1000] } });
                // Field 1 here is "other"+Run, which the rule does not match.
                int other = drives.AddContents(contents, ContentsStatus.UploadComp, "other" + drives.Run, new Dictionary<string, byte[]>());
                DBErrorInfo err;
                long oldLog, newLog;
                Assert.Equal(BesErrorID.ErrorSuccess, logs.Add(new LogSet { kind = OperationKind.Login_OK, operateUserNum1 = drives.Run }, out oldLog, out err));
                Assert.Equal(BesErrorID.ErrorSuccess, logs.Add(new LogSet { kind = OperationKind.Login_OK, operateUserNum1 = drives.Run }, out newLog, out err));
                // Moving InsertDate back 31 days puts this log past the 30-day periodUserLog set
                // next; the newer log stays within it.
                RequestService.Sql("UPDATE OperationLog SET InsertDate = @p0 WHERE LogNo = @p1", DateTime.Now.AddDays(-31), oldLog);
                Assert.Equal(BesErrorID.ErrorSuccess, settings.SetSystemSettingForLog(new SystemSettingInfoForLog { periodUserLog = 30 }, out err));
                try
                {
                    drives.AddRule(contents);

                    Assert.NotNull(drives.WaitInLibrary(contents, entityID));
                    // the logs are deleted after the reallocation of every contents, so after this one's move and its source's removal
                    for (int i = 0; i < 100 && RequestService.Sql("SELECT LogNo AS v FROM OperationLog WHERE LogNo = @p0", oldLog) != null; i++)
                    {
                        Thread.Sleep(200);
                    }
                    Assert.Null(RequestService.Sql("SELECT LogNo AS v FROM OperationLog WHERE LogNo = @p0", oldLog));
                    // The move must also remove the source file from the inbox.
                    Assert.False(File.Exists(Path.Combine(drives.Root, "inbox", "c1", "a.mp4")));
                    // The log within its period must survive the deletion.
                    Assert.NotNull(RequestService.Sql("SELECT LogNo AS v FROM OperationLog WHERE LogNo = @p0", newLog));
                    ContentsDetailInfo detail;
                    Assert.Equal(BesErrorID.ErrorSuccess, contents.GetContentsInformation(new ContentsGetInfomation { entityID = other, load = ContentsInfoLoad.Drive }, out detail, out err));
                    // The non-matching contents keeps the inbox as its only drive.
                    Assert.Equal(drives.Inbox, detail.drive.Single().driveID);
                }
                finally
                {
                    // Runs even when an assertion fails. It clears the log period's ValN so later
                    // runs do not inherit the 30-day value.
                    RequestService.Sql("UPDATE SystemSetting SET ValN = NULL WHERE SystemID = 1 AND IParamID = @p0", (int)ParamName.SchedulePeriodUserLogName);
                }
            }
        }

        /// <summary>
        /// An FE upload played through the server's upload handler (list, files, end of list): the upload's last step
        /// writes its meta data (field 1 is in the meta file only), and it ends complete on the rule's library.
        /// </summary>
        [Fact]
        public void AContentsUploadedGetsItsMetaDataAndEndsCompleteInTheLibrary()
        {
            // Only the XML worker's start result is checked; the library worker's start result is
            // not. The finally block stops them in reverse order.
            Assert.Equal(BesErrorID.ErrorSuccess, Call("Lorvolin.PRIVATRA.ICV.BES.Local.AddXMLDataToDB", "Start"));
            Call("Lorvolin.PRIVATRA.ICV.BES.Extend.AddtoLibrary", "Start");
            try
            {
                using (var drives = new LibraryDrives())
                using (var bes = new RequestService(RequestService.TestDatabase))
                using (IContentsManager contents = bes.Client(() => CreateBaseInstance.CreateContentsManager(true)))
                {
                    drives.AddRule(contents);
                    // the FE's list (its event files; the server adds the uploading extension) and unique ID
                    string name = drives.EventName;
                    // Dictionary Keys and Values enumerate in the same order, so names[i],
                    // sizes[i] and Values.ElementAt(i) all refer to the same file.
                    var files = new Dictionary<string, byte[]> { { name + "v.mp4", new byte[2000] }, { name + "m.xml", drives.Meta() } };
                    long[] sizes = files.Values.Select(v => (long)v.Length).ToArray();
                    // The unique ID is computed from the plain event file names and sizes, before
                    // the ".par" extension is added to the names sent.
                    string uniqueID = EventUtility.GetEventUniqueID(files.Keys.ToArray(), sizes);
                    string[] names = files.Keys.Select(f => f + ".par").ToArray();
                    var fe = new HardwareInfo("FrontEnd", Environment.MachineName, "00-11-22-33-44-55");

                    var list = new UploadUpdateArgsOfContentsListForServer();
                    // The list start returns the SavePath and EntityID that every file step then
                    // reuses.
                    Assert.True(list.InitForStartingListofContentsFile(fe, 1, names, uniqueID, sizes, AddtoLibSrc.ADDED_BY_FM_USER, false, false));
                    ContentsUploadTests.Handle(list);
                    Assert.Equal(ULErrorID.Success, list.Result);
                    // A trailing separator is added to the path passed with each file step.
                    string savePath = list.SavePath + Path.DirectorySeparatorChar;
                    for (int i = 0; i < names.Length; i++)
                    {
                        var start = new UploadUpdateArgsOfContentsListForServer();
                        // The unique ID goes only with the first file (i == 0); the other files
                        // pass null.
                        Assert.True(start.InitForStartingContentsFile(fe, 1, list.EntityID, savePath, names[i], i == 0 ? uniqueID : null, sizes[i], AddtoLibSrc.ADDED_BY_FM_USER, false, false));
                        ContentsUploadTests.Handle(start);
                        Assert.Equal(ULErrorID.Success, start.Result);
                        // The bytes are written under the ".par" name between the file's start and
                        // its finish.
                        File.WriteAllBytes(Path.Combine(savePath, names[i]), files.Values.ElementAt(i));
                        var finish = new UploadUpdateArgsOfContentsListForServer();
                        Assert.True(finish.InitForFinishingContentsFile(fe, 1, list.EntityID, savePath, names[i], i == 0 ? uniqueID : null, sizes[i], AddtoLibSrc.ADDED_BY_FM_USER, false, false, ULErrorID.Success));
                        ContentsUploadTests.Handle(finish);
                        Assert.Equal(ULErrorID.Success, finish.Result);
                    }
                    var end = new UploadUpdateArgsOfContentsListForServer();
                    // The list end repeats all names, the unique ID and the sizes.
                    Assert.True(end.InitForFinishingListofContentsFile(fe, 1, list.EntityID, savePath, names, uniqueID, null, sizes, AddtoLibSrc.ADDED_BY_FM_USER, false, false, null));
                    ContentsUploadTests.Handle(end);
                    Assert.Equal(ULErrorID.Success, end.Result);

                    // the entry made at the list's end holds the FE's unique ID as its key
                    int entityID = Convert.ToInt32(RequestService.Sql("SELECT EContentsID AS v FROM ContentsAttr WHERE Type = 6 AND Name = 'FKey' AND Value = @p0", uniqueID));
                    ContentsDetailInfo detail = drives.WaitInLibrary(contents, entityID);
                    Assert.NotNull(detail);
                    // The contents must be UploadComp on the library, with field1 equal to Field1,
                    // which could only have come from the meta file.
                    Assert.Equal(ContentsStatus.UploadComp, detail.entity.status);
                    Assert.Equal(drives.Field1, detail.fileInfo.field1);
                }
            }
            finally
            {
                Call("Lorvolin.PRIVATRA.ICV.BES.Extend.AddtoLibrary", "Stop");
                Call("Lorvolin.PRIVATRA.ICV.BES.Local.AddXMLDataToDB", "Stop");
            }
        }

        /// <summary>
        /// A bookmark file cut off in its middle (as a write that broke off leaves it) is answered by the bookmark
        /// reader (BesUtil's, as the upload's last step and the verify use it) as a read error, not as a file without bookmarks.
        /// </summary>
        [Fact]
        public void ABookmarkFileCutOffIsAnsweredAsAReadError()
        {
            // A unique temporary file whose name ends in b.xml.
            string path = Path.Combine(Path.GetTempPath(), "icvbook" + Guid.NewGuid().ToString("N") + "b.xml");
            // The text stops inside EVENTTYPE with no closing tags, so the XML is incomplete.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><GENERAL><BOOKMARK><TS>01-02-2024,10:00:00</TS><EVENTTYPE>Stop");
            try
            {
                Type util = typeof(CreateBaseInstance).Assembly.GetType("Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil", true);
                // The path, plus null slots for the method's three remaining parameters.
                object[] args = { path, null, null, null };
                // A static method, so it is invoked with a null target; the truncated file must
                // give ErrorFileRead.
                Assert.Equal(BesErrorID.ErrorFileRead, (BesErrorID)util.GetMethod("ParseXmlBookmarkForVerifyCheck").Invoke(null, args));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
