/*
 * Sends target information to one VPU. onRead receives the VPU's current TargetInfo as data, plus
 * the URLs of files on the VPU. It looks up this station's BES ID, the confirmed update targets
 * and the released FE and CP software in the machine-setting database. It uploads each installer
 * whose entry is missing, older or has no installer file on the VPU, then writes the new entries
 * into the TargetInfo. merge folds several TargetInfo objects into the first and deletes installer
 * files that no entry names. onRead fills the besid field, and onComplete logs it, so that log
 * only carries an ID after onRead has fetched one.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.FESDK.VPURouteUpdate;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using BESDK.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.FESDK.VPURouteUpdateBE
{
    /// <summary>
    /// 指定されたVPUへターゲット情報を送信するクラス
    /// </summary>
    internal class SendTargetInfo:CommonInfo
    {
        #region メンバ

        /// <summary>
        /// 対象VPUのハードウェア情報
        /// </summary>
        private HardwareInfo vpuhdinfo;

        /// <summary>
        /// 運用ｻﾎﾟｰﾄ局.BES-ID
        /// </summary>
        private string besid;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SendTargetInfo(IVpuControl control, HardwareInfo vpuhdinfo)
            : base(control)
        {
            // Kept for logging only: every callback and failure message reports this VPU's IP
            // address, MAC address and serial number from this object.
            this.vpuhdinfo = vpuhdinfo;
        }

        #endregion

        #region 共通メソッド

        /// <summary>
        /// ターゲット情報の型を返します。
        /// </summary>
        /// <returns>ターゲット情報の型</returns>
        protected override Type getDataType()
        {
            // onRead and merge cast their data objects to TargetInfo, so the type returned here
            // and those casts must stay in step.
            return typeof(TargetInfo);
        }
        /// <summary>
        /// バージョン情報の種別を返します。
        /// </summary>
        /// <returns>バージョン情報の種別</returns>
        protected override ProcessType getProcessType()
        {
            return ProcessType.TargetInfo;
        }
        /// <summary>
        /// ターゲット情報のファイル名を返します。
        /// </summary>
        /// <returns>ターゲット情報のファイル名</returns>
        protected override string getTargetFileName()
        {
            // Base file name; getTargetFileNamePattern narrows it with a regex ending at the
            // string's end: targetinfo_, any 32 characters, one character of any kind (the dot is
            // unescaped), then TXT.
            return "targetinfo";
        }
        /// <summary>
        /// ターゲット情報のファイルパターンを返します。
        /// 指定されたVPUのファイル名だけにマッチします。
        /// </summary>
        /// <returns>ターゲット情報のファイルパターン</returns>
        protected override string getTargetFileNamePattern()
        {
            //ex. targetinfo_[hostid].TXT
            return @"targetinfo_.{32}.TXT$";
        }

        /// <summary>
        /// 指定されたVPUへのターゲット情報送信に失敗したときに呼びだされます。
        /// </summary>
        /// <param name="e">発生した例外</param>
        protected override void onError(Exception e)
        {
            //"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotSendTarget=指定されたVPUへのターゲット情報送信に失敗しました。IP={0} MAC={1} SerialNo={2}", false
            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotSendTarget", vpuhdinfo.ipaddress, vpuhdinfo.macaddress, vpuhdinfo.serialNo), e.ToString()), false);
        }

        /// <summary>
        /// 指定されたVPUへの全ての必要指示情報送信時に成功したときに呼びだされます。
        /// </summary>
        protected override void onComplete()
        {
            //"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CanSendTarget=指定されたVPUへのターゲット情報送信に成功しました。IP={0} MAC={1} SerialNo={2}", true
            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CanSendTarget", vpuhdinfo.ipaddress, vpuhdinfo.macaddress, vpuhdinfo.serialNo), string.Format("besid={0}", besid)), true);
        }

        /// <summary>
        /// ファイルアップロード実行時に呼びだされます。
        /// </summary>
        /// <param name="url">アップロードURL</param>
        /// <param name="result">処理結果</param>
        protected override void onUpload(string url, bool result)
        {
            // result is passed straight through as the log's success flag, so the branches differ
            // only in the message key; the URL is the fourth format value after IP, MAC and serial
            // number.
            if (result)
            {
                //"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CanUploadFile=指定されたVPUのファイルアップロードに成功しました。IP={0} MAC={1} SerialNo={2} URL={3}"
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CanUploadFile", vpuhdinfo.ipaddress, vpuhdinfo.macaddress, vpuhdinfo.serialNo, url)), result);
            }
            else
            {
                //"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotUploadFile=指定されたVPUのファイルアップロードに失敗しました。IP={0} MAC={1} SerialNo={2} URL={3}"
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotUploadFile", vpuhdinfo.ipaddress, vpuhdinfo.macaddress, vpuhdinfo.serialNo, url)), result);
            }
        }

        /// <summary>
        /// ファイル削除時に呼びだされます。
        /// </summary>
        /// <param name="url">アップロードURL</param>
        /// <param name="result">処理結果</param>
        protected override void onDelete(string url, bool result)
        {
            // Same shape as onUpload: result picks the success or failure message key, is passed
            // on as the log flag, and the deleted file's URL is added as the fourth format value.
            if (result)
            {
                //"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CanDeleteFile=指定されたVPUのファイル削除に成功しました。IP={0} MAC={1} SerialNo={2} URL={3}"
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CanDeleteFile", vpuhdinfo.ipaddress, vpuhdinfo.macaddress, vpuhdinfo.serialNo, url)), result);
            }
            else
            {
                //"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotDeleteFile=指定されたVPUのファイル削除に失敗しました。IP={0} MAC={1} SerialNo={2} URL={3}"
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotDeleteFile", vpuhdinfo.ipaddress, vpuhdinfo.macaddress, vpuhdinfo.serialNo, url)), result);
            }
        }

        /// <summary>
        ///  ターゲット情報読み出し実行時に呼びだされます
        /// </summary>
        /// <param name="data">読み出しデータ</param>
        /// <param name="urls">読み出しURL一覧</param>
        /// <returns></returns>
        protected override bool onRead(ref object data, string[] urls)
        {
            // The BES ID goes into the besid field rather than a local, so onComplete can report
            // it after the whole send has finished.
            BesErrorID errorId;
            // Failing to read the BES ID logs a send failure and returns false before any database
            // lookup, leaving data untouched.
            if (!BesUtil.GetBesId(out besid, out errorId))
            {
                //"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotSendTarget=指定されたVPUへのターゲット情報送信に失敗しました。IP={0} MAC={1} SerialNo={2}", false
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotSendTarget", vpuhdinfo.ipaddress, vpuhdinfo.macaddress, vpuhdinfo.serialNo), "get failed bes id"), false);
                return false;
            }

            //アップデート対象情報の取得
            global::BESDK.Utility.TargetInfo.BESElement u;
            // Both lookups run before data is touched, so a failure here returns false with data
            // unchanged; a failure later in the installer loop can leave earlier file entries
            // already updated.
            if (!searchUpdateTarget(besid, out u)) return false;

            //リリース版ソフトの取得
            List<global::BESDK.Utility.TargetInfo.FileElement> rs;
            // rs holds the released FE and CP entries, each optional, so the loop below may run
            // zero, one or two times.
            if (!searchSoftwareReleased(besid, out rs)) return false;

            //インストーラー送信
            foreach (global::BESDK.Utility.TargetInfo.FileElement newFileElement in rs)
            {
                global::BESDK.Utility.TargetInfo.FileElement oldFileElement = null;
                // The first file entry in the current TargetInfo with the same module type counts
                // as the installed one; with no match oldFileElement stays null and sendInstaller
                // treats the installer as new.
                foreach (global::BESDK.Utility.TargetInfo.FileElement fe in ((TargetInfo)data).File)
                {
                    if (newFileElement.Type == fe.Type)
                    {
                        oldFileElement = fe;
                        break;
                    }
                }
                bool send;
                if (!sendInstaller(oldFileElement, newFileElement, urls, out send)) return false;
                // An entry is replaced only when its installer was actually uploaded, so an
                // up-to-date entry keeps its existing fields, including its hash.
                if (send) ((TargetInfo)data).update(newFileElement);
            }

            ((TargetInfo)data).update(u);
            return true;
        }

        /// <summary>
        /// インストーラー送信
        /// </summary>
        /// <param name="oldFileElement">古いImage情報</param>
        /// <param name="newFileElement">新しいImage情報</param>
        /// <param name="urls">VPUに存在するファイルパス情報群</param>
        /// <param name="send">送信したかどうか</param>
        /// <returns>成否</returns>
        private bool sendInstaller(global::BESDK.Utility.TargetInfo.FileElement oldFileElement, global::BESDK.Utility.TargetInfo.FileElement newFileElement, string[] urls, out bool send)
        {
            // Three cases trigger a send, checked in order: no installed entry of this type;
            // CompareMain returning a negative value for the installed against the released
            // version; or no installer file of the installed type among urls. If CompareMain
            // returns zero or more and a matching installer file is present, nothing is sent and
            // the call succeeds.
            send = false;
            if (oldFileElement == null)
            {
                send = true;
            }
            else if (0 > VersionComparer.CompareMain(oldFileElement.Version, newFileElement.Version))
            {
                send = true;
            }
            else if (!hasInstaller((global::BESDK.Utility.DataType)oldFileElement.Type, urls))
            {
                send = true;
            }

            if (send)
            {
                // Before the upload, existing installer files are cleared: by the installed
                // entry's type when there is one, otherwise by the new entry's type only if such
                // files exist. Both types are equal when an entry matched, since onRead pairs
                // entries by Type.
                if (oldFileElement != null)
                {
                    if (!deleteInstaller((global::BESDK.Utility.DataType)oldFileElement.Type, urls))
                    {
                        //"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotSendTarget=指定されたVPUへのターゲット情報送信に失敗しました。IP={0} MAC={1} SerialNo={2}", false
                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotSendTarget", vpuhdinfo.ipaddress, vpuhdinfo.macaddress, vpuhdinfo.serialNo), string.Format("not delete already installer type={0}", (global::BESDK.Utility.DataType)oldFileElement.Type)), false);
                        // A failed deletion logs the type and aborts before uploading; any files
                        // already deleted in that pass stay deleted.
                        return false;
                    }
                }
                else
                {
                    // Without an installed entry, leftover installer files of the same type are
                    // cleared only when hasInstaller finds at least one.
                    if (hasInstaller((global::BESDK.Utility.DataType)newFileElement.Type, urls))
                    {
                        if (!deleteInstaller((global::BESDK.Utility.DataType)newFileElement.Type, urls))
                        {
                            //"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotSendTarget=指定されたVPUへのターゲット情報送信に失敗しました。IP={0} MAC={1} SerialNo={2}", false
                            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotSendTarget", vpuhdinfo.ipaddress, vpuhdinfo.macaddress, vpuhdinfo.serialNo), string.Format("not delete already installer type={0}", (global::BESDK.Utility.DataType)newFileElement.Type)), false);
                            return false;
                        }
                    }
                }

                //指定されたVPUへファイルを送信
                if (!upload(Path.Combine(newFileElement.Path, newFileElement.FileName)))
                {
                    //"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotSendTarget=指定されたVPUへのターゲット情報送信に失敗しました。IP={0} MAC={1} SerialNo={2}", false
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.VPURouteUpdate.CannotSendTarget", vpuhdinfo.ipaddress, vpuhdinfo.macaddress, vpuhdinfo.serialNo), string.Format("upload failed installer type={0}", (global::BESDK.Utility.DataType)newFileElement.Type)), false);
                    // An upload failure logs the installer type and returns false, so onRead stops
                    // and does not record the new entry.
                    return false;
                }
            }
            // Also reached when send is false: having nothing to send counts as success.
            return true;
        }
        /// <summary>
        /// インストーラの存在確認
        /// </summary>
        /// <param name="dataType">保存先</param>
        /// <param name="urls">VPUに存在するファイルパス情報群</param>
        /// <returns>存在**有り**：true　　存在**無し**：false</returns>
        private bool hasInstaller(global::BESDK.Utility.DataType dataType, string[] urls)
        {
            // Matches on file extension only: LocalFE looks for .tmp and LocalAndroid for .apk.
            // Any other type matches nothing and returns false, as does an empty urls array. The
            // loop stops at the first match, so the flag cannot be reset by later URLs.
            bool hasInstaller = false;
            foreach (string u in urls)
            {
                switch (dataType)
                {
                    case global::BESDK.Utility.DataType.LocalFE:
                        hasInstaller = u.EndsWith(".tmp");
                        break;
                    case global::BESDK.Utility.DataType.LocalAndroid:
                        hasInstaller = u.EndsWith(".apk");
                        break;
                    default: break;
                }
                if (hasInstaller) break;
            }
            return hasInstaller;
        }

        /// <summary>
        /// インストーラーの削除
        /// </summary>
        /// <param name="dataType">データ種類</param>
        /// <param name="urls">VPUに存在するファイルパス情報群</param>
        /// <returns>成否</returns>
        private bool deleteInstaller(global::BESDK.Utility.DataType dataType, string[] urls)
        {
            // Deletes every URL whose extension belongs to dataType and stops at the first delete
            // that fails, returning false; files deleted before that stay deleted. With no
            // matching URL, including an empty array, it returns true without deleting anything.
            bool suc = true;
            foreach (string u in urls)
            {
                bool unnecessary = false;
                switch (dataType)
                {
                    case global::BESDK.Utility.DataType.LocalFE:
                        unnecessary = u.EndsWith(".tmp");
                        break;
                    case global::BESDK.Utility.DataType.LocalAndroid:
                        unnecessary = u.EndsWith(".apk");
                        break;
                    default: break;
                }
                if (unnecessary)
                {
                    if (!delete(u))
                    {
                        suc = false;
                        break;
                    }
                }
            }
            return suc;
        }


        /// <summary>
        /// リリース版ソフト検索
        /// </summary>
        /// <param name="besid">BESID</param>
        /// <param name="fileElements">リリース版Image</param>
        /// <returns>成否</returns>
        private bool searchSoftwareReleased(string besid, out List<global::BESDK.Utility.TargetInfo.FileElement> fileElements)
        {
            // FE is searched before CP; a software with no released row is left out, so the list
            // holds zero, one or two entries. A failed lookup returns false, possibly with the FE
            // entry already added.
            fileElements = new List<global::BESDK.Utility.TargetInfo.FileElement>();

            //FEのリリース版ソフト検索
            global::BESDK.Utility.TargetInfo.FileElement feReleaseImageFE;
            // A null FE entry means no released row, which is not an error; only a failed search
            // returns false.
            if(!searchSoftwareReleased(besid, SoftwareID.FE, out feReleaseImageFE)) return false;
            if (feReleaseImageFE != null) fileElements.Add(feReleaseImageFE);

            //CPのリリース版ソフト検索
            global::BESDK.Utility.TargetInfo.FileElement feReleaseImageCP;
            if (!searchSoftwareReleased(besid, SoftwareID.CP, out feReleaseImageCP)) return false;
            if (feReleaseImageCP != null) fileElements.Add(feReleaseImageCP);

            return true;
        }

        /// <summary>
        /// リリース版ソフト検索
        /// </summary>
        /// <param name="besid">BESID</param>
        /// <param name="softwareID">ソフトID</param>
        /// <param name="fileElement">FileElement</param>
        /// <returns>成否</returns>
        private bool searchSoftwareReleased(string besid, SoftwareID softwareID, out global::BESDK.Utility.TargetInfo.FileElement fileElement)
        {
            // Only the first row of the release search is used. If that row carries no hash,
            // calcHash computes one from the installer file, and the hash is written back under
            // the same software ID and version, so later runs reuse the stored value.
            fileElement = null;
            SoftwareReleasedSearchResult releaseResult;
            if (!searchSoftwareReleased(softwareID, out releaseResult)) return false;
            // With no released rows fileElement stays null and the call still succeeds, so callers
            // must check for null.
            if (releaseResult.info.Count > 0)
            {
                fileElement = convert(releaseResult.info[0]);
                // convert leaves the BES element's id empty, so the station ID is filled in here.
                fileElement.BES.id = besid;

                //既にハッシュが在れば入れ、無ければハッシュ生成。
                if (!string.IsNullOrEmpty(releaseResult.info[0].hash))
                {
                    // A stored hash is reused as is, so the installer file is not read again.
                    fileElement.Hash = releaseResult.info[0].hash;
                }
                else
                {
                    //ハッシュ生成
                    string hash = calcHash(Path.Combine(fileElement.Path, fileElement.FileName));
                    // The new hash is set before the write-back, so on a failed update the method
                    // returns false with fileElement already filled.
                    fileElement.Hash = hash;

                    //ハッシュ更新
                    if (!updateSoftwareReleasedHash(softwareID, hash, releaseResult.info[0].version)) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// アップデート対象情報の変換
        /// </summary>
        /// <param name="releasedInfo">リリース版情報</param>
        /// <returns>アップデート対象情報</returns>
        private global::BESDK.Utility.TargetInfo.FileElement convert(SoftwareReleasedSearchResult.SoftwareReleasedDetailInfo releasedInfo)
        {
            /*TargetInfoのFileのひな形生成 インストーラーのMD5ハッシュが埋められていない*/
            global::BESDK.Utility.TargetInfo.FileElement fileElement = new global::BESDK.Utility.TargetInfo.FileElement();

            //先頭の拡張子付きファイルを使用。
            string physicsFile = Directory.GetFiles(releasedInfo.modulePath)[0];
            // The first file listed in modulePath is taken as the installer. Its name is
            // lower-cased because merge compares it with lower-cased URLs, which makes that match
            // case-insensitive.
            fileElement.FileName = Path.GetFileName(physicsFile).ToLower();

            // Only the hash type is set here, taken from the MD5 entry of HashType2Value; the hash
            // value itself is filled in by the caller.
            fileElement.HashType = VPURouteUpdateDefine.HashType2Value[global::BESDK.Utility.HashType.MD5];

            fileElement.Path = releasedInfo.modulePath;//フォルダパスorソフトパス
            // FE releases get type 1 and every other software ID type 2; sendInstaller,
            // hasInstaller and merge later cast this number to DataType.
            fileElement.Type = releasedInfo.softwareID == SoftwareID.FE ? 1 : 2; //ﾓｼﾞｭｰﾙ区分
            fileElement.Version = releasedInfo.version; //version

            //BESタグ作成
            fileElement.BES = new global::BESDK.Utility.TargetInfo.FileElement.UploadBESElement();
            // The returned element has a fresh, empty BES element whose id the caller sets.
            return fileElement;
        }
        #endregion

        #region 本クラス用メソッド

        /// <summary>
        /// アップデート対象情報の検索
        /// </summary>
        /// <param name="besid">BES局ID</param>
        /// <param name="besElement">アップデート対象情報</param>
        /// <returns>成否</returns>
        private bool searchUpdateTarget(string besid, out global::BESDK.Utility.TargetInfo.BESElement besElement)
        {
            // On failure besElement is still a new, empty element, but onRead discards it because
            // it returns false at once.
            besElement = new global::BESDK.Utility.TargetInfo.BESElement();

            List<InstallSearchResult.InstallDetailInfo> targets;
            if (!searchUpdateTarget(out targets)) return false;

            besElement.id = besid;
            // The apply time is the current UTC time, formatted as year-month-day then
            // hour:minute:second with milliseconds.
            besElement.LastApplyDate = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff");
            besElement.Target = convert(targets);

            return true;
        }

        /// <summary>
        /// アップデート対象情報の変換
        /// </summary>
        /// <param name="targets">アップデート対象情報</param>
        /// <returns>アップデート対象情報</returns>
        private List<global::BESDK.Utility.TargetInfo.BESElement.TargetElement> convert(List<InstallSearchResult.InstallDetailInfo> targets)
        {
            // Groups install rows into one TargetElement per software: FE rows under DataType.FE
            // and CP rows under DataType.CP, each listing distinct hardware names. Example: rows
            // FE H1:a, FE H1:b and CP H2 give an FE element named [H1] and a CP element named
            // [H2].
            List<global::BESDK.Utility.TargetInfo.BESElement.TargetElement> result = new List<global::BESDK.Utility.TargetInfo.BESElement.TargetElement>();
            foreach (InstallSearchResult.InstallDetailInfo install in targets)
            {

                global::BESDK.Utility.TargetInfo.BESElement.TargetElement te=null ;

                // Linear search of the elements built so far for the one whose type matches this
                // row's software ID.
                foreach (global::BESDK.Utility.TargetInfo.BESElement.TargetElement te1 in result)
                {
                    if((install.softwareID == SoftwareID.FE && te1.Type==(int)global::BESDK.Utility.DataType.FE) ||
                        (install.softwareID == SoftwareID.CP && te1.Type==(int)global::BESDK.Utility.DataType.CP))
                    {
                        te = te1;
                    }
                }
                // The first row of each software creates its element; later rows of that software
                // reuse it.
                if (te == null)
                {
                    te = new global::BESDK.Utility.TargetInfo.BESElement.TargetElement();
                    if (install.softwareID == SoftwareID.FE)
                    {
                        te.Type = (int)global::BESDK.Utility.DataType.FE;
                    }
                    else if (install.softwareID == SoftwareID.CP)
                    {
                        te.Type = (int)global::BESDK.Utility.DataType.CP;
                    }

                    result.Add(te);
                }

                // Only the text before the first colon is kept, so H1:rev2 becomes H1; a name
                // without a colon is kept whole.
                string hardwareName = install.hardwareName.Split(':')[0];
                // The Contains check keeps each hardware name once per element, however many rows
                // share it.
                if (!te.Name.Contains(hardwareName))
                {
                    te.Name.Add(hardwareName);
                }

            }

            return result;
        }

        /// <summary>
        /// アップデート対象情報の検索
        /// </summary>
        /// <param name="result">検索結果</param>
        /// <returns>成否</returns>
        private bool searchUpdateTarget(out List<InstallSearchResult.InstallDetailInfo> result)
        {
            // FE rows are gathered before CP rows, so results keep that order; a null or empty
            // info list is skipped, and a failed search returns false.
            result = new List<InstallSearchResult.InstallDetailInfo>();
            List<InstallSearchResult.InstallDetailInfo> temp = new List<InstallSearchResult.InstallDetailInfo>();

            InstallSearchResult resultFE;
            if (!searchInstallSoft(SoftwareID.FE, out resultFE)) return false;
            if (resultFE.info != null && 0 < resultFE.info.Count) temp.AddRange(resultFE.info);

            InstallSearchResult resultCP;
            if (!searchInstallSoft(SoftwareID.CP, out resultCP)) return false;
            if (resultCP.info != null && 0 < resultCP.info.Count) temp.AddRange(resultCP.info);

            // A row is kept only when a DBHardwareManager, built from the row's software ID and
            // version and a default HardwareInfo, reports it as an update, and its confirm flag is
            // true. A null or false confirm drops the row.
            foreach (InstallSearchResult.InstallDetailInfo info in temp)
            {
                DBHardwareManager bhw = new DBHardwareManager(info.softwareID, default(HardwareInfo), info.version);
                if (bhw.IsUpdate(info))
                {
                    if (info.confirm.HasValue && info.confirm.Value)
                        result.Add(info);
                }
            }
            return true;
        }

        /// <summary>
        /// インスト対象ソフトの検索
        /// </summary>
        /// <param name="softId">ソフトID</param>
        /// <param name="result">検索結果</param>
        /// <returns>成否</returns>
        private bool searchInstallSoft(SoftwareID softId, out InstallSearchResult result)
        {
            // The error details from the database layer are discarded; only BesErrorUtl.IsSuccess
            // on the returned code decides the result.
            InstallSearchParam param = new InstallSearchParam();
            param.softwareID = softId;

            DBErrorInfo errInfo;
            return BesErrorUtl.IsSuccess(CreateBaseInstance.CreateMachineSetting(true).SearchInstall(param, out result, out errInfo));
        }

        /// <summary>
        /// リリース版情報の検索
        /// </summary>
        /// <param name="softId">ソフトID</param>
        /// <param name="result">検索結果</param>
        /// <returns>成否</returns>
        private bool searchSoftwareReleased(SoftwareID softId, out SoftwareReleasedSearchResult result)
        {
            // Same pattern as searchInstallSoft: only the software ID is set as a search
            // condition, and the error details are discarded.
            SoftwareReleasedSearchParam param = new SoftwareReleasedSearchParam();
            param.softwareID = softId;

            DBErrorInfo errInfo;
            return BesErrorUtl.IsSuccess(CreateBaseInstance.CreateMachineSetting(true).SearchSoftwareReleased(param, out result, out errInfo));
        }

        /// <summary>
        /// リリース版ハッシュ更新
        /// </summary>
        /// <param name="softId">ソフトID</param>
        /// <param name="hash">ハッシュ</param>
        /// <param name="version">バージョン</param>
        /// <returns>成否</returns>
        private bool updateSoftwareReleasedHash(SoftwareID softId, string hash, string version)
        {
            // The release row is identified by software ID and version; the hash and the current
            // UTC time are the values changed.
            SoftwareReleasedChangeInfo changeInfo = new SoftwareReleasedChangeInfo();
            changeInfo.reqInfo.softwareID = softId;
            changeInfo.reqInfo.version = version;
            changeInfo.optInfo.hash = hash;
            changeInfo.optInfo.updateDate = DateTime.UtcNow;

            DBErrorInfo errInfo;
            return BesErrorUtl.IsSuccess(CreateBaseInstance.CreateMachineSetting(true).ChangeSoftwareReleasedInfo(changeInfo, null, null, out errInfo));
        }
        #endregion

        #region データ結合メソッド

        /// <summary>
        /// データリストを結合します。
        /// </summary>
        /// <param name="datalist">データリスト</param>
        /// <param name="urls">URLリスト</param>
        /// <returns>データリストを結合したデータ</returns>
        protected override object merge(List<object> datalist, string[] urls)
        {
            // The first TargetInfo is the merge target: it is changed in place and returned, so
            // datalist must hold at least one item.
            TargetInfo suiteTargetInfo = (TargetInfo)datalist[0];
            for (int i = 1; i < datalist.Count; i++)
            {
                suiteTargetInfo.merge((TargetInfo)datalist[i]);
            }
            //ターゲット情報に記載の無い不要なインストーラを削除
            foreach (global::BESDK.Utility.TargetInfo.FileElement fileElement in suiteTargetInfo.File)
            {
                // For each listed file entry, installer URLs of its type are removed unless their
                // lower-cased URL contains the entry's file name. Example: with file name app2.x,
                // .../APP2.X is kept and .../app1.x is deleted.
                List<string> urllist = getInstallerUrl((global::BESDK.Utility.DataType)fileElement.Type, urls);
                foreach (string url in urllist)
                {
                    if (!url.ToLower().Contains(fileElement.FileName))//ファイル名一致
                    {
                        if (!delete(url))
                        {
                            // A failed delete throws instead of returning, so merge ends there and
                            // any remaining installer files stay in place.
                            throw new Exception(String.Format("delete faild file={0}", url));
                        }
                    }
                }
            }
            return suiteTargetInfo;
        }
        /// <summary>
        /// インストーラの検索
        /// </summary>
        /// <param name="dataType">保存先</param>
        /// <param name="urls">URLリスト</param>
        /// <returns>インストーラのURL一覧</returns>
        private List<string> getInstallerUrl(global::BESDK.Utility.DataType dataType, string[] urls)
        {
            // Collects the URLs ending with the installer extension for dataType: .tmp for LocalFE
            // and .apk for LocalAndroid, matching the rules in hasInstaller and deleteInstaller.
            List<string> instllerUrl = new List<string>();

            string extension = null;
            switch (dataType)
            {
                case global::BESDK.Utility.DataType.LocalFE:
                    extension = ".tmp";
                    break;
                case global::BESDK.Utility.DataType.LocalAndroid:
                    extension = ".apk";
                    break;
                default: break;
            }

            foreach (string u in urls)
            {
                if (u.EndsWith(extension))
                {
                    instllerUrl.Add(u);
                }
            }

            return instllerUrl;
        }
        #endregion
    }
}
