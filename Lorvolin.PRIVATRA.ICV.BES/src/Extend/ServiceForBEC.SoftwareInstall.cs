/*
 * Handles software requests from the BEC side: changing software info, registering, searching and
 * changing released modules, and adding, searching and changing install entries. Each handler
 * checks the IMachineManager, and most also check the request. It then calls one manager
 * operation, logs the outcome through BesOutputLog and answers through the out SendDataPack, which
 * wraps a MachineSettingEventArgs holding pID, a success flag and either an error or result data.
 * The two release handlers that receive an uploaded file pass it to CopyUpdateModule, which copies
 * it under the install path. Their finally blocks delete the upload, undo the copy on failure and,
 * for a change, remove the previous module folder on success.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
  using System;
  using System.IO;
  using Lorvolin.PRIVATRA.ICV.BES.Base;
  using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
  using Lorvolin.PRIVATRA.ICV.BES.Local;
  using Lorvolin.PRIVATRA.ICV.BES.Utility;
  using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

  /// <summary>
  /// 拡張：BEC用デフォルトサービスクラス
  /// </summary>
  partial class ServiceForBEC : BesDisposable, IServiceForBEC
  {
    #region [非公開メソッド]
    #region [マシン情報変更]

    /// <summary>
    /// ソフトウェア情報変更
    /// </summary>
    /// <param name="sSetting">[I/ ]DB定義インスタンス</param>
    /// <param name="pID">[ /O]ProID</param>
    /// <param name="changeInfo">[I/ ]”変更情報</param>
    /// <param name="retPack">[ /O]送信パケット</param>
    protected void SoftwareInfoChange(ref IMachineManager sSetting, ProcID pID, ref SoftwareChangeInfo changeInfo, out SendDataPack retPack)
    {
      // The event args carry pID back to the requester, so the reply can be matched to the request
      // that produced it.
      var evArgs = new MachineSettingEventArgs(pID);
      var err = new DBErrorInfo();

      // End is set before any check, so every reply this method builds, including the early error
      // replies, has it set.
      evArgs.End = true;

      // Without a manager nothing can be looked up or changed, so the reply reports a server-side
      // error and nothing is logged.
      if (sSetting == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.ErrorInServer;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      // ソフトウェア情報変更
      if (!BesErrorUtl.IsSuccess(sSetting.ChangeSoftwareInfo(changeInfo, out err)))
      {
        evArgs.Error = err;
        evArgs.IsSuccess = false;

        // The failure log line is built from the resource key with the software ID and error ID,
        // plus the error text from err.
        BesOutputLog.OutputBECEventLog(
          BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeSoftware", changeInfo.softwareID, err.errID), err.err), false);
      }
      else
      {
        evArgs.IsSuccess = true;

        BesOutputLog.OutputBECEventLog(
          BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeSoftware", changeInfo.softwareID), true);

      }

      // Both the failure and success branches fall through to this one reply, built the same way
      // as the early-return replies: NORMAL_DATA, pID as int, and the args.
      retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);

      return;
    }

    #endregion // [マシン情報変更]
    #region [最新符号登録]

    /// <summary>
    /// ソフトウェア最新符号登録
    /// </summary>
    /// <param name="sSetting">[I/ ]DB定義インスタンス</param>
    /// <param name="filePath">[I/ ]モジュールパス</param>
    /// <param name="pID">[ /O]ProID</param>
    /// <param name="param">[I/ ]”依頼情報</param>
    /// <param name="retPack">[ /O]送信パケット</param>
    protected void ReleasedSoftwareRegist(ref IMachineManager sSetting, string filePath, ProcID pID, ref SoftwareReleasedSet param, ref ITcpCom com, out SendDataPack retPack)
    {
      var evArgs = new MachineSettingEventArgs(pID);
      var err = new DBErrorInfo();

      evArgs.End = true;

      // A missing manager and a null request are rejected before the try block, so the finally
      // cleanup never runs for them and the uploaded file at filePath is left in place.
      if (sSetting == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.ErrorInServer;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      // パラメータチェック
      if (param == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.InvalidParam;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      string filename = null;
      try
      {
        // モジュール名を持っている場合はファイル転送を行う
        if (!string.IsNullOrEmpty(filePath))
        {
          // filename is seeded with the name from the request; CopyUpdateModule keeps only its
          // file-name part and replaces filename with the full stored path when the copy succeeds.
          filename = param.modulePath;

          if (!BesErrorUtl.IsSuccess(this.CopyUpdateModule(filePath, param.softwareID, ref filename, ref com, out err)))
          {
            evArgs.Error = err;
            evArgs.IsSuccess = false;

            // This log runs before filename is cleared, so it still shows the requested name next
            // to the uploaded path.
            BesOutputLog.OutputBECEventLog(
              BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotCopyReleaseModule", filename + "(" + filePath + ")", err.errID), err.err), false);

            // After a failed copy, filename still holds the name from the request. Clearing it
            // stops the finally block from deleting a file or folder by that name.
            filename = null;

            // Returning here still runs the finally block, which deletes the upload and sets
            // retPack.
            return;
          }

          // The stored record keeps the folder, not the file. For example, a stored file
          // "...\UpdateModule\3\x\app.zip" is recorded as "...\UpdateModule\3\x".
          param.modulePath = Path.GetDirectoryName(filename);
        }
        else
        {
          // With no upload, an empty module path is recorded.
          param.modulePath = string.Empty;
        }

        // The manager is called with null for the two middle arguments.
        if (!BesErrorUtl.IsSuccess(sSetting.RegistSoftwareReleased(param, null, null, out err)))
        {
          evArgs.Error = err;
          evArgs.IsSuccess = false;

          BesOutputLog.OutputBECEventLog(
            BesOutputLog.StringList(
              BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddReleaseModule", param.softwareID, err.errID), err.err), false);
        }
        else
        {
          evArgs.IsSuccess = true;

          // The success log always starts with the resource text; module, type and version lines
          // are added only when a file was stored.
          var strLog = BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddReleaseModule") + Environment.NewLine;
          if (!string.IsNullOrEmpty(filename))
          {
            strLog += string.Format("Module:{0}", filename) + Environment.NewLine;
            strLog += string.Format("Type:{0} / Version:{1}", param.softwareID, param.version);
          }

          BesOutputLog.OutputBECEventLog(strLog, true);
        }
      }
      catch (Exception e)
      {
        // Only the exception message is logged. The reply is still built in finally from whatever
        // state evArgs reached before the throw.
        BesOutputLog.OutputError(e.Message);
      }
      finally
      {
        // The uploaded file is deleted whether or not the request succeeded, and any error from
        // the delete is swallowed.
        if (!string.IsNullOrEmpty(filePath))
        {
          try { File.Delete(filePath); }
          catch { }
        }
        // On failure the stored copy is removed. Directory.Delete without the recursive flag
        // removes the folder only if it is empty; otherwise it throws, and the empty catch
        // swallows that. When filename is null, GetDirectoryName gives null, Directory.Exists
        // returns false, and nothing is removed.
        if (!evArgs.IsSuccess)
        {
          if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
          {
            try { File.Delete(filename); }
            catch { }
          }
          if (Directory.Exists(Path.GetDirectoryName(filename)))
          {
            try { Directory.Delete(Path.GetDirectoryName(filename)); }
            catch { }
          }
        }

        // Assigning retPack in finally guarantees the out parameter is set on every path through
        // the try block, including the returns and exceptions.
        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
      }
    }

    #endregion // [最新符号登録]
    #region [最新符号検索]

    /// <summary>
    /// ソフトウェア最新符号検索
    /// </summary>
    /// <param name="sSetting">[I/ ]DB定義インスタンス</param>
    /// <param name="pID">[ /O]ProID</param>
    /// <param name="param">[I/ ]”検索条件</param>
    /// <param name="retPack">[ /O]送信パケット</param>
    protected void ReleasedSoftwareSearch(ref IMachineManager sSetting, ProcID pID, ref SoftwareReleasedSearchParam param, out SendDataPack retPack)
    {
      var evArgs = new MachineSettingEventArgs(pID);
      var err = new DBErrorInfo();

      evArgs.End = true;

      if (sSetting == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.ErrorInServer;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      // No null check is made on param here; it is handed to the manager as received.
      SoftwareReleasedSearchResult outInfo;
      if (!BesErrorUtl.IsSuccess(sSetting.SearchSoftwareReleased(param, out outInfo, out err)))
      {
        evArgs.Error = err;
        evArgs.IsSuccess = false;

        BesOutputLog.OutputBECEventLog(
          BesOutputLog.StringList(
          BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchSoftwareReleased", err.errID), err.err), false);
      }
      else
      {
        // Every successful search reply has both flags forced to true, whatever the manager
        // returned in them.
        outInfo.IsSupportBwcMk30 = true;
        outInfo.IsSupportBwcMk40 = true;

        evArgs.IsSuccess = true;
        // The search result travels to the caller in UserData; on failure UserData is not set.
        evArgs.UserData = outInfo;
      }

      retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
      return;
    }

    #endregion // [最新符号検索]
    #region [最新符号変更]

    /// <summary>
    /// ソフトウェア最新符号情報変更
    /// </summary>
    /// <param name="sSetting">[I/ ]DB定義インスタンス</param>
    /// <param name="filePath">[I/ ]モジュールパス</param>
    /// <param name="pID">[ /O]ProID</param>
    /// <param name="changeInfo">変更情報</param>
    /// <param name="retPack">[ /O]送信パケット</param>
    protected void ReleasedSoftwareInfoChange(ref IMachineManager sSetting, string filePath, ProcID pID, ref SoftwareReleasedChangeInfo changeInfo, ref ITcpCom com, out SendDataPack retPack)
    {
      var evArgs = new MachineSettingEventArgs(pID);
      var err = new DBErrorInfo();

      evArgs.End = true;

      if (sSetting == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.ErrorInServer;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      // Both the change info and its reqInfo are needed, because reqInfo supplies the software ID
      // and version used to find the existing release.
      if (changeInfo == null || changeInfo.reqInfo == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.InvalidParam;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      var searchParam = new SoftwareReleasedSearchParam();
      SoftwareReleasedSearchResult outInfo = null;

      string filename = null;
      try
      {
        // The existing release is looked up by this server's system ID together with the requested
        // software ID and version, so that its current module folder is known before anything is
        // changed.
        searchParam.sysID = BesEnviroment.SystemID;
        searchParam.softwareID = changeInfo.reqInfo.softwareID;
        searchParam.version = changeInfo.reqInfo.version;

        // The search's result code is ignored; a missing release is detected only from an empty or
        // null result.
        sSetting.SearchSoftwareReleased(searchParam, out outInfo, out err);

        // When nothing matches, the reply reports that the released software does not exist, and
        // nothing is logged. The return still passes through finally.
        if (outInfo == null || outInfo.info == null || outInfo.info.Count == 0)
        {
          evArgs.IsSuccess = false;
          evArgs.ErrorErrID = DBErrorID.MachineReleasedSoftNoExist;

          return;
        }

        // モジュール名を持っている場合はファイル転送を行う
        if (!string.IsNullOrEmpty(filePath))
        {
          // filename is seeded from the optional info's module path, and CopyUpdateModule turns it
          // into the stored file's full path.
          filename = changeInfo.optInfo.modulePath;

          if (!BesErrorUtl.IsSuccess(this.CopyUpdateModule(filePath, changeInfo.reqInfo.softwareID, ref filename, ref com, out err)))
          {
            evArgs.Error = err;
            evArgs.IsSuccess = false;

            BesOutputLog.OutputBECEventLog(
              BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotCopyReleaseModule", filename, err.errID), err.err), false);

            // As in registration, the name from the request is cleared so the failure cleanup does
            // not act on it.
            filename = null;

            return;
          }

          // The record is updated to point at the new module's folder instead of the file.
          changeInfo.optInfo.modulePath = Path.GetDirectoryName(filename);
        }

        // Without an upload, changeInfo is passed on as received, so the module path in optInfo is
        // left unchanged.
        if (!BesErrorUtl.IsSuccess(sSetting.ChangeSoftwareReleasedInfo(changeInfo, null, null, out err)))
        {
          evArgs.Error = err;
          evArgs.IsSuccess = false;

          BesOutputLog.OutputBECEventLog(
            BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeReleaseModule", changeInfo.reqInfo.softwareID, err.errID), err.err), false);
        }
        else
        {
          evArgs.IsSuccess = true;

          var strLog = BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeReleaseModule") + Environment.NewLine;
          if (!string.IsNullOrEmpty(filename))
          {
            strLog += string.Format("Module:{0}", filename) + Environment.NewLine;
            strLog += string.Format("Type:{0} / Version:{1}", changeInfo.reqInfo.softwareID, changeInfo.reqInfo.version);
          }

          BesOutputLog.OutputBECEventLog(strLog, true);
        }
      }
      catch (Exception e)
      {
        BesOutputLog.OutputError(e.Message);
      }
      finally
      {
        if (!string.IsNullOrEmpty(filePath))
        {
          try { File.Delete(filePath); }
          catch { }
        }
        // On failure the newly stored module is removed, so the old module stays the only copy.
        if (!evArgs.IsSuccess)
        {
          if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
          {
            try { File.Delete(filename); }
            catch { }
          }
          if (Directory.Exists(Path.GetDirectoryName(filename)))
          {
            try { Directory.Delete(Path.GetDirectoryName(filename)); }
            catch { }
          }
        }
        else
        {
          // Old files are removed only when a new module was actually stored and the previous
          // folder from the first search hit still exists. A change without an upload keeps the
          // old module.
          if (outInfo != null && !string.IsNullOrEmpty(filename) && File.Exists(filename) && Directory.Exists(outInfo.info[0].modulePath))
          {
            // 成功したらファイルがあれば古いファイルは削除する
            foreach (string fullPath in Directory.GetFiles(outInfo.info[0].modulePath))
            {
              try { File.Delete(fullPath); }
              catch (Exception e)
              {
                BesOutputLog.OutputError(e.Message);
              }
            }

            // The folder delete is not recursive, so it fails if anything is left in the folder;
            // that failure is logged.
            try { Directory.Delete(outInfo.info[0].modulePath); }
            catch (Exception e)
            {
              BesOutputLog.OutputError(e.Message);
            }
          }
        }

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
      }
    }

    #endregion // [最新符号変更]
    #region [インストール適用追加]

    /// <summary>
    /// インストール適用追加
    /// </summary>
    /// <param name="sSetting">[I/ ]DB定義インスタンス</param>
    /// <param name="pID">[ /O]ProID</param>
    /// <param name="param">[I/ ]”依頼情報</param>
    /// <param name="retPack">[ /O]送信パケット</param>
    protected void InstallAdd(ref IMachineManager sSetting, ProcID pID, ref InstallSet param, out SendDataPack retPack)
    {
      var evArgs = new MachineSettingEventArgs(pID);
      var err = new DBErrorInfo();

      evArgs.End = true;

      if (sSetting == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.ErrorInServer;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      // パラメータチェック
      if (param == null || param.reqInfo == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.InvalidParam;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      // インストール適用追加
      if (!BesErrorUtl.IsSuccess(sSetting.AddInstall(param, out err)))
      {
        evArgs.Error = err;
        evArgs.IsSuccess = false;

        // The failure log names the machine, software and new version, plus the error ID and error
        // text.
        BesOutputLog.OutputBECEventLog(
          BesOutputLog.StringList(
            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddInstall", param.reqInfo.machineID, param.reqInfo.softwareID, BesUtil.ConvertStringNoNull(param.optInfo.newVersion), err.errID), err.err), false);
      }
      else
      {
        evArgs.IsSuccess = true;

        BesOutputLog.OutputBECEventLog(
          BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddInstall", param.reqInfo.machineID, param.reqInfo.softwareID, BesUtil.ConvertStringNoNull(param.optInfo.newVersion)), true);
      }

      retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);

      return;
    }

    #endregion // [インストール適用追加]
    #region [インストール適用検索]

    /// <summary>
    /// インストール適用検索
    /// </summary>
    /// <param name="sSetting">[I/ ]DB定義インスタンス</param>
    /// <param name="pID">[ /O]ProID</param>
    /// <param name="param">[I/ ]”要求情報</param>
    /// <param name="retPack">[ /O]送信パケット</param>
    protected void InstallSearch(ref IMachineManager sSetting, ProcID pID, ref InstallSearchParam param, out SendDataPack retPack)
    {
      var evArgs = new MachineSettingEventArgs(pID);
      var err = new DBErrorInfo();

      evArgs.End = true;

      if (sSetting == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.ErrorInServer;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      // パラメータチェック
      if (param == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.InvalidParam;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      InstallSearchResult outInfo;
      if (!BesErrorUtl.IsSuccess(sSetting.SearchInstall(param, out outInfo, out err)))
      {
        evArgs.Error = err;
        evArgs.IsSuccess = false;

        BesOutputLog.OutputBECEventLog(
          BesOutputLog.StringList(
            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchInstall", err.errID), err.err), false);
      }
      else
      {
        evArgs.IsSuccess = true;
        // The install search result goes back in UserData only on success.
        evArgs.UserData = outInfo;
      }

      retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);

      return;
    }

    #endregion // [インストール適用検索]
    #region [インストール適用情報変更]

    /// <summary>
    /// インストール適用情報変更
    /// </summary>
    /// <param name="sSetting">[I/ ]DB定義インスタンス</param>
    /// <param name="pID">[ /O]ProID</param>
    /// <param name="changeInfo">[I/ ]”要求情報</param>
    /// <param name="retPack">[ /O]送信パケット</param>
    protected void InstallInfoChange(ref IMachineManager sSetting, ProcID pID, ref InstallChangeInfo changeInfo, out SendDataPack retPack)
    {
      var evArgs = new MachineSettingEventArgs(pID);
      var err = new DBErrorInfo();

      evArgs.End = true;

      if (sSetting == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.ErrorInServer;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      // パラメータチェック
      if (changeInfo == null || changeInfo.reqInfo == null)
      {
        evArgs.IsSuccess = false;
        evArgs.ErrorErrID = DBErrorID.InvalidParam;

        retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);
        return;
      }

      // The machine ID text is built from the ID list and the single machine ID, and is used only
      // in the two log lines below.
      string machineID = getIdString(changeInfo.reqInfo.machineIdList, changeInfo.reqInfo.machineID);

      // インストール適用情報変更
      if (!BesErrorUtl.IsSuccess(sSetting.ChangeInstallInfo(changeInfo, out err)))
      {
        evArgs.Error = err;
        evArgs.IsSuccess = false;

        BesOutputLog.OutputBECEventLog(
          BesOutputLog.StringList(
            BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeInstall", machineID, changeInfo.reqInfo.softwareID, err.errID), err.err), false);
      }
      else
      {
        evArgs.IsSuccess = true;

        BesOutputLog.OutputBECEventLog(
          BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeInstall", machineID, changeInfo.reqInfo.softwareID), true);
      }

      retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, evArgs);

      return;
    }

    #endregion // [インストール適用情報変更]

    /// <summary>
    /// Stores an uploaded release module (the file received at filePath) under its name filename
    /// in a folder of its own below the server's "UpdateModule\&lt;softwareID&gt;" folder, so a
    /// later change can delete the folder as a whole. filename comes back as the stored file.
    /// </summary>
    protected BesErrorID CopyUpdateModule(string filePath, SoftwareID softwareID, ref string filename, ref ITcpCom com, out DBErrorInfo err)
    {
      // err is created up front, so callers get a non-null DBErrorInfo even on success.
      err = new DBErrorInfo();
      try
      {
        // The base path is the install path, then "UpdateModule", then the numeric value of
        // softwareID; a softwareID of 3 gives "...\UpdateModule\3".
        string folder = Lorvolin.PRIVATRA.ICV.Utility.TempManager.GetUniqTempFolder(
          Path.Combine(Path.Combine(BesUtil.GetInstallPath(), "UpdateModule"), ((int)softwareID).ToString()));
        // Only the file-name part of the incoming filename is kept, so any folder in the requested
        // name is dropped.
        string dest = Path.Combine(folder, Path.GetFileName(filename));
        // Passing true overwrites a file of the same name already in the target folder.
        File.Copy(filePath, dest, true);
        filename = dest;
        return BesErrorID.ErrorSuccess;
      }
      catch (Exception ex)
      {
        // Any failure, from building the folder or from copying, is reported as a copy error with
        // the exception message. filename is then left as the caller passed it.
        err.errID = DBErrorID.MachineReleasedCopyErr;
        err.err = ex.Message;
        return BesErrorID.ErrorGenericElse;
      }
    }
    #endregion // [非公開メソッド]
  }
}
