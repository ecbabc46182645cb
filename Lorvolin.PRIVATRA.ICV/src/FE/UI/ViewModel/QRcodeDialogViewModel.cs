/*
 * Builds the view model for a dialog that shows one officer's login details as a QR code.
 * showQRcode writes the officer data from FEUICommonData to an XML file in the temp folder, packs
 * it into a tar.gz, passes that through AesEncryption2.EncodeAesFileBWCMk4, and encodes the
 * resulting bytes as a byte-mode QR code. The nested selector picks the QR version from the data
 * length. The size commands set the popup and code dimensions and record the choice in
 * FEUICommonData.qrCodeSize and through the controller API, and each new code is shown at that
 * recorded size. The temporary files are deleted in a finally block, and the image is published as
 * a PNG BitmapFrame.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.FESDK;
using ThoughtWorks.QRCode.Codec;
using Lorvolin.PRIVATRA.ICV.Utility;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.FE.UI.View.Dialog;

namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    /// <summary>
    /// Its properties are plain auto-properties with no notification, so every assignment meant for
    /// the view is followed by an explicit RaisePropertyChanged.
    /// </summary>
    public class QRcodeDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// QRCodeのSizeVersionを作る.
        /// </summary>
        private static class QRCodeVersionSelector
        {
            /// <summary>
            /// 符号語ビット列最小毎 Versionの最小値
            /// </summary>
            private static readonly int MIN_VER = 1;
            /// <summary>
            /// 符号語ビット列最小毎 Versionの最大値
            /// </summary>
            private static readonly int MAX_VER = 40;
            /// <summary>
            /// 符号語ビット列最小のバージョン且つ符号語ビット列長取得テーブル
            /// </summary>
            private static readonly Dictionary<QRCodeEncoder.ERROR_CORRECTION, int[]> MAX_BYTES_COUNT_TABLE_FOR_BYTE_MODE =
                new Dictionary<QRCodeEncoder.ERROR_CORRECTION, int[]>
                {
                    {
                        QRCodeEncoder.ERROR_CORRECTION.L,
                        new[]
                        {
                            0,    17,   32,   53,   78,  106,  134,  154,  192,  230,
                            271,  321,  367,  425,  458,  520,  586,  644,  718,  792,
                            858,  929, 1003, 1091, 1171, 1273, 1367, 1465, 1528, 1628,
                            1732, 1840, 1952, 2068, 2188, 2303, 2431, 2563, 2699, 2809, 2953
                        }
                    },
                    {
                        QRCodeEncoder.ERROR_CORRECTION.M,
                        new[]
                        {
                            0,   14,   26,   42,   62,   84,  106,  122,  152,  180,
                            213,  251,  287,  331,  362,  412,  450,  504,  560,  624,
                            666,  711,  779,  857,  911,  997, 1059, 1125, 1190, 1264,
                            1370, 1452, 1538, 1628, 1722, 1809, 1911, 1989, 2099, 2213, 2331,
                        }
                    },
                    {
                        QRCodeEncoder.ERROR_CORRECTION.Q,
                        new[]
                        {
                           0,   11,   20,   32,   46,   60,   74,   86,  108,  130,
                            151,  177,  203,  241,  258,  292,  322,  364,  394,  442,
                            482,  509,  565,  611,  661,  715,  751,  805,  868,  908,
                            982, 1030, 1112, 1168, 1228, 1283, 1351, 1423, 1499, 1579, 1663
                        }
                    },
                    {
                        QRCodeEncoder.ERROR_CORRECTION.H,
                        new[]
                        {
                            0,    7,   14,   24,   34,   44,   58,   64,   84,   98,
                            119,  137,  155,  177,  194,  220,  250,  280,  310,  338,
                            382,  403,  439,  461,  511,  535,  593,  625,  658,  698,
                            742,  790,  842,  898,  958,  983, 1051, 1093, 1139, 1219, 1273
                        }
                    }
                };

            /// <summary>
            /// 指定したサイズ以上の符号語ビット列を復元できる最小のバージョンを返す.
            /// </summary>
            /// <param name="byteCount">符号語ビット列のバイト長</param>
            /// <param name="level">誤り訂正レベル</param>
            /// <returns>指定したサイズ以上の符号語ビット列を復元できる最小のバージョンのVersion</returns>
            public static int SelectVersionForByteMode(int byteCount, QRCodeEncoder.ERROR_CORRECTION level)
            {
                // The table has keys L, M, Q and H only; any other level throws
                // KeyNotFoundException.
                int[] bytesCountTable = MAX_BYTES_COUNT_TABLE_FOR_BYTE_MODE[level];
                // The loop returns one more than the first index, from 1 to 39, whose entry
                // exceeds byteCount. For example, with 100 bytes at level L the entries 17, 32, 53
                // and 78 are not larger, index 5 holds 106, and the result is 6. Index 0 and index
                // 40 are never read.
                for (int ver = MIN_VER; ver < MAX_VER; ver++)
                    if (bytesCountTable[ver] > byteCount)
                        return ver + 1;
                // This is reached when no entry at index 1 to 39 exceeds byteCount, for example
                // 2900 bytes at level L, and it returns 40.
                return MAX_VER;
            }
        }

        /// <summary>
        /// TitleのNormalイメージソース
        /// </summary>
        public ImageSource TitleNormalImage { get; set; }

        /// <summary>
        /// TitleのDisabledイメージソース
        /// </summary>
        public ImageSource TitleDisabledImage { get; set; }

        /// <summary>
        /// ダイアログの結果
        /// </summary>
        private bool? dialogResult = null;
        public bool? DialogResult
        {
            get { return this.dialogResult; }
            // Only closeQRcode assigns this, and it raises the notification on every assignment,
            // even when the value is unchanged.
            private set
            {
                this.dialogResult = value;
                this.RaisePropertyChanged("DialogResult");
            }
        }

        /// <summary>
        /// QRコード画像
        /// </summary>
        public BitmapFrame QRcode { get; set; }

        /// <summary>
        /// QRコードエリアの高さ
        /// </summary>
        public int PopUPHeight { get; set; }

        /// <summary>
        /// QRコードエリアの幅
        /// </summary>
        public int PopUPWidth { get; set; }

        /// <summary>
        /// QRコードの高さ
        /// </summary>
        public int QRHeight { get; set; }

        /// <summary>
        /// QRコードの幅
        /// </summary>
        public int QRWidth { get; set; }

        /// <summary>
        /// QRコードのマージン
        /// </summary>
        public string QRMargin { get; set; }

        /// <summary>
        /// Officer1のOfficer ID
        /// </summary>
        public string OfficerID { get; set; }

        /// <summary>
        /// Officer1の名前
        /// </summary>
        public string OfficerName { get; set; }

        /// <summary>
        /// Officer2でログインできるか
        /// </summary>
        public bool IsEnabledOfficer2 { get; set; }

        /// <summary>
        /// クローズボタンのコマンド
        /// </summary>
        public DelegateCommand<object> CloseCommand { get; private set; }

        /// <summary>
        /// Officer1のQRcode表示のコマンド
        /// </summary>
        public DelegateCommand<object> ShowOfficer1QRcode { get; set; }

        /// <summary>
        /// Officer2のQRcode表示のコマンド
        /// </summary>
        public DelegateCommand<object> ShowOfficer2QRcode { get; set; }

        /// <summary>
        /// QRcode表示 Largeのコマンド
        /// </summary>
        public DelegateCommand<object> ShowQRcodeLarge { get; set; }

        /// <summary>
        /// QRcode表示 Mediumのコマンド
        /// </summary>
        public DelegateCommand<object> ShowQRcodeMedium { get; set; }

        /// <summary>
        /// QRcode表示 Smallのコマンド
        /// </summary>
        public DelegateCommand<object> ShowQRcodeSmall { get; set; }

        /// <summary>
        /// QRcode表示 Closeのコマンド
        /// </summary>
        public DelegateCommand<object> CloseQRcode { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public QRcodeDialogViewModel()
        {
            // CloseCommand and CloseQRcode share the closeQRcode handler, and every command's
            // can-execute delegate returns true, so they are always enabled.
            CloseCommand = new DelegateCommand<object>(
                this.closeQRcode,
                (object obj) => { return true; });

            ShowOfficer1QRcode = new DelegateCommand<object>(
                this.showOfficer1QRcode,
                (object obj) => { return true; });

            ShowOfficer2QRcode = new DelegateCommand<object>(
                this.showOfficer2QRcode,
                (object obj) => { return true; });

            ShowQRcodeLarge = new DelegateCommand<object>(
                this.showQRcodeLarge,
                (object obj) => { return true; });

            ShowQRcodeMedium = new DelegateCommand<object>(
                this.showQRcodeMedium,
                (object obj) => { return true; });

            ShowQRcodeSmall = new DelegateCommand<object>(
                this.showQRcodeSmall,
                (object obj) => { return true; });

            CloseQRcode = new DelegateCommand<object>(
                this.closeQRcode,
                (object obj) => { return true; });

            this.LoadImage();

            // Officer2 is available only when a second officer is logged in and has a non-empty
            // newOfficerID; a null loginOfficer2 is checked first so the ID is never read from
            // null.
            if (FEUICommonData.loginOfficer2 != null && !string.IsNullOrEmpty(FEUICommonData.loginOfficer2.newOfficerID))
            {
                this.IsEnabledOfficer2 = true;
            }
			else
            {
                this.IsEnabledOfficer2 = false;
            }
            // IsEnabledOfficer2 is an auto-property, so the view only learns its value from this
            // explicit notification.
            this.RaisePropertyChanged("IsEnabledOfficer2");
        }

        /// <summary>
        /// ImageSourceセット
        /// </summary>
        private void LoadImage()
        {
            // The normal and disabled title bar images are loaded once, when the view model is
            // built.
            this.TitleNormalImage = ICVResource.GetBitmapSource("Frame.TitleBar_Normal");
            this.TitleDisabledImage = ICVResource.GetBitmapSource("Frame.TitleBar_Disable");

            this.RaisePropertyChanged("TitleNormalImage");
            this.RaisePropertyChanged("TitleDisabledImage");
        }

        /// <summary>
        /// QRcode画面を閉じる
        /// </summary>
        /// <param name="parameter"></param>
        private void closeQRcode(object parameter)
        {
            // Both close commands end here and set the result to true, which raises DialogResult's
            // notification.
            this.DialogResult = true;
        }

        /// <summary>
        /// Officer1のQRcodeを表示する
        /// </summary>
        /// <param name="parameter"></param>
        private void showOfficer1QRcode(object parameter)
        {
            this.showQRcode(true);
        }

        /// <summary>
        /// Officer2のQRcodeを表示する
        /// </summary>
        /// <param name="parameter"></param>
        private void showOfficer2QRcode(object parameter)
        {
            this.showQRcode(false);
        }

        /// <summary>
        /// QRcode表示 Large
        /// </summary>
        /// <param name="parameter"></param>
        private void showQRcodeLarge(object parameter)
        {
            // Large uses a popup 1070 high by 870 wide, an 800×800 code area and a 30-unit margin
            // on each side.
            this.setQRHeightWidth(1070, 870, 800, 800, "30,30,30,30");
            // The choice is kept in shared data and also passed to the controller API, so
            // showQRcodeSameSize can apply it again after the next code is generated.
            FEUICommonData.qrCodeSize = QRCodeSize.L;

            // QRcodeデータ保存
            ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess").StealthApplication_SetQRCodeSize(QRCodeSize.L);
        }

        /// <summary>
        /// QRcode表示 Medium
        /// </summary>
        /// <param name="parameter"></param>
        private void showQRcodeMedium(object parameter)
        {
            // Medium uses a popup 770 high by 570 wide, a 500×500 code area and 30-unit margins.
            this.setQRHeightWidth(770, 570, 500, 500, "30,30,30,30");
            FEUICommonData.qrCodeSize = QRCodeSize.M;

            // QRcodeデータ保存
            ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess").StealthApplication_SetQRCodeSize(QRCodeSize.M);
        }

        /// <summary>
        /// QRcode表示 Small
        /// </summary>
        /// <param name="parameter"></param>
        private void showQRcodeSmall(object parameter)
        {
            // Small uses a popup 450 high by 330 wide, a 200×200 code area and narrower 18-unit
            // margins.
            this.setQRHeightWidth(450, 330, 200, 200, "18,18,18,18");
            FEUICommonData.qrCodeSize = QRCodeSize.S;

            // QRcodeデータ保存
            ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess").StealthApplication_SetQRCodeSize(QRCodeSize.S);
        }

        /// <summary>
        /// QRcodeの大きさを指定して表示する
        /// </summary>
        private void showQRcodeSameSize()
        {
            // Any value other than S, M or L falls back to Medium, which then stores M as the new
            // size.
            switch (FEUICommonData.qrCodeSize)
            {
                case QRCodeSize.S:
                    this.showQRcodeSmall(null);
                    break;
                case QRCodeSize.M:
                    this.showQRcodeMedium(null);
                    break;
                case QRCodeSize.L:
                    this.showQRcodeLarge(null);
                    break;
                default:
                    this.showQRcodeMedium(null);
                    break;
            }
        }

        /// <summary>
        /// QRcodeの高さと幅をセットする
        /// </summary>
        /// <param name="popupHeight"></param>
        /// <param name="popupWidth"></param>
        /// <param name="qrHeight"></param>
        /// <param name="qrWidth"></param>
        /// <param name="qrMargin"></param>
        private void setQRHeightWidth(int popupHeight, int popupWidth, int qrHeight, int qrWidth, string qrMargin)
        {
            this.PopUPHeight = popupHeight;
            this.PopUPWidth = popupWidth;
            this.QRHeight = qrHeight;
            this.QRWidth = qrWidth;
            this.QRMargin = qrMargin;

            // The notifications are raised only after all five values are set, so bound controls
            // never read a mix of old and new sizes.
            this.RaisePropertyChanged("PopUPHeight");
            this.RaisePropertyChanged("PopUPWidth");
            this.RaisePropertyChanged("QRHeight");
            this.RaisePropertyChanged("QRWidth");
            this.RaisePropertyChanged("QRMargin");
        }

        /// <summary>
        /// QRコードを作成して返す
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private System.Drawing.Bitmap createQRCode(string filePath)
        {
            // Level L is the default; in the table it has the largest capacity per version, so it
            // gives the smallest version for a given file length.
            return this.createQRCode(filePath, QRCodeEncoder.ERROR_CORRECTION.L);
        }

        /// <summary>
        /// QRコードを作成して返す
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private System.Drawing.Bitmap createQRCode(string filePath, QRCodeEncoder.ERROR_CORRECTION level)
        {
            // The whole file is read into memory, and its byte length alone decides the version.
            var data = File.ReadAllBytes(filePath);
            int version = QRCodeVersionSelector.SelectVersionForByteMode(data.Length, level);

            // QRコードエンコードクラスを作成する。
            QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();

            // QRコードエンコードモード - 【B】8ビットバイトモード
            qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;

            // QRコードのドットの大きさ。
            qrCodeEncoder.QRCodeScale = 4;

            // 誤り訂正レベル
            // L 7%
            // M 15%
            // Q 25%
            // H 30%
            qrCodeEncoder.QRCodeErrorCorrect = level;

            // QRコードバージョン
            qrCodeEncoder.QRCodeVersion = version;

            // QRコードの作成
            var encoding = Encoding.GetEncoding("ISO-8859-1");
            // ISO-8859-1 maps each byte 0–255 to the character with the same code, so the string
            // carries the encrypted bytes unchanged, and the encoder turns them back into the same
            // bytes through the same encoding.
            string byteString = encoding.GetString(data);
            // The encoder's image is copied into a new Bitmap before it is returned.
            return new Bitmap(qrCodeEncoder.Encode(byteString, encoding));
        }

        /// <summary>
        /// Officerの情報のQRcodeを表示する
        /// </summary>
        /// <param name="isOfficer1">
        /// trueならばOfficer1のQRコードを作成し、
        /// falseならばOfficer2のQRコードを作成する。
        /// </param>
        public void showQRcode(bool isOfficer1)
        {
            // Three files are used in the temp folder: config0.xml, config0.xml.tar.gz and
            // Enc_config0.xml.tar.gz.
            string tempPath = TempManager.GetTempPath();
            string filename = "config0.xml";
            // zipPath is computed before zip runs so that the finally block knows the archive path
            // even if a step throws before the assignment below; zip returns this same path.
            string zipPath = Path.Combine(tempPath, filename) + ".tar.gz";
            string imagePath = Path.Combine(tempPath, "Enc_" + filename) + ".tar.gz";
            System.Drawing.Bitmap image;
            try
            {
                this.createOfficerInfoQRCode(Path.Combine(tempPath, filename),isOfficer1);

                // 圧縮する
                zipPath = this.zip(Path.Combine(tempPath, filename));

                // 暗号化する
                // Encryption runs on the tar.gz output, so the QR code holds encrypted compressed data
                // and the reader must decrypt before it unpacks.
                AesEncryption2.EncodeAesFileBWCMk4(zipPath, imagePath);

                // QRCodeイメージ作成
                image = this.createQRCode(imagePath);
            }
            finally
            {
                // The temporary files are removed whether or not a step above throws.
                File.Delete(Path.Combine(tempPath, filename));
                // File.Delete throws no exception for a file that does not exist, so files never
                // created because an earlier step failed cause no error here.
                File.Delete(zipPath);
                File.Delete(imagePath);
            }

            // The GDI+ bitmap is turned into a WPF image by saving it as PNG into memory.
            using (Stream imageStream = new MemoryStream())
            {
                image.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                // Save leaves the stream at its end, so it must be rewound before it can be
                // decoded.
                imageStream.Seek(0, SeekOrigin.Begin);
                // With BitmapCacheOption.OnLoad the frame decodes completely at once, so it stays
                // valid after the using block disposes the stream.
                this.QRcode = BitmapFrame.Create(imageStream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                this.RaisePropertyChanged("QRcode");
            }

            // The stored size is applied again after each generation, so switching officers keeps
            // the user's chosen size.
            this.showQRcodeSameSize();
        }

        /// <summary>
        /// Officer情報を書き込んだファイル（config0.xmlと同じフォーマット）を作成する
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="isOfficer1"></param>
        private void createOfficerInfoQRCode(string fileName, bool isOfficer1)
        {
            // Every nested object that is assigned below is created here so the assignments never
            // hit null. ts and ClearPairedSmartphone stay null, and XmlSerializer leaves out null
            // attributes and elements.
            WCAM wcam = new WCAM();            wcam.LoginInfo = new LoginInfo();            wcam.LoginInfo.Login = new Login();            wcam.LoginInfo.Login.Officers = new Officers();            wcam.LoginInfo.Login.Officers.Officer = new Officer();            wcam.LoginInfo.Login.Field = new List<Field>();            wcam.LoginInfo.Login.OfficerPassword = new OfficerPassword();

            // 設定情報
            UpdateBWCOfficerInfo officerInfo;
            if (isOfficer1)
            {
                // Officer1's stored password is used as it is.
                officerInfo = FEUICommonData.loginOfficer1;
            }
            else
            {
                // For Officer2, the password comes from OfficerListFromVPU by officer ID. It stays
                // null when the ID is empty, the list is missing or there is no matching entry.
                officerInfo = FEUICommonData.loginOfficer2;
                string password = null;
                if (!string.IsNullOrEmpty(officerInfo.newOfficerID))
                {
                    OfficerNameList officerNameObj = FEUICommonData.dataContainer.OfficerListFromVPU;
                    if (object.ReferenceEquals(officerNameObj, null) == false)
                    {
                        OfficerNameInfo info = officerNameObj.GetOfficerNameInfo(officerInfo.newOfficerID);
                        if (object.ReferenceEquals(info, null) == false)
                        {
                            password = info.Password;
                        }
                    }
                }
                // The result is written back onto the shared loginOfficer2 object, replacing any
                // earlier password, with null if it was not found.
                officerInfo.password = password;
            }
            // The officer element always gets id 1, whichever officer is being encoded.
            wcam.version = "4.0";
            wcam.LoginInfo.Login.Officers.Officer.Id = 1;
            wcam.LoginInfo.Login.Officers.Officer.First = officerInfo.first;
            wcam.LoginInfo.Login.Officers.Officer.Middle = officerInfo.middle;
            wcam.LoginInfo.Login.Officers.Officer.Last = officerInfo.last;
            wcam.LoginInfo.Login.Officers.Officer.OfficerId = officerInfo.newOfficerID;

            // Five Field elements are added with ids 1 to 5, in the order of the officer's
            // field1Value to field5Value.
            Field field1 = new Field();
            field1.Id = 1;
            field1.Value = officerInfo.field1Value;
            wcam.LoginInfo.Login.Field.Add(field1);

            Field field2 = new Field();
            field2.Id = 2;
            field2.Value = officerInfo.field2Value;
            wcam.LoginInfo.Login.Field.Add(field2);

            Field field3 = new Field();
            field3.Id = 3;
            field3.Value = officerInfo.field3Value;
            wcam.LoginInfo.Login.Field.Add(field3);

            Field field4 = new Field();
            field4.Id = 4;
            field4.Value = officerInfo.field4Value;
            wcam.LoginInfo.Login.Field.Add(field4);

            Field field5 = new Field();
            field5.Id = 5;
            field5.Value = officerInfo.field5Value;
            wcam.LoginInfo.Login.Field.Add(field5);

            // The Officer-Password element is written even when the password is null, because its
            // object exists; only its text is then absent.
            wcam.LoginInfo.Login.OfficerPassword.Value = officerInfo.password;

            // 設定値をファイルへ
            XmlSerializer serializer = new XmlSerializer(typeof(WCAM));
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding its
            // default xsi and xsd declarations to the root element.
            namespaces.Add(string.Empty, string.Empty);

            // FileMode.Create overwrites any config0.xml left in the temp folder.
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                serializer.Serialize(fs, wcam, namespaces);
            }

            // 画面上に表示する情報を持つ。
            this.OfficerID = officerInfo.newOfficerID;

            // 画面上に表示する用にOfficer名を作る
            this.OfficerName = string.Join(" ", new string[] { officerInfo.first, officerInfo.middle, officerInfo.last });

            // OfficerName joins the three name parts with single spaces, and string.Join treats
            // null as empty. For example, "A", null and "B" give "A  B" with two spaces.
            this.RaisePropertyChanged("OfficerID");
            this.RaisePropertyChanged("OfficerName");
        }

        /// <summary>
        /// Packs one file into filename.tar.gz and returns that path, which is the same value
        /// showQRcode already computed as zipPath.
        /// </summary>
        private string zip(string filename)
        {
            string tarName = filename + ".tar.gz";
            // The using blocks dispose the tar archive first and then the gzip stream, so the tar
            // data is complete before the compressed file is closed.
            using (System.IO.Stream outStream = new GZipOutputStream(File.Create(tarName)))
            using (TarArchive tarArchive = TarArchive.CreateOutputTarArchive(outStream, TarBuffer.DefaultBlockFactor))
            {
                TarEntry tarEntry = TarEntry.CreateEntryFromFile(filename);
                // The entry name is cut down to the bare file name so the archive does not carry
                // the temp folder path.
                tarEntry.Name = Path.GetFileName(filename);
                // The second argument, false, turns off recursion; only this single file is
                // written.
                tarArchive.WriteEntry(tarEntry, false);
            }

            return tarName;
        }

        /// <summary>
        /// The nested classes give the XML layout: WCAM has a version attribute and contains
        /// LoginInfo, then Login with a ts attribute, which contains Officers/Officer, the repeated
        /// Field elements, Officer-Password and ClearPairedSmartphone. Each class has the public
        /// parameterless constructor that XmlSerializer requires.
        /// </summary>
        [XmlRoot("WCAM")]
        public class WCAM
        {
            [XmlAttribute("version")]
            public string version { get; set; }

            [XmlElement("LoginInfo")]
            public LoginInfo LoginInfo { get; set; }

            public WCAM()
            {
            }
        }

        public class LoginInfo
        {
            [XmlElement("Login")]
            public Login Login { get; set; }

            public LoginInfo()
            {
            }
        }

        public class Login
        {
            [XmlAttribute("ts")]
            public string ts { get; set; }

            [XmlElement("Officers")]
            public Officers Officers { get; set; }

            /// <summary>
            /// A list marked with XmlElement is written as sibling Field elements directly under
            /// Login, with no wrapper element.
            /// </summary>
            [XmlElement("Field")]
            public List<Field> Field { get; set; }

            [XmlElement("Officer-Password")]
            public OfficerPassword OfficerPassword { get; set; }

            [XmlElement("ClearPairedSmartphone")]
            public string ClearPairedSmartphone { get; set; }

            public Login()
            {
            }
        }

        public class Officers
        {
            [XmlElement("Officer")]
            public Officer Officer { get; set; }

            public Officers()
            {
            }
        }

        public class Officer
        {
            [XmlAttribute("id")]
            public int Id { get; set; }

            [XmlElement("First")]
            public string First { get; set; }

            [XmlElement("Middle")]
            public string Middle { get; set; }

            [XmlElement("Last")]
            public string Last { get; set; }

            /// <summary>
            /// The officer ID is written as an element named O-ID.
            /// </summary>
            [XmlElement("O-ID")]
            public string OfficerId { get; set; }

            public Officer()
            {
            }
        }

        public class Field
        {
            [XmlAttribute("id")]
            public int Id { get; set; }

            /// <summary>
            /// XmlText writes the value as the element's text content, next to its id attribute.
            /// </summary>
            [XmlText]
            public string Value { get; set; }

            public Field()
            {
            }
        }

        public class OfficerPassword
        {
            [XmlText]
            public string Value { get; set; }

            public OfficerPassword()
            {
            }
        }
    }
}
