/*
 * Helpers that convert enum values to and from the VPU strings in a lookup table keyed by enum
 * type name, convert dates to and from "MM-dd-yyyy HH:mm:ss" text, deep-copy objects through
 * binary serialization, and validate, normalize and step IPv4 addresses. SplitIPAddress is the
 * shared parser. CheckIPAddress and NextIPAddress both call it and work on the four octet bytes it
 * returns, and because it takes the address by ref it can rewrite the caller's string into a
 * normalized form. Other helpers take a slot number or a slot-relative path from a file path,
 * classify video resolutions, look up a MAC address through the Windows SendARP call, and wrap two
 * more native calls. IPAddressRange holds a start, end and netmask triple for hot standby use.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Controls;

using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 共通処理クラス
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public static class Utility
    {
        /// <summary>
        /// IPアドレス範囲構造
        /// ホットスタンバイで使用する。
        /// </summary>
        public struct IPAddressRange
        {
            #region メンバ

            /// <summary>
            /// The range is stored as plain text. Nothing in the struct checks that these strings
            /// are addresses or that start is below end.
            /// </summary>
            private string start;
            private string end;
            private string netmask;

            /// <summary>
            /// 開始IP
            /// </summary>
            public string Start
            {
                get { return start; }
                set { start = value; }
            }

            /// <summary>
            /// 終了IP
            /// </summary>
            public string End
            {
                get { return end; }
                set { end = value; }
            }

            /// <summary>
            /// ネットマスク
            /// </summary>
            public string NetMask
            {
                get { return netmask; }
                set { netmask = value; }
            }

            #endregion メンバ

            #region publicメソッド

            /// <summary>
            /// コンストラクタ（netmaskも登録する場合）
            /// </summary>
            /// <param name="start">開始IP</param>
            /// <param name="end">終了IP</param>
            /// <param name="netmask">ネットマスク</param>
            public IPAddressRange(string start, string end, string netmask)
            {
                this.start = start;
                this.end = end;
                this.netmask = netmask;
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="start">開始IP</param>
            /// <param name="end">終了IP</param>
            public IPAddressRange(string start, string end)
            {
                this.start = start;
                this.end = end;
                // The two-argument form fills in the mask 255.255.255.0. A range built this way
                // therefore differs in IsSame from one given any other mask.
                this.netmask = "255.255.255.0";
            }

            /// <summary>
            /// 指定のIPアドレスリストと同じかどうか
            /// </summary>
            /// <param name="iplist">IPアドレスリスト</param>
            /// <returns>true:同じ、false:そうではない</returns>
            public bool IsSame(IPAddressRange iplist)
            {
                if (this.start != iplist.Start)
                {
                    return false;
                }

                // The End property returns the same field that start and netmask are compared
                // against beside it, so this is still a direct field comparison.
                if (this.End != iplist.End)
                {
                    return false;
                }

                if (this.netmask != iplist.NetMask)
                {
                    return false;
                }

                return true;
            }

            #endregion publicメソッド
        }

        // ==============================================================================
        // MACアドレス取得API 2016/3/28
        // ==============================================================================
        [System.Runtime.InteropServices.DllImport( "iphlpapi.dll", ExactSpelling = true )]
        private static extern int SendARP( Int32 DestIP,
                                           Int32 SrcIP,
                                           Byte[] pMacAddr,
                                           ref Int32 PhyAddrLen );

        #region enumとstringを変換する処理

        /// <summary>
        /// VPU文字列からEnum型に変換
        /// </summary>
        /// <typeparam name="EnumType"> 変換先Enum型 </typeparam>
        /// <param name="target"> 変換元VPU文字列 </param>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static bool VPUStringToEnum<EnumType>(string target, ref EnumType enumValue)
        {
            //1.定義テーブルより、整数値表現または文字列値表現の文字列を取得する。
            for (int i = 0; i < table.Length; i++)
            {
                // Rows are matched on the runtime type's short name. Two enums with the same name
                // in different namespaces share one row, and the first matching row wins.
                if (table[i][0] == enumValue.GetType().Name)
                {
                    // Column 0 holds the type name, so the search starts at 1. Matching is
                    // case-sensitive, so "InCar" and "INCAR" in the AudioInputSource row are
                    // separate entries with values 1 and 2. A string repeated in a row would
                    // resolve to its first position.
                    for (int j = 1; j < table[i].Length; j++)
                    {
                        if (table[i][j] == target)
                        {
                            // The column position minus one becomes the enum's numeric value. In
                            // the AGCLevelValue row, "MID" sits at j = 3, giving value 2. This
                            // holds only while the enum's members are numbered 0, 1, 2... in the
                            // same order as the row.
                            enumValue = (EnumType)(object)(j - 1);
                            return true;
                        }
                    }
                    // A known type given an unknown string logs the enum's current value and
                    // returns false, leaving enumValue unchanged.
                    ICVApplication.AppLogger.Error( enumValue.ToString() );
                    return false;
                }
            }
            // Reached when no row names this enum type. enumValue is left as passed in.
            ICVApplication.AppLogger.Error( "-" );
            return false;
        }

        /// <summary>
        /// Enum型からVPU文字列に変換
        /// </summary>
        /// <typeparam name="EnumType"> 変換先Enum型 </typeparam>
        /// <param name="enumValue"> 変換元Enum型 </param>
        /// <returns> VPU文字列 </returns>
        public static string EnumToVPUString<EnumType>(EnumType enumValue)
        {
            //1.定義テーブルより、変換先の文字列を取得する。
            for (int i = 0; i < table.Length; i++)
            {
                if (table[i][0] == enumValue.GetType().Name)
                {
                    // The enum's numeric value picks the column: value 0 maps to table[i][1],
                    // because column 0 holds the type name.
                    int index = (int)Convert.ChangeType(enumValue, enumValue.GetType());
                    // A negative value, or one past the last string, yields an empty string
                    // without logging. For SwitchValue, value 2 is already out of range because
                    // its row has only ON and OFF.
                    if (index < 0 || index >= (table[i].Length - 1))
                    {
                        return "";
                    }
                    return table[i][index + 1];
                }
            }
            // An unknown enum type also returns an empty string, so the result alone does not tell
            // this case apart from an out-of-range value.
            ICVApplication.AppLogger.Error("");
            return "";
        }

        #endregion enumとstringを変換する処理

        #region DateTimeとstringを変換する処理

        /// <summary>
        /// stringをDateTime型に変換
        /// </summary>
        /// <param name="stringDateTime"> 変換元文字列 </param>
        /// <returns> 変換先DateTime型 </returns>
        public static DateTime ConvertStringToDateTime(string stringDateTime)
        {
            // A new format object is built on each call. Its full pattern is set to the same
            // month-day-year layout that ConvertDateTimeToString writes, and the object is passed
            // to Convert.ToDateTime as the provider.
            System.Globalization.DateTimeFormatInfo dateTimeFormat = new System.Globalization.DateTimeFormatInfo();
            dateTimeFormat.FullDateTimePattern = "MM-dd-yyyy HH:mm:ss";
            DateTime dateTime;
            try
            {
                dateTime = Convert.ToDateTime( stringDateTime, dateTimeFormat );
            }
            catch (FormatException)
            {
                ICVApplication.AppLogger.Error(stringDateTime);
                // Unparseable text is logged and yields the zero-tick DateTime, equal to
                // DateTime.MinValue, instead of throwing. Callers must check for that value to
                // detect failure.
                return new DateTime(0);
            }
            return dateTime;
        }

        /// <summary>
        /// DateTime型をstringに変換
        /// </summary>
        /// <param name="dateTime"> 変換元DateTime型 </param>
        /// <returns> 変換先文字列 </returns>
        public static string ConvertDateTimeToString(DateTime dateTime)
        {
            // Writes month, day, four-digit year and 24-hour time, the layout
            // ConvertStringToDateTime is set up to read back.
            return dateTime.ToString("MM-dd-yyyy HH:mm:ss");
        }

        #endregion DateTimeとstringを変換する処理

        #region 静的メソッド
        /// <summary>
        /// オブジェクトを複製する
        /// </summary>
        /// <typeparam name="ObjectType">複製するオブジェクトの型</typeparam>
        /// <param name="obj">複製するオブジェクト</param>
        /// <returns>複製したオブジェクト</returns>
        /// <exception cref="Exception">メモリ不足等</exception>
        /// <exception cref="InvalidCastException">変換に失敗</exception>
        /// <exception cref="System.Runtime.Serialization.SerializationException">シリアライズでの例外</exception>
        public static ObjectType CloneObject<ObjectType>(ObjectType obj)
            where ObjectType : class
        {
            ObjectType result;

            //再変換回避
            if (obj == null)
            {
                // A null source returns null at once, without touching the formatter.
                result = default(ObjectType);
                return result;
            }

            using (MemoryStream st = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();

                // Every object reachable from obj is written, so the copy is deep. Every type in
                // that graph must be serializable, or Serialize throws.
                formatter.Serialize(st, obj);

                //最初に戻す
                st.Position = 0;

                // The stream was rewound to position 0 so that Deserialize reads exactly what was
                // just written. The result shares no references with obj.
                result = (ObjectType)formatter.Deserialize(st);
            }
            return result;
        }

        /// <summary>
        /// IPアドレス、netmaskが正しいかをチェック
        /// </summary>
        /// <param name="fromIP">[in]fromIPアドレス</param>
        /// <param name="toIP">[in]toIPアドレス</param>
        /// <param name="netMask">[out]netmask</param>
        /// <returns>
        /// true		正常
        /// false	異常
        /// </returns>
        public static bool CheckIPAddress(ref string fromIP, ref string toIP, out string netMask)
        {
            bool result = true;
            netMask = "0.0.0.0";

            byte F_OCT1, F_OCT2, F_OCT3, F_OCT4;
            byte T_OCT1, T_OCT2, T_OCT3, T_OCT4;

            F_OCT1 = F_OCT2 = F_OCT3 = F_OCT4 = 0;
            T_OCT1 = T_OCT2 = T_OCT3 = T_OCT4 = 0;

            //開始IP、終了IP存在チェック
            if (Utility.SplitIPAddress(ref fromIP, out F_OCT1, out F_OCT2, out F_OCT3, out F_OCT4) == false ||
                Utility.SplitIPAddress(ref toIP, out T_OCT1, out T_OCT2, out T_OCT3, out T_OCT4) == false)
            {
                // SplitIPAddress takes both strings by ref and may already have rewritten the
                // caller's fromIP or toIP, even when it fails.
                result = false;
            }

            //開始IP、終了IPの大きさチェック
            if (result == true)
            {
                string startIP = string.Format("{0,0:D3}{1,0:D3}{2,0:D3}{3,0:D3}", F_OCT1, F_OCT2, F_OCT3, F_OCT4);
                string endIP = string.Format("{0,0:D3}{1,0:D3}{2,0:D3}{3,0:D3}", T_OCT1, T_OCT2, T_OCT3, T_OCT4);

                long start, end;
                if (long.TryParse(startIP, out start) && long.TryParse(endIP, out end) == true)
                {
                    // A range whose end is below its start fails. Equal start and end pass.
                    if (long.Parse(endIP) < long.Parse(startIP))
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }

            //ネットマスクをチェックする
            if (result == true)
            {
                // ip holds the start octets and endd the end octets for the bit-by-bit comparison.
                // mask collects the bits they share.
                byte[] ip = { F_OCT1, F_OCT2, F_OCT3, F_OCT4 };
                byte[] endd = { T_OCT1, T_OCT2, T_OCT3, T_OCT4 };
                byte[] mask = { 0, 0, 0, 0 };

                int i;
                byte check = 128;
                // The mask is built from the leading bits the two addresses share. Bits are taken
                // from the top of the first octet downward while they match, and the first
                // differing bit ends both loops.
                for (i = 0; i < 4; i++)
                {
                    for (check = 128; check != 0; check >>= 1)
                    {
                        if ((endd[i] & check) != (ip[i] & check))
                        {
                            break;
                        }
                        mask[i] |= check;
                    }
                    // check is non-zero only when the inner loop broke early. A fully matching
                    // octet leaves check at 0 and lets the next octet be examined.
                    if (check != 0)
                    {
                        break;
                    }
                }
                // Addresses that differ in the very first bit share no prefix and are rejected.
                // Identical start and end addresses yield 255.255.255.255.
                if (mask[0] == 0)
                {
                    result = false;
                }
                else
                {
                    netMask = String.Format("{0}.{1}.{2}.{3}", mask[0], mask[1], mask[2], mask[3]);
                }
            }
            return result;
        }

        /// <summary>
        /// 指定した、IPアドレスの次のIPを取得する
        /// </summary>
        /// <param name="ipAddress">[in|out]IPアドレス</param>
        /// <param name="netMask">[in]ネットマスク</param>
        /// <returns>true:取得成功、false:取得失敗</returns>
        public static bool NextIPAddress(ref string ipAddress, string netMask)
        {
            bool result = true;

            byte F_OCT1, F_OCT2, F_OCT3, F_OCT4;
            byte T_OCT1, T_OCT2, T_OCT3, T_OCT4;
            F_OCT1 = F_OCT2 = F_OCT3 = F_OCT4 = 0;
            T_OCT1 = T_OCT2 = T_OCT3 = T_OCT4 = 0;

            //開始IP、終了IP存在チェック
            if (Utility.SplitIPAddress(ref ipAddress, out F_OCT1, out F_OCT2, out F_OCT3, out F_OCT4) == false ||
                Utility.SplitIPAddress(ref netMask, out T_OCT1, out T_OCT2, out T_OCT3, out T_OCT4) == false)
            {
                // Either string failing to parse returns false. ipAddress keeps whatever form
                // SplitIPAddress gave it.
                result = false;
            }
            else
            {
                byte[] src = { F_OCT1, F_OCT2, F_OCT3, F_OCT4 };
                bool flow = false;
                for (int i = 3; i >= 0; i--)
                {
                    flow = false;
                    if (src[i] != 255)
                    {
                        src[i]++;
                    }
                    else
                    {
                        src[i] = 0;
                        flow = true;
                    }
                    if (flow == false)
                    {
                        break;
                    }
                }

                // The old address, new address and mask are packed into 32-bit ints. A first octet
                // of 128 or more makes the int negative, which does not affect the bitwise tests
                // that follow.
                int master = (F_OCT1 << 24 | F_OCT2 << 16 | F_OCT3 << 8 | F_OCT4);
                int newip = (src[0] << 24 | src[1] << 16 | src[2] << 8 | src[3]);

                int mask = (T_OCT1 << 24 | T_OCT2 << 16 | T_OCT3 << 8 | T_OCT4);

                if ((master & mask) != (newip & mask) || (newip & ~mask) == ~mask)
                {
                    result = false;

                }
                else
                {
                    // IPを作成する。
                    ipAddress = String.Format("{0}.{1}.{2}.{3}", src[0], src[1], src[2], src[3]);
                    // If the new address has all host bits zero, the method steps again from it.
                    // ipAddress has already been rewritten before that recursive call, so a
                    // failing recursion returns false with the rewritten address left in place.
                    if ((newip & ~mask) == 0)
                    {
                        result = NextIPAddress(ref ipAddress,netMask);
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// IPアドレスを4つに分割
        /// </summary>
        /// <param name="ipAddr">[in|out]IPアドレス</param>
        /// <param name="first">[out]前方8ビットの値</param>
        /// <param name="second">[out]第2オクテットの値</param>
        /// <param name="third">[out]第3オクテットの値</param>
        /// <param name="fourth">[out]後方8ビットの値</param>
        /// <returns>
        /// true		   正常終了
        /// false       異常終了
        /// </returns>
        public static bool SplitIPAddress(ref string ipAddr, out byte first, out byte second, out byte third, out byte fourth)
        {
            bool result = true;

            // All four outputs start at zero so they are defined on every failing path.
            first = 0;
            second = 0;
            third = 0;
            fourth = 0;

            // IPアドレスのパースをする
            if (string.IsNullOrEmpty(ipAddr) == true)
            {
                result = false;
            }
            else
            {
                System.Net.IPAddress ipaddress = null;

                // Text that IPAddress.TryParse rejects gets a second chance after leading zeros
                // are stripped from each dot-separated part.
                if (System.Net.IPAddress.TryParse(ipAddr, out ipaddress) == false)
                {
                    //ドットで分割する
                    string[] temp = ipAddr.Split(new char[] { '.' });
                    if (temp.Length != 4)
                    {
                        result = false;
                    }
                    else
                    {
                        //先頭から0を取り除く
                        char[] charArray = { '0' };
                        // Rewrites the caller's string through ref. A part such as "001" becomes
                        // "1", and a part made only of zeros, such as "000", becomes "0". The
                        // rewrite happens before the second parse, so it remains even if that
                        // parse fails.
                        ipAddr = string.Format("{0}.{1}.{2}.{3}",
                            string.IsNullOrEmpty(temp[0].TrimStart(charArray)) == true ? "0" : temp[0].TrimStart(charArray),
                            string.IsNullOrEmpty(temp[1].TrimStart(charArray)) == true ? "0" : temp[1].TrimStart(charArray),
                            string.IsNullOrEmpty(temp[2].TrimStart(charArray)) == true ? "0" : temp[2].TrimStart(charArray),
                            string.IsNullOrEmpty(temp[3].TrimStart(charArray)) == true ? "0" : temp[3].TrimStart(charArray));

                        //改めてIPアドレスのパースをする
                        if (System.Net.IPAddress.TryParse(ipAddr, out ipaddress) == false)
                        {
                            result = false;
                        }
                    }
                }
            }

            //ドットで分割して数値に変換する
            if (result == true)
            {
                // IPAddress.TryParse also accepts IPv6 text and shorter dotted forms. Splitting on
                // dots and requiring exactly four parts that each fit a byte rejects those here.
                string[] temp = ipAddr.Split(new char[] { '.' });

                if (temp == null || temp.Length != 4)
                {
                    result = false;
                }
                else
                {
                    // Octets are parsed in order and parsing stops at the first failure. Octets
                    // already parsed keep their values, and the failing one and those after it are
                    // 0.
                    if (byte.TryParse(temp[0], out first) == false)
                    {
                        result = false;
                    }
                    else if (byte.TryParse(temp[1], out second) == false)
                    {
                        result = false;
                    }
                    else if (byte.TryParse(temp[2], out third) == false)
                    {
                        result = false;
                    }
                    else if (byte.TryParse(temp[3], out fourth) == false)
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 表示値用IPアドレスの取得
        /// </summary>
        /// <param name="ipaddress">表示する値（"0"のときは空文字列を、それ以外はそのまま返す）</param>
        /// <returns>加工した表示用値</returns>
        public static String GetDisplayIpAddress(String ipaddress)
        {

            // Only the exact string "0" is blanked. Null, empty text and any real address pass
            // through unchanged.
            if (ipaddress == "0")
            {
                return "";
            }
            else
            {
                return ipaddress;
            }

        }

        /// <summary>
        /// スロット番号取得
        /// </summary>
        /// <param name="path">[in]URL</param>
        /// <returns>スロットID</returns>
        public static int GetSlotNumber(string path)
        {
            // Matches only when the path starts with "slot", one digit and a slash. "slot3/video"
            // gives 3, while "slot12/" and "/slot3/" give -1. A null path is not handled and makes
            // Regex.IsMatch throw.
            string regex = @"^slot(\d)/";
            if (Regex.IsMatch(path, regex) == true)
            {
                try
                {
                    // "/"から数字を取得する
                    return int.Parse(Regex.Match(path, regex).Groups[1].Value);
                }
                catch
                {
                }
            }

            return -1;
        }

        /// <summary>
        /// URL取得
        /// </summary>
        /// <param name="path">[in]URL</param>
        /// <returns>Urlエスケープ文字</returns>
        public static string GetUrl(string path)
        {
            // Backslashes become slashes, and everything before the first "slot" is dropped. For
            // example, "D:\rec\slot1\a.mp4" gives "slot1/a.mp4", the form GetSlotNumber expects at
            // the start of its input.
            string root = path.Replace(@"\", "/");
            int index = root.IndexOf("slot");

            // The path must contain "slot". Otherwise IndexOf returns -1 and Substring throws.
            root = root.Substring(index);
            return root;
        }

        /// <summary>
        ///指定される解像度が16:9であるか判定
        /// </summary>
        /// <param name="resolution">解像度</param>
        /// <returns>true:16:9 / false:16:9以外</returns>
        public static bool IsWideVideoArea(Resolution resolution)
        {
            bool result = false;
            // Four sizes count as 16:9 and three as 4:3. Any other value, including
            // Resolution.Nothing, falls out of the switch and returns false.
            switch (resolution)
            {
                case Resolution.Resolution_1920x1080:
                case Resolution.Resolution_1280x720:
                case Resolution.Resolution_640x360:
                case Resolution.Resolution_320x180:
                    result = true;
                    break;
                case Resolution.Resolution_1600x1200:
                case Resolution.Resolution_1280x960:
                case Resolution.Resolution_640x480:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Maps an exact width and height to one of the seven sizes IsWideVideoArea lists. Any
        /// other pair, including a swapped one such as 1080 by 1920, returns Resolution.Nothing.
        /// </summary>
        public static Resolution GetResolution(int width, int height)
        {
            if (width == 1920 && height == 1080)
            {
                return Resolution.Resolution_1920x1080;
            }
            else if (width == 1280 && height == 720)
            {
                return Resolution.Resolution_1280x720;
            }
            else if (width == 640 && height == 360)
            {
                return Resolution.Resolution_640x360;
            }
            else if (width == 320 && height == 180)
            {
                return Resolution.Resolution_320x180;
            }
            else if (width == 1600 && height == 1200)
            {
                return Resolution.Resolution_1600x1200;
            }
            else if (width == 1280 && height == 960)
            {
                return Resolution.Resolution_1280x960;
            }
            else if (width == 640 && height == 480)
            {
                return Resolution.Resolution_640x480;
            }
            else
            {
                return Resolution.Nothing;
            }
        }
        /// <summary>
        /// IPアドレスからMACアドレスを取得する 
        /// </summary>
        /// <param name="ipaddress">IPアドレス</param>
        /// <returns>mac</returns>
        public static String GetMacAddress(String ipaddress)
        {
            try
            {
                // Parse throws on text that is not an address. The catch below turns that into a
                // null result as well.
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(ipaddress);

                Byte[] macAddr = new Byte[6];
                Int32 macAddrLen = macAddr.Length;
                // The address bytes, in network order, are read as one int and given to SendARP as
                // the destination, with 0 as the source. macAddrLen tells the call that the buffer
                // holds six bytes.
                int arpResult = Utility.SendARP(BitConverter.ToInt32(ip.GetAddressBytes(), 0), 0, macAddr, ref macAddrLen);

                // Any non-zero return code from SendARP is treated as failure and routed to the
                // catch.
                if (arpResult != 0 || macAddr == null)
                {
                    throw new Exception("Cannot get macaddress.");
                }

                // The result is formatted as six hyphen-separated hex pairs, for example
                // "00-11-22-AA-BB-CC". If SendARP fails, null is returned instead.
                return BitConverter.ToString(macAddr, 0, 6);
            }
            catch
            {
                return null;
            }
        }
        #endregion 静的メソッド

        #region 定義テーブル
        /// <summary>
        /// Enum型名とVPU文字列の対応表（先頭要素がEnum型名、以降が各値の文字列）
        /// </summary>
        private static string[][] table = new string[][]
        {
            new string[] { "TimeZoneValue", "SystemV/HST10", "SystemV/YST9", "SystemV/YST9YDT", "SystemV/PST8", "SystemV/PST8PDT", "SystemV/MST7", "SystemV/MST7MDT", "SystemV/CST6", "SystemV/CST6CDT", "SystemV/EST5", "SystemV/EST5EDT", "SystemV/AST4", "SystemV/AST4ADT", "Asia/Tokyo" },
            new string[] { "AudioInputSource", "", "InCar", "INCAR", "MIC", "Wreless2", "WMIC", "CAM2", "AUTO", "OFF" },
            new string[] { "AGCLevelValue", "OFF", "LOW", "MID", "HIGH" },
            new string[] { "IROption", "ON", "OFF", "AUTO" },
            new string[] { "AutoFocusMode", "AUTO", "PRESET", "DISABLE" },
            new string[] { "IRLevelValue", "LOW", "HIGH" },
            new string[] { "SwitchValue", "ON", "OFF" },
            new string[] { "FilenameRule", "WT", "LT" },
            new string[] { "GeodeticSystem", "WGS", "JPN" },
            new string[] { "ConnectState", "OFF", "VPU" },
            new string[] { "SpeedUnit", "MPH", "KPH" },
            new string[] { "SerialParity", "NON", "ODD", "EVN" },
            new string[] { "CameraSelectionBySpeed", "1", "2", "3", "D" },
            new string[] { "RecordQualityValue", "", "512K", "1M", "F-1M", "F-2M", "F-1.5M", "750K" },
            new string[] { "InitSwitchValue", "ON", "OFF", "LST" },
            new string[] { "InitIROption", "ON", "OFF", "AUTO", "TGL", "LST" },
            new string[] { "InitAEShift", "2", "1", "0", "-1", "-2", "LST" },
            new string[] { "InitLPRMode", "FIXD_OFF", "LST" },
            new string[] { "InitCameraSelection", "1", "2", "3", "LST" },
            new string[] { "InitAudioInputSource", "INCAR", "WMIC", "CAM2", "LST" },
            new string[] { "InitThroughOut", "1", "3", "ENC_OUT", "LST" },
            new string[] { "ShutterSpeedValue", "100", "500", "1000", "AUTO" },
            new string[] { "KeyLockValue", "ON", "OFF", "RS" },
            new string[] { "ProgramRecordDay", "ProgRecSUN", "ProgRecMON", "ProgRecTUE", "ProgRecWED", "ProgRecTHU", "ProgRecFRI", "ProgRecSAT", "ProgRecDLY" },
            new string[] { "TriggerDetection", "L", "H", "HL", "LL", "B", "S", "N" },
            new string[] { "TriggerAction", "NONE", "REC", "STOP", "CAM1", "CAM2", "CAM1REC", "CAM2REC", "AUTOZOOM", "CAM1LED", "PRESET1", "PRESET2", "PRESET3", "P1REC", "P2REC", "P3REC", "A2REC", "A2MUTE", "TGTREC", "TGTP1REC", "TGTP2REC", "TGTP3REC", "OWNREC", "OWNP1REC", "OWNP2REC", "OWNP3REC", "CTBREC", "CTBSTOP" },
            new string[] { "GPOSignal", "OFF", "REC", "ERR", "RECERR", "CTBREC", "CTBSTOP" },
            new string[] { "DateTimeStyle", "ISO", "USA" },
            new string[] { "OSDDisplayPosition", "1lineUpper", "1lineUpperEnd", "1lineBottom", "1lineBottomEnd", "2linesL-upper", "2linesR-upper", "2linesL-bottom", "2linesR-bottom", "3linesL-upper", "3linesR-upper", "3linesL-bottom", "3linesR-bottom" },
            new string[] { "DHCPType", "NON", "SERVER", "CLIENT" },
            new string[] { "UploadType", "AUTO", "MANU" },
            new string[] { "WLANEncryptionType", "WEP", "WPA", "NONE", "OFF" },
            new string[] { "WLANConnectionOrder", "ORDER", "RANDOM" },
            new string[] { "ForceClassifyType", "DISABLE", "ENABLE", "FORCE" },
            new string[] { "CardType", "NONE", "WARN", "VUP", "P2", "CF", "SD", "SDHC", "SSD" },
            new string[] { "DetailCardType", "0", "1", "2", "3", "4" },
            new string[] { "ReadWriteType", "R", "W" },
            new string[] { "FormatState", "F", "U", "R" },
            new string[] { "DetailFormatState", "-1", "0", "1", "2", "3" },
            new string[] { "DetailCardState", "N", "F", "S" },
            new string[] { "ValidMediaType", "0", "1" },
            new string[] { "RecLEDPatern", "ON", "INT", "OFF", "SLOW", "INTSLOW" },
            new string[] { "LEDPatern", "OFF", "ON", "THROUGH", "FLASH", "FLASH_25", "FLASH_50", "FLASH_75", "ERR", "UNSET", "BLINK_1SEC" },
            new string[] { "FrontLidState", "Open", "Close" },
            new string[] { "ErrorLevel", "REBOOT", "PROTECT", "FATAL", "MODAL", "ERROR", "ANY" },
            new string[] { "InternalMode", "", "PC_LIVE", "PC_ARCHIVE", "PC_UPLOAD", "PC_OFFICER", "PC_RESTORE", "PC_ADMIN", "PC_IDLE" },
            new string[] { "ModuleReadDestination", "net", "local" },
            new string[] { "RecorderLogType", "Normal", "User", "All" },
            new string[] { "ConnectionValue", "LAN", "WLAN" },
            new string[] { "StreamingCameraStatus", "0", "1", "2" },
            new string[] { "StreamingType", "BE", "FE", "OFF" },
            new string[] { "SwitchValueDefaultOff", "OFF", "ON" },
            new string[] { "Resolution", "1920x1080", "1280x720", "640x360", "320x180", "320x240", "1600x1200", "1280x960", "640x480", "3840x1080", "2560x720" },
            new string[] { "BitRate", "14336", "12288", "10240", "8192", "6144", "5120", "4096", "3072", "2048", "1536", "1024", "768", "512", "256" },
            new string[] { "VideoEncodingFE", "0", "1" },
            new string[] { "BWCConnectionMode", "BWC", "CTB" },
        };
        #endregion 定義テーブル

        #region 静的クラス
        /// <summary>
        /// WindowsAPIラッパクラス
        /// </summary>
        internal static class WindowsAPI
        {
            #region メソッド

            /// <summary>
            /// 切断済みのネットワークパスを再接続する。
            /// <param name="lpNetResource">接続したいネットワーク上の共有リソースの情報が登録されている構造体。</param>
            /// <param name="lpPassword">接続に必要なパスワード。</param>
            /// <param name="lpUsername">切断する接続のユーザ識別情報。</param>
            /// <param name="dwFlags">接続オプション。</param>
            /// </summary>
            [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
            public static extern int WNetAddConnection2(ref NETRESOURCE lpNetResource, string lpPassword, string lpUsername, int dwFlags);

            /// <summary>
            /// 現在のスレッドIDを取得する。
            /// </summary>
            /// <returns>現在のスレッドID</returns>
            [DllImport("Kernel32.dll")]
            public static extern int GetCurrentThreadId();

            #endregion メソッド

            #region 構造体
            /// <summary>
            /// ネットワークリソースを表す構造体。
            /// </summary>
            internal struct NETRESOURCE
            {
                /// <summary>
                /// リソースの種類を表すフラグ。
                /// </summary>
                public int dwScope;
                /// <summary>
                /// リソースの種類を表すフラグ。
                /// </summary>
                public int dwType;
                /// <summary>
                /// リソースの表示方法を表すフラグ。
                /// </summary>
                public int dwDisplayType;
                /// <summary>
                /// リソースの使用方法を表すオプション フラグ。
                /// </summary>
                public int dwUsage;
                /// <summary>
                /// 接続先のドライブレター（ディバイス名）。
                /// </summary>
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpLocalName;
                /// <summary>
                /// 接続先の共有フォルダ。
                /// </summary>
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpRemoteName;
                /// <summary>
                /// 提供元が提供するリソースに関わる説明文。
                /// </summary>
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpComment;
                /// <summary>
                /// リソースの提供元名。
                /// </summary>
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpProvider;
            }

            #endregion 構造体
        }
        #endregion 静的クラス
    }
}
