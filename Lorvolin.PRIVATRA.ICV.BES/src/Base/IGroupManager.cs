/*
 * Declares a disposable group manager that adds, deletes and changes groups, assigns users and
 * fetches group details. It searches in summary or detailed form, reads the update time of group
 * information and stops running work. Each data call returns a BesErrorID, with database error
 * detail through an out DBErrorInfo.
 */
using System;
using System.Data.SqlClient;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// グループに所属するマシンを管理する
    /// </summary>
    public interface IGroupManager : IBaseManager, IDisposable
    {
        // グループ全体
        BesErrorID Add(GroupSet groupSet, out int groupID, out DBErrorInfo err);
        BesErrorID BelongUser(GroupBelongUserSet param, out DBErrorInfo err);
        BesErrorID ChangeInfo(GroupChangeInfo changeInfo, out DBErrorInfo err);
        BesErrorID Del(GroupDel groupDel, out DBErrorInfo err);
        BesErrorID GetGroupInformation(GroupGetInformation param, out GroupDetailInfo groupInfo, out DBErrorInfo err);

        // 検索
        BesErrorID SearchList(GroupSearchParam param, out GroupSearchResult resutl, out DBErrorInfo err);
        BesErrorID SearchDetailList(GroupSearchParam param, out GroupSearchResultDetail resutl, out DBErrorInfo err);


        // グループ情報の更新時間を取得する。
        BesErrorID GetGroupInfoUpdateTime(out DateTime? updateTime, out DBErrorInfo err);

        /// <summary>
        /// Takes no DBErrorInfo and reports only a BesErrorID.
        /// </summary>
        BesErrorID ProcStop();
    }
}
