/*
 * Shared static helpers that send notification mail through the SMTP server named in the stored
 * network settings, check an IP range and derive a netmask from the leading bits its two ends
 * share, step an address to the next usable host inside a mask, decide from a content kind or a
 * file name whether stored times are shown as local time, compute the space left on a drive after
 * a folder's files are counted, and read sections of a meta XML document into XMLMetaData
 * structures. The IP helpers depend on SplitIPAddress to turn dotted text into four bytes and
 * return ErrorGenericParam when it fails. Every meta reader creates its out object before checking
 * its input, so callers get a non-null result even on error. Each reader uses only the first
 * matching section element and returns ErrorGenericSupport when the section is missing. The P, F
 * and V readers also accept an all upper-case spelling of the tag.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.ServiceProcess;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.FE;
using System.Security.Cryptography;
using Microsoft.Azure.Storage.Blob.Protocol;
using System.Security;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// 共通関数
    /// </summary>
    // 2.9.26_⑨ CL
    internal partial class BesUtil
    {
        /// <summary>
        /// メール送信を行う関数
        /// </summary>
        /// <param name="subject">メールの題名</param>
        /// <param name="contents">メールの内容</param>
        /// <param name="mailAddress">送り先メールアドレス</param>
        /// <returns>エラーID</returns>
        public static BesErrorID SendMail(string subject, string contents, List<string> mailAddress)
        {
            // 引数チェック
            if (mailAddress == null)
            {
                // A null list is rejected before any settings are read; an empty list passes and
                // returns success without sending anything.
                return BesErrorID.ErrorGenericParam;
            }

            // rt starts as success and can only move to ErrorGenericElse, so one failed recipient
            // makes the whole call report failure while the remaining recipients are still tried.
            BesErrorID rt = BesErrorID.ErrorSuccess;
            string smail;
            int? smailport;
            Mail sm;

            // Declared outside the try so the finally block can dispose the settings manager on
            // every exit path, including the early success return and the exception path.
            ISettingsManager isc = null;
            try
            {
                //マネージャ生成
                isc = CreateBaseInstance.CreateSettingsManager(true);

                DBErrorInfo err;
                ServerNetworkSetting snset;
                // A failed settings read is turned into an exception so that it shares the catch
                // below, which maps it to ErrorGenericElse.
                BesErrorID settingResult = isc.GetServerNetworkSetting(out snset, out err);

                if (!BesErrorUtl.IsSuccess(settingResult))
                {
                    throw new Exception("Cannot get mail server infomation.");
                }

                //メールサーバ情報判定
                if (snset == null)
                {
                    // A missing network setting object is treated as "no mail server configured":
                    // the call reports success and no mail is sent.
                    return BesErrorID.ErrorSuccess;
                }
                else
                {
                    smail = snset.smtpServer;
                    smailport = snset.smtpPort;
                }

            }
            catch (Exception)
            {
                // Any failure while reading the settings, including the exception thrown above,
                // ends here before a Mail object is created.
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                if (isc != null)
                {
                    isc.Dispose();
                    isc = null;
                }
            }

            //メール送信
            sm = new Mail(smail);

            // When the stored port is null, SetPortNo is skipped and the Mail object keeps its own
            // port setting.
            if (smailport.HasValue)
            {
                sm.SetPortNo(smailport.Value);
            }

            // The sender address is always the system address from GetEmailAddressSentBySystem,
            // never a caller-supplied one.
            sm.SetFrom(BesUtil.GetEmailAddressSentBySystem());
            try
            {
                foreach (string ss in mailAddress)
                {
                    //正規表記式
                    if (System.Text.RegularExpressions.Regex.IsMatch(
                        ss, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$"))
                    {
                        // The recipient is added just before its own SendMail call, so one send
                        // happens per valid address, each with the same subject and body.
                        sm.AddRecipient(ss);
                        //メール送信
                        if (!sm.SendMail(subject, contents))
                        {
                            // A failed send is logged with the address and marks the result as
                            // failed, but the loop goes on to the next address.
                            BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotSendMail", ss), false);
                            rt = BesErrorID.ErrorGenericElse;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining addresses; its message is logged and rt becomes
                // ErrorGenericElse if it was still success.
                BesOutputLog.OutputError(ex.Message);
                if (BesErrorUtl.IsSuccess(rt))
                {
                    rt = BesErrorID.ErrorGenericElse;
                }
            }
            // Returns success only when every valid address was sent without error.
            return rt;
        }

        /// <summary>
        /// サーバ/クライアント間IP情報チェック関数
        /// </summary>
        /// <param name="fromIP">ネットワーク下限アドレス</param>
        /// <param name="toIP">ネットワーク上限アドレス</param>
        /// <param name="netMask">ネットワークマスク</param>
        /// <returns>エラーID</returns>
        public static BesErrorID CheckIPAddress(ref string fromIP, ref string toIP, out string netMask)
        {
            netMask = "0.0.0.0"; // 2.9.14 CL

            // 上限アドレスの分割
            byte toAdd0, toAdd1, toAdd2, toAdd3;
            // The address strings are passed by ref, so any change SplitIPAddress makes to the
            // text reaches the caller; the upper bound is parsed first.
            if (!BesErrorUtl.IsSuccess(BesUtil.SplitIPAddress(ref toIP, out toAdd0, out toAdd1, out toAdd2, out toAdd3)))
            {
                return BesErrorID.ErrorGenericParam;
            }

            // 下限アドレスの分割
            byte fromAdd0, fromAdd1, fromAdd2, fromAdd3;
            if (!BesErrorUtl.IsSuccess(BesUtil.SplitIPAddress(ref fromIP, out fromAdd0, out fromAdd1, out fromAdd2, out fromAdd3)))
            {
                return BesErrorID.ErrorGenericParam;
            }

            // 数値としてアドレスの大小を比較する
            string from = string.Format("{0,0:D3}{1,0:D3}{2,0:D3}{3,0:D3}", fromAdd0, fromAdd1, fromAdd2, fromAdd3);
            string to = string.Format("{0,0:D3}{1,0:D3}{2,0:D3}{3,0:D3}", toAdd0, toAdd1, toAdd2, toAdd3);
            try
            {
                // At most 255255255255, well inside the range of long, so the catch only guards
                // the parse itself.
                long lFrom = long.Parse(from);
                long lTo = long.Parse(to);
                // 上限アドレスが下限アドレスより小さい、エラー
                if (lTo < lFrom)
                {
                    // Equal addresses pass; only a range whose upper end is strictly below its
                    // lower end is rejected.
                    return BesErrorID.ErrorGenericParam;
                }
            }
            catch // 数値変換中にエラーが発生した場合
            {
                return BesErrorID.ErrorGenericParam;
            }

            #region マスク値の生成

            // 1文字数値化
            byte[] fA = { fromAdd0, fromAdd1, fromAdd2, fromAdd3 };
            byte[] tA = { toAdd0, toAdd1, toAdd2, toAdd3 };
            // Mask octets start at zero and only receive the bits that are equal in both
            // addresses, from the top down.
            byte[] mA = { 0, 0, 0, 0 };

            // 一致したビットを設定していく
            int i;
            // bit walks from the top bit of the octet toward bit 0 and is reset for each octet.
            byte bit = 0x80;
            for (i = 0; i < 4; i++)
            {
                bit = 0x80;
                while (bit != 0)
                {
                    // どちらかのアドレスにしかビットが立っていない場合
                    if ((tA[i] & bit) != (fA[i] & bit))
                    {
                        // The first differing bit stops the scan, so every lower bit stays clear
                        // and the mask is always one contiguous run of leading ones.
                        break;
                    }
                    else
                    {
                        mA[i] |= bit;
                    }
                    bit >>= 1;
                }
                if (bit != 0)
                // この桁で2つの数値が異なるビットがあったため抜ける
                {
                    break;
                }
            }
            if (mA[0] == 0)
            {
                return BesErrorID.ErrorGenericParam;
            }

            // 文字形に変換
            netMask = string.Format("{0}.{1}.{2}.{3}", mA[0], mA[1], mA[2], mA[3]);

            #endregion

            // netMask now holds the shared-prefix mask in dotted decimal form.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 次のIPアドレス取得用関数
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="netMask">ネットワークマスク</param>
        /// <returns>エラーID</returns>
        /// <remarks>
        /// 返却されるipAddressには、引数に格納されたアドレスのインクリメント値が格納される。
        /// インクリメント値がネットワークアドレスの場合は、さらに次のアドレスが格納される
        /// </remarks>
        public static BesErrorID NextIPAddress(ref string ipAddress, string netMask)
        {
            byte add0, add1, add2, add3;
            // ipAddress is passed by ref, so any change SplitIPAddress makes to its text reaches
            // the caller even when an error is returned later.
            if (!BesErrorUtl.IsSuccess(BesUtil.SplitIPAddress(ref ipAddress, out add0, out add1, out add2, out add3)))
            {
                return BesErrorID.ErrorGenericParam;
            }

            byte maskAdd0, maskAdd1, maskAdd2, maskAdd3;
            // netMask is a by-value parameter here, so any rewrite made through ref stays local to
            // this call.
            if (!BesErrorUtl.IsSuccess(BesUtil.SplitIPAddress(ref netMask, out maskAdd0, out maskAdd1, out maskAdd2, out maskAdd3)))
            {
                return BesErrorID.ErrorGenericParam;
            }

            // Works on a copy so add0 to add3 keep the original address for the network comparison
            // below.
            byte[] add = { add0, add1, add2, add3 };

            // インクリメント 違うネットワークのアドレスになる場合はエラー
            bool ext;
            for (int i = 3; 0 <= i; i--)
            {
                ext = false;
                if (add[i] == byte.MaxValue)
                {
                    // byteの領域だと1の繰り上げができない
                    add[i] = 0;
                    ext = true;
                }
                else
                {
                    add[i]++;   // 1増やす
                }

                if (!ext)       // 上記のインクリメント処理で繰り上がりが発生しなかった場合はこのループを終了
                {
                    break;
                }
            }

            // 32bitの数値で計算するための準備
            int orgAdd = (int)add0 << 24 | (int)add1 << 16 | (int)add2 << 8 | (int)add3;
            int decAdd = (int)add[0] << 24 | (int)add[1] << 16 | (int)add[2] << 8 | (int)add[3];
            int mask = (int)maskAdd0 << 24 | (int)maskAdd1 << 16 | (int)maskAdd2 << 8 | (int)maskAdd3;
            // 計算する際には8bit区切りで4つの数値に計算してはいけない
            if ((~orgAdd & mask) != (~decAdd & mask) || (decAdd & ~mask) == (~mask))   // 俗に言う255.255.255.255のアドレスにならないか(ブロードキャストアドレス)
            {
                return BesErrorID.ErrorGenericCntChg;
            }

            // ここまできたらマスク値が同じかつブロードキャストアドレスではないことが確定している
            // 数値を文字列へ変換
            ipAddress = string.Format("{0}.{1}.{2}.{3}", add[0], add[1], add[2], add[3]);
            // 0の場合は次のアドレスを設定する
            if ((decAdd & ~mask) == 0)
            {
                // 再起呼び出しはここだけ(ここに来た条件はネットワークアドレスの場合のみ)
                return BesUtil.NextIPAddress(ref ipAddress, netMask);    // decAddにはipAddressの値も含まれている
            }

            // Reached with ipAddress set to the new address only when its host bits are neither
            // all ones nor all zero; an all-zero host address is stepped again by the recursive
            // call, which leaves ipAddress at that zero address if the next step fails.
            return BesErrorID.ErrorSuccess;
        }


        // INSERT↓2.0.1 2012/10/12
        /// <summary>
        /// 表示用のローカル日時であるかを返す
        /// </summary>
        /// <param name="detail">コンテンツ詳細情報</param>
        /// <returns>true:表示用のローカル日時である様</returns>
        /// <returns>false:表示用のローカル日時でない様</returns>
        public static bool IsLocalTime(ContentsDetailInfo detail)
        {
            // Defaults to local time, which covers every content kind not tested below.
            bool local = true;

            // detail and detail.entity are dereferenced without checks. The five camera-recorded
            // kinds listed here always report standard time.
            if (ContentsKind.Mk3Contents == detail.entity.kind ||
                ContentsKind.WCAMContents == detail.entity.kind ||
                ContentsKind.Bwc2Contents == detail.entity.kind ||
                ContentsKind.Bwc4Contents == detail.entity.kind ||
                ContentsKind.Mk4Contents == detail.entity.kind)
            {
                // MK3・Wcam・Bwc2撮影データ
                local = false;
            }
            else if (ContentsKind.AVContents == detail.entity.kind)
            {
                // AVデータ
                var af = detail.file.Find(item =>
                    ContentsFileKind.AvFile == item.kind);
                // For AV content the first entry of kind AvFile decides through IsLocalTimeMeta;
                // with no such entry the result stays local.
                local = af == null ? true : IsLocalTimeMeta(af.fileName);
            }

            return local;
        }

        /// <summary>
        /// 表示用のローカル日時であるかを返す（メタファイル用）
        /// ファイル名判定による
        /// </summary>
        /// <param name="path">メタファイルパス</param>
        /// <returns>true:表示用のローカル日時である様</returns>
        /// <returns>false:表示用のローカル日時でない様</returns>
        public static bool IsLocalTimeMeta(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                // A null or empty path reports standard time, unlike an unrecognised name, which
                // reports local time.
                return false;
            }
            // カメラからのアップロード（/camera/upload/multiup.cgi）
            if (Path.GetFileName(path).Equals("tmpMetaFile.xml", StringComparison.OrdinalIgnoreCase))
            {
                // Compares the whole file name including its extension, ignoring case; the
                // directory part plays no role.
                return true;
            }
            // ファイルイベント登録（/camera/upload/updateda.cgi）の場合
            string s = Path.GetFileNameWithoutExtension(path).ToUpper();
            // Names are upper-cased and underscores removed before the checks, so
            // "20120101_120000l.xml" is tested as "20120101120000L".
            s = s.Replace("_", "");
            // An L anywhere in the name, including a lower-case l, marks local time.
            int n = s.IndexOf("L");
            if (0 <= n)
            {
                // ファイル名に「Ｌ」が含まれている場合は表示用ローカル日時
                return true;
            }
            long l;
            // A name made only of digits once underscores are removed, such as "20120101_120000",
            // reports standard time. long.TryParse with its default style also accepts a leading
            // sign and surrounding spaces, and a name of twenty or more digits overflows, fails
            // the parse and falls through to local time.
            if (long.TryParse(s, out l))
            {
                // ファイル名にアルファベットが含まれていなかった場合は標準日時
                return false;
            }
            // 不明の場合は表示用ローカル日時
            return true;
        }


        /// <summary>
        /// 表示用のローカル日時であるかを返す（ブックマーク用）
        /// ファイル名判定による
        /// </summary>
        /// <param name="path">メタファイルパス</param>
        /// <returns>true:表示用のローカル日時である様</returns>
        /// <returns>false:表示用のローカル日時でない様</returns>
        public static bool IsLocalTimeBookMark(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // Unlike IsLocalTimeMeta this removes every B rather than underscores: "B00012"
            // becomes "00012" and reports standard time, "BM00012" contains M and reports local
            // time, and "B_0001" is not numeric and reports local time.
            string s = Path.GetFileNameWithoutExtension(path).ToUpper();
            s = s.Replace("B", "");
            int l = s.IndexOf("M");
            if (0 <= l)
            {
                // ファイル名に「Ｍ」が含まれている場合は表示用ローカル日時
                return true;
            }
            long number;
            if (long.TryParse(s, out number))
            {
                // ファイル名にアルファベットが含まれていなかった場合は標準日時
                return false;
            }
            // 不明の場合は表示用ローカル日時
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected BesUtil()
        {
        }

        /// <summary>
        /// 空き容量チェック
        /// </summary>
        /// <param name="copyFolder">格納先フォルダ</param>
        /// <param name="drivePath">空き容量チェック先格納ドライブパス</param>
        /// <param name="account">アカウント</param>
        /// <param name="password">パスワード</param>
        /// <param name="free">空き容量</param>
        /// <returns>エラーID</returns>
        protected static BesErrorID GetFreeSpaceDrive(string copyFolder, string drivePath, string account, string password, out long free)
        {
            // free is only assigned after a complete run, so it stays 0 on every error return.
            free = 0;
            if (string.IsNullOrEmpty(copyFolder) || string.IsNullOrEmpty(drivePath))
            {
                BesOutputLog.OutputError("InvalidParam:CheckFreeSpaceDrive");
                // Both the folder to measure and the drive to query are required; either one
                // missing is a parameter error.
                return BesErrorID.ErrorGenericParam;
            }

            long copySize = 0;
            try
            {
                // ドライブ情報
                ulong total;
                ulong usable;
                ulong unuse;
                // ドライブ情報取得
                BesErrorID err = BesUtil.GetDriveSize(drivePath, account, password, out total, out  usable, out  unuse);
                // Only an invalid-account result stops here; any other result from GetDriveSize is
                // not checked and usable is used as returned.
                if (err == BesErrorID.ErrorPathInvalidAccount)
                {
                    return err;
                }

                // ファイルのみに対してサイズを取得して加算していく
                foreach (string file in Directory.GetFiles(copyFolder))
                {
                    // Only files directly inside copyFolder are counted; subfolders are not
                    // entered.
                    FileInfo info = new FileInfo(Path.Combine(copyFolder, file));
                    if ((FileAttributes.Directory & info.Attributes) == 0)
                    {
                        copySize += info.Length;
                    }
                }
                // Remaining space is usable bytes minus the folder's total size and can be
                // negative: 5,000,000 usable and 7,000,000 bytes of files give -2,000,000.
                free = (long)usable - copySize;
            }
            catch
            {
                // Any exception, such as a missing folder or denied access, is reported as
                // ErrorGenericSupport with free left at 0.
                return BesErrorID.ErrorGenericSupport;
            }

            // 結果を出力
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// メタファイルから事件情報を取得する
        /// </summary>
        /// <param name="xd">メタファイル</param>
        /// <param name="data">事件情報</param>
        /// <returns>エラーID</returns>
        protected static BesErrorID GetBECInfoFromMeta(ref XmlDocument xd, out XMLMetaData.XMLMetaBECInfo data)
        {
            // Created before the null check so the out value is non-null on every return.
            data = new XMLMetaData.XMLMetaBECInfo();

            //引数チェック
            if (xd == null)
            {
                return BesErrorID.ErrorGenericParam;
            }

            // GetElementsByTagName is case-sensitive and only the exact "BEC-Info" spelling is
            // accepted here.
            if (xd.GetElementsByTagName("BEC-Info").Count == 0)
            {
                return BesErrorID.ErrorGenericSupport;
            }

            //事件情報取得
            foreach (XmlNode n in xd.GetElementsByTagName("BEC-Info")[0].ChildNodes)
            {
                //事件ID
                if (n.Name == "CASEFILE")
                {
                    bool isImproper;

                    // Only CASEFILE children of the first BEC-Info element are read; their text is
                    // passed through ConvertStringForContents first.
                    string buf = BesUtil.ConvertStringForContents(n.InnerText, out isImproper);
                    // Null or blank results are skipped, so caseFileID stays null when no usable
                    // case ID exists.
                    if (buf != null && !(String.IsNullOrEmpty(buf.Trim())))
                    {
                        //初期化チェック
                        if (data.caseFileID == null)
                        {
                            data.caseFileID = new List<string>();
                        }

                        // Stored trimmed and in document order; duplicate IDs are kept.
                        data.caseFileID.Add(buf.Trim());
                    }
                }
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// メタファイルから位置情報を取得する
        /// </summary>
        /// <param name="xd">メタファイル</param>
        /// <param name="data">位置情報</param>
        /// <param name="timeZone">タイムゾーン</param>
        /// <param name="timeDiff">タイムゾーンのオフセット</param>
        /// <param name="local">表示用のローカル日時であるか</param>
        /// <returns>エラーID</returns>
        protected static BesErrorID GetPInfoFromMeta(ref XmlDocument xd, out List<XMLMetaData.XMLMetaPInfo> data, string timeZone, string timeDiff, bool local)
        {
            // A fresh empty list is returned on every path, including errors.
            data = new List<XMLMetaData.XMLMetaPInfo>();

            //引数チェック
            if (xd == null)
            {
                return BesErrorID.ErrorGenericParam;
            }

            // Tag lookup is case-sensitive, so both spellings are tried; "P-Info" wins when both
            // are present.
            string strName = "P-Info";
            if (xd.GetElementsByTagName(strName).Count == 0)
            {
                strName = "P-INFO";
                if (xd.GetElementsByTagName(strName).Count == 0)
                {
                    return BesErrorID.ErrorGenericSupport;
                }
            }

            //P-Info取得
            foreach (XmlNode n1 in xd.GetElementsByTagName(strName)[0].ChildNodes)
            {
                // One record per child of the first section, added in document order.
                XMLMetaData.XMLMetaPInfo buf = new XMLMetaData.XMLMetaPInfo();

                //No
                buf.no = (string)BesUtil.GetXmlAttrValue(n1.Attributes["no"]);

                // Inner children are matched by exact name; unknown names are ignored and a
                // repeated element overwrites the earlier value in the same record.
                foreach (XmlNode n in n1.ChildNodes)
                {
                    //TS時刻
                    if (n.Name == "TS")
                    {
                        // TS is converted with the caller's timeZone and timeDiff only when local
                        // is true; otherwise the raw text is kept.
                        buf.ts = local ? BesUtil.ConvertToLocalTime(n.InnerText, timeZone, timeDiff) : n.InnerText;
                    }
                    //Gｾﾝｻｰ情報
                    else if (n.Name == "G-STAT")
                    {
                        buf.gStart = n.InnerText;
                    }
                    //レーダー情報
                    else if (n.Name == "Radar" || n.Name == "Rader")
                    {
                        // Both spellings "Radar" and "Rader" fill the same radar fields.
                        foreach (XmlNode n3 in n.ChildNodes)
                        {
                            //ターゲット速度
                            if (n3.Name == "Target")
                            {
                                buf.radTarget = n3.InnerText;
                            }
                            //自車速度
                            else if (n3.Name == "Own")
                            {
                                buf.radOwn = n3.InnerText;
                            }
                        }
                    }
                    //GPS位置情報
                    else if (n.Name == "GPS")
                    {
                        foreach (XmlNode n4 in n.ChildNodes)
                        {
                            //GPS自車速度
                            if (n4.Name == "Own")
                            {
                                buf.gpsOwn = n4.InnerText;
                            }
                            //GPS緯度
                            else if (n4.Name == "Latitude")
                            {
                                buf.gpsLatitude = n4.InnerText;
                            }
                            //GPS経度
                            else if (n4.Name == "Longitude")
                            {
                                buf.gpsLongitude = n4.InnerText;
                            }
                            //GPS高度
                            else if (n4.Name == "Altitude")
                            {
                                buf.gpsAltitude = n4.InnerText;
                            }
                            //GPS TS
                            else if (n4.Name == "GPS_TS")
                            {
                                buf.gpsTS = n4.InnerText;
                            }
                        }
                    }
                    //Ｖ‐ｃｈ変更
                    else if (n.Name == "Change-V-CH")
                    {
                        buf.vCH = n.InnerText;
                    }
                    else if (n.Name == "TimeSync")
                    {
                        // TimeSync follows the same conversion rule as TS.
                        buf.timeSync = local ? BesUtil.ConvertToLocalTime(n.InnerText, timeZone, timeDiff) : n.InnerText;
                    }
                    //速度
                    else if (n.Name == "Speed")
                    {
                        buf.speed = n.InnerText;
                    }
                }

                //格納
                data.Add(buf);
            }

            return BesErrorID.ErrorSuccess;
        }

        // マージファイル 2011/12/24
        /// <summary>
        /// メタファイルから設定情報を取得する
        /// </summary>
        /// <param name="xd">メタファイル</param>
        /// <param name="data">ファイル情報</param>
        /// <param name="local">表示用のローカル日時であるか</param>
        /// <returns>エラーID</returns>
        protected static BesErrorID GetFileInfoFromMeta(ref XmlDocument xd, out XMLMetaData.XMLMetaFInfo data, bool local)
        {
            // Created before the null check so callers always receive a non-null object.
            data = new XMLMetaData.XMLMetaFInfo();

            //引数チェック
            if (xd == null)
            {
                return BesErrorID.ErrorGenericParam;
            }

            // Same spelling fallback as the P-Info reader; "F-Info" wins when both are present.
            string strName = "F-Info";
            if (xd.GetElementsByTagName(strName).Count == 0)
            {
                strName = "F-INFO";
                if (xd.GetElementsByTagName(strName).Count == 0)
                {
                    return BesErrorID.ErrorGenericSupport;
                }
            }

            //最初にTZの情報を取得しておく
            //タイムゾーン名1
            //タイムゾーン名2
            //グリニッジ標準時
            foreach (XmlNode n1 in xd.GetElementsByTagName(strName)[0].ChildNodes)
            {
                // Reads the time zone in a separate first pass because the PreST, RecST and RecET
                // conversions below use tZoneName1 and tZoneGMT; without it a time element placed
                // before TZoneInfo in the document would convert with those fields still unset.
                if (n1.Name == "TZone")
                {
                    data.tZoneName1 = n1.InnerText;
                }
                else if (n1.Name == "TZoneInfo")
                {
                    // name1 from TZoneInfo and the text of TZone both write tZoneName1, so
                    // whichever comes later in the document wins.
                    data.tZoneName1 = (string)BesUtil.GetXmlAttrValue(n1.Attributes["name1"]);
                    data.tZoneName2 = (string)BesUtil.GetXmlAttrValue(n1.Attributes["name2"]);
                    data.tZoneGMT = (string)BesUtil.GetXmlAttrValue(n1.Attributes["gmt"]);
                }
            }

            //F-Info取得
            foreach (XmlNode n1 in xd.GetElementsByTagName(strName)[0].ChildNodes)
            {
                //ﾌｧｲﾙ名称
                if (n1.Name == "F-Name" && n1.HasChildNodes)
                {
                    // The HasChildNodes checks mean an empty element such as <F-Name/> leaves the
                    // field at its initial value instead of setting an empty string.
                    data.fileName = n1.InnerText;
                }
                //録画モード
                else if (n1.Name == "RecMode")
                {
                    data.recModeInterval = (string)BesUtil.GetXmlAttrValue(n1.Attributes["interval"]);
                    data.recModeLoop = (string)BesUtil.GetXmlAttrValue(n1.Attributes["loop"]);
                }
                //ﾌﾟﾘ-録 ﾌｧｲﾙ名
                else if (n1.Name == "PrevF-Name" && n1.HasChildNodes)
                {
                    data.prevFileName = n1.InnerText;
                }
                //ﾎﾟｽﾄ-録 ﾌｧｲﾙ名
                else if (n1.Name == "NextF-Name" && n1.HasChildNodes)
                {
                    data.nextFileName = n1.InnerText;
                }
                //前後ﾌｧｲﾙﾑｷ
                else if (n1.Name == "EV" && n1.HasChildNodes)
                {
                    data.ev = n1.InnerText;
                }
                //タイムゾーン名1
                else if (n1.Name == "TZone")
                {
                    data.tZoneName1 = n1.InnerText;
                }
                //タイムゾーン名2、グリニッジ標準時
                else if (n1.Name == "TZoneInfo")
                {
                    // The second pass reads the same zone values again in the same order, so they
                    // end as the first pass left them.
                    data.tZoneName1 = (string)BesUtil.GetXmlAttrValue(n1.Attributes["name1"]);
                    data.tZoneName2 = (string)BesUtil.GetXmlAttrValue(n1.Attributes["name2"]);
                    data.tZoneGMT = (string)BesUtil.GetXmlAttrValue(n1.Attributes["gmt"]);
                }
                //ﾌﾟﾘ-録開始時間
                else if (n1.Name == "PreST" && n1.HasChildNodes)
                {
                    // Conversion uses tZoneName1 and tZoneGMT; tZoneName2 is never used for
                    // conversion.
                    data.preST = local ? BesUtil.ConvertToLocalTime(n1.InnerText, data.tZoneName1, data.tZoneGMT) : n1.InnerText;
                }
                //動画記録開始時間
                else if (n1.Name == "RecST" && n1.HasChildNodes)
                {
                    data.recST = local ? BesUtil.ConvertToLocalTime(n1.InnerText, data.tZoneName1, data.tZoneGMT) : n1.InnerText;
                }
                //動画記録終了時間
                else if (n1.Name == "RecET" && n1.HasChildNodes)
                {
                    data.recET = local ? BesUtil.ConvertToLocalTime(n1.InnerText, data.tZoneName1, data.tZoneGMT) : n1.InnerText;
                    // utcRecET keeps the unconverted end time only when recET holds a converted
                    // value; otherwise it is null because recET already holds the raw text.
                    data.utcRecET = local ? n1.InnerText : null;
                }
                //再生時間
                else if (n1.Name == "RecDR" && n1.HasChildNodes)
                {
                    data.recDR = n1.InnerText;
                }
                //ビットレート
                if (n1.Name == "RecRate" && n1.HasChildNodes)
                {
                    // RecRate is tested with its own if, outside the else-if chain, and builds a
                    // single video stream with id "0", output "1" and no OSD settings. Each
                    // occurrence starts a new list, so a later RecRate or StreamInfo replaces it.
                    data.stream = new List<XMLMetaData.XMLMetaStreamInfo>();
                    var tmp = new XMLMetaData.XMLMetaStreamInfo();
                    tmp.id = "0";
                    tmp.type = "video";
                    tmp.output = "1";
                    tmp.recRate = n1.InnerText;
                    tmp.osdArea = null;
                    tmp.osdDate = null;
                    tmp.osdGPIO = null;
                    tmp.osdPos = null;
                    tmp.osdStyle = null;
                    tmp.osdSW = null;
                    data.stream.Add(tmp);
                }

                //ストリーム
                if (n1.Name == "StreamInfo")
                {
                    // Builds one stream per child from its id, type and out attributes plus any
                    // RecRate and OSD children, replacing any list made earlier.
                    data.stream = new List<XMLMetaData.XMLMetaStreamInfo>();
                    foreach (XmlNode n2 in n1.ChildNodes)
                    {
                        var tmp = new XMLMetaData.XMLMetaStreamInfo();
                        tmp.id = (string)BesUtil.GetXmlAttrValue(n2.Attributes["id"]);
                        tmp.type = (string)BesUtil.GetXmlAttrValue(n2.Attributes["type"]);
                        tmp.output = (string)BesUtil.GetXmlAttrValue(n2.Attributes["out"]);
                        foreach (XmlNode n3 in n2.ChildNodes)
                        {
                            if (n3.Name == "RecRate")
                            {
                                tmp.recRate = n3.InnerText;
                            }
                            else if (n3.Name == "OSD")
                            {
                                tmp.osdSW = (string)BesUtil.GetXmlAttrValue(n3.Attributes["sw"]);
                                tmp.osdArea = (string)BesUtil.GetXmlAttrValue(n3.Attributes["src-area"]);
                                tmp.osdDate = (string)BesUtil.GetXmlAttrValue(n3.Attributes["date"]);
                                tmp.osdStyle = (string)BesUtil.GetXmlAttrValue(n3.Attributes["style"]);
                                tmp.osdPos = (string)BesUtil.GetXmlAttrValue(n3.Attributes["pos"]);
                                tmp.osdGPIO = (string)BesUtil.GetXmlAttrValue(n3.Attributes["gpio"]);
                            }
                        }
                        data.stream.Add(tmp);
                    }
                }

                //ビデオ入力機器情報
                else if (n1.Name == "VideoIn")
                {
                    // VideoIn and AudioIn each start a new list per occurrence; a device name is
                    // stored only when the child element has content.
                    data.videoIn = new List<XMLMetaData.XMLMetaInInfo>();
                    foreach (XmlNode n2 in n1.ChildNodes)
                    {
                        XMLMetaData.XMLMetaInInfo buf = new XMLMetaData.XMLMetaInInfo();

                        buf.no = (string)BesUtil.GetXmlAttrValue(n2.Attributes["no"]);
                        buf.sw = (string)BesUtil.GetXmlAttrValue(n2.Attributes["sw"]);

                        if (n2.HasChildNodes)
                        {
                            buf.name = n2.InnerText;
                        }

                        data.videoIn.Add(buf);
                    }
                }
                //オーディオ入力機器情報
                else if (n1.Name == "AudioIn")
                {
                    data.audioIn = new List<XMLMetaData.XMLMetaInInfo>();
                    foreach (XmlNode n2 in n1.ChildNodes)
                    {
                        XMLMetaData.XMLMetaInInfo buf = new XMLMetaData.XMLMetaInInfo();

                        buf.no = (string)BesUtil.GetXmlAttrValue(n2.Attributes["no"]);
                        buf.sw = (string)BesUtil.GetXmlAttrValue(n2.Attributes["sw"]);

                        if (n2.HasChildNodes)
                        {
                            buf.name = n2.InnerText;
                        }

                        data.audioIn.Add(buf);
                    }
                }
                //ビデオプリセット情報
                else if (n1.Name == "V-Preset")
                {
                    // One preset entry per child of V-Preset, numbered by its no attribute, with
                    // its PresetVideo children read from their attributes.
                    data.preset = new List<XMLMetaData.XMLMetaPresetInfo>();
                    foreach (XmlNode n2 in n1.ChildNodes)
                    {
                        XMLMetaData.XMLMetaPresetInfo buf1 = new XMLMetaData.XMLMetaPresetInfo();
                        buf1.preset = new List<XMLMetaData.XMLMetaPresetVideo>();
                        XMLMetaData.XMLMetaPresetVideo buf2 = new XMLMetaData.XMLMetaPresetVideo();

                        buf1.no = (string)BesUtil.GetXmlAttrValue(n2.Attributes["no"]);
                        foreach (XmlNode n3 in n2.ChildNodes)
                        {
                            if (n3.Name == "PresetVideo")
                            {
                                buf2.output = (string)BesUtil.GetXmlAttrValue(n3.Attributes["out"]);
                                buf2.numinputs = (string)BesUtil.GetXmlAttrValue(n3.Attributes["numinputs"]);
                                buf2.style = (string)BesUtil.GetXmlAttrValue(n3.Attributes["style"]);
                                buf2.input = (string)BesUtil.GetXmlAttrValue(n3.Attributes["in"]);
                                buf1.preset.Add(buf2);
                            }
                        }

                        //ﾃﾞｰﾀ追加
                        data.preset.Add(buf1);
                    }
                }
                //ｶﾒﾗID
                else if (n1.Name == "V-CH" && n1.HasChildNodes)
                {
                    data.vCH = n1.InnerText;
                }
                //撮影日時設定
                else if (n1.Name == "Shift")
                {
                    foreach (XmlNode n2 in n1.ChildNodes)
                    {
                        //時刻修正
                        if (n2.Name == "PTN")
                        {
                            // The PTN text is stored in field3; S-TD and E-TD go to sTD and eTD.
                            data.field3 = n2.InnerText;
                        }
                        //補正時間1
                        else if (n2.Name == "S-TD")
                        {
                            data.sTD = n2.InnerText;
                        }
                        //補正時間2
                        else if (n2.Name == "E-TD")
                        {
                            data.eTD = n2.InnerText;
                        }
                    }
                }

                //立会人
                else if (n1.Name == "Officers")
                {
                    data.officer = new List<XMLMetaData.XMLMetaOfficerInfo>();
                    foreach (XmlNode n2 in n1.ChildNodes)
                    {
                        XMLMetaData.XMLMetaOfficerInfo buf = new XMLMetaData.XMLMetaOfficerInfo();

                        buf.no = (string)BesUtil.GetXmlAttrValue(n2.Attributes["no"]);

                        foreach (XmlNode n3 in n2.ChildNodes)
                        {
                            //氏名（名）
                            if (n3.Name == "First")
                            {
                                // Empty name parts and IDs are stored as null rather than as empty
                                // strings.
                                buf.first = string.IsNullOrEmpty(n3.InnerText) ? null : n3.InnerText;
                            }
                            //氏名（名　ミドル）
                            else if (n3.Name == "Middle")
                            {
                                buf.middle = string.IsNullOrEmpty(n3.InnerText) ? null : n3.InnerText;
                            }
                            //氏名（姓）
                            else if (n3.Name == "Last")
                            {
                                buf.last = string.IsNullOrEmpty(n3.InnerText) ? null : n3.InnerText;
                            }
                            //立会人ＩＤ
                            else if (n3.Name == "O-ID")
                            {
                                buf.oid = string.IsNullOrEmpty(n3.InnerText) ? null : n3.InnerText;
                            }
                        }

                        //すべて空であれば回避
                        if (string.IsNullOrEmpty((
                                (string.IsNullOrEmpty(buf.first) ? string.Empty : buf.first) +
                                (string.IsNullOrEmpty(buf.middle) ? string.Empty : buf.middle) +
                                (string.IsNullOrEmpty(buf.last) ? string.Empty : buf.last) +
                                (string.IsNullOrEmpty(buf.oid) ? string.Empty : buf.oid)
                            ).Replace("-", string.Empty)))
                        {
                            // When all four values together are empty after hyphens are removed,
                            // all four are cleared; Last "-" with O-ID "--" counts as empty. The
                            // entry is still added, so the list keeps one entry per child.
                            buf.first = null;
                            buf.middle = null;
                            buf.last = null;
                            buf.oid = null;
                        }

                        data.officer.Add(buf);
                    }
                }

                //取締用途
                else if (n1.Name == "V-ID" && n1.HasChildNodes)
                {
                    data.field5 = n1.InnerText;
                }

                //所属域
                else if (n1.Name == "Area" && n1.HasChildNodes)
                {
                    data.field4 = n1.InnerText;
                }

                //取締り対象
                else if (n1.Name == "UnitName" && n1.HasChildNodes)
                {
                    data.field2 = n1.InnerText;
                }

                //機関名
                else if (n1.Name == "Agency" && n1.HasChildNodes)
                {
                    data.field1 = n1.InnerText;
                }

                //ASN情報
                else if (n1.Name == "GPIO" && n1.HasChildNodes)
                {
                    // Each GPIO element replaces the ASN list and sets the switch state from its
                    // sw attribute.
                    data.gpio.asn = new List<XMLMetaData.XMLMetaASNInfo>();
                    data.gpio.sw = (string)BesUtil.GetXmlAttrValue(n1.Attributes["sw"]);
                    foreach (XmlNode n2 in n1.ChildNodes)
                    {
                        XMLMetaData.XMLMetaASNInfo buf = new XMLMetaData.XMLMetaASNInfo();

                        buf.no = (string)BesUtil.GetXmlAttrValue(n2.Attributes["no"]);
                        buf.ev = (string)BesUtil.GetXmlAttrValue(n2.Attributes["ev"]);

                        foreach (XmlNode n3 in n2.ChildNodes)
                        {
                            if (n3.Name == "NAME")
                            {
                                buf.name = n3.InnerText;
                            }
                            else if (n3.Name == "ICON")
                            {
                                buf.iconText = n3.InnerText;
                                // An ICON child supplies both the icon text and its sw attribute.
                                buf.iconSW = (string)BesUtil.GetXmlAttrValue(n3.Attributes["sw"]);
                            }
                        }

                        data.gpio.asn.Add(buf);
                    }
                }

                //レーダー目標
                else if (n1.Name == "R-Speed")
                {
                    // Unlike most entries, R-Speed has no HasChildNodes check; an empty element
                    // simply finds no children.
                    foreach (XmlNode n2 in n1.ChildNodes)
                    {
                        //ターゲット速度
                        if (n2.Name == "Target")
                        {
                            data.target = n2.InnerText;
                        }
                        //自車速度
                        else if (n2.Name == "Own")
                        {
                            data.own = n2.InnerText;
                        }
                        //単位
                        else if (n2.Name == "Unit")
                        {
                            data.unit = n2.InnerText;
                        }
                        // 2.8.5
                        // 自車速度反映設定
                        else if (n2.Name == "OwnSelect")
                        {
                            // OwnSelect is read alongside the other radar speed fields.
                            data.ownSelect = n2.InnerText;
                        }
                    }
                }

                //ＧＳ申請結果
                else if (n1.Name == "GS" && n1.HasChildNodes)
                {
                    data.gs = n1.InnerText;
                }

                // 2.6.4 メタファイル記録項目変更
                //カード交換期限
                else if (n1.Name == "CardReplacementTime" && n1.HasChildNodes)
                {
                    // Stored as raw text with no date parsing.
                    data.cardRepTime = n1.InnerText;
                }

                // 2.6.8 緊急制御停止コマンドEV取得
                //停止ev情報受信
                else if (n1.Name == "StopEV" && n1.HasChildNodes)
                {
                    // Raw text; empty StopEV elements are skipped by the HasChildNodes check.
                    data.stopEV = n1.InnerText;
                }
            }

            // Success is returned once the section exists, even if none of its children matched a
            // known name.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// メタファイルからビデオ情報を取得する
        /// </summary>
        /// <param name="xd">メタファイル</param>
        /// <param name="data">ビデオ情報</param>
        /// <returns>エラーID</returns>
        protected static BesErrorID GetVideoInfoFromMeta(ref XmlDocument xd, out XMLMetaData.XMLMetaVInfo data)
        {
            // Created before the null check so the out value is non-null on every return.
            data = new XMLMetaData.XMLMetaVInfo();

            //引数チェック
            if (xd == null)
            {
                return BesErrorID.ErrorGenericParam;
            }

            // Same case-sensitive spelling fallback as the other readers; "V-Info" wins when both
            // are present.
            string strName = "V-Info";
            if (xd.GetElementsByTagName(strName).Count == 0)
            {
                strName = "V-INFO";
                if (xd.GetElementsByTagName(strName).Count == 0)
                {
                    return BesErrorID.ErrorGenericSupport;
                }
            }

            //V-Info取得
            foreach (XmlNode n1 in xd.GetElementsByTagName(strName)[0].ChildNodes)
            {
                //撮影装置バージョン
                if (n1.Name == "RecorderVersion")
                {
                    // These are separate ifs rather than an else-if chain, but a node has one
                    // name, so at most one branch runs per child; repeated elements overwrite
                    // earlier values.
                    data.recVersion = n1.InnerText;
                }
                //メタバージョン
                if (n1.Name == "MetaVersion")
                {
                    data.metaVersion = n1.InnerText;
                }
                //ビデオフォーマット
                if (n1.Name == "TVSystem")
                {
                    data.TVSystem = n1.InnerText;
                }
                //ファームウェアバージョン
                if (n1.Name == "FirmwareVersion")
                {
                    data.firmwareVersion = n1.InnerText;
                }
                //撮影装置(透かし情報追加)
                if (n1.Name == "Recorder")
                {
                    // Only the serial attribute of Recorder is read; its text content is not used.
                    data.recorderSerial = (string)BesUtil.GetXmlAttrValue(n1.Attributes["serial"]);
                }
                //スロット1
                if (n1.Name == "Slot1")
                {
                    // Each slot element supplies the card and serial attributes; a slot missing
                    // from the document leaves both fields at their initial values.
                    data.slot1Card = (string)BesUtil.GetXmlAttrValue(n1.Attributes["card"]);
                    data.slot1Serial = (string)BesUtil.GetXmlAttrValue(n1.Attributes["serial"]);
                }
                //スロット2
                if (n1.Name == "Slot2")
                {
                    data.slot2Card = (string)BesUtil.GetXmlAttrValue(n1.Attributes["card"]);
                    data.slot2Serial = (string)BesUtil.GetXmlAttrValue(n1.Attributes["serial"]);
                }
                //スロット3
                if (n1.Name == "Slot3")
                {
                    data.slot3Card = (string)BesUtil.GetXmlAttrValue(n1.Attributes["card"]);
                    data.slot3Serial = (string)BesUtil.GetXmlAttrValue(n1.Attributes["serial"]);
                }
                //スロット4
                if (n1.Name == "Slot4")
                {
                    data.slot4Card = (string)BesUtil.GetXmlAttrValue(n1.Attributes["card"]);
                    data.slot4Serial = (string)BesUtil.GetXmlAttrValue(n1.Attributes["serial"]);
                }
            }

            return BesErrorID.ErrorSuccess;
        }
    }
}
