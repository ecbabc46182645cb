/*
 * Defines the resource API and its default behavior when there is no data: string getters return
 * the supplied default, value and image getters return null, list reads return empty lists, and
 * write methods report success. Subclasses such as resourceDB override GetValue and the record
 * methods. GetString(resID), GetBitmapImage and GetColor are built on the virtual GetString,
 * GetImage and GetValue, so they pick up those overrides. The class also holds the current culture
 * and last error message for subclasses, plus static converters between images or icons and byte
 * arrays. SearchCondition and ResourceRecordInfo carry filter criteria and records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Globalization;

using Color = System.Windows.Media.Color;

namespace Lorvolin.PRIVATRA.ICV.APFW.Resource
{
    // 条件指定の中身
    public class SearchCondition
    {
        // 比較条件： 0 includeしない, 1 一致する, 2 前方一致、3 後方一致, 4部分一致
        public CondPattern pattern;

        // チェック項目
        public string itemName;

        // チェック値
        public string value;
    }

    /// <summary>
    /// One resTbl row. Kind and Name form the key. Value holds a string for text kinds and a byte
    /// array for Image.
    /// </summary>
    public class ResourceRecordInfo
    {
        public ResourceRecordInfo()
        {
        }

        /// <summary>
        /// recordReader uses this constructor and fills Value and ImageName afterwards.
        /// </summary>
        public ResourceRecordInfo(DataKind kind, string name)
        {
            Kind = kind;
            Name = name;
        }

        public ResourceRecordInfo(DataKind kind, string name, object value)
        {
            Kind = kind;
            Name = name;
            Value = value;
        }

        public DataKind Kind;
        public string Name;
        public object Value;
        // 追加情報
        public string ImageName;
    }

    /// <summary>
    /// Callers call Open to set the culture before reading. The virtual methods all return harmless
    /// defaults until a subclass overrides them.
    /// </summary>
    public abstract class resourceLib
    {
        /// <summary>
        /// 現在のカルチャー情報
        /// </summary>
        protected CultureInfo setCultureInfo = CultureInfo.CurrentCulture;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string errorMessage = string.Empty;


        /// <summary>
        /// コンストラクター
        /// </summary>
        public resourceLib()
        {
        }
        #region ** インタフェース定義 Property Begin **

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string ErrorMessage
        {
            // Failures overwrite this value, and no method here resets it on success, so it is
            // meaningful only after a false or null result.
            get { return errorMessage; }
            set { errorMessage = value; }
        }
        #endregion ** インタフェース定義 Property End **

        #region ** インタフェース定義 メソッド Begin **

        /// <summary>
        /// カルチャー情報を指定し、関連するデータを取得する
        /// </summary>
        /// <param name="cullang">（en-US、ja-JP、...）</param>
        /// <returns>true / false の返却</returns>
        public bool Open(string cullang)
        {
            // An empty name falls back to the current culture. Otherwise CreateSpecificCulture
            // turns a neutral name like "ja" into ja-JP. An unknown name throws
            // CultureNotFoundException.
            if (string.IsNullOrEmpty(cullang) )
            {
                return Open(CultureInfo.CurrentCulture);
            }
            return (Open(CultureInfo.CreateSpecificCulture(cullang)));
        }

        /// <summary>
        /// WindowsOS起動の言語を指定し、関連するデータを取得する
        /// </summary>
        /// <param name="culinfo">カルチャー情報</param>
        /// <returns>true / false の返却</returns>
        public virtual bool Open(CultureInfo culinfo)
        {
            // The base class only records the culture. resourceDB also opens the matching file.
            setCultureInfo = culinfo;
            return (true);
        }

        /// <summary>
        /// データの破棄
        /// </summary>
        public virtual void Close()
        {
        }

        /// <summary>
        /// 文字列の取得
        /// </summary>
        /// <param name="resID">キー</param>
        /// <returns>文字列</returns>
        public virtual string GetString(string resID)
        {
            // Uses an empty default, so a missing text resource yields "" rather than null.
            return GetString(resID, string.Empty);
        }

        /// <summary>
        /// 文字列の取得
        /// </summary>
        /// <param name="resID">キー</param>
        /// <param name="defString">デフォルトの値</param>
        /// <returns>文字列</returns>
        public virtual string GetString(string resID, string defString)
        {
            return (defString);
        }

        /// <summary>
        /// データサーバから取得する値
        /// </summary>
        /// <param name="resID">キー</param>
        /// <param name="kind">値の種類</param>
        /// <returns>値を返す</returns>
        public virtual object GetValue(string resID, DataKind kind)
        {
            // The base class has no store, so every lookup misses.
            return (null);
        }

        /// <summary>
        /// 画像の取得
        /// </summary>
        /// <param name="resID">キー</param>
        /// <returns>System.Drawing.Image</returns>
        public virtual Image GetImage(string resID)
        {
            return (null);
        }

        /// <summary>
        /// 画像の取得
        /// </summary>
        /// <param name="resID">キー</param>
        /// <returns>System.Windows.Media.Imaging.BitmapFrame</returns>
        public virtual BitmapFrame GetBitmapImage(string resID)
        {
            // Same BMP round trip as in resourceDB. OnLoad keeps the frame valid after the stream
            // is disposed, and a conversion error returns null with ErrorMessage set.
            BitmapFrame bmpframe = null;
            Image img = GetImage(resID);
            if (img != null)
            {
                try
                {
                    using (Stream stream = new MemoryStream())
                    {
                        img.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                        stream.Seek(0, SeekOrigin.Begin);
                        bmpframe = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                    }
                }
                catch (Exception exp)
                {
                    ErrorMessage = string.Format("GetBitmapImage() Exception -->{0}", exp.Message);
                }
            }
            return bmpframe;
        }

        /// <summary>
        /// 色情報
        /// </summary>
        /// <param name="resID">キー</param>
        /// <returns>Color</returns>
        public virtual Color? GetColor(string resID)
        {
            Color? resValue = null;
            try
            {
                // Expects text such as "0 0 255", which gives Color.FromRgb(0, 0, 255). Parse
                // errors and index errors reach the caller.
                string resString = (string)GetValue(resID, DataKind.RGB);
                if (resString == null)
                {
                    resValue = null;
                }
                else
                {
                    string[] rgb = resString.Split(' ');
                    byte r = Convert.ToByte(rgb[0]);
                    byte g = Convert.ToByte(rgb[1]);
                    byte b = Convert.ToByte(rgb[2]);
                    resValue = Color.FromRgb(r, g, b);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return resValue;
        }

        /// <summary>
        /// リソースのデータリストを取得する
        /// </summary>
        /// <param name="resList"></param>
        /// <returns></returns>
        public virtual bool GetListData(out List<object> resList)
        {
            // An empty list with true means "no records", not failure.
            resList = new List<object>();
            return (true);
        }

        /// <summary>
        /// リソースのデータリストを取得する
        /// </summary>
        /// <param name="resList"></param>
        /// <returns></returns>
        public virtual bool GetListData(List<SearchCondition> condlist, out List<object> resList)
        {
            resList = new List<object>();
            return (true);
        }

        /// <summary>
        /// レコード挿入（すでに存在していたらだめ）
        /// </summary>
        /// <param name="recinfo">挿入する値（レコード）</param>
        /// <returns>成功／失敗を返す</returns>
        public virtual bool Insert(ref ResourceRecordInfo recinfo)
        {
            // The base write methods accept every record without storing it.
            return (true);
        }

        /// <summary>
        ///  レコード削除（なかったときは成功として返る）
        /// </summary>
        /// <param name="recinfo">削除するレコードの KEY</param>
        /// <returns>成功／失敗を返す</returns>
        public virtual bool Delete(ref ResourceRecordInfo recinfo)
        {
            return (true);
        }

        /// <summary>
        /// レコード更新（なかったときは失敗として返る）
        /// </summary>
        /// <param name="recinfo">更新するレコード</param>
        /// <returns>成功／失敗を返す</returns>
        public virtual bool Update(ref ResourceRecordInfo recinfo)
        {
            return (true);
        }
        #endregion ** インタフェースの定義　メソッド End **


        #region ** static の変換処理 method Begin **

        /// <summary>
        /// Icon　をバイト配列へ変換
        /// </summary>
        /// <param name="icnValue"></param>
        /// <returns></returns>
        public static byte[] IconToByte(Icon icnValue)
        {
            // IconConverter produces the icon in its file format as bytes.
            System.Drawing.IconConverter converter = new IconConverter();
            return ((byte[])converter.ConvertTo(icnValue, typeof(byte[])));
        }

        /// <summary>
        /// Image をバイト配列へ変換
        /// </summary>
        /// <param name="imgValue"></param>
        /// <returns></returns>
        public static byte[] ImageToByte(Image imgValue)
        {
            // ImageConverter produces the image's encoded bytes, which suit a BLOB column.
            System.Drawing.ImageConverter converter = new ImageConverter();
            return ((byte[])converter.ConvertTo(imgValue, typeof(byte[])));
        }

        /// <summary>
        /// バイト配列をImageへ変換
        /// </summary>
        /// <param name="imageBytes"></param>
        /// <returns></returns>
        public static Image ByteToImage(byte[] imageBytes)
        {
            try
            {
                // The stream is not disposed because GDI+ requires a Bitmap's source stream to
                // stay open for the Bitmap's lifetime. Bytes that are not a valid image make
                // Bitmap throw, and the exception reaches the caller.
                MemoryStream outMemory = new MemoryStream(imageBytes, 0, imageBytes.Length);
                outMemory.Write(imageBytes, 0, imageBytes.Length);
                return new Bitmap(outMemory);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion ** static の変換処理 method End **
    }
}
