/*
 * Wraps the DAM server's HTTP JSON API in static helpers that log in, register or check volumes,
 * map file paths to file, magazine and volume records, request caching and erase files. Every
 * request goes through DAMSendHttpRequest, which applies the read or write timeout and retry count
 * from DAMLoginInfo and uses one static cookie container for all calls. Most replies are parsed as
 * plain text with double quotes removed: the code splits on "key:" and takes the text up to the
 * next comma. Most operations first turn paths into file IDs with DAMCoversionPathToID, which
 * sends one search request per path, and then query by those IDs. Deleting takes two calls:
 * DAMCompDeleteFile_Pre appends IDs to the static DelFIDs list, and DAMCompDeleteFile sends them
 * all in one request and then clears the list. The register methods encode a plain password before
 * logging in, because DAMLogin decodes the password field it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// Ｄｖｉｃｅ　Ａｒｃｈｉｖｅ　Ｍａｎａｇｅｒにアクセスするためのラッパ
    /// ※元図から追加した機能も存在するため、使用前に確認のこと。
    /// </summary>
    public static class DAMAccess
    {

        //----------------------------
        // Enum定義
        //----------------------------
        #region

        /// <summary>
        /// 解析結果の有効性
        /// </summary>
        public enum DAMResultValid:int
        {
            /// <summary>
            /// ResultValid means the reply was read, even when the searched name was absent, in
            /// which case the out value is left at its default. ResultInvalid means the reply was
            /// empty or a field failed to parse.
            /// </summary>
            ResultValid,
            ResultInvalid,
        }

        /// <summary>
        /// リクエスト種別
        /// </summary>
        public enum DAMRequestType
        {
            /// <summary>
            /// Selects which timeout and retry pair from FATimeout DAMSendHttpRequest applies; only
            /// volume creation uses Write.
            /// </summary>
            Read,
            Write,
        }

        /// <summary>
        /// 通常リターン値
        /// </summary>
        public enum DAMComError
        {
            /// <summary>
            /// Values 0 to 2 are success variants, so a caller that tests only for Success treats
            /// SuccessOffline and SuccessNoHit as a different outcome.
            /// </summary>
            Success = 0,
            SuccessOffline = 1,
            SuccessNoHit = 2,
            FailedNoLogin = 3,
            FailedTimeout = 4,
            FailedDAMNotReady = 5,
            FailedError = 6,
        }

        /// <summary>
        /// Values run from 0 upward in declaration order; DAMRegistNewVol also returns FailedLogin
        /// when the unit list cannot be read.
        /// </summary>
        public enum DAMRegistError
        {
            Success = 0,
            FailedLogin,
            FailedDeviceisNotDA,
            FailedNoSpecifiedVol,
            FailedWriteProtect,
            FailedFinalizedVol,
            FailedNoUnusedMag,
            FailedSameVolName,
            FailedCreate,
        }
        #endregion

        //---------------------------
        // 定義構造体
        //---------------------------
        public struct DAMLoginInfo
        {
            public string Ipaddress;
            public string AccountID;
            /// <summary>
            /// DAMLogin passes this through DecodingString with BesEnviroment.PassKey, so it must
            /// hold the encoded form when DAMLogin is called directly.
            /// </summary>
            public string password;
            /// <summary>
            /// Its read and write timeouts are multiplied by 1000 in DAMSendHttpRequest, and its
            /// retry counts give the number of extra attempts.
            /// </summary>
            public FileAccessTimeout FATimeout;
        }

        public struct DAMMagInfo
        {
            public string magazine_idnumber;
            public string magazine_barcode;
            /// <summary>
            /// Filled by DAMGetUnitInfo with the names and serials of every unit in the unit list,
            /// joined by ", ", not only the magazine's own unit.
            /// </summary>
            public string da_name;
            public string da_serial;
            public int erase_num;
            public int erase_status1;   //未消去　＝0　および　物理消去　＝1情報を集約
        }
        public struct DAMVolumeInfo
        {
            /// <summary>
            /// A default-valued instance is used by DAMGetVolumeInfo and DAMGetVolumeInfoForSize to
            /// mean that the named volume was not in the list.
            /// </summary>
            public int Volume_ID;
            public DAMDeletionType DeleteType;
            public int raid_type;
            public int encrypt_type;
            public ulong total_size;
            public ulong free_size;
            public ulong max_mfree_size;
            public bool protect_status;
            public bool finalize_status;
            /// <summary>
            /// These three counts are filled only by DAMGetVolumeInfo and only for Complete
            /// volumes; otherwise they stay 0.
            /// </summary>
            public int erase_num_done;
            public int erase_regist_files;
            public int erase_unregist_events;
        }

        /// <summary>
        /// The numeric values differ from the server's cache_online_status codes: reply "0" maps to
        /// Online (1), "1" to Nearline (2) and "2" to Offline (3).
        /// </summary>
        public enum DAMonlineStatus
        {
            Unknown=0,
            Online=1,
            Nearline=2,
            Offline=3,
            /// <summary>DAMの管理外</summary>
            NoManaged=4,
            /// <summary>
            /// An alias with the same value, 4, so None and NoManaged compare equal.
            /// </summary>
            None=NoManaged,
        }

        public enum DAMDeletionType
        {
            Normal,
            Complete,
        }
        
        //-------------------------------------
        // 機能固有の定義
        //-------------------------------------
        #region
        private static string Auth_Token = null;
        /// <summary>
        /// Given to every HttpWebRequest, so any cookies set by the login reply are sent with every
        /// later request in the process.
        /// </summary>
        private static CookieContainer cc = new CookieContainer();

        //消去対象ファイルIDリスト
        private static List<string> DelFIDs = new List<string>();
        /// <summary>
        /// 2147483648 is 0x80000000, a value with only bit 31 set; it is sent as out_mode, sent as
        /// format_type for complete-erase volumes, and compared against format_type when volume
        /// lists are parsed.
        /// </summary>
        private static ulong Bit31ON = 2147483648;
        #endregion
        //======================================================
        //--------------------------
        // 専用機能
        //--------------------------
        #region
        /// <summary>
        /// 新規ボリュームの登録を行う。
        /// 利用可能なMAGを探して、許可したDIのMAGを使って新規ボリュームを登録する。
        /// </summary>
        /// <param name="DAMlogInf">設定情報（パスワードは平文）</param>
        /// <param name="Volume_Name">登録するボリューム名の設定</param>
        /// <param name="Deletion_Type">０：通常　１：完全消去有効</param>
        /// <param name="raid_type">RAID設定を指定する。０：通常　１：ミラー</param>
        /// <param name="encrypt_type">暗号化方式を０～９で指定</param>
        /// <returns></returns>
        public static DAMRegistError DAMRegistNewVol(
            DAMLoginInfo DAMlogInf,
            string Volume_Name,
            int Deletion_Type,
            int raid_type,
            int encrypt_type)
        {
            // The struct is passed by value, so only this local copy holds the encoded password;
            // DAMLogin decodes it again before putting it in the URL.
            DAMlogInf.password = Lorvolin.PRIVATRA.ICV.COMMON.StringConvert.EncodingString(DAMlogInf.password, BesEnviroment.PassKey);

            //ログイン
            if (DAMLogin(DAMlogInf) == false)
            {
                return DAMRegistError.FailedLogin;
            }

            //ユニットリストを作成
            List<string> DAIDList = new List<string>();
            // A unit-list failure is reported as FailedLogin; an empty list passes this check and
            // then ends in FailedNoUnusedMag.
            if (DAMGetUnitID(DAMlogInf, out DAIDList) != DAMComError.Success)
            {
                return DAMRegistError.FailedLogin;
            }

            //順にMAGリストを作成し、空きMAGを探す。
            int UnitCount = 0;
            string Mag_ID;
            // Walks the units in reply order and stops at the first one that reports a magazine
            // with no volume. For example, with units [3, 7], if unit 3 has none and unit 7 offers
            // magazine 15, then Mag_ID is "15".
            while (true)
            {
                if (UnitCount == DAIDList.Count())
                {
                    return DAMRegistError.FailedNoUnusedMag;
                }

                //新規MAGのチェックを行う
                if (DAMNewMagCheck(DAMlogInf, DAIDList[UnitCount], out Mag_ID) == DAMComError.Success)
                {
                    if (Mag_ID != null)
                    {
                        break;
                    }
                }
                UnitCount++;
            }

            //指定ボリューム名が存在しないか調べる
            DAMVolumeInfo Volume_info = new DAMVolumeInfo();
            // Only Success blocks creation; SuccessNoHit and FailedError both go on to create the
            // volume.
            if (DAMGetVolumeInfo(DAMlogInf, Volume_Name, out Volume_info) == DAMComError.Success)
            {
                return DAMRegistError.FailedSameVolName;
            }

            // Values are appended to the query as given; regist_magazine_ids[0] carries the single
            // magazine found above.
            string uri = "http://" + DAMlogInf.Ipaddress + "/DA/api/magazine_admin/create_volume.json";
            uri += "?";
            uri += "volume_name=" + Volume_Name;                            //存在しない名称であれば、単一指定のみ
            uri += "&";
            uri += "regist_magazine_ids[0]=" + Mag_ID;                      //１つ目のMAG情報
            uri += "&";
            uri += "raid_type=" + raid_type.ToString();     //RAIDの指定　not_assigned=-1,standard=0,mirror=1
            uri += "&";
            uri += "encrypt_type=" + encrypt_type.ToString();                               //暗号化の指定（0)
            uri += "&";
            uri += "out_mode=" + Bit31ON.ToString();
            uri += "&";
            // Any value other than 0 (Normal) adds format_type, so 1 and 2 both request a
            // complete-erase volume.
            if (Deletion_Type != (int)(DAMDeletionType.Normal))
            {
                //完全消去を有効にしたボリュームを作成する。
                uri += "format_type=" + Bit31ON.ToString();
            }
            // Sent as a Write request so the write timeout and retry count apply; the creation
            // counts as successful when the reply contains a volume_id key, whatever its value.
            string res = DAMResultAnalysis_single(DAMSendHttpRequest(DAMlogInf, DAMRequestType.Write, uri), "volume_id");
            if (res != null)
            {
                return DAMRegistError.Success;
            }
            return DAMRegistError.FailedCreate;
        }

        /// <summary>
        /// 記録できるボリュームの決定を行う。
        /// 指定したボリュームが無い場合は、エラーとする。
        /// </summary>
        /// <param name="DAMlogInf"></param>
        /// <param name="Volume_Name"></param>
        /// <returns></returns>
        public static DAMRegistError DAMRegistExistVol(DAMLoginInfo DAMlogInf,string Volume_Name)
        {
            // Encoded here because DAMLogin decodes the field; the caller passes plain text.
            DAMlogInf.password = Lorvolin.PRIVATRA.ICV.COMMON.StringConvert.EncodingString(DAMlogInf.password, BesEnviroment.PassKey);

            //ログイン
            if (DAMLogin(DAMlogInf) == false)
            {
                return DAMRegistError.FailedLogin;
            }

            //指定ボリューム名が存在しないか調べる
            DAMVolumeInfo Volume_info = new DAMVolumeInfo();
            // Both SuccessNoHit and FailedError end as FailedNoSpecifiedVol. For Complete volumes
            // this call also queries magazine info and the drive database.
            if (DAMGetVolumeInfo(DAMlogInf, Volume_Name, out Volume_info) != DAMComError.Success)
            {
                return DAMRegistError.FailedNoSpecifiedVol;
            }

            // Protection is tested before finalization, so a volume that is both protected and
            // finalized returns FailedWriteProtect.
            if (Volume_info.protect_status == true)
            {
                //プロテクトが掛かっている
                return DAMRegistError.FailedWriteProtect;
            }
            if (Volume_info.finalize_status == true)
            {
                //ファイナライズされている
                return DAMRegistError.FailedFinalizedVol;
            }
            return DAMRegistError.Success;
        }

        /// <summary>
        /// MAG情報を入手する。
        /// </summary>
        /// <param name="DAMlogInf"></param>
        /// <param name="Path"></param>
        /// <param name="MagInfo"></param>
        /// <returns></returns>
        public static DAMComError DAMGetMagazineInfo(DAMLoginInfo DAMlogInf, string Path, out DAMMagInfo MagInfo)
        {
            // The out value starts at its default so that every early return leaves a defined,
            // empty DAMMagInfo.
            DAMMagInfo Mag = new DAMMagInfo();
            MagInfo = Mag;
            List<string> FilePath = new List<string>();
            List<string> FID = new List<string>();
            // The path is wrapped in a one-element list because the ID conversion works on lists
            // and returns one ID entry per path.
            FilePath.Add(Path);

            //"Path"からファイルIDを算出する
            DAMCoversionPathToID(DAMlogInf, FilePath, out FID);
            if (FID.Count() == 0)
            {
                return DAMComError.SuccessNoHit;
            }

            //ファイルIDからMAGIDを算出する（取得できるのはひとつのはず）
            List<string> MID = new List<string>();
            // Sends the file ID to get_file_list and collects every magazine_id in the reply; only
            // the first is used below.
            MID = DAMGetMIDfromFID(DAMlogInf, FID);
            if (MID.Count() == 0)
            {
                return DAMComError.FailedError;
            }

            //MAGIDから正規化したMAG情報を作り上げる
            if (DAMGetMinfofromMID(DAMlogInf, MID[0], out MagInfo) == DAMComError.Success)
            {
                return DAMComError.Success;
            }
            return DAMComError.FailedError;
        }

        //-----------------------------------------------
        // ＤＩ上のボリューム情報を取得する
        //-----------------------------------------------
        public static DAMComError DAMGetVolumeInfo(DAMLoginInfo DAMlogInf, string Volume_Name, out DAMVolumeInfo Volume_info)
        {
            try
            {
                string uri;

                //ボリューム情報を取得する
                uri = "http://" + DAMlogInf.Ipaddress + "/DA/api/magazine_admin/get_volume_list.json";
                // Asks for the whole volume list in one request; the named volume is picked out of
                // the reply text by DAMResultAnalysis_Vollist.
                uri += "?out_mode=" + Bit31ON.ToString();                                   //32bit以上を解析できるように追加（ULONG保証分）
                string res = DAMSendHttpRequest(DAMlogInf, DAMRequestType.Read, uri);

                if ((DAMResultAnalysis_Vollist(Volume_Name, res, out Volume_info) == DAMResultValid.ResultValid))
                {
                    // The parser leaves the default struct when the name is absent, so equality
                    // with a new default value marks not found.
                    if (Volume_info.Equals(new DAMVolumeInfo()))
                    {
                        return DAMComError.SuccessNoHit;
                    }
                    if (Volume_info.DeleteType == DAMDeletionType.Complete)
                    {
                        //完全消去ボリュームであれば、完了と未完了の数をセットする。
                        DAMMagInfo MagInfo = new DAMMagInfo();
                        // Return codes of this call and of the database count are not checked; on
                        // failure their out values stay 0, so the erase counts read 0.
                        DAMGetMagInfoFromVolID(DAMlogInf, Volume_info.Volume_ID,out MagInfo);
                        Volume_info.erase_num_done = MagInfo.erase_num;
                        Volume_info.erase_regist_files = MagInfo.erase_status1;
                        // Passes the out field directly, so it receives the count from the local
                        // drive search and not from the server.
                        DAMGetContentsCountFromDB(Volume_Name, out Volume_info.erase_unregist_events);
                    }
                    return DAMComError.Success;
                }
                return DAMComError.FailedError;
            }
            catch
            {
                // Any exception, including one from the database count, ends in FailedError with
                // an empty volume record.
                DAMVolumeInfo Vol = new DAMVolumeInfo();
                Volume_info = Vol;
                return DAMComError.FailedError;
            }
        }
        /// <summary>
        /// Same request and parsing as DAMGetVolumeInfo, but it never fills the erase counts, so it
        /// makes no magazine request and no database access.
        /// </summary>
        public static DAMComError DAMGetVolumeInfoForSize(DAMLoginInfo DAMlogInf, string Volume_Name, out DAMVolumeInfo Volume_info)
        {
            try
            {
                string uri;

                //ボリューム情報を取得する
                uri = "http://" + DAMlogInf.Ipaddress + "/DA/api/magazine_admin/get_volume_list.json";
                uri += "?out_mode=" + Bit31ON.ToString();                                   //32bit以上を解析できるように追加（ULONG保証分）
                string res = DAMSendHttpRequest(DAMlogInf, DAMRequestType.Read, uri);

                if ((DAMResultAnalysis_Vollist(Volume_Name, res, out Volume_info) == DAMResultValid.ResultValid))
                {
                    if (Volume_info.Equals(new DAMVolumeInfo()))
                    {
                        return DAMComError.SuccessNoHit;
                    }
                    return DAMComError.Success;
                }
                return DAMComError.FailedError;
            }
            catch
            {
                DAMVolumeInfo Vol = new DAMVolumeInfo();
                Volume_info = Vol;
                return DAMComError.FailedError;
            }
        }
        #endregion
        //======================================================

        //-------------------------
        //　基本機能
        //-------------------------

        #region

        //デバイス認証を行い、Cookieを取得する
        public static bool DAMLogin(DAMLoginInfo DAMlogInf)
        {
            // The password field is decoded here, so callers must pass the encoded form produced
            // by EncodingString with the same PassKey.
            string uri = "http://" + DAMlogInf.Ipaddress +
                "/DA/api/login.json?user_id=" + DAMlogInf.AccountID +
                "&" + "password=" + Lorvolin.PRIVATRA.ICV.COMMON.StringConvert.DecodingString(DAMlogInf.password, BesEnviroment.PassKey);
            // Sent with the read timeout and retry count; if every attempt fails the reply is "",
            // which fails the check below.
            string res = DAMSendHttpRequest(DAMlogInf, DAMRequestType.Read, uri);

            //認証成功の可能性が見えたところから候補を見つけるため、この結果でOKとする。
            if (res.Contains("result:0"))
            {
                // The token is taken as the text after the last ':' up to the first '}'. For
                // example, a reply "{result:0,token:abc}" becomes "abc". Quotes were already
                // stripped by DAMSendHttpRequest.
                string[] split;
                split = res.Split(':');

                Auth_Token = split[split.Length - 1].Split('}')[0];
                return true;
            }
            return false;
        }

        /// <summary>
        /// 登録済みのファイル削除リストのファイルを消去する。
        /// 削除リストへの登録はDAMCompDeleteFile_Preで行うこと。
        /// </summary>
        /// <param name="DAMlogInf"></param>
        /// <returns></returns>
        public static DAMComError DAMCompDeleteFile(DAMLoginInfo DAMlogInf)
        {
            // DelFIDs is static and filled only by DAMCompDeleteFile_Pre, so an empty list means
            // nothing was queued since the last send.
            if(DelFIDs.Count==0)
            {
                return DAMComError.SuccessNoHit;
            }
            string uri = "http://" + DAMlogInf.Ipaddress + "/DA/api/magazine_admin/erase_file.json";
            //ファイルIDから算出する
            uri += "?";

            // Indexes the parameters from 0 in queue order. For example, IDs [11, 12] give
            // "file_ids[0]=11&file_ids[1]=12".
            for (int Count = 0; Count < DelFIDs.Count(); Count++)
            {
                if (Count != 0)
                {
                    uri += "&";
                }
                uri += "file_ids[" + Count.ToString() + "]=" + DelFIDs[Count];
            }
            // Sent as a Read request even though it erases; a reply without a result key gives
            // null, which falls to the default branch.
            string res = DAMResultAnalysis_single(DAMSendHttpRequest(DAMlogInf, DAMRequestType.Read, uri), "result");
            // The queue is cleared whatever the result, so a failed erase must be queued again
            // with DAMCompDeleteFile_Pre before retrying.
            DelFIDs.Clear();

            // Both "0" and "25" count as Success; "1", null and any other code give FailedError.
            switch (res)
            {
                case "0":
                    return DAMComError.Success;
                case "1":
                    return DAMComError.FailedError;
                case "25":
                    return DAMComError.Success;
                default:
                    return DAMComError.FailedError;
            }
        }
        /// <summary>
        /// IDs are appended to the static queue, so repeated calls accumulate until
        /// DAMCompDeleteFile sends and clears them.
        /// </summary>
        public static DAMComError DAMCompDeleteFile_Pre(DAMLoginInfo DAMlogInf, List<string> filelist)
        {
            //ファイルID群を作成する。
            List<string> FID = new List<string>();
            DAMComError ret=DAMCoversionPathToID(DAMlogInf, filelist,out FID);

            if (FID.Count() == 0)
            {
                return DAMComError.SuccessNoHit;
            }

            // Null or empty IDs, meaning paths the search did not resolve, are skipped and not
            // queued.
            for (int i = 0; i < FID.Count(); i++)
            {
                if (FID[i] != null && FID[i] != "")
                {
                    DelFIDs.Add((FID[i]));
                }
            }

            // Returns the conversion status (Success or SuccessOffline) even when some paths were
            // skipped above.
            return ret;
        }

        //--------------------
        //　オンラインステータスを得る
        //--------------------
        /// <summary>
        /// オンラインステータスをパスから得る。
        /// </summary>
        /// <param name="DAMlogInf"></param>
        /// <param name="filelist"></param>
        /// <returns></returns>
        public static List<DAMonlineStatus> DAMGetOnlineStatus(DAMLoginInfo DAMlogInf, List<string> filelist)
        {
            // target_type=0 is sent as the first parameter, so each file ID below is preceded by
            // "&".
            string uri = "http://" + DAMlogInf.Ipaddress + "/DA/api/normal_user/get_property_array.json";
            string param = "?target_type=0";             //＝アーカイブ情報
            List<string> FID = new List<string>();
            // The conversion sends one search per path and adds one entry per path, so FID[i]
            // lines up with filelist[i]; a null entry concatenates as an empty value.
            DAMCoversionPathToID(DAMlogInf, filelist, out FID);

            for (int i = 0; i < filelist.Count(); i++)
            {
                param += "&";
                param += "file_ids[" + i.ToString() + "]=" + FID[i];
            }
            uri += param;
            string res = DAMSendHttpRequest(DAMlogInf, DAMRequestType.Read, uri);

            //ひとつひとつ数列を確認し、対応を行う。
            List<string> onlinestatus = new List<string>();
            // The result list follows the number of cache_online_status entries in the reply, in
            // reply order, not the number of paths given.
            onlinestatus = DAMResultAnalysis(res.ToString(), "cache_online_status");
            List<DAMonlineStatus> ret = new List<DAMonlineStatus>();
            for (int i = 0; i < onlinestatus.Count(); i++)
            {
                // Any code other than "0", "1" or "2" becomes Unknown; see the enum for how reply
                // codes map to its numeric values.
                switch (onlinestatus[i])
                {
                    case "0":
                        ret.Add(DAMonlineStatus.Online);
                        break;
                    case "1":
                        ret.Add(DAMonlineStatus.Nearline);
                        break;
                    case "2":
                        ret.Add(DAMonlineStatus.Offline);
                        break;
                    default:
                        ret.Add(DAMonlineStatus.Unknown);
                        break;
                }
            }
            return ret;
        }

        public static DAMComError DAMCashFile(DAMLoginInfo DAMlogInf, List<string> File_Path)
        {
            List<string> FileIDs = new List<string>();
            // The conversion status is ignored, so offline or unresolved paths are still sent,
            // with empty IDs for the unresolved ones.
            DAMCoversionPathToID(DAMlogInf, File_Path, out FileIDs);

            string uri = "http://" + DAMlogInf.Ipaddress + "/DA/api/normal_user/request_cache.json";

            uri += "?";
            for (int Count = 0; Count < FileIDs.Count(); Count++)
            {
                if (Count != 0)
                {
                    uri += "&";
                }
                uri += "file_ids[" + Count.ToString() + "]=" + FileIDs[Count];
            }
            string responce = DAMSendHttpRequest(DAMlogInf, DAMRequestType.Read, uri);
            // Success is judged only by the number of comma-separated pieces in the raw reply. For
            // example, 3 paths need a reply that splits into exactly 3 pieces; an empty reply
            // splits into 1.
            if (responce.Split(',').Length == File_Path.Count())
            {
                return DAMComError.Success;
            }
            else
            {
                return DAMComError.FailedError;
            }
        }

        //対象のフォルダがＤＡＭ下に存在しているかチェック
        public static DAMComError DAMCheckFolder(DAMLoginInfo DAMlogInf, string Check_Path)
        {
            // Uses the same search request as DAMCoversionPathToID: the parent directory is sent
            // as path and the last component as name.
            string uri = "http://" + DAMlogInf.Ipaddress + "/DA/api/normal_user/search.json";
            string param = "?page=1&rows=1000";     
            param+="&";
            param += "out_mode=" + Bit31ON.ToString();
            param += "&";
            //アクセスパスを構成する。
            string[] pa;
            if (Check_Path.Contains(':'))
            {
                // For a drive-letter path the text after ':' is used. For example, "D:\a\b\c" has
                // directory "D:\a\b", which gives path "\a\b" and name "c".
                pa = Path.GetDirectoryName(Check_Path).Split(':');
                param += "path=" + pa[1];
            }
            else
            {
                string path = "";
                // Without ':', the first four pieces are dropped. For example, "\\srv\share\x\y\f"
                // has directory "\\srv\share\x\y", which splits to ["", "", "srv", "share", "x",
                // "y"] and gives path "\x\y".
                pa = Path.GetDirectoryName(Check_Path).Split('\\');
                for (int i = 4; i < pa.Length; i++)
                {
                    path += "\\";
                    path += pa[i];
                }
                param += "path=" + path;
            }
            param += "&";
            param += "name=" + Path.GetFileName(Check_Path);
            uri += param;
            string res = DAMSendHttpRequest(DAMlogInf, DAMRequestType.Read, uri);

            //チェックを戻す。
            if ("0" != DAMResultAnalysis_single(res, "result"))
            {
                // A missing result key gives null, which is not "0", so an unreadable or empty
                // reply ends here as FailedError.
                return DAMComError.FailedError;
            }
            // A missing folder_count key yields null, which is not "0", so such a reply is
            // reported as Success.
            if ("0" == DAMResultAnalysis_single(res, "folder_count"))
            {
                return DAMComError.SuccessNoHit;
            }
            return DAMComError.Success;
        }
        #endregion

        //======================================================
        //
        //　　原則として直接アクセスを避けること
        //　　専用関数を作るように
//======================================================

        #region
        private static string DAMSendHttpRequest(DAMLoginInfo LoginInfo, DAMRequestType ReqType, string uri)
        {
            // Stays "" unless an attempt succeeds, so callers receive an empty string when every
            // attempt fails.
            string ret = "";
            int Retry = 0;

            // One request object is created before the loop and used for every attempt.
            HttpWebRequest httpWebReq = (HttpWebRequest)WebRequest.Create(uri);
            if (ReqType == DAMAccess.DAMRequestType.Read)
            {
                // HttpWebRequest.Timeout is in milliseconds, so the configured values are treated
                // as seconds; for example, 30 becomes 30000.
                httpWebReq.Timeout = LoginInfo.FATimeout.readtimeout * 1000;
                Retry = LoginInfo.FATimeout.readretry;
            }
            else
            {
                httpWebReq.Timeout = LoginInfo.FATimeout.writetimeout * 1000;
                Retry = LoginInfo.FATimeout.writeretry;
            }
            httpWebReq.CookieContainer = cc;
            HttpWebResponse httpRes = null;

            // Runs up to Retry + 1 attempts; for example, a retry count of 2 allows 3 attempts.
            for (int Count = 0; Count <= Retry; Count++)
            {
                try
                {
                    httpRes = (HttpWebResponse)httpWebReq.GetResponse();

                    Stream resStream = httpRes.GetResponseStream();
                    StreamReader reader = new StreamReader(resStream, Encoding.UTF8);
                    string result = reader.ReadToEnd();
                    reader.Close();
                    resStream.Close();
                    httpRes.Close();
                    // Every double quote is removed before returning, so parsers see text like
                    // "result:0,volume_id:5" and split on plain "key:".
                    ret = result.ToString().Replace("\"", "");
                    break;
                }
                catch (System.Net.WebException err)
                {
                    //web例外からのErrCode判定
                    if (err.Status == WebExceptionStatus.ProtocolError)
                    {
                        // Every case only leaves the switch, so an HTTP error status is retried
                        // just like a timeout until the attempts run out.
                        switch (((HttpWebResponse)err.Response).StatusCode.ToString())
                        {
                            case "OK":
                                break;
                            case "RequestTimeout":
                                break;                           //すぐに再送を行う。
                            case "GatewayTimeout":
                                break;                           //すぐに再送を行う。
                            default:
                                break;
                        }
                    }
                    else if (err.Status == WebExceptionStatus.Timeout)
                    {
                        //再試行動作
                        continue;
                    }
                    else
                    {
                        // Any other WebException status, such as a refused connection, stops
                        // retrying at once and returns "". Exceptions other than WebException are
                        // not caught here.
                        break;
                    }

                }
                finally
                {
                    // Closes the response on every path; after a success it was already closed
                    // above.
                    if (httpRes != null)
                        httpRes.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the value of every occurrence of Key in reply order, or an empty list (never
        /// null) when the key is absent. Matching is on plain text, so a key also matches the end
        /// of a longer key name.
        /// </summary>
        private static List<string> DAMResultAnalysis(string Responce, string Key)
        {
            List<string> value = new List<string>();

            Key += ":";

            string res = Responce.ToString().Replace("\"", "");
            if (res.Contains(Key))
            {
                // Piece 0 is the text before the first match, so the loop starts at index 1. For
                // example, "[{da_id:3,da_name:A},{da_id:7,da_name:B}]" split on "da_id:" yields
                // "3" and "7".
                string[] strList = res.Split(new string[] { Key }, System.StringSplitOptions.None);
                int i=0;
                while(true)
                {
                    i++;
                    if (strList.Length <= i)
                    {
                        break;
                    }
                    string[] strList2 = strList[i].Split(new string[] { "," }, System.StringSplitOptions.None);
                    value.Add(strList2[0]);
                }
            }
            return value;
        }
        
        /// <summary>
        /// 開放サイド！単一戻り値なら使ってもよし。
        /// </summary>
        /// <param name="Responce"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        private static string DAMResultAnalysis_single(string Responce, string Key)
        {
            // Returns the value after the first occurrence of Key, up to the next comma. For
            // example, key "id" on "id:57,name:a" gives "57". If the key is missing, the reply is
            // null or any other step throws, it returns null.
            try
            {
                Key += ":";

                string res = Responce.ToString().Replace("\"", "");
                string[] strList = res.Split(new string[] { Key }, System.StringSplitOptions.None);
                // The value runs to the next comma only, so a last field keeps its closing brace;
                // for example, "volume_id:5}" gives "5}".
                string[] strList2 = strList[1].Split(new string[] { "," }, System.StringSplitOptions.None);

                return strList2[0];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// ユニットID群をとる。
        /// </summary>
        /// <param name="loginf"></param>
        /// <param name="Unit_ID"></param>
        /// <returns></returns>
        private static DAMComError DAMGetUnitID(DAMLoginInfo loginf, out List<string> Unit_ID)
        {
            // Asks for the first page of up to 1000 units and returns every da_id in reply order;
            // an empty list is still reported as Success.
            string uri = "http://" + loginf.Ipaddress + "/DA/api/magazine_admin/get_da_list.json";
            uri += "?page=1&rows=1000";
            string res = DAMSendHttpRequest(loginf, DAMRequestType.Read, uri);

            Unit_ID = DAMResultAnalysis(res, "da_id");

            if (Unit_ID == null)
            {
                return DAMComError.FailedError;
            }
            return DAMComError.Success;
        }
        private static DAMComError DAMGetUnitNameSerial(DAMLoginInfo loginf, out List<string> Unit_Name, out List<string> Unit_Serial)
        {
            string uri = "http://" + loginf.Ipaddress + "/DA/api/magazine_admin/get_da_list.json";
            uri += "?page=1&rows=1000";
            string res = DAMSendHttpRequest(loginf, DAMRequestType.Read, uri);

            // Both lists come from the same reply in reply order, so index i of each refers to the
            // same unit when every record has both keys.
            Unit_Name = DAMResultAnalysis(res, "da_name");
            Unit_Serial=DAMResultAnalysis(res,"da_serial");

            if (Unit_Name == null||Unit_Serial==null)
            {
                return DAMComError.FailedError;
            }
            return DAMComError.Success;
        }



        /// <summary>
        /// Cuts the reply before the first occurrence of the login IP address, then takes the text
        /// after the last "da_name" in that part and returns what follows the last "da_id:" in it;
        /// any exception gives null.
        /// </summary>
        private static string DAMResultAnalysis_DAlist(DAMLoginInfo loginf, string Responce)
        {
            try
            {
                string[] List = Responce.ToString().Replace("\"", "").Split(new string[] { loginf.Ipaddress }, System.StringSplitOptions.None)[0].Split(new string[] { "da_name" }, System.StringSplitOptions.None);
                string[] List2 = List[List.Length - 1].Split(new string[] { "da_id:" }, System.StringSplitOptions.None);

                return List2[List2.Length - 1];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// ボリュームの情報をとる。
        /// </summary>
        /// <param name="Vol_Name"></param>
        /// <param name="Responce"></param>
        /// <returns></returns>
        private static DAMResultValid DAMResultAnalysis_Vollist(string Vol_Name, string Responce, out DAMVolumeInfo VolInfo)
        {
            try
            {
                DAMVolumeInfo info = new DAMVolumeInfo();
                VolInfo = info;
                // An empty or null reply, including the "" that DAMSendHttpRequest returns after
                // failed attempts, is Invalid, while a readable reply without the name is Valid
                // with a default struct.
                if ((Responce == null) || (Responce == ""))
                {
                    return DAMResultValid.ResultInvalid;
                }

                string[] List;
                string[] List2;
                string res = Responce.ToString().Replace("\"", "");

                // The trailing comma makes the match exact; for example, searching "vol1" does not
                // match a record named "vol10".
                if (!res.Contains("volume_name:" + Vol_Name + ","))
                {
                    //ボリューム名対象が無い
                    return DAMResultValid.ResultValid;
                }

                // The record's fields are read from the text after its volume_name entry up to the
                // next "volume_name", so keys of the following record are not picked up.
                List = res.Split(new string[] { "volume_name:" + Vol_Name+"," }, System.StringSplitOptions.None);
                List2 = List[1].Split(new string[] { "volume_name" }, System.StringSplitOptions.None);
                // A missing key yields null, and int.Parse or ulong.Parse then throws; the catch
                // turns that into ResultInvalid with a default record.
                info.Volume_ID = int.Parse(DAMResultAnalysis_single(List2[0], "volume_id"));

                // Only an exact Bit31ON value marks Complete; any other number, such as 0, gives
                // Normal.
                if (ulong.Parse(DAMResultAnalysis_single(List2[0], "format_type")) == Bit31ON)
                {
                    info.DeleteType = DAMDeletionType.Complete;
                }
                else
                {
                    info.DeleteType = DAMDeletionType.Normal;
                }
                info.raid_type = int.Parse(DAMResultAnalysis_single(List2[0], "raid_type"));
                info.encrypt_type = int.Parse(DAMResultAnalysis_single(List2[0], "encrypt_type"));
                info.total_size = ulong.Parse(DAMResultAnalysis_single(List2[0], "total_size"));
                info.free_size = ulong.Parse(DAMResultAnalysis_single(List2[0], "free_size"));
                info.max_mfree_size = ulong.Parse(DAMResultAnalysis_single(List2[0], "max_mfree_size"));
                // Only the literal text "true" sets a flag; a missing key or any other value
                // leaves it false.
                if (DAMResultAnalysis_single(List2[0], "protect_status") == "true")
                {
                    info.protect_status = true;
                }
                else
                {
                    info.protect_status = false;
                }
                if (DAMResultAnalysis_single(List2[0], "finalize_status") == "true")
                {
                    info.finalize_status = true;
                }
                else
                {
                    info.finalize_status = false;
                }
                VolInfo = info;
                return DAMResultValid.ResultValid;
            }
            catch
            {
                DAMVolumeInfo Vol = new DAMVolumeInfo();
                VolInfo = Vol;
                return DAMResultValid.ResultInvalid;
            }
        }

        /// <summary>
        /// 新規MAGのチェックを行う
        /// ボリューム未割り当てのMAGを探す
        /// </summary>
        /// <param name="loginf"></param>
        /// <param name="DA_ID"></param>
        /// <param name="Mag_ID"></param>
        /// <returns></returns>
        private static DAMComError DAMNewMagCheck(DAMLoginInfo loginf, string DA_ID, out string Mag_ID)
        {
            // Lists up to 1000 magazines of one unit with the filters magazine_location=0 and
            // format=No, and returns the first magazine whose record shows no volume.
            string uri = "http://" + loginf.Ipaddress + "/DA/api/magazine_admin/get_magazine_list.json";
            uri += "?da_id=" + DA_ID;
            uri += "&";
            uri += "magazine_location=0";
            uri += "&";
            uri += "format=No";
            uri += "&";
            uri += "page=1";
            uri += "&";
            uri += "rows=1000";
            string res = DAMSendHttpRequest(loginf, DAMRequestType.Read, uri);
            // A null result means this unit has no free magazine. Success is returned whatever the
            // reply, so callers must test Mag_ID for null.
            Mag_ID = DAMResultAnalysis_NewMagMAG(res);
            return DAMComError.Success;
        }

        /// <summary>
        /// Takes the first "slot_no:" segment containing "New" and returns the text between
        /// "magazine_id:" and "magazine_idnumber" with commas removed. A matching segment without
        /// "magazine_id:" throws, because index 1 does not exist.
        /// </summary>
        private static string DAMResultAnalysis_NewMagDA(string Response)
        {
            string[] MagList = Response.Split(new string[] { "slot_no:" }, System.StringSplitOptions.None);
            for (int i = 0; i < MagList.Length; i++)
            {
                if (MagList[i].Contains("New"))
                {
                    return MagList[i].Split(new string[] { "magazine_idnumber" }, System.StringSplitOptions.None)[0].Split(new string[] { "magazine_id:" }, System.StringSplitOptions.None)[1].Replace(",", "");
                }
            }
            return null;
        }
        
        /// <summary>
        /// Each segment starts with a magazine's ID. The ID is the text before "magazine_idnumber"
        /// with commas removed; for example, "15,magazine_idnumber:..." gives "15".
        /// "magazine_idnumber:" does not split here, because "magazine_id" is followed by "n"
        /// there, not ':'.
        /// </summary>
        private static string DAMResultAnalysis_NewMagMAG(string Response)
        {
            string[] MagList = Response.Split(new string[] { "magazine_id:" }, System.StringSplitOptions.None);
            for (int i = 0; i < MagList.Length; i++)
            {
                // The first segment in reply order with "volume_name:null" wins; null is returned
                // when no segment has it.
                if (MagList[i].Contains("volume_name:null"))
                {
                    //ボリュームが無い＝空き
                    return MagList[i].Split(new string[] { "magazine_idnumber" }, System.StringSplitOptions.None)[0].Replace(",", "");
                }
            }

            return null;
        }


        /// <summary>
        /// ファイルパスをファイルIDへ変換する。
        /// オフラインだった場合は、SuccessOfflineで終了。
        /// </summary>
        /// <param name="loginf"></param>
        /// <param name="File_Path"></param>
        /// <returns></returns>
        private static DAMComError DAMCoversionPathToID(DAMLoginInfo loginf, List<string> File_Path, out List<string> File_IDs)
        {
            // Gets one entry per input path, in order; an entry is null when the search reply has
            // no "id:" key.
            List<string> ids = new List<string>();

            bool res_Offline = false;
            // Each path costs one search request, so N paths mean N round trips, each with its own
            // read timeout and retries.
            for (int i = 0; i < File_Path.Count(); i++)
            {
                string uri = "http://" + loginf.Ipaddress + "/DA/api/normal_user/search.json";
                //ファイルパスから、親ディレクトリのパスにして設定する事。
                string param = "?page=1&rows=1000";
                param += "&";
                param += "out_mode=" + Bit31ON.ToString();
                param += "&";
                //アクセスパスを構成する。
                string[] splitpath;
                // Builds the parent path the same way DAMCheckFolder does: the text after ':' for
                // drive-letter paths, otherwise the pieces of the directory from index 4 onward.
                if (File_Path[i].Contains(':'))
                {
                    splitpath = Path.GetDirectoryName(File_Path[i]).Split(':');
                    param += "path=" + splitpath[1];
                }
                else
                {
                    string path = "";
                    splitpath = Path.GetDirectoryName(File_Path[i]).Split('\\');
                    //0:'','1は記録媒体ドライブ名'
                    for (int j = 4; j < splitpath.Length; j++)
                    {
                        path += "\\";
                        path += splitpath[j];
                    }
                    param += "path=" + path;
                }
                param += "&";
                param += "name=" + Path.GetFileName(File_Path[i]);
                uri += param;
                string res = DAMSendHttpRequest(loginf, DAMRequestType.Read, uri);
                // Takes the first "id:" found anywhere in the reply, because matching is on plain
                // text.
                ids.Add(DAMResultAnalysis_single(res, "id"));
                // A single offline file makes the whole call return SuccessOffline, although the
                // IDs are still returned for every path.
                if ("2" == DAMResultAnalysis_single(res, "cache_online_status"))
                {
                    //オフラインファイル有意発見！
                    res_Offline = true;
                }
            }
            // The out list is assigned only after the loop, so an exception in any iteration
            // leaves the caller without IDs.
            File_IDs = ids;
            if(res_Offline)
            {
                return DAMComError.SuccessOffline;
            }
            return DAMComError.Success;
        }
        
        /// <summary>
        /// ファイルIDリストからMAGIDを取得する。
        /// </summary>
        /// <param name="loginf"></param>
        /// <param name="File_IDs"></param>
        /// <returns></returns>
        private static List<string> DAMGetMIDfromFID(DAMLoginInfo loginf, List<string> File_IDs)
        {
            // All IDs go into one request as repeated "id=" parameters; the reply is scanned for
            // every magazine_id.
            string uri = "http://" + loginf.Ipaddress + "/DA/api/normal_user/get_file_list.json";
            uri += "?is_folder=false";
            uri += "&";
            uri += "out_mode=" + Bit31ON.ToString();
            for (int i = 0; i < File_IDs.Count(); i++)
            {
                uri += "&";
                uri += "id=" + File_IDs[i];
            }
            string responce = DAMSendHttpRequest(loginf, DAMRequestType.Read, uri);
            // Empty when the reply has no magazine_id, for example when every ID was null and sent
            // as an empty value.
            return DAMResultAnalysis(responce, "magazine_id");
        }

        /// <summary>
        ///  MAGIDからMAG情報を作り上げる。
        /// </summary>
        /// <param name="loginf"></param>
        /// <param name="MID"></param>
        private static DAMComError DAMGetMinfofromMID(DAMLoginInfo loginf, string MID, out DAMMagInfo MagInfo)
        {
            // Asks for a single magazine's info; an empty or unparsable reply gives SuccessNoHit,
            // and only an exception gives FailedError.
            try
            {
                //Uriを作る
                string uri = "http://" + loginf.Ipaddress + "/DA/api/magazine_admin/get_magazine_info.json";
                uri += "?out_mode=";
                uri += Bit31ON.ToString();

                uri += "&";
                uri += "magazine_id=";
                uri += MID;
                string responce = DAMSendHttpRequest(loginf, DAMRequestType.Read, uri);

                if (DAMResultAnalysis_MagInfo(responce, out MagInfo,loginf) == DAMResultValid.ResultInvalid)
                {
                    return DAMComError.SuccessNoHit;
                }
                return DAMComError.Success;
            }
            catch
            {
                DAMMagInfo MAG = new DAMMagInfo();
                MagInfo = MAG;                    
                return DAMComError.FailedError;
            }
        }


        /// <summary>
        /// volume_idからＭＡＧ情報を算出する。
        /// </summary>
        /// <param name="loginf"></param>
        /// <param name="Volume_ID"></param>
        /// <param name="MagInfo"></param>
        /// <returns></returns>
        private static DAMComError DAMGetMagInfoFromVolID(DAMLoginInfo loginf, int Volume_ID, out DAMMagInfo MagInfo)
        {
            // Lists magazines filtered by volume ID; the parser takes the first occurrence of each
            // key, so the first magazine in the reply is the one described.
            try
            {
                //ボリューム情報へのレコードIDを得る
                string uri = "http://" + loginf.Ipaddress + "/DA/api/magazine_admin/get_magazine_list.json";
                uri += "?page=1&rows=1000";
                uri += "&out_mode=";
                uri += Bit31ON.ToString();
                uri += "&";
                uri += ("volume_id=" + Volume_ID.ToString());
                // Any reply the parser rejects, including "" after failed attempts, is reported as
                // SuccessNoHit.
                string res = DAMSendHttpRequest(loginf, DAMRequestType.Read, uri);

                //結果を判定する。
                if (DAMResultAnalysis_MagInfo(res, out MagInfo,loginf)==DAMResultValid.ResultValid)
                {
                    return DAMComError.Success;
                }
                return DAMComError.SuccessNoHit;
            }
            catch
            {
                DAMMagInfo Mag = new DAMMagInfo();
                MagInfo = Mag;
                return DAMComError.FailedError;
            }
        }

        /// <summary>
        /// MAG_IDとVOL_IDの情報を入手する
        /// </summary>
        /// <param name="res"></param>
        /// <param name="MagInfo"></param>
        /// <param name="Loginf"></param>
        /// <returns></returns>
        private static DAMResultValid DAMResultAnalysis_MagInfo(string res, out DAMMagInfo MagInfo,DAMLoginInfo Loginf)
        {
            // Fills the magazine fields from the first occurrence of each key in res, then adds
            // the unit names and serials with a further unit-list request through DAMGetUnitInfo.
            DAMMagInfo Mag = new DAMMagInfo();
            try
            {
                // An empty reply gives ResultInvalid with every field at its default, without the
                // unit-list request.
                if ((res == null)||(res == ""))
                {
                    MagInfo = Mag;
                    return DAMResultValid.ResultInvalid;
                }

                res = res.ToString().Replace("\"", "");
                MagInfo.magazine_barcode=DAMResultAnalysis_single(res, "magazine_barcode");
                MagInfo.magazine_idnumber = DAMResultAnalysis_single(res, "magazine_idnumber");
                // A missing erase_num or erase_status1 key gives null, and int.Parse throws; the
                // catch then discards the fields already read and returns a default struct.
                MagInfo.erase_num = int.Parse(DAMResultAnalysis_single(res, "erase_num"));
                MagInfo.erase_status1 = int.Parse(DAMResultAnalysis_single(res, "erase_status1"));

                //ユニット情報を得る
                DAMGetUnitInfo(Loginf, out MagInfo.da_name, out MagInfo.da_serial);

                // This is reached only after DAMGetUnitInfo has run. If the unit list is empty,
                // that call throws, and the catch returns ResultInvalid instead.
                return DAMResultValid.ResultValid;
            }
            catch
            {
                DAMMagInfo Mag2 = new DAMMagInfo();
                MagInfo = Mag2;
                return DAMResultValid.ResultInvalid;
            }
        }

        /// <summary>
        /// 指定したボリューム名より、記録済みコンテンツ数を算出する
        /// </summary>
        /// <param name="Volume_Name"></param>
        /// <param name="ContentsCount"></param>
        private static DAMComError DAMGetContentsCountFromDB(string Volume_Name,out int ContentsCount)
        {
            // Set first, so no match and any early return leave the count at 0.
            ContentsCount = 0;

            // The settings manager is disposed at the end of the using block, on both the success
            // and the error path.
            using (ISettingsManager man = CreateBaseInstance.CreateSettingsManager(true))
            {
                DriveSearchResult outSearchInfo = new DriveSearchResult();
                DBErrorInfo outErrorInfo = new DBErrorInfo();

                // Includes all four deletion types, so drives of any type are searched for a name
                // match.
                DriveAttribute attr = DriveAttribute.DA_DeleteType_Normal | DriveAttribute.DA_DeleteType_Magnum | DriveAttribute.DA_DeleteType_Clear | DriveAttribute.DA_DeleteType_Complete;
                // Only active drives are searched, with content counting turned on. A failed
                // search is logged and returns FailedError, with the count left at 0.
                if (ErrorID.BesErrorUtl.IsSuccess(
                    man.SearchDrive(new DriveSearchParam()
                    {
                        sysID = 0,
                        attribute = attr,
                        status = DriveStatus.Active,
                        driveSizeChkFlg = true,
                        driveSizeChkAttribute = DriveAttribute.Record,
                        ContentCountExec=true
                    }, out outSearchInfo, out outErrorInfo)))
                {
                    for (int i = 0; i < outSearchInfo.info.Count();i++ )
                    {
                        // Compares the drive name exactly with the volume name; when several
                        // match, the last one wins. No match still returns Success with count 0.
                        if (outSearchInfo.info[i].drive == Volume_Name)
                        {
                            ContentsCount = outSearchInfo.info[i].ContentsCount;
                        }
                    }
                }
                else
                {
                    Local.BesOutputLog.OutputError("DAM Access DB Access Error (Get Drive Info)");
                    return DAMComError.FailedError;
                }
            }
            return DAMComError.Success;
        }

        /// <summary>
        /// ユニット情報を取得する
        /// </summary>
        /// <param name="logininfo"></param>
        /// <param name="DA_Name"></param>
        /// <param name="DA_Serial"></param>
        private static void DAMGetUnitInfo(DAMLoginInfo logininfo,out string DA_Name,out string DA_Serial)
        {
            // Starts empty so that the join below can append to it.
            DA_Name = string.Empty;
            DA_Serial = string.Empty;

            List<string> DA_Names = new List<string>();
            List<string> DA_Serials = new List<string>();
            // Any error from the unit-list call is ignored; only the returned lists are used.
            DAMGetUnitNameSerial(logininfo, out DA_Names, out DA_Serials);        //OUTだからここで代入されてしまう。
            foreach (string s in DA_Names)
            {
                DA_Name += s;       //名前を取得
                DA_Name += ", ";
            }
            // Removes the final ", ". For example, ["A", "B"] becomes "A, B, " and then "A, B".
            // With an empty list the string is empty, so Remove(-2) throws
            // ArgumentOutOfRangeException to the caller.
            DA_Name = DA_Name.Remove(DA_Name.Length - 2);

            foreach (string s in DA_Serials)
            {
                DA_Serial += s;       //シリアルを取得
                DA_Serial += ", ";
            }
            DA_Serial = DA_Serial.Remove(DA_Serial.Length - 2);
        }


        #endregion

        //----------------------------------
    }
}
