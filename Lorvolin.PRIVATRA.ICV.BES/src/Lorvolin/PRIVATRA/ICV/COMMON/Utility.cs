/*
 * Collects static helpers: translating between enum values and VPU strings through one positional
 * lookup table, deep-copying serializable objects, validating and stepping through IPv4 addresses,
 * parsing slot-prefixed paths, mapping video sizes to Resolution values, and reading a host's MAC
 * address over ARP. The two enum converters share the table; a row is chosen by the enum's simple
 * type name, and the position of each entry stands for an enum value. SplitIPAddress underlies
 * CheckIPAddress and NextIPAddress. Because it takes the address by ref, it can rewrite the
 * caller's string with leading zeros removed before the other two read it. IPAddressRange carries
 * a start, end and netmask as strings, the same three values that CheckIPAddress validates and
 * derives. The other helpers are independent and keep no state beyond the table, which nothing
 * here modifies.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Net;
using System.Net.NetworkInformation;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /// <summary>Utility</summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    static internal class Utility
    {
        /// <summary>IPアドレス範囲</summary>
        public struct IPAddressRange
        {
            #region フィールド
            /// <summary>
            /// Addresses and mask are kept as text exactly as given; nothing in the struct parses
            /// or validates them.
            /// </summary>
            private string start;
            private string end;
            private string netmask;
            #endregion

            #region プロパティ
            /// <summary>範囲IP</summary>
            public string Start
            {
                set { start = value; }
                get { return start; }
            }
            public string End
            {
                set { end = value; }
                get { return end; }
            }
            /// <summary>ネットマスク</summary>
            public string NetMask
            {
                set { netmask = value; }
                get { return netmask; }
            }
            #endregion

            #region コンストラクタ
            /// <summary>
            /// Stores all three values as given, including a null or malformed netmask.
            /// </summary>
            public IPAddressRange(string start, string end, string netmask)
            {
                this.start = start;
                this.end = end;
                this.netmask = netmask;
            }
            /// <summary>インスタンスを初期化します。</summary>
            /// <param name="start">開始IP</param>
            /// <param name="end">終了IP</param>
            public IPAddressRange(string start, string end)
            {
                this.start = start;
                this.end = end;
                // Omitting the netmask defaults it to a /24 mask, so IsSame treats this range as
                // different from one built with any other mask text.
                this.netmask = "255.255.255.0";
            }
            #endregion

            #region メソッド
            public bool IsSame(IPAddressRange iplist)
            {
                if (this.start != iplist.Start)
                    return false;
                if (this.End != iplist.End)
                    return false;
                if (this.netmask != iplist.NetMask)
                    return false;
                return true;
            }
            #endregion
        }

        #region internalクラス
        /// <summary>
        /// Windows API へのインポート用 internal クラスです。
        /// </summary>
        internal static class WindowsAPI
        {
            #region ネットワーク関連
            /// <summary>
            /// ネットリソースへの接続を作成します。
            /// </summary>
            /// <param name="lpNetResource">ネットリソースの情報</param>
            /// <param name="lpPassword">アクセスパスワード</param>
            /// <param name="lpUsername">アクセスユーザ名</param>
            /// <param name="dwFlags">インストールフラグ　0=永続, 1=セッション間一時的</param>
            /// <returns>成功したとき0。失敗したときエラー番号</returns>
            /// <remarks>
            /// <c>IP address will clear when power off</c> used if dwFlags = 1
            /// </remarks>
            [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
            public static extern int WNetAddConnection2(ref NETRESOURCE lpNetResource,
                                                  string lpPassword,
                                                  string lpUsername,
                                                  int dwFlags
                );

            /// <summary>
            /// ネットリソースの情報
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            internal struct NETRESOURCE
            {
                /// <summary>
                /// 資源スコープ (RESOURCE_CONNECTED = 1,RESOURCE_GLOBALNET,RESOURCE_REMEMBERED,...
                /// </summary>
                public int dwScope;
                /// <summary>
                /// 資源の種類 (RESOURCETYPE_ANY = 0, RESOURCETYPE_DISK, RESOURCETYPE_PRINT...
                /// </summary>
                public int dwType;
                /// <summary>
                /// 資源の表示形式 (RESOURCEDISPLAYTYPE_GENERIC = 0,...
                /// </summary>
                public int dwDisplayType;
                /// <summary>
                /// 資源の用途
                /// </summary>
                public int dwUsage;
                /// <summary>
                /// ローカルドライブ
                /// </summary>
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpLocalName;
                /// <summary>
                /// ネットワーク名
                /// </summary>
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpRemoteName;
                /// <summary>
                /// コメント
                /// </summary>
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpComment;
                /// <summary>
                /// ネットワーク提供者名
                /// </summary>
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpProvider;
            }
            #endregion ネットワーク関連

            #region GetCurrentThreadIdメソッド
            /// <summary>スレッドIDを取得する</summary>
            [DllImport("Kernel32.dll")]
            public static extern int GetCurrentThreadId();

            #endregion
        }
        #endregion

        #region 列挙型情報
        // VPUString変換テーブル
        // Table[TABLENUM][0]:列挙体名
        // Table[TABLENUM][1-x]:VPU文字列
        
        private static string[][] table = new string[][]{
            new string[]{"TimeZoneValue", "SystemV/HST10", "SystemV/YST9", "SystemV/YST9YDT", "SystemV/PST8", "SystemV/PST8PDT", "SystemV/MST7", "SystemV/MST7MDT", "SystemV/CST6", "SystemV/CST6CDT", "SystemV/EST5", "SystemV/EST5EDT", "SystemV/AST4", "SystemV/AST4ADT", "Asia/Tokyo"},
            new string[]{"AudioInputSource", "", "InCar", "INCAR", "MIC", "Wreless2", "WMIC", "CAM2", "AUTO", "OFF"},
            new string[]{"AGCLevelValue", "OFF", "LOW", "MID", "HIGH"},
            new string[]{"IROption", "ON", "OFF", "AUTO"},
            new string[]{"AutoFocusMode", "AUTO", "PRESET", "DISABLE"},
            new string[]{"IRLevelValue", "LOW", "HIGH"},
            new string[]{"SwitchValue", "ON", "OFF"},
            new string[]{"FilenameRule", "WT", "LT"},
            new string[]{"GeodeticSystem", "WGS", "JPN"},
            new string[]{"ConnectState", "OFF", "VPU"},
            new string[]{"SpeedUnit", "MPH", "KPH"},
            new string[]{"SerialParity", "NON", "ODD", "EVN"},
            new string[]{"CameraSelectionBySpeed", "1", "2", "3", "D"},
            new string[]{"RecordQualityValue", "", "512K", "1M", "F-1M", "F-2M", "F-1.5M", "750K" },
            new string[]{"InitSwitchValue", "ON", "OFF", "LST"},
            new string[]{"InitIROption", "ON", "OFF", "AUTO", "TGL", "LST"},
            new string[]{"InitAEShift", "2", "1", "0", "-1", "-2", "LST"},
            new string[]{"InitLPRMode", "FIXD_OFF", "LST"},
            new string[]{"InitCameraSelection", "1", "2", "3", "LST"},
            new string[]{"InitAudioInputSource", "INCAR", "WMIC", "CAM2", "LST"},
            new string[]{"InitThroughOut", "1", "3", "ENC_OUT", "LST"},
            new string[]{"ShutterSpeedValue", "100", "500", "1000", "AUTO"},
            new string[]{"KeyLockValue", "ON", "OFF", "RS"},
            new string[]{"ProgramRecordDay", "ProgRecSUN","ProgRecMON","ProgRecTUE","ProgRecWED","ProgRecTHU","ProgRecFRI","ProgRecSAT","ProgRecDLY"},
            new string[]{"TriggerDetection", "L","H","HL","LL","B","S","N"},
            new string[]{"TriggerAction","NONE","REC","STOP","CAM1","CAM2","CAM1REC","CAM2REC","AUTOZOOM","CAM1LED","PRESET1","PRESET2","PRESET3","P1REC","P2REC","P3REC","A2REC","A2MUTE","TGTREC","TGTP1REC","TGTP2REC","TGTP3REC","OWNREC","OWNP1REC","OWNP2REC","OWNP3REC","CTBREC","CTBSTOP"},
            new string[]{"GPOSignal","OFF","REC","ERR","RECERR","CTBREC","CTBSTOP"},
            new string[]{"DateTimeStyle", "ISO", "USA" },
            new string[]{"OSDDisplayPosition", "1lineUpper", "1lineUpperEnd", "1lineBottom", "1lineBottomEnd", "2linesL-upper", "2linesR-upper", "2linesL-bottom", "2linesR-bottom", "3linesL-upper", "3linesR-upper", "3linesL-bottom", "3linesR-bottom"},
            new string[]{"DHCPType", "NON","SERVER","CLIENT"},
            new string[]{"UploadType","AUTO","MANU"},
            new string[]{"WLANEncryptionType","WEP","WPA","NONE","OFF"},
            new string[]{"WLANConnectionOrder","ORDER","RANDOM"},
            new string[]{"ForceClassifyType", "DISABLE","ENABLE","FORCE"},
            new string[]{"CardType", "NONE", "WARN", "VUP", "P2", "CF", "SD", "SDHC", "SSD" },
            new string[]{"DetailCardType", "0", "1", "2", "3", "4" },
            new string[]{"ReadWriteType", "R", "W" },
            new string[]{"FormatState", "F", "U", "R" },
            new string[]{"DetailFormatState", "-1", "0", "1", "2", "3", },
            new string[]{"DetailCardState", "N", "F", "S" },
            new string[]{"ValidMediaType", "0", "1" },
            new string[]{"RecLEDPatern", "ON", "INT", "OFF", "SLOW", "INTSLOW"},
            new string[]{"LEDPatern","OFF", "ON", "THROUGH","FLASH", "FLASH_25", "FLASH_50", "FLASH_75","ERR","UNSET","BLINK_1SEC"},
            new string[]{"FrontLidState", "Open", "Close"},
            new string[]{"ErrorLevel", "REBOOT", "PROTECT", "FATAL", "MODAL", "ERROR", "ANY"},
            new string[]{"InternalMode","","PC_LIVE","PC_ARCHIVE","PC_UPLOAD","PC_OFFICER","PC_RESTORE","PC_ADMIN","PC_IDLE"},
            new string[]{"ModuleReadDestination", "net", "local"},
            new string[]{"RecorderLogType", "Normal", "User", "All"},
            new string[]{"ConnectionValue", "LAN", "WLAN"},
            new string[]{"StreamingCameraStatus", "0", "1", "2"},
            new string[]{"StreamingType", "BE", "FE", "OFF"},
            new string[]{"SwitchValueDefaultOff", "OFF", "ON"},
            new string[]{"Resolution","1920x1080","1280x720","640x360","320x180","320x240","1600x1200","1280x960","640x480","3840x1080","2560x720"},
            new string[]{"BitRate","14336", "12288", "10240", "8192", "6144", "5120","4096","3072","2048","1536","1024","768","512","256"},
            new string[]{"VideoEncodingFE", "0", "1"},
            new string[]{"BWCConnectionMode", "BWC", "CTB"},
        };
        
        /// <summary>
        /// VPUのString→列挙体(enumAll.h)変換
        /// </summary>
        /// <typeparam name="EnumType">列挙体の型</typeparam>
        /// <param name="target">変换したいString</param>
        /// <param name="enumValue">列挙体(変換できたときは変換結果が入る)</param>
        /// <returns>変換できたか(失敗したときはenumValueは変更なし)</returns>
        public static bool VPUStringToEnum<EnumType>(string target, ref EnumType enumValue)
        {
            // Length of the matched row, whose slot 0 holds the type name, so a row of n+1 strings
            // covers enum values 0 to n-1.
            int tableLength;

            //同名のStringテーブルがなかったら、変換失敗
            for (int i = 0; i < table.Length; i++)
            {
                // Tables are matched on the runtime type name alone, so two enums with the same
                // simple name in different namespaces would share one table.
                if (table[i][0] == enumValue.GetType().Name)
                {
                    //テーブル中にマッチするのがあったら戻す
                    tableLength = table[i].Length;
                    // The first equal string wins. Duplicate strings in a row (none today) would
                    // make later positions unreachable on the way in.
                    for (int j = 1; j < tableLength; j++)
                    {
                        // Equality is ordinal and case-sensitive, so "on" does not match "ON". For
                        // AudioInputSource, RecordQualityValue and InternalMode, position 1 holds
                        // an empty string, so an empty target maps to value 0 for those types.
                        if (table[i][j] == target)
                        {
                            // Values map by position: the table index minus one, so entry 1
                            // becomes enum value 0. The table must list strings in the enum's
                            // declared order, and an enum with gaps or explicit values cannot map
                            // this way.
                            object enumCasted = j - 1;//配列の0番目には型名が入っているので、1つずれる
                            // The boxed int is unboxed as EnumType, which works for an int-backed
                            // enum. Worked example: target "HIGH" with an IRLevelValue variable
                            // finds j = 2 and stores value 1.
                            enumValue = (EnumType)enumCasted;
                            return true;
                        }
                    }

                    //Tableがあったのにマッチしなかったら、失敗
                    return false;
                }
            }

            // No table with this type's name. The caller's enumValue is left untouched, as it is
            // when a table exists but the string is absent.
            return false;
        }

        /// <summary>
        /// 列挙体(enumAll.h)のVPU string変換
        /// </summary>
        /// <typeparam name="EnumType">列挙体の型</typeparam>
        /// <param name="enumValue">列挙体</param>
        /// <returns>VPU string.列挙体が対象テーブルになかったら空文字を返す</returns>
        public static string EnumToVPUString<EnumType>(EnumType enumValue)
        {
            // Rows are scanned in order and the first one whose name matches the enum's type name
            // is used; the positional rule of VPUStringToEnum applies here in reverse.
            for( int i = 0; i < table.Length; i++)
            {
                if (table[i][0] == enumValue.GetType().Name)
                {
                    // Casting through the enum's own type then to int assumes an int-backed enum;
                    // a value outside the table's range gives "" rather than throwing.
                    int arrayNumber = (int)Convert.ChangeType(enumValue, enumValue.GetType());
                    // Example: "IRLevelValue" has 3 entries, so only 0 and 1 are valid; 2 would
                    // index past the end without this check.
                    if (arrayNumber < 0 || arrayNumber >= table[i].Length - 1)//配列の0番目には型名が入っているので配列の要素数は+1されている
                    {
                        return "";
                    }
                    // Example: TriggerAction value 1 reads table entry 2, "REC", and value 0 reads
                    // "NONE".
                    return table[i][arrayNumber + 1];//配列の0番目には型名が入っているので、変換値が0でも1番目からスタート
                }
            }
            
            // An enum type with no row also yields "", so a caller cannot tell a missing row from
            // an out-of-range value by the result alone.
            return "";
        }
        #endregion

        #region Object操作
        /// <summary>
        /// オブジェクトの複製（シリアライズを使用したDeepCopy）
        /// </summary>
        /// <typeparam name="ObjectType">Parameter type</typeparam>
        /// <param name="obj">対象となるObject</param>
        /// <returns>複製できたobject。パラメータがnullだったら、nullを返す</returns>

        public static ObjectType CloneObject<ObjectType>(ObjectType obj) where ObjectType : class
        {
            //nullはそのまま
            if (obj == null)
                return default(ObjectType);
            
            // The BinaryFormatter round trip requires every object in the graph to be marked
            // serializable, or Serialize throws to the caller. Nothing here catches it.
            ObjectType result;

            // streamを生成
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                // シリアライザを生成
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                // objをシリアライズして、streamに書き込む
                formatter.Serialize(stream, obj);

                // 書き込みで位置が末尾に移動しているのでポジション設定を先頭に戻す
                stream.Position = 0;

                //生成したtypeにキャストして、キャストしたobjectを返す
                result = (ObjectType)formatter.Deserialize(stream);
            }

            // Returns the object graph rebuilt from the serialized bytes rather than the caller's
            // instance; the input object is not modified.
            return result;
        }
        #endregion Object操作

        #region IPアドレス関連
        /// <summary>
        /// IPアドレスの範囲から、ネットマスク値を計算して返す
        /// IPアドレスの各区切りの先頭の0を取り除いたものを出力変数に返す。
        /// </summary>
        /// <param name="fromIP">範囲の開始IPアドレス</param>
        /// <param name="toIP">範囲の終了IPアドレス</param>
        /// <param name="netMask">算出したネットマスク</param>
        /// <returns>true(もらったIPアドレス文字列の書式がIPアドレスとして認識できる):false</returns>
        public static bool CheckIPAddress(ref string fromIP, ref string toIP, out string netMask)
        {
            // Starts as success and is cleared by each failing check. Each later stage runs only
            // while it is still true, so the parse, order and mask checks apply in that sequence.
            bool rtnvalue = true;

            netMask = "0.0.0.0";
            byte mask1 = 0;
            byte mask2 = 0;
            byte mask3 = 0;
            byte mask4 = 0;
            
            byte mask5 = 0;
            byte mask6 = 0;
            byte mask7 = 0;
            byte mask8 = 0;

            // Both addresses pass by ref, so a caller's string may come back in trimmed form even
            // when the method returns false. If fromIP fails, the short-circuit means toIP is not
            // split or rewritten.
            if (!SplitIPAddress(ref fromIP, out mask1, out mask2, out mask3, out mask4)
                || !SplitIPAddress(ref toIP, out mask5, out mask6, out mask7, out mask8))
            {
                rtnvalue = false;
            }

            //IPアドレス大小チェック
            //ここだけ、正常系
            //IPアドレスが 192.168.1.1,192.168.1.3 とかのときに順位判断をするときは、下記の文字列を比較する
            //注:文字列に直して大小比較するときは、正数のみでないと判別できないので、0は正数らしく0とする
            if (rtnvalue == true)
            {
                string code1 = string.Format("{0,0:D3}{1,0:D3}{2,0:D3}{3,0:D3}", mask1, mask2, mask3, mask4);
                string code2 = string.Format("{0,0:D3}{1,0:D3}{2,0:D3}{3,0:D3}", mask5, mask6, mask7, mask8);

                long left;
                long right;

                //数値変換失敗した時にはエラー
                if (long.TryParse(code1, out left) &&long.TryParse(code2, out right))
                {
                    // The end address below the start is rejected; equal addresses are allowed.
                    if ( long.Parse(code2) < long.Parse(code1))
                    {
                        rtnvalue = false;
                    }
                }
                else
                {
                    rtnvalue = false;
                }
                
            }

            #region　ネットマスク算出

            if (rtnvalue == true)
            {
                // The mask is the run of leading bits the two addresses share, scanned from the
                // most significant bit of octet 0 downward.
                byte[] data1 = new byte[4] { mask1, mask2, mask3, mask4 };
                byte[] data2 = new byte[4] { mask5, mask6, mask7, mask8 };

                byte[] netmask = new byte[4];

                //上位ビットを回しながらループ
                for (int j = 0; j < 4; j++)
                {
                    // Each octet's scan starts at its top bit and shifts right. When all eight
                    // bits match, bit shifts to 0 and the outer loop moves on to the next octet.
                    byte bit = 0x80;

                    //1ビットずつ演算させる
                    for (; bit != 0; bit >>= 1)
                    {
                        if ((data2[j] & bit) == (data1[j] & bit))
                        {
                            netmask[j] |= bit;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // An inner break means a differing bit was found, so the later octets stay
                    // zero and the prefix ends here.
                    if (bit != 0)
                    {
                        break;
                    }
                }

                #region ネットマスク文字列作成
                if (netmask[0] == 0)
                {
                    rtnvalue = false;
                }
                else
                {
                    netMask = string.Format("{0}.{1}.{2}.{3}", netmask[0], netmask[1], netmask[2], netmask[3]);
                }
                #endregion
            }
            #endregion

            return rtnvalue;
        }

        /// <summary>
        /// 同じサブネット内の次のIPアドレスを求めて返す
        /// ネットワークアドレスは飛ばし、ブロードキャストアドレスやサブネット外になる場合は失敗とする。
        /// </summary>
        /// <param name="ipAddress">ベースとなるIPアドレス(次のIPアドレスに更新される)</param>
        /// <param name="netMask">ネットマスク</param>
        /// <returns></returns>
        public static bool NextIPAddress(ref string ipAddress, string netMask)
        {
            // On any failure the caller's ipAddress is not advanced, though SplitIPAddress may
            // already have rewritten it in trimmed form.
            bool rtnvalue = true;

            //■入力文字チェック
            byte ipNetAddr1, ipNetAddr2, ipNetAddr3, ipNetAddr4;
            byte mask1, mask2, mask3, mask4;

            //■IPアドレスの分割
            if (!SplitIPAddress(ref ipAddress, out ipNetAddr1, out ipNetAddr2, out ipNetAddr3, out ipNetAddr4)
                || !SplitIPAddress(ref netMask, out mask1, out mask2, out mask3, out mask4))
            {
                // Either string failing to parse ends here. netMask is a by-value parameter, so
                // its trimmed form never reaches the caller.
                rtnvalue = false;
            }
            else //分割終了
            {
                // 次のIPアドレスを作成
                byte[] value = new byte[4] { ipNetAddr1, ipNetAddr2, ipNetAddr3, ipNetAddr4 };

                bool flg;
                for (int j = 3; 0 <= j; j--)
                {
                    flg = false;

                    if (value[j] == 255)
                    {
                        value[j] = 0;
                        flg = true;
                    }
                    else
                    {
                        value[j]++;
                    }

                    // The first octet that did not roll over ends the carry.
                    if (!flg)
                    {
                        break;
                    }
                }

                //存在可能なIPアドレスがあるか
                int originalIP = ipNetAddr1 << 24 | ipNetAddr2 << 16 | ipNetAddr3 << 8 | ipNetAddr4;
                // Packing four octets into an int gives a negative value when the first octet is
                // 128 or more. Only bitwise comparisons follow, so the sign does not matter.
                int propIPAddr = value[0] << 24 | value[1] << 16 | value[2] << 8 | value[3];

                int propMask = mask1 << 24 | mask2 << 16 | mask3 << 8 | mask4;

                // サブネットが一致しないまたはブロードキャストアドレスを取得した場合
                if ((originalIP & propMask) != (propIPAddr & propMask)
                    || (((propIPAddr & ~propMask)) == ~propMask))
                {
                    rtnvalue = false;
                }
                else
                {
                    //ipAddressにセット
                    ipAddress = string.Format("{0}.{1}.{2}.{3}",
                            value[0],
                            value[1],
                            value[2],
                            value[3]);

                    //NetworkアドレスだったらNextIPへ
                    if ((propIPAddr & ~propMask) == 0)
                    {
                        // ipAddress already holds the all-zero-host address, so the recursive call
                        // starts from it. Its result and updated address replace this call's
                        // result.
                        rtnvalue = NextIPAddress(ref ipAddress, netMask);
                    }
                }
            }

            return rtnvalue;
        }

        /// <summary>
        /// IPアドレス文字列を分割する
        /// そのまま解析できない場合は、各区切りの先頭の0を取り除いて解析しなおす
        /// </summary>
        /// <param name="ipAddr">IPアドレス文字列</param>
        /// <param name="first">IPアドレスの上0位</param>
        /// <param name="second">IPアドレスの上1位</param>
        /// <param name="third">IPアドレスの上2位</param>
        /// <param name="fourth">IPアドレスの上3位</param>
        /// <returns>true:分割成功(もらったIPアドレス文字列の書式がIPアドレスとして認識できる),false:分割失敗</returns>
        public static bool SplitIPAddress(
            ref string ipAddr,
            out byte first,
            out byte second,
            out byte third,
            out byte fourth)
        {
            // Outputs start at zero. On failure they stay zero, except for any octets parsed
            // before the one that failed.
            first = 0;
            second = 0;
            third = 0;
            fourth = 0;
            bool isNaD = false;

            // 書式チェック
            IPAddress ipAddrRaw;
            // Null and empty input fail without any parsing, and the ref string is left as given.
            if (string.IsNullOrEmpty(ipAddr))
            {
                isNaD = true;
            }
            else if (!IPAddress.TryParse(ipAddr, out ipAddrRaw)) // 書式がIPアドレスとして解析できないとき
            {
                // Retried only when the system parser rejects the text: each of four parts has its
                // leading zeros removed, and an all-zero part becomes "0".
                string[] ipSegments = ipAddr.Split('.');
                // Text that does not split into exactly four dot-separated parts is not retried.
                if (ipSegments.Length != 4)
                {
                    isNaD = true;
                }
                else
                {
                    // Trimming example: "010" becomes "10", and "000" becomes "" and then "0". The
                    // rebuilt string replaces the caller's ipAddr before the second parse is
                    // tried, so the caller sees it even if that parse fails.
                    char[] zeroTrim = { '0' };
                    ipAddr = string.Format(
                        "{0}.{1}.{2}.{3}",
                            string.IsNullOrEmpty(ipSegments[0].TrimStart(zeroTrim)) ? "0" : ipSegments[0].TrimStart(zeroTrim),
                            string.IsNullOrEmpty(ipSegments[1].TrimStart(zeroTrim)) ? "0" : ipSegments[1].TrimStart(zeroTrim),
                            string.IsNullOrEmpty(ipSegments[2].TrimStart(zeroTrim)) ? "0" : ipSegments[2].TrimStart(zeroTrim),
                            string.IsNullOrEmpty(ipSegments[3].TrimStart(zeroTrim)) ? "0" : ipSegments[3].TrimStart(zeroTrim)
                        );
                    // パーサが判別できない形式を吸収
                    if (!IPAddress.TryParse(ipAddr, out ipAddrRaw))
                    {
                        isNaD = true;
                    }
                }
            }

            string[] ipSeg;
            if (!isNaD)
            {
                // Split again even after TryParse succeeds, because IPAddress also accepts forms
                // such as "10.1" or IPv6 text. Only four byte-valued parts are accepted here.
                ipSeg = ipAddr.Split('.');

                #region 書式チェック
                // byte.TryParse limits each part to 0 through 255, so a part such as "256" fails
                // even when the text has four parts.
                if (ipSeg == null || ipSeg.Length != 4)
                {
                    isNaD = true;
                }
                else if (!byte.TryParse(ipSeg[0], out first))
                {
                    isNaD = true;
                }
                else if (!byte.TryParse(ipSeg[1], out second))
                {
                    isNaD = true;
                }
                else if (!byte.TryParse(ipSeg[2], out third))
                {
                    isNaD = true;
                }
                else if (!byte.TryParse(ipSeg[3], out fourth))
                {
                    isNaD = true;
                }
                #endregion
            }

            // True only when all four parts parsed as bytes.
            return !isNaD;
        }
        #endregion IPアドレス関連

        /// <summary>
        /// IPアドレスをコンバートする
        /// </summary>
        /// <param name="ipaddress">IPアドレス</param>
        /// <returns>コンバートしたIP</returns>
        public static string GetDisplayIpAddress(string ipaddress)
        {
            if (ipaddress == "0")
                return "";

            return ipaddress;
        }

        /// <summary>
        /// パスからスロットの番号を取得する
        /// </summary>
        /// <param name="path">パス(slotN/で始まることを前提とする)</param>
        /// <returns>スロット番号。取得できなければ-1</returns>
        public static int GetSlotNumber(string path)
        {
            //スロット情報が含まれているか
            string pattern = @"^slot(\d)/";
            // The pattern needs "slot", one digit and a slash at the very start, and it is
            // case-sensitive. So "slot3/video" gives 3, while "slot12/x", "Slot3/x" and
            // "data/slot3/x" give -1.
            if (System.Text.RegularExpressions.Regex.IsMatch(path, pattern))
            {
                try
                {
                    // The match runs a second time to read the captured digit; the catch turns any
                    // parse failure into the -1 result.
                    return int.Parse(System.Text.RegularExpressions.Regex.Match(path, pattern).Groups[1].Value);
                }
                catch
                {
                    //数値変換に失敗した時は-1を返す
                }
            }

            return -1;
        }

        /// <summary>
        /// パスの区切りを/に変換し、slot以降の部分を取得する
        /// </summary>
        /// <param name="path">パス(slotを含むことを前提とする)</param>
        /// <returns>slot以降のurl</returns>
        public static string GetUrl(string path)
        {
            // Backslashes become slashes first, so D:\rec\slot2\a.mp4 yields "slot2/a.mp4". The
            // search for "slot" is case-sensitive.
            string target = path.Replace("\\", "/");
            // The first "slot" anywhere in the path is used; if there is none, IndexOf gives -1
            // and Substring throws.
            int index = target.IndexOf("slot");
            return target.Substring(index);
        }

        ///<summary>
        ///Resolutionが、ワイド映像のサイズかを返す
        ///</summary>
        ///<param name="resolution">Resolution</param>
        ///<returns>true:ワイド映像 false:通常映像</returns>
        public static bool IsWideVideoArea(Lorvolin.PRIVATRA.ICV.FESDK.Resolution resolution)
        {
            bool retBool = false;

            // The four W sizes are 16:9 and return true. The four N sizes fall through to default
            // along with every other value, including ResolutionNothing, and return false.
            switch (resolution)
            {
                case Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionW1920x1080:
                case Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionW1280x720:
                case Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionW640_360:
                case Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionW320x180:
                    retBool = true;
                    break;
                case Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionN1600x1200:
                case Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionN1280x960:
                case Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionN640x480:
                case Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionN320x240:                
                default :
                    retBool = false;
                    break;
            }

            return retBool;
        }
        

        ///<summary>
        ///幅、高さからResolutionを返す
        ///</summary>
        ///<param name="width">幅</param>
        ///<param name="height">高さ</param>
        ///<returns>resolution</returns>
        public static Lorvolin.PRIVATRA.ICV.FESDK.Resolution GetResolution(int width, int height)
        {
            //1920x1080(ワイド映像)
            if( width == 1920 && height == 1080)
                return Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionW1920x1080;

            //1280x720(ワイド映像)
            if (width == 1280 && height == 720)
                return Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionW1280x720;

            //FE1(ワイド映像)
            if (width == 640 && height == 360)
                return Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionW640_360;

            //QVGA(ワイド映像)
            if (width == 320 && height == 180)
                return Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionW320x180;

            //1600x1200
            if (width == 1600 && height == 1200)
                return Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionN1600x1200;

            //1280x960
            if (width == 1280 && height == 960)
                return Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionN1280x960;

            //FE2
            if (width == 640 && height == 480)
                return Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionN640x480;

            //320x240
            if (width == 320 && height == 240)
                return Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionN320x240;

            //該当なし
            return Lorvolin.PRIVATRA.ICV.FESDK.Resolution.ResolutionNothing;
        }

        #region MacAddressを取得
        /// <summary>
        /// Native ARP lookup: it fills pMacAddr, takes the buffer size in PhyAddrLen, and returns
        /// zero on success.
        /// </summary>
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        static extern int SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref int PhyAddrLen);
        /// <summary>IPアドレスのMacAddressを取得する</summary>
        /// <param name="ipaddress">MacAddressを取得するIPアドレス</param>
        /// <returns>(例)'00-71-5B-FC-43-D7'</returns>
        public static string GetMacAddress(string ipaddress)
        {
            try
            {
                IPAddress destIP;
                // A bad address string throws here and ends in the catch, the same as a failed
                // lookup.
                destIP = IPAddress.Parse(ipaddress);
                byte[] mac = new byte[6];
                int len = mac.Length;

                //MACアドレス取得
                int hr = SendARP(BitConverter.ToInt32(destIP.GetAddressBytes(), 0), 0, mac, ref len);

                if (hr != 0 || mac == null)
                {
                    throw (new Exception("Cannot get macaddress."));
                }
                //フォーマットしたstring型macaddressを返す
                return BitConverter.ToString(mac, 0, 6);
            }
            catch
            {
                // Every failure, whether a parse error or an ARP error, returns null, so callers
                // must check for null rather than catch an exception.
                return null;//それ以外は必ずnull返す
            }
        }
        #endregion
    }
}
