/*
 * Declares a disposable manager for machines, machine groups, registered software, released
 * software, install records and offload rules. Each kind of record has its own add, delete, search
 * and change calls, and each data call returns a BesErrorID with database error detail through an
 * out DBErrorInfo. Calls that move files take progress callbacks: registering and changing
 * released software report sending and working progress, unregistering reports working progress,
 * and fetching an update module reports receiving progress. ProcStop breaks off a running method,
 * which by its own comment ends within the DBAccess timeout, and LastConnectEndPoint exposes the
 * last network endpoint used.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// マシングループに所属するマシンを管理する
	/// </summary>
	public interface IMachineManager : IBaseManager, IDisposable
	{
        //マシン全体
		BesErrorID AddMachine(MachineSet machineSet, out int machineID, out DBErrorInfo err);
		/// <summary>
		/// Returns the new group's ID through groupID, just as AddMachine returns machineID, so the
		/// caller gets it without a follow-up search.
		/// </summary>
		BesErrorID AddMachineGroup(MachineGroupSet groupSet, out int groupID, out DBErrorInfo err);
        
        /// <summary>
        /// Machines and machine groups are deleted by separate calls, each with its own parameter
        /// type.
        /// </summary>
        BesErrorID DelMachine(MachineDel machineDel, out DBErrorInfo err);
		BesErrorID DelMachineGroup(MachineGroupDel machineGroupDel, out DBErrorInfo err);
        
        /// <summary>
        /// Machine and machine group searches use separate parameter and result types and are not
        /// interchangeable.
        /// </summary>
        BesErrorID SearchMachine(MachineSearchParam param, out MachineSearchResult result, out DBErrorInfo err);
		BesErrorID SearchMachineGroup(MachineGroupSearchParam param, out MachineGroupSearchResult result, out DBErrorInfo err);

		BesErrorID ChangeMachineInfo(MachineChangeInfo changeInfo, out DBErrorInfo err);
		BesErrorID ChangeMachineGroupInfo(MachineGroupChangeInfo changeInfo, out DBErrorInfo err);
        //マシンリスト保有
        BesErrorID UpdateMachineList(List<MachineSet> machineSet, out DBErrorInfo err);
        /// <summary>
        /// Takes the same MachineChangeInfo type that ChangeMachineInfo uses.
        /// </summary>
        BesErrorID UpdateMachineListProcessFlag(MachineChangeInfo changeInfo, out DBErrorInfo err);
        
        /// <summary>
        /// ソフトウェア登録(マスタ)
        /// </summary>
        BesErrorID RegistSoftware(SoftwareSet softSet, out DBErrorInfo err);
		/// <summary>
		/// ソフトウェア抹消(マスタ)
		/// </summary>
		BesErrorID UnregistSoftware(SoftwareUnreg softUnreg, out DBErrorInfo err);

        /// <summary>
		/// ソフトウェア配信物登録(1サーバーのみ)
		/// </summary>
        BesErrorID RegistSoftwareReleased(SoftwareReleasedSet releasedSet, ManagerSendingProgressHandler sending, ManagerWorkingProgressHandler working, out DBErrorInfo err);
        /// <summary>
        /// ソフトウェア配信物抹消(1サーバーのみ)
        /// </summary>
        BesErrorID UnregistSoftwareReleased(SoftwareReleasedUnreg releasedUnreg, ManagerWorkingProgressHandler working, out DBErrorInfo err);

        /// <summary>
        /// ソフトウェア情報検索(マスタ)
        /// </summary>
        BesErrorID SearchSoftware(SoftwareSearchParam param, out SoftwareSearchResult result, out DBErrorInfo err);
		/// <summary>
		/// ソフトウェア配信物情報検索
		/// </summary>
		BesErrorID SearchSoftwareReleased(SoftwareReleasedSearchParam param, out SoftwareReleasedSearchResult result, out DBErrorInfo err);

		/// <summary>
		/// ソフトウェア情報変更(マスタ)
		/// </summary>
		BesErrorID ChangeSoftwareInfo(SoftwareChangeInfo changeInfo, out DBErrorInfo err);
		/// <summary>
		/// ソフトウェア配信物情報変更
		/// </summary>
		BesErrorID ChangeSoftwareReleasedInfo(SoftwareReleasedChangeInfo changeInfo, ManagerSendingProgressHandler sending, ManagerWorkingProgressHandler working, out DBErrorInfo err);

        /// <summary>
        /// インストール情報登録
        /// </summary>
	    BesErrorID AddInstall(InstallSet instSet, out DBErrorInfo err);

        /// <summary>
        /// インストール情報抹消
        /// </summary>
        BesErrorID DelInstall(InstallDel instDel, out DBErrorInfo err);

        /// <summary>
        /// インストール情報検索
        /// </summary>
        BesErrorID SearchInstall(InstallSearchParam param, out InstallSearchResult result, out DBErrorInfo err);
        
        /// <summary>
        /// インストール情報変更
        /// </summary>
        BesErrorID ChangeInstallInfo(InstallChangeInfo changeInfo, out DBErrorInfo err);

		// ファイル取得（ソフトウェア配信物）
		BesErrorID GetUpdateModuleFile(UpdateModuleParam param, ManagerReceivingProgressHandler receiving, out DBErrorInfo err);

		/// <summary>
		/// 各メソッドの処理を強制中断。DBAccessのTimeout時間で処理が終了
		/// </summary>
		BesErrorID ProcStop();

        /// <summary>
        /// オフロード設定済みのマシングループを検索する
        /// </summary>
        BesErrorID SearchOffloadRuleMachineGroup(OffloadRuleMachineGroupSearchParam param, out OffloadRuleMachineGroupSearchResult result, out DBErrorInfo err);

        /// <summary>
        /// オフロード設定するマシングループを編集する
        /// </summary>
        BesErrorID UpdateOffloadRuleMachineGroup(OffloadRuleMachineGroupUpdateParam param, out DBErrorInfo err);

        /// <summary>
        /// A read-only System.Net.EndPoint, read as a plain property rather than through a call
        /// that returns a BesErrorID.
        /// </summary>
        System.Net.EndPoint LastConnectEndPoint { get; }
    }
}
