/*
 * Synchronizes directory groups and their member users into the back-end group and user stores,
 * one group at a time. Group records are read from SyncADGroupInfo through SyncADGroupIndex, and
 * each group's members are looked up in SyncADUserDictionary and walked with SyncADUserIndex.
 * ProcGroup runs first for a group, then ProcUser for each of its members, then ProcGroupMember,
 * which writes the collected membership. ProcGroup and ProcUser match each directory record
 * against back-end search results, choose a JobType, and pass it to groupJob or userJob, which
 * call a group or user manager. Instance fields carry the matched group, its machine-group flag,
 * the membership set and the already-written users from one call to the next, so this call order
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using System.Security.AccessControl;
using System.Net.Sockets;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Holds the cursors and the per-run state of one sync pass. SyncADClear resets the lists and
    /// cursors but keeps the limits, the defaults, the reach-max flag and the machine-user count.
    /// </summary>
    public class SyncADClass
    {
        /// <summary>
        /// Passed as regMax with every group add. The constructor sets it to 0.
        /// </summary>
        public int Groups_MaxCount;
        /// <summary>
        /// Passed as regMax with every user add.
        /// </summary>
        public int Users_MaxCount;
        /// <summary>
        /// Sent to the back-end as machineUserMax. userJob also uses it to stop flagging new users
        /// as machine users once the count reaches it.
        /// </summary>
        public int MachineUser_MaxCount;
        /// <summary>
        /// Name of the saved search that userJob creates for each user it adds.
        /// </summary>
        public string DefaultSavedSearchName;
        /// <summary>
        /// A directory user whose number matches this name, ignoring case, is refused by ProcUser.
        /// </summary>
        public string DefaultUserName;
        public int SyncADRetryDBAccess;
        /// <summary>
        /// Group records walked by SyncADGroupIndex. IsGroupRemain compares the index with this
        /// list's Count.
        /// </summary>
        public List<UserInfoAD> SyncADGroupInfo;
        /// <summary>
        /// Member records keyed by the strings in each group's members list. ProcGroup reads them
        /// through the indexer.
        /// </summary>
        public Dictionary<string, UserInfoAD> SyncADUserDictionary;
        /// <summary>
        /// Members of the group being processed, rebuilt by each ProcGroup call. It is null until
        /// the first ProcGroup call, because neither the constructor nor SyncADClear sets it, so
        /// IsUserRemain needs ProcGroup to have run first.
        /// </summary>
        public List<UserInfoAD> SyncADUserInfo;
        /// <summary>
        /// Maps a directory user number to the back-end userID written for it in this run. A user
        /// listed in several groups is therefore written once, and in later groups it is only added
        /// to the membership set.
        /// </summary>
        private Dictionary<string, int> SyncADUserExecute;
        /// <summary>
        /// Index of the current entry in SyncADGroupInfo. It starts at 0.
        /// </summary>
        public int SyncADGroupIndex;
        /// <summary>
        /// -1 means the current step is the group itself. Values of 0 and above index
        /// SyncADUserInfo. NextGroup puts it back to -1.
        /// </summary>
        public int SyncADUserIndex;
        /// <summary>
        /// Stored overwrite choice for group clashes. ProcAskDialog reads it and updates it by ref.
        /// </summary>
        public SyncADStatusType SyncADGroupStatus = SyncADStatusType.Writing;
        public SyncADStatusType SyncADUserStatus = SyncADStatusType.Writing;
        /// <summary>
        /// Set when the back-end refuses a user add with UserAddMaxErr. From then on ProcUser skips
        /// new users.
        /// </summary>
        private bool SyncADUserReachMax;
        /// <summary>
        /// Membership of the current group. ProcGroup replaces it after a successful group job,
        /// ProcUser adds each member it handles, and ProcGroupMember sends it.
        /// </summary>
        public GroupBelongUserSet SyncADGroupBelongUserSet;
        /// <summary>
        /// Back-end group matched by the current directory group. When the group is to be added it
        /// is a new empty object.
        /// </summary>
        public GroupDetailInfo SyncADGroupDetailInfo;
        /// <summary>
        /// Back-end user matched by the current directory user. When the user is to be added it is
        /// a new empty object.
        /// </summary>
        private UserDetailInfo SyncADUserDetailInfo;
        /// <summary>
        /// Machine-group flag of the last group written by groupJob Add or Modify. userJob Add
        /// copies it to each new user.
        /// </summary>
        private bool SyncADMachineGroup;
        /// <summary>
        /// Running count of users added in this pass, passed by ref to userJob. Nothing in this
        /// class resets it.
        /// </summary>
        public int SyncADMachineUserNum;
        /// <summary>
        /// Job last chosen by ProcGroup. None remains when ProcGroup returns early.
        /// </summary>
        public JobType SyncADGroupJob;
        public JobType SyncADUserJob;

        /// <summary>
        /// Jobs understood by groupJob and userJob. None, and any job a method has no case for,
        /// ends in ErrorGeneric.
        /// </summary>
        public enum JobType
        {
            None,
            Add,
            Delete,
            Modify,
            /// <summary>
            /// Deletes the back-end record and then adds one built from the directory record.
            /// </summary>
            DeleteAdd,
            /// <summary>
            /// In groupJob this prunes the member list. In userJob it disables the user and turns
            /// off its sync.
            /// </summary>
            UpdateMember,
            /// <summary>
            /// Handled only by groupJob. userJob has no case for it and returns ErrorGeneric.
            /// </summary>
            DisableSync,
        }

        /// <summary>
        /// Result returned to the caller by the Proc methods. Ask comes from ProcAskDialog when no
        /// overwrite choice is stored.
        /// </summary>
        public enum ProcStatus
        {
            Execute,
            Skip,
            /// <summary>
            /// Returned only by ProcUser, for the default user name.
            /// </summary>
            SkipWithDialog,
            Ask,
        }

        /// <summary>
        /// Overwrite choice for clashes. The Once values are used up after one clash and fall back
        /// to Writing, while the All values stay in force.
        /// </summary>
        public enum SyncADStatusType
        {
            /// <summary>
            /// Means no choice is stored, so ProcAskDialog answers Ask.
            /// </summary>
            Writing = 0,
            OverwriteOnce = 1,
            OverwriteAll = 2,
            OverwriteSkipOnce = 3,
            OverwriteSkipAll = 4,
        }

        /// <summary>
        /// The three collections are created before SyncADClear is called, because SyncADClear
        /// dereferences them and would throw on null.
        /// </summary>
        public SyncADClass()
        {
            SyncADGroupInfo = new List<UserInfoAD>();
            SyncADUserDictionary = new Dictionary<string, UserInfoAD>();
            SyncADUserExecute = new Dictionary<string, int>();

            SyncADClear();

            Groups_MaxCount = 0;
            Users_MaxCount = 0;
            MachineUser_MaxCount = 0;
            DefaultSavedSearchName = "Default Saved Search";
            DefaultUserName = "Arbitrator";
            SyncADRetryDBAccess = 2;
            SyncADUserReachMax = false;
        }

        /// <summary>
        /// Empties the group list, the user dictionary and the executed-user map, then rewinds both
        /// cursors so the next step is group 0 itself. The limits, SyncADUserReachMax,
        /// SyncADMachineUserNum and SyncADUserInfo are left unchanged.
        /// </summary>
        public virtual void SyncADClear()
        {
            SyncADGroupInfo.Clear();
            SyncADUserDictionary.Clear();
            SyncADUserExecute.Clear();
            SyncADGroupIndex = 0;
            SyncADUserIndex = -1;
        }

        /// <summary>
        /// A new list is built on each call, so records never share one permission list.
        /// </summary>
        static List<Permission> GetNewUserPermission()
        {
            return new List<Permission>() { Permission.PlayUserAV, Permission.PlayUserFile };
        }

        /// <summary>
        /// Groups get the same two permissions as new users.
        /// </summary>
        static List<Permission> GetNewGroupPermission()
        {
            return GetNewUserPermission();
        }

        /// <summary>
        /// Maps a directory group to a back-end group shape with zero IDs, an empty member list and
        /// machineGroup set to true. The password is copied as given and is encoded later, in
        /// groupJob.
        /// </summary>
        public virtual GroupDetailInfo GetGroupDetailInfo(UserInfoAD info)
        {
            return new GroupDetailInfo
            {
                sysID = 0,
                groupID = 0,
                name = info.displayName,
                note = "",
                machineGroup = true,
                adGroup = true,
                adSync = true,
                adLastSync = DateTime.Now,
                adDomain = info.domain,
                adUser = info.adUser,
                adPassword = info.adPassword,
                adSSL = info.adSSL,
                adGUID = info.GUID,
                permission = GetNewGroupPermission(),
                member = new List<int>()
            };
        }

        /// <summary>
        /// Maps a directory user to a back-end user shape. The back-end userName comes from userID
        /// and userNum from loginID. Null names, email and domain become empty strings, so
        /// userJob's Modify comparison sees "" where the directory has no value. validFlag is the
        /// inverse of accountdisable. password stays null, and the directory password travels in
        /// adPassword.
        /// </summary>
        public virtual UserDetailInfo GetUserDetailInfo(UserInfoAD info)
        {
            return new UserDetailInfo
            {
                sysID = 0,
                userID = 0,
                userName = info.userID,
                userNum = info.loginID,
                first = info.firstName ?? "",
                middle = info.middleName ?? "",
                last = info.lastName ?? "",
                email = info.mailAddress ?? "",
                note = "",
                password = null,
                validFlag = !info.accountdisable,
                machineUser = false,
                adLogin = true,
                adDomain = info.domain ?? "",
                adPassword = info.password,
                lastUpdatePW = DateTime.Now,
                adSync = true,
                adGUID = info.GUID,
                permission = GetNewUserPermission()
            };
        }

        /// <summary>
        /// Runs one group job through a group manager that is disposed at the end. groupID and
        /// groupName start as the back-end record's values, and Add replaces them with the new ID
        /// and the directory name. groupDetailInfoBE must be non-null for every job because it is
        /// read before the switch. groupDetailInfoAD is read by Add, DeleteAdd and Modify, and
        /// userSearchResultDetail only by UpdateMember.
        /// </summary>
        public virtual BesErrorID groupJob(JobType job, GroupDetailInfo groupDetailInfoBE, GroupDetailInfo groupDetailInfoAD, UserSearchResultDetail userSearchResultDetail, out int groupID, out string groupName, ref DBErrorInfo errorInfo)
        {
            using (IGroupManager manager = CreateBaseInstance.CreateGroupManager(true))
            {
                // Only paths that make no manager call keep this value, so the caller can tell
                // that nothing was written.
                BesErrorID ret = BesErrorID.ErrorSuccessNoChg;
                
                groupID = groupDetailInfoBE.groupID;
                groupName = groupDetailInfoBE.name;
                // Every case leaves through goto error or goto case, so only a job with no case
                // reaches the code after the switch.
                switch (job)
                {
                    case JobType.Delete:
                    case JobType.DeleteAdd:
                        {
                            var param = new GroupDel();
                            param.groupID = groupDetailInfoBE.groupID;
                            ret = manager.Del(param, out errorInfo);
                            // A failed delete stops here. A plain Delete also stops after a
                            // successful delete. Only DeleteAdd falls through to Add.
                            if ((!BesErrorUtl.IsSuccess(ret)) || (job == JobType.Delete))
                                goto error;
                        }
                        // DeleteAdd creates the replacement from the directory-side record, so
                        // groupDetailInfoAD must be non-null for this job.
                        goto case JobType.Add;

                    case JobType.Add:
                        {
                            var param = new GroupSet();
                            param.regMax = Groups_MaxCount;
                            param.reqInfo.name = groupDetailInfoAD.name;
                            // The machine-group flag is remembered on the instance, and userJob
                            // Add reads it later for users of this group. A group job must
                            // therefore run before the user jobs of its members.
                            SyncADMachineGroup = groupDetailInfoAD.machineGroup;
                            param.reqInfo.machineGroup = SyncADMachineGroup;
                            param.reqInfo.adGroup = groupDetailInfoAD.adGroup;
                            param.reqInfo.adSync = groupDetailInfoAD.adSync;
                            param.reqInfo.adSSL = groupDetailInfoAD.adSSL;
                            param.optInfo.note = groupDetailInfoAD.note;
                            param.optInfo.adLastSync = groupDetailInfoAD.adLastSync;
                            param.optInfo.adDomain = groupDetailInfoAD.adDomain;
                            param.optInfo.adUser = groupDetailInfoAD.adUser;
                            param.optInfo.adPassword = groupDetailInfoAD.adPassword;
                            // The directory password is encoded with the environment key before it
                            // is stored. Plain text never reaches the manager call.
                            param.optInfo.adPassword = StringConvert.EncodingString(param.optInfo.adPassword, BesEnviroment.PassKey);
                            param.optInfo.adGUID = groupDetailInfoAD.adGUID;

                            //以下のパーミションをグループへ登録する
                            param.optInfo.permission = groupDetailInfoAD.permission;

                            groupName = groupDetailInfoAD.name;
                            ret = manager.Add(param, out groupID, out errorInfo);
                            // Both the success and failure paths end at the same label. ret
                            // carries the result out of the method.
                            if (BesErrorUtl.IsSuccess(ret))
                                goto error;
                        }
                        goto error;

                    case JobType.Modify:
                        {
                            // Modify puts no note or permission into the change record.
                            GroupChangeInfo param = new GroupChangeInfo();
                            param.reqInfo.groupID = groupDetailInfoBE.groupID;
                            param.optInfo.name = groupDetailInfoAD.name;
                            // On Modify the flag is taken from the existing back-end group, not
                            // the directory record, so an existing machine-group setting survives
                            // the update.
                            SyncADMachineGroup = groupDetailInfoBE.machineGroup;
                            param.optInfo.machineGroup = SyncADMachineGroup;
                            param.optInfo.adGroup = groupDetailInfoAD.adGroup;
                            param.optInfo.adLastSync = groupDetailInfoAD.adLastSync;
                            param.optInfo.adSync = groupDetailInfoAD.adSync;
                            param.optInfo.adDomain = groupDetailInfoAD.adDomain;
                            param.optInfo.adUser = groupDetailInfoAD.adUser;
                            param.optInfo.adPassword = groupDetailInfoAD.adPassword;
                            param.optInfo.adPassword = StringConvert.EncodingString(param.optInfo.adPassword, BesEnviroment.PassKey);
                            param.optInfo.adSSL = groupDetailInfoAD.adSSL;
                            param.optInfo.adGUID = groupDetailInfoAD.adGUID;
                            //以下のパーミションはそのままにする

                            ret = manager.ChangeInfo(param, out errorInfo);
                            if (BesErrorUtl.IsSuccess(ret))
                                goto error;
                        }
                        goto error;

                    case JobType.UpdateMember:
                        {
                            // The set sent to BelongUser holds only the current members that pass
                            // the check below.
                            GroupBelongUserSet param = new GroupBelongUserSet();
                            param.groupID = groupDetailInfoBE.groupID;
                            bool validMember = false;
                            foreach (var member in groupDetailInfoBE.member)
                            {
                                // A member is kept only when it is present in the search result
                                // and matches the group's sync state: both unsynced, or both
                                // synced on the same domain. For example, with a synced group on
                                // domain "A", a synced user on "A" stays, while an unsynced user,
                                // or a synced user on "B", is dropped.
                                if (userSearchResultDetail.userInfo.Find(o => (o.userID == member) && (((!o.adSync) && (!groupDetailInfoBE.adSync)) || ((o.adSync) && (groupDetailInfoBE.adSync) && (o.adDomain == groupDetailInfoBE.adDomain)))) != null)
                                {
                                    param.users.Add(new GroupBelongUserInfo()
                                    {
                                        userID = member
                                    });
                                }
                                else
                                {
                                    // The flag marks that at least one member was dropped. When
                                    // nothing was dropped, the membership call is skipped and the
                                    // result stays ErrorSuccessNoChg.
                                    validMember = true;
                                }
                            }
                            if (!validMember)
                                goto error;
                            ret = manager.BelongUser(param, out errorInfo);
                        }
                        if (BesErrorUtl.IsSuccess(ret))
                            goto error;
                        goto error;

                    case JobType.DisableSync:
                        {
                            // Turns sync off and blanks the connection fields. Name, machine-group
                            // flag, adGUID and members are not put into the change record.
                            GroupChangeInfo param = new GroupChangeInfo();
                            param.reqInfo.groupID = groupDetailInfoBE.groupID;
                            param.optInfo.adSync = false;
                            param.optInfo.adDomain = "";
                            param.optInfo.adUser = "";
                            param.optInfo.adPassword = "";
                            param.optInfo.adSSL = false;

                            ret = manager.ChangeInfo(param, out errorInfo);
                            if (BesErrorUtl.IsSuccess(ret))
                                goto error;
                        }
                        goto error;

                }
                // This line is reached only for None or an unknown job, and it turns them into a
                // generic error.
                ret = BesErrorID.ErrorGeneric;

            // Shared exit for every path of the switch.
            error:
                if (ret != BesErrorID.ErrorSuccessNoChg)
                {
                    // Any outcome other than "no change" pauses for 10 ms before returning. That
                    // applies to success and failure alike.
                    System.Threading.Thread.Sleep(10);
                }

                return ret;
            }
        }

        /// <summary>
        /// Runs one user job through a user manager that is disposed at the end. userID and userNum
        /// start as the back-end record's values, and Add replaces them with the new ID and the
        /// directory user number. userDetailInfoBE must be non-null for every job. userDetailInfoAD
        /// is read by Add, DeleteAdd and Modify, so UpdateMember accepts null for it.
        /// machineUserNum is the caller's counter and is changed in place.
        /// </summary>
        public virtual BesErrorID userJob(JobType job, UserDetailInfo userDetailInfoBE, UserDetailInfo userDetailInfoAD, out int userID, out string userNum, ref int machineUserNum, ref DBErrorInfo errorInfo)
        {
            using (IUserManager manager = CreateBaseInstance.CreateUserManager(true))
            {
                BesErrorID ret = BesErrorID.ErrorSuccessNoChg;
                
                userID = userDetailInfoBE.userID;
                userNum = userDetailInfoBE.userNum;
                switch (job)
                {
                    case JobType.Delete:
                    case JobType.DeleteAdd:
                        {
                            var param = new UserDel();
                            param.userID = userDetailInfoBE.userID;
                            ret = manager.Del(param, out errorInfo);
                            if ((!BesErrorUtl.IsSuccess(ret)) || (job == JobType.Delete))
                                goto error;
                        }
                        goto case JobType.Add;

                    case JobType.Add:
                        {
                            var param = new UserSet();
                            param.regMax = Users_MaxCount;
                            param.reqInfo.userName = userDetailInfoAD.userName;
                            param.reqInfo.userNum = userDetailInfoAD.userNum;
                            param.reqInfo.first = userDetailInfoAD.first;
                            param.reqInfo.password = userDetailInfoAD.password;
                            param.reqInfo.validFlag = userDetailInfoAD.validFlag;
                            // The flag comes from SyncADMachineGroup, which the last group job
                            // set, not from userDetailInfoAD.machineUser.
                            param.reqInfo.machineUser = SyncADMachineGroup;
                            // Once the positive machine-user limit is reached, new users are added
                            // as ordinary users instead of failing. For example, with a limit of 5
                            // and a count of 5, machineUser becomes false. A limit of 0 means no
                            // limit is checked.
                            if ((0 < MachineUser_MaxCount) && (MachineUser_MaxCount <= machineUserNum))
                                param.reqInfo.machineUser = false;
                            param.reqInfo.adLogin = userDetailInfoAD.adLogin;
                            param.reqInfo.adSync = userDetailInfoAD.adSync;
                            param.reqInfo.machineUserMax = MachineUser_MaxCount;
                            param.optInfo.middle = userDetailInfoAD.middle;
                            param.optInfo.last = userDetailInfoAD.last;
                            param.optInfo.email = userDetailInfoAD.email;
                            param.optInfo.note = userDetailInfoAD.note;
                            param.optInfo.adDomain = userDetailInfoAD.adDomain;
                            param.optInfo.adPassword = userDetailInfoAD.adPassword;
                            param.optInfo.adGUID = userDetailInfoAD.adGUID;
                            param.optInfo.permission = userDetailInfoAD.permission;
                            userNum = userDetailInfoAD.userNum;

                            ret = manager.Add(param, false, out userID, out errorInfo);
                            if (BesErrorUtl.IsSuccess(ret))
                            {
                                // The counter goes up after any successful add, even when the user
                                // was added as an ordinary user.
                                machineUserNum++;
                                List<ContentsSearchParam.IContentsSearchItem> items = new List<ContentsSearchParam.IContentsSearchItem>();
                                // Each new user gets a saved search that matches its user number
                                // in either officer field, case-insensitively, with both items in
                                // one OR group. The search is restricted to the normal content
                                // area.
                                items.Add(ContentsSearchParam.SetStringValue(ContentsSearchParam.ContentsSearchItemID.Officer1UID, userNum, StringCollate.GeneralCI));
                                items.Add(ContentsSearchParam.SetStringValue(ContentsSearchParam.ContentsSearchItemID.Officer2UID, userNum, StringCollate.GeneralCI));
                                UserContentsSearchParam reqInfo = new UserContentsSearchParam();
                                reqInfo.contStatus = new Nullable<ContentsStatus>(ContentsStatus.NormalArea);
                                reqInfo.orItems.Add(items);
                                UserContentsSearchSet param2 = new UserContentsSearchSet();
                                param2.reqInfo.name = DefaultSavedSearchName;
                                param2.reqInfo.param = reqInfo;
                                param2.reqInfo.userID = userID;

                                int savedSearchID = 0;
                                // If the saved search fails, the method returns that error even
                                // though the user was already created.
                                ret = manager.AddContentsSearchInfo(param2, out savedSearchID, out errorInfo);
                                if (BesErrorUtl.IsSuccess(ret))
                                    goto error;
                            }
                        }
                        goto error;

                    case JobType.Modify:
                        // The back-end is written only when a compared field differs. With no
                        // difference the result stays ErrorSuccessNoChg. The machineUser flag and
                        // the permissions are not compared and stay as they are.
                        if ((userDetailInfoBE.userName != userDetailInfoAD.userName) ||
                             (userDetailInfoBE.userNum != userDetailInfoAD.userNum) ||
                             (userDetailInfoBE.first != userDetailInfoAD.first) ||
                             (userDetailInfoBE.middle != userDetailInfoAD.middle) ||
                             (userDetailInfoBE.last != userDetailInfoAD.last) ||
                             (userDetailInfoBE.email != userDetailInfoAD.email) ||
                             (userDetailInfoBE.validFlag != userDetailInfoAD.validFlag) ||
                             (userDetailInfoBE.adLogin != userDetailInfoAD.adLogin) ||
                             (userDetailInfoBE.adDomain != userDetailInfoAD.adDomain) ||
                             (userDetailInfoBE.adPassword != userDetailInfoAD.adPassword) ||
                             (userDetailInfoBE.adSync != userDetailInfoAD.adSync) ||
                             (userDetailInfoBE.adGUID != userDetailInfoAD.adGUID))
                        {
                            UserChangeInfo param = new UserChangeInfo();
                            param.reqInfo.userID = userDetailInfoBE.userID;
                            param.optInfo.userName = userDetailInfoAD.userName;
                            param.optInfo.userNum = userDetailInfoAD.userNum;
                            param.optInfo.first = userDetailInfoAD.first;
                            param.optInfo.middle = userDetailInfoAD.middle;
                            param.optInfo.last = userDetailInfoAD.last;
                            param.optInfo.email = userDetailInfoAD.email;
                            param.optInfo.validFlag = userDetailInfoAD.validFlag;
                            param.optInfo.machineUser = userDetailInfoBE.machineUser;
                            param.optInfo.adLogin = userDetailInfoAD.adLogin;
                            param.optInfo.adDomain = userDetailInfoAD.adDomain;
                            param.optInfo.adPassword = userDetailInfoAD.adPassword;
                            param.optInfo.adSync = userDetailInfoAD.adSync;
                            param.optInfo.adGUID = userDetailInfoAD.adGUID;
                            //以下のパーミションはそのままにする
                            
                            ret = manager.ChangeInfo(param, false, out errorInfo);
                            if (BesErrorUtl.IsSuccess(ret))
                                goto error;
                        }
                        goto error;

                    case JobType.UpdateMember:
                        // A user that is already invalid and unsynced is left alone. Otherwise the
                        // user is both disabled and taken out of directory sync.
                        if (!userDetailInfoBE.validFlag && !userDetailInfoBE.adSync)
                            goto error;
                        {
                            // Only validFlag and adSync are put into the change record.
                            UserChangeInfo param = new UserChangeInfo();
                            param.reqInfo.userID = userDetailInfoBE.userID;
                            param.optInfo.validFlag = false;
                            param.optInfo.adSync = false;

                            ret = manager.ChangeInfo(param, false, out errorInfo);
                            if (BesErrorUtl.IsSuccess(ret))
                                goto error;
                        }
                        goto error;

                }
                // Reached only by None or DisableSync, which have no case here.
                ret = BesErrorID.ErrorGeneric;

            // Same exit rule as groupJob: any result other than "no change" waits 10 ms before
            // returning.
            error:
                if (ret != BesErrorID.ErrorSuccessNoChg)
                {
                    System.Threading.Thread.Sleep(10);
                }

                return ret;
            }
        }

        /// <summary>
        /// True while the member cursor is negative, meaning the current group itself has not yet
        /// been handled.
        /// </summary>
        public virtual bool IsProcGroup()
        {
            if (SyncADUserIndex >= 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// The exact complement of IsProcGroup.
        /// </summary>
        public virtual bool IsProcUser()
        {
            if (SyncADUserIndex >= 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// With 3 groups, indexes 0 to 2 remain and index 3 ends the walk.
        /// </summary>
        public virtual bool IsGroupRemain()
        {
            if (SyncADGroupIndex >= SyncADGroupInfo.Count)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Reads SyncADUserInfo, so ProcGroup must have run for the current group. An index of -1
        /// counts as remaining.
        /// </summary>
        public virtual bool IsUserRemain()
        {
            if (SyncADUserIndex >= SyncADUserInfo.Count)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Moving on resets the member cursor, so the next step is the new group itself.
        /// </summary>
        public virtual void NextGroup()
        {
            SyncADGroupIndex++;
            SyncADUserIndex = -1;
        }

        /// <summary>
        /// The first call after a group moves the cursor from -1 to 0, the first member.
        /// </summary>
        public virtual void NextUser()
        {
            SyncADUserIndex++;
        }

        /// <summary>
        /// Turns the stored choice into an action and writes any change back through the ref field.
        /// For example, OverwriteOnce returns Execute and resets to Writing, so the next clash
        /// returns Ask, while OverwriteAll returns Execute every time. The skip values behave the
        /// same way but return Skip.
        /// </summary>
        private ProcStatus ProcAskDialog(ref SyncADStatusType status)
        {
            if ((status == SyncADStatusType.OverwriteSkipAll) || (status == SyncADStatusType.OverwriteSkipOnce))
            {
                if (status == SyncADStatusType.OverwriteSkipOnce)
                {
                    status = SyncADStatusType.Writing;
                }
                return ProcStatus.Skip;
            }
            if ((status == SyncADStatusType.OverwriteAll) || (status == SyncADStatusType.OverwriteOnce))
            {
                if (status == SyncADStatusType.OverwriteOnce)
                {
                    status = SyncADStatusType.Writing;
                }
                return ProcStatus.Execute;
            }
            // Writing, and any value not tested above, is normalized to Writing.
            status = SyncADStatusType.Writing;
            return ProcStatus.Ask;
        }

        /// <summary>
        /// Decides and runs the job for one directory group. Records that are not groups return
        /// Skip. A non-Execute answer from ProcAskDialog is returned before any write, after
        /// SyncADUserInfo has been rebuilt and SyncADGroupJob has been reset to None. Every other
        /// path returns Execute, and errorID carries the result of the job.
        /// </summary>
        public virtual ProcStatus ProcGroup(GroupSearchResultDetail BESGroupSearchResult, UserInfoAD groupInfoAD, out int groupID, out string groupName, ref DBErrorInfo errorInfo, ref BesErrorID errorID)
        {
            groupID = 0;
            groupName = "";
            errorID = BesErrorID.ErrorSuccessNoChg;
            if (!groupInfoAD.bIsGroup)
                return ProcStatus.Skip;
            // Get AD group information
            GroupDetailInfo groupDetailInfoAD = GetGroupDetailInfo(groupInfoAD);
            // The member list is rebuilt for each group from the user dictionary. The indexer
            // throws if a member key is missing from SyncADUserDictionary.
            SyncADUserInfo = new List<UserInfoAD>();
            foreach (var member in groupInfoAD.members.ToList())
            {
                SyncADUserInfo.Add(SyncADUserDictionary[member]);
            }
            // Search BE group
            GroupDetailInfo groupDetailInfoBeGUID = BESGroupSearchResult.info.Find(o => (o.adSync) && (o.adGUID == groupDetailInfoAD.adGUID));
            GroupDetailInfo groupDetailInfoBeName = BESGroupSearchResult.info.Find(o => o.name.ToLower() == groupDetailInfoAD.name.ToLower());
            // Compare BE group and AD group
            SyncADGroupDetailInfo = new GroupDetailInfo();
            SyncADGroupJob = JobType.None;
            // Both matches on one group gives Modify. Matches on two different groups ask, then
            // delete the name holder. A GUID match alone gives Modify. A name match alone asks,
            // then takes that group over with Modify. No match gives Add.
            if ((groupDetailInfoBeGUID != null) && (groupDetailInfoBeName != null))
            {
                if (groupDetailInfoBeGUID == groupDetailInfoBeName)
                {
                    SyncADGroupDetailInfo = groupDetailInfoBeGUID;
                    SyncADGroupJob = JobType.Modify;
                }
                else
                {
                    // The GUID and the name point to different groups. On overwrite, the group
                    // holding the name is deleted and the GUID match is then updated with the
                    // directory name.
                    ProcStatus procStatusWork = ProcAskDialog(ref SyncADGroupStatus);
                    if (procStatusWork == ProcStatus.Execute)
                    {
                        // Only the back-end record is read for Delete, so the null arguments are
                        // not used.
                        errorID = groupJob(JobType.Delete, groupDetailInfoBeName, null, null, out groupID, out groupName, ref errorInfo);
                        // On a failed delete, ProcGroup returns Execute with the error in errorID,
                        // and SyncADGroupBelongUserSet keeps its previous contents.
                        if (!BesErrorUtl.IsSuccess(errorID))
                            return ProcStatus.Execute;
                        SyncADGroupDetailInfo = groupDetailInfoBeGUID;
                        SyncADGroupJob = JobType.Modify;
                    }
                    else
                    {
                        return procStatusWork;
                    }
                }
            }
            else if (groupDetailInfoBeGUID != null)
            {
                SyncADGroupDetailInfo = groupDetailInfoBeGUID;
                SyncADGroupJob = JobType.Modify;
            }
            else if (groupDetailInfoBeName != null)
            {
                ProcStatus procStatusWork = ProcAskDialog(ref SyncADGroupStatus);
                if (procStatusWork == ProcStatus.Execute)
                {
                    SyncADGroupDetailInfo = groupDetailInfoBeName;
                    SyncADGroupJob = JobType.Modify;
                }
                else
                {
                    return procStatusWork;
                }
            }
            else
            {
                // For Add, SyncADGroupDetailInfo stays an empty object, and groupJob reads its ID
                // and name as the starting output values.
                SyncADGroupJob = JobType.Add;
            }
            // Execute group setup job
            errorID = groupJob(SyncADGroupJob, SyncADGroupDetailInfo, groupDetailInfoAD, null, out groupID, out groupName, ref errorInfo);
            if (BesErrorUtl.IsSuccess(errorID))
            {
                // A fresh membership set starts only after success. ProcUser and ProcGroupMember
                // add to this set, so a failed group job leaves the previous group's set in place.
                SyncADGroupBelongUserSet = new GroupBelongUserSet();
                SyncADGroupBelongUserSet.groupID = groupID;
            }
            return ProcStatus.Execute;
        }

        /// <summary>
        /// Processes one member of the current group. Group records return Skip. The back-end user
        /// is looked up by the lowercased loginID, so for a loginID "ABC01" the dictionary key must
        /// be "abc01". A match gives Modify, and no match gives Add. Returns Execute for a written
        /// or already-written user, even when errorID reports a failure.
        /// </summary>
        public virtual ProcStatus ProcUser(Dictionary<string, UserDetailInfo> BESUserDetailInfoDictionary, UserInfoAD userInfoAD, out int userID, out string userNum, ref DBErrorInfo errorInfo, ref BesErrorID errorID)
        {
            userID = 0;
            userNum = "";
            errorID = BesErrorID.ErrorSuccessNoChg;
            if (userInfoAD.bIsGroup)
                return ProcStatus.Skip;
            // Get AD user information
            UserDetailInfo userDetailInfoAD = GetUserDetailInfo(userInfoAD);
            // A user whose number equals the built-in default name, compared without case, is
            // never synced. The caller is told to show a dialog.
            if (string.Compare(userDetailInfoAD.userNum, DefaultUserName, true) == 0)
            {
                return ProcStatus.SkipWithDialog;
            }
            // Copies the current group's machine flag into the directory record. userJob Add reads
            // SyncADMachineGroup directly, and Modify keeps the back-end flag.
            userDetailInfoAD.machineUser = SyncADMachineGroup;
            // Search BE user
            UserDetailInfo userDetailInfoBE;
            BESUserDetailInfoDictionary.TryGetValue(userInfoAD.loginID.ToLower(), out userDetailInfoBE);
            // Compare BE user and AD user
            SyncADUserDetailInfo = new UserDetailInfo();
            SyncADUserJob = JobType.None;
            if (userDetailInfoBE != null)
            {
                SyncADUserDetailInfo = userDetailInfoBE;
                SyncADUserJob = JobType.Modify;
            }
            else
            {
                SyncADUserJob = JobType.Add;
            }
            // After the back-end reported the user limit, further new users are skipped while
            // existing users can still be updated.
            if ((SyncADUserJob == JobType.Add) && (SyncADUserReachMax))
                return ProcStatus.Skip;
            // Search execute user
            if (SyncADUserExecute.ContainsKey(userDetailInfoAD.userNum))
            {
                SyncADUserExecute.TryGetValue(userDetailInfoAD.userNum, out userID);
                // SyncADGroupBelongUserSet is set only by a successful ProcGroup, so at least one
                // ProcGroup call must have succeeded before this point.
                SyncADGroupBelongUserSet.users.Add(new GroupBelongUserInfo()
                {
                    userID = userID
                });
                return ProcStatus.Execute;
            }
            // Execute user setup job
            errorID = userJob(SyncADUserJob, SyncADUserDetailInfo, userDetailInfoAD, out userID, out userNum, ref SyncADMachineUserNum, ref errorInfo);
            // A failed user is not recorded in SyncADUserExecute, so it is tried again if it
            // appears in another group.
            if (BesErrorUtl.IsSuccess(errorID))
            {
                SyncADGroupBelongUserSet.users.Add(new GroupBelongUserInfo()
                {
                    userID = userID
                });
                SyncADUserExecute.Add(userDetailInfoAD.userNum, userID);
            }
            else
            {
                // Reaching the user limit is remembered for the rest of the run through
                // SyncADUserReachMax. It is not cleared by SyncADClear.
                if (errorInfo.errID == DBErrorID.UserAddMaxErr)
                {
                    SyncADUserReachMax = true;
                    return ProcStatus.Skip;
                }
            }
            // Other failures also return Execute, and errorID carries the error.
            return ProcStatus.Execute;
        }

        /// <summary>
        /// Completes and sends the current group's membership. Existing members of the matched
        /// back-end group that ProcUser did not add are carried into the set when the back-end
        /// search shows them as unsynced or synced to another domain than the group. For example,
        /// for a group on domain A, an unsynced member is carried over, while a member synced on A
        /// is not. The BelongUser result becomes errorID, and Execute is returned in every case.
        /// </summary>
        public virtual ProcStatus ProcGroupMember(UserSearchResultDetail BESUserSearchResult, ref DBErrorInfo errorInfo, ref BesErrorID errorID)
        {
            using (IGroupManager manager = CreateBaseInstance.CreateGroupManager(true))
            {
                errorID = BesErrorID.ErrorSuccessNoChg;
                // Add group member
                foreach (var member in SyncADGroupDetailInfo.member)
                {
                    GroupDetailInfo groupDetailInfo = SyncADGroupDetailInfo;
                    if (SyncADGroupBelongUserSet.users.Find(o => (o.userID == member)) == null)
                    {
                        if (BESUserSearchResult.userInfo.Find(o => (o.userID == member) && ((!o.adSync) || (o.adDomain != groupDetailInfo.adDomain))) != null)
                        {
                            SyncADGroupBelongUserSet.users.Add(new GroupBelongUserInfo()
                            {
                                userID = member
                            });
                        }
                    }
                }
                errorID = manager.BelongUser(SyncADGroupBelongUserSet, out errorInfo);
                return ProcStatus.Execute;
            }
        }

        /// <summary>
        /// Checks one back-end user after the groups have been handled. Unsynced users return Skip.
        /// A synced user that belongs to a group in BESGroupSearchResult with the same domain also
        /// returns Skip. Otherwise userJob UpdateMember disables the user and turns off its sync.
        /// The userID from userJob is discarded, and Execute is returned whatever errorID holds.
        /// </summary>
        public virtual ProcStatus ProcAllMemberUser(GroupSearchResultDetail BESGroupSearchResult, UserDetailInfo userDetailInfo, out string userNum, ref DBErrorInfo errorInfo, ref BesErrorID errorID)
        {
            userNum = "";
            errorID = BesErrorID.ErrorSuccessNoChg;
            if(!userDetailInfo.adSync)
                return ProcStatus.Skip;
            // Search other group
            bool same = false;
            foreach (var group in userDetailInfo.groups)
            {
                // A group counts when its ID and domain match. The group's own sync state is not
                // checked. For example, a user on domain A in groups 3 and 9 is kept if group 9 is
                // listed with domain A.
                if (BESGroupSearchResult.info.Find(o => (o.groupID == group) && (o.adDomain == userDetailInfo.adDomain)) != null)
                {
                    same = true;
                    break;
                }
            }
            if (same)
                return ProcStatus.Skip;
            // Remove adSync for not same group
            int userID;
            errorID = userJob(JobType.UpdateMember, userDetailInfo, null, out userID, out userNum, ref SyncADMachineUserNum, ref errorInfo);
            return ProcStatus.Execute;
        }
    }

    public class WCamUpdateLog
    {
        public OperationKind opeKind = OperationKind.OpeKindGenereMachineWearableCamRegist;
        public string macAddress = string.Empty;
        public WCAMUpdate type = WCAMUpdate.OfficerID;
        /// <summary>
        /// Input, or the old value.
        /// </summary>
        public string pramA = string.Empty;//入力 or 古い値
        /// <summary>
        /// Null, an empty string, or the new value.
        /// </summary>
        public string pramB = string.Empty;//Null、空文字 or 新しい値

        /// <summary>
        /// Assigns the same defaults as the field initializers.
        /// </summary>
        public WCamUpdateLog()
        {
            this.opeKind = OperationKind.OpeKindGenereMachineWearableCamRegist;
            this.macAddress = string.Empty;
            this.type = WCAMUpdate.OfficerID;
            this.pramA = string.Empty;
            this.pramB = string.Empty;
        }
    }
    /// <summary>
    /// Carries one option flag, IsRegistOnly, which defaults to false.
    /// </summary>
    public class BwcSearchParam
    {
        public bool IsRegistOnly { get; set; }
    }
}
