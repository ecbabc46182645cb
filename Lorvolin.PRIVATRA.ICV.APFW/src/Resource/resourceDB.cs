/*
 * Stores localized resources (text, images and RGB colors) in a SQLite table resTbl keyed by Kind
 * and Name, with one database file per culture unless a full file name is given. Open records the
 * culture and calls dbOpen, which builds the file path from the startup folder and creates the
 * table when the file is new. Reads flow GetValue → dbSelect → recordReader, which maps rows to
 * ResourceRecordInfo; GetString, GetImage, GetBitmapImage and GetColor then convert the stored
 * value. Insert, Update and Delete run parameterized commands in a transaction on the shared
 * connection. Most failures set ErrorMessage and return false or null.
 */
using System;
using System.Data;
using System.IO;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Media;
using System.Reflection;

using System.Windows.Forms;

using Color = System.Windows.Media.Color;

namespace Lorvolin.PRIVATRA.ICV.APFW.Resource
{
    /// <summary>
    /// SQLite-backed resourceLib. The connection field is its only live state: GetValue reopens it
    /// when null, but the write methods do not, so they return false until Open or a read has
    /// opened it.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class resourceDB : resourceLib , IResource
    {
        #region << member >>
        // テーブル作成 SQL
        private const string tblcreateSql = "CREATE TABLE resTbl ( Kind INTEGER NOT NULL DEFAULT 0, Name TEXT NOT NULL, Value BLOB NOT NULL, ImageName TEXT, PRIMARY KEY(Kind,Name))";

        // すべての情報取得SQL
        private const string selectAllSql = "select * from resTbl;";
        // KEY、Value取得SQL
        private const string selectSql = "select * from resTbl where Kind={0} and Name=?;";

        // KEY、Value取得SQL
        private const string selectExSql = "select * from resTbl where {0};";

        // レコード 挿入SQL
        private const string insertSql = "insert into resTbl values (?,?,?,?)";
        // レコード 削除SQL
        private const string deleteSql = "delete from resTbl where Kind={0} and Name=?;";

        // レコード 更新SQL
        private const string updateSql = "update resTbl set Value = ?, ImageName = ? where Kind={0} and Name=?;";

        // DB InfoFilePath
        private const string DBInfoFilePathFormat = "{0}\\{1}.db";
        /// <summary>
        /// Culture-suffixed path. For example, startup folder C:\App, dbNameEx "Msg" and culture
        /// ja-JP give C:\App\Msg.ja-JP.db, while the one-name format above gives C:\App\ja-JP.db or
        /// C:\App\&lt;full name&gt;.db.
        /// </summary>
        private const string DBInfoFilePathFormat2 = "{0}\\{1}.{2}.db";

        // DB操作サービスオブジェクト
        private SQLiteConnection connection = null;
        #endregion

        /// <summary>
        /// コンストラクター
        /// 設定言語にあっているリソースの言語（ＤＢファイルの選択）
        /// </summary>
        public resourceDB()
        {
            // With both names empty, dbOpen names the file after the culture alone, e.g. en-US.db.
            dbNameEx = string.Empty;
            dbNameFull = string.Empty;
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="dbname">接続するＤＢの名前</param>
        public resourceDB(string dbname)
        {
            // dbname becomes a prefix that is still combined with the culture name, so each
            // language opens its own file.
            dbNameEx = dbname;
            dbNameFull = string.Empty;
        }

        /// <summary>
        /// When fullname is true, dbname is the whole file name without ".db" and the culture is
        /// ignored when picking the file. When it is false, this behaves like the one-argument
        /// constructor.
        /// </summary>
        public resourceDB(bool fullname, string dbname)
        {
            if (fullname)
            {
                dbNameEx = string.Empty;
                dbNameFull = dbname;
            }
            else
            {
                dbNameEx = dbname;
                dbNameFull = string.Empty;
            }
        }
        #region ** Property Begin **

        /// <summary>
        /// デフォールトとして指定するＤＢＦｉｌｅ名の拡張部分
        /// </summary>
        private string dbNameEx { set; get; }

        /// <summary>
        /// デフォールトとして指定するＤＢＦｉｌｅ名
        /// </summary>
        private string dbNameFull { set; get; }
        #endregion ** Property End **


        #region ** インタフェースの実装 Begin **
        /// <summary>
        /// DBOpen
        /// </summary>
        /// <returns></returns>
        public override bool Open(CultureInfo culinfo)
        {
            // Any open connection is closed before the culture changes, so the next file matches
            // the new culture.
            if (connection != null )
            {
                dbClose();
            }
            // This must be set before dbOpen, because dbOpen reads setCultureInfo to build the
            // file path.
            setCultureInfo = culinfo;
            // The parameterless dbOpen passes newdb = true, so a missing file is created with an
            // empty resTbl rather than reported as an error.
            return (dbOpen());
        }

        /// <summary>
        /// DBClose
        /// </summary>
        public override void Close()
        {
            dbClose();
        }

        /// <summary>
        /// 文字列の取得
        /// </summary>
        /// <param name="resID">キー</param>
        /// <param name="defString">デフォルトの値</param>
        /// <returns>文字列</returns>
        public override string GetString(string resID, string defString)
        {
            // GetValue returns null for an empty key, a failed open or a missing row, and each of
            // these falls back to defString. The cast holds because recordReader reads every
            // non-Image value with GetString.
            string resVal = (string)GetValue(resID, DataKind.Text);
            if (resVal == null)
            {
                return defString;
            }
            return resVal;
        }

        /// <summary>
        /// データサーバから取得する値
        /// </summary>
        /// <param name="resID">キー</param>
        /// <param name="kind">値の種類</param>
        /// <returns>値を返す</returns>
        public override object GetValue(string resID, DataKind kind)
        {
            // An empty key is rejected before the database is touched.
            if (string.IsNullOrEmpty(resID) )
            {
                ErrorMessage = "GetValue() --> Paramater Error";
                return null;
            }

            // Lazy reopen. It uses the current setCultureInfo, which is CultureInfo.CurrentCulture
            // if Open was never called.
            if (connection == null)
            {
                //DBを開いていない時
                //再度DBを開く
                if (!dbOpen())
                {
                    return null;
                }
            }
            object resValue;
            // dbSelect reports false when no row has this Kind and Name.
            if (!dbSelect(resID, kind, out resValue))
            {
                return null;
            }

            return resValue;
        }

        public override Image GetImage(string resID)
        {
            // Image rows are read with reader.GetValue, which yields the BLOB as a byte array, so
            // this cast matches what recordReader stored.
            byte[] resValue = (byte[])GetValue(resID, DataKind.Image);
            if (resValue == null)
            {
                return null;
            }
            return resourceLib.ByteToImage(resValue);
        }

        public override BitmapFrame GetBitmapImage(string resID)
        {
            // Returns null when the image is missing or conversion fails. In the failure case the
            // exception text goes to ErrorMessage instead of being thrown.
            BitmapFrame bmpframe = null;
            Image img = GetImage(resID);
            if (img != null)
            {
                try
                {
                    using (Stream stream = new MemoryStream())
                    {
                        // The image is re-encoded as BMP into memory and rewound so BitmapFrame
                        // can decode it from the start.
                        img.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                        stream.Seek(0, SeekOrigin.Begin);
                        // OnLoad makes the frame read all pixels now, so it stays usable after the
                        // using block disposes the stream.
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

        public override Color? GetColor(string resID)
        {
            Color? resValue = null;
            try
            {
                // RGB values are text holding three space-separated decimals. For example, "255
                // 128 0" gives Color.FromRgb(255, 128, 0). Fewer than three parts, non-numeric
                // text or a value above 255 throws, and the exception reaches the caller.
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
        /// DB全データ取得
        /// </summary>
        /// <param name="resList"></param>
        /// <returns></returns>
        public override bool GetListData(out List<object> resList)
        {
            // Unfiltered read of every row, in whatever order SQLite returns them.
            return (dbSelectAll(out resList));
        }

        /// <summary>
        /// DB全データ取得
        /// </summary>
        /// <param name="resList"></param>
        /// <returns></returns>
        public override bool GetListData(List<SearchCondition> condlist, out List<object> resList)
        {
            // Builds a WHERE clause from the conditions. Each column name is written into the SQL
            // text, while each value is bound as a positional parameter. For example, {MATCH,
            // Kind, "1"} and {FORMATCH, Name, "btn"} give " Kind=?  And  Name like ? " with
            // parameters "1" and "btn%".
            StringBuilder exbld = new StringBuilder();
            List<SQLiteParameter> exparams = new List<SQLiteParameter>();
            foreach (SearchCondition cond in condlist)
            {
                // NONE conditions add neither text nor a parameter, so they cannot shift the
                // parameter order.
                if (cond.pattern != CondPattern.NONE)
                {
                    // The separator goes only before the second and later included conditions.
                    if (exbld.ToString().Length > 0)
                    {
                        exbld.Append(" And ");
                    }

                    switch (cond.pattern)
                    {
                        case CondPattern.MATCH:
                            exbld.Append(string.Format(" {0}=? ", cond.itemName));
                            exparams.Add(createTextParameter(cond.value));
                            break;
                        case CondPattern.FORMATCH:
                            exbld.Append(string.Format(" {0} like ? ", cond.itemName));
                            exparams.Add(createTextParameter(cond.value + "%"));
                            break;
                        case CondPattern.BACKMATCH:
                            exbld.Append(string.Format(" {0} like ? ", cond.itemName));
                            exparams.Add(createTextParameter("%" + cond.value));
                            break;
                        case CondPattern.PARTMATCH:
                            exbld.Append(string.Format(" {0} like ? ", cond.itemName));
                            exparams.Add(createTextParameter("%" + cond.value + "%"));
                            break;
                    }
                }
            }
            // An empty list, or a list holding only NONE conditions, falls back to reading all
            // rows.
            if (exbld.ToString().Length <= 0)
            {
                return recordReader( selectAllSql, out resList);
            }
            // The ? markers appear in the same order as exparams, which keeps the positional
            // binding aligned.
            string sql = string.Format(selectExSql, exbld.ToString());

            return recordReader(sql, out resList, exparams.ToArray());
        }

        /// <summary>
        /// レコード挿入（すでに存在していたらだめ）
        /// </summary>
        /// <param name="recinfo">挿入する値（レコード）</param>
        /// <returns>成功／失敗を返す</returns>
        public override bool Insert(ref ResourceRecordInfo recinfo)
        {
            // The primary key (Kind, Name) makes a duplicate insert throw inside dbInsert, which
            // turns it into false.
            return dbInsert(ref recinfo);
        }

        /// <summary>
        ///  レコード削除（なかったときは成功として返る）
        /// </summary>
        /// <param name="recinfo">削除するレコードの KEY</param>
        /// <returns>成功／失敗を返す</returns>
        public override bool Delete(ref ResourceRecordInfo recinfo)
        {
            // A delete that matches no row still returns true, because dbDelete does not check the
            // affected count.
            return dbDelete(ref recinfo);
        }

        /// <summary>
        /// レコード更新（なかったときは失敗として返る）
        /// </summary>
        /// <param name="recinfo">更新するレコード</param>
        /// <returns>成功／失敗を返す</returns>
        public override bool Update(ref ResourceRecordInfo recinfo)
        {
            return dbUpdate(ref recinfo);
        }

        #endregion ** インタフェースの実装 End **

        /// <summary>
        /// DB Open
        /// </summary>
        /// <returns></returns>
        private bool dbOpen()
        {
            // This is the entry used by Open and by the lazy reopen in GetValue. Both create the
            // file when it is missing.
            return dbOpen( true);
        }

        /// <summary>
        /// DB のオープン
        /// </summary>
        /// <returns></returns>
        private bool dbOpen(bool newdb)
        {
            //既に DBは OPENしていれば
            if (connection != null)
            {
                dbClose();
            }

            // Set when the file did not exist, so the table is created only in a brand-new
            // database.
            bool NewDBFile = false;
            // Debug用は　当該ＤＢの指定がない時は　指定言語から決める
            string dbfilepath;
            // Path precedence: the full name first, then the prefix plus culture, then the culture
            // alone.
            if (!string.IsNullOrEmpty(dbNameFull))
            {
                dbfilepath = string.Format(DBInfoFilePathFormat, Application.StartupPath, dbNameFull);
            }
            else
            if (!string.IsNullOrEmpty(dbNameEx))
            {
                dbfilepath = string.Format(DBInfoFilePathFormat2, Application.StartupPath, dbNameEx, setCultureInfo.Name);
            }
            else
            {
                dbfilepath = string.Format(DBInfoFilePathFormat, Application.StartupPath, setCultureInfo.Name);
            }
            // DBが存在するかどうかチェック
            if (!File.Exists(dbfilepath))
            {
                // When creation is not allowed, a missing file fails with a message naming the
                // culture's file.
                if (!newdb)
                {
                    ErrorMessage = string.Format("DB file nothing. -->{0}.db", setCultureInfo.Name);
                    return false;
                }
                // ファイル　ない？
                NewDBFile = true;
                //「新規DBファイル＝ＴＢ作成」を含む　
            }
            // DBにオープン
            try
            {
                // System.Data.SQLite creates the database file on Open when it does not exist.
                // That is why an absent file still opens and only needs its table created.
                connection = new SQLiteConnection("Data Source=" + dbfilepath);
            
                if (connection == null)
                {
                    ErrorMessage = "DB Connect Error.";
                    return false;
                }
                connection.Open();
                // DB内にページファイルがなければ、テーブルを作る
                using (SQLiteCommand command = connection.CreateCommand())
                {
                    if (command == null)
                    {
                        dbClose();
                        ErrorMessage = "SQL Commond Error.";
                        return false;
                    }
                    // Only a new file gets resTbl. An existing file is assumed to already contain
                    // it.
                    if (NewDBFile)
                    {
                        command.CommandText = tblcreateSql;
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exp)
            {
                // Open errors, such as a bad path or an unreadable file, are reported through
                // ErrorMessage as false.
                ErrorMessage = string.Format("DB Connect Exception. ->{0}", exp.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// DB Close
        /// </summary>
        private void dbClose()
        {
            // Resetting connection to null is what lets GetValue detect a closed state and reopen
            // lazily.
            try
            {
                if (connection != null)
                {
                    connection.Close();
                    connection = null;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 対象検索
        /// </summary>
        /// <param name="resList">結果リスト</param>
        /// <returns>結果（true or false )</returns>
        private bool dbSelectAll(out List<object> resList)
        {
            return (recordReader(selectAllSql, out resList));
        }

        /// <summary>
        /// 指定ＫＥＹのレコード取得（１レコード）
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="kind">データＴｙｐｅ</param>
        /// <returns>結果（true or false )</returns>
        private bool dbSelect(string key, DataKind kind, out object resObj)
        {
            // Kind is formatted into the SQL as its integer value, while Name is bound as a
            // parameter. The primary key allows at most one match, so only the first row is used.
            // A recordReader failure leaves resList empty and gives false here.
            resObj = null;
            string sql = string.Format(selectSql, (int)kind);
            List<object> resList;
            recordReader(sql, out resList, createTextParameter(key));

            if (resList.Count <= 0)
            {
                return false;
            }
            resObj = ((ResourceRecordInfo)resList[0]).Value;
            return true;
        }

        /// <summary>
        /// レコードの挿入
        /// </summary>
        /// <param name="recinfo">挿入するレコード</param>
        /// <returns>結果（true or false )</returns>
        private bool dbInsert(ref ResourceRecordInfo recinfo)
        {
            // Binds four positional parameters in the column order of the CREATE TABLE: Kind,
            // Name, Value, ImageName.
            SQLiteTransaction tran = null;
            try
            {
                tran = connection.BeginTransaction();
                using (SQLiteCommand command = connection.CreateCommand())
                {
                    command.CommandText = insertSql;

                    SQLiteParameter pamkind = command.CreateParameter();
                    pamkind.DbType = DbType.Int32;
                    pamkind.Value = (int)recinfo.Kind;
                    command.Parameters.Add(pamkind);

                    SQLiteParameter pamname = command.CreateParameter();
                    pamname.DbType = DbType.String;
                    pamname.Value = recinfo.Name;
                    command.Parameters.Add(pamname);

                    // SetCommandParameters appends Value and then ImageName, so it must run after
                    // Kind and Name are added here.
                    SetCommandParameters(command, ref recinfo);
                    command.Prepare();
                    // A duplicate key or a NULL Value violates the table constraints and throws.
                    // The catch turns that into false.
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exp)
            {
                ErrorMessage = string.Format("dbInsert Exception ->{0}", exp.Message);
                return false;
            }
            finally
            {
                if (tran != null)
                {
                    tran.Commit();
                    tran.Dispose();
                }
            }

            return true;
        }

        /// <summary>
        /// レコードの削除
        /// </summary>
        /// <param name="recinfo">削除するレコード</param>
        /// <returns>結果（true or false )</returns>
        private bool dbDelete( ref ResourceRecordInfo recinfo)
        {
            // Delete実行
            SQLiteTransaction tran = null;
            try
            {
                tran = connection.BeginTransaction();

                // Kind is formatted into the text and Name is bound, the same as in dbSelect.
                string delsql = string.Format(deleteSql, (int)recinfo.Kind);

                using (SQLiteCommand command = connection.CreateCommand())
                {
                    command.CommandText = delsql;
                    command.Parameters.Add(createTextParameter(recinfo.Name));
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exp)
            {
                ErrorMessage = string.Format("dbDelete Exception ->{0}", exp.Message);
                return false;
            }
            finally
            {
                if (tran != null)
                {
                    tran.Commit();
                    tran.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// レコードの更新
        /// </summary>
        /// <param name="recinfo">更新するレコード</param>
        /// <returns>結果（true or false )</returns>
        private bool dbUpdate(ref ResourceRecordInfo recinfo)
        {
            SQLiteTransaction tran = null;
            // Update実行
            try
            {
                tran = connection.BeginTransaction();

                string upsql = string.Format(updateSql, (int)recinfo.Kind);

                using (SQLiteCommand command = connection.CreateCommand())
                {
                    command.CommandText = upsql;

                    // updateSql lists Value and ImageName before Name, so these two parameters
                    // must be added before the Name parameter.
                    SetCommandParameters(command, ref recinfo);
                    command.Parameters.Add(createTextParameter(recinfo.Name));

                    command.Prepare();
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exp)
            {
                ErrorMessage = string.Format("dbUpdate Exception ->{0}", exp.Message);
                return false;
            }
            finally
            {
                if (tran != null)
                {
                    tran.Commit();
                    tran.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// SQL文の実行
        /// </summary>
        /// <param name="readSql"></param>
        /// <param name="resList"></param>
        /// <param name="sqlParams"></param>
        /// <returns></returns>
        private bool recordReader(string readSql, out List<object> resList, params SQLiteParameter[] sqlParams)
        {
            // resList is always non-null. On an exception it holds the rows read so far.
            resList = new List<object>();

            // 全件検索
            try
            {
                // Create Command
                using (SQLiteCommand command = connection.CreateCommand())
                {
                    command.CommandText = readSql;
                    command.Parameters.AddRange(sqlParams);

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Columns are read by position (0 Kind, 1 Name, 2 Value, 3 ImageName),
                            // which depends on the column order of the CREATE TABLE because the
                            // queries use select *.
                            ResourceRecordInfo resinfo = new ResourceRecordInfo((DataKind)reader.GetInt32(0), reader.GetString(1));
 
                            // Image values are kept as the raw object (byte[] for a BLOB). Every
                            // other kind is read as text.
                            if (resinfo.Kind == DataKind.Image)
                            {
                                resinfo.Value = reader.GetValue(2);
                            }
                            else
                            {
                                resinfo.Value = reader.GetString(2);
                            }
                            // ImageName is nullable in the schema. A NULL comes back as DBNull,
                            // whose ToString is an empty string.
                            resinfo.ImageName = reader.GetValue(3).ToString();
                            resList.Add(resinfo);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any read or conversion error ends the loop and is reported as false.
                ErrorMessage = string.Format("dbSelect Exception ->{0}", exp.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null value is bound as an empty string, so a null key looks up Name = ''.
        /// </summary>
        private static SQLiteParameter createTextParameter(string value)
        {
            SQLiteParameter pamtext = new SQLiteParameter();
            pamtext.DbType = DbType.String;
            pamtext.Value = value ?? string.Empty;
            return pamtext;
        }

        /// <summary>
        /// Appends the Value and ImageName parameters, in that order, to a command that already has
        /// or will get its key parameters. Text values must be strings or the cast throws. They are
        /// trimmed and written back through ref, so the caller's record shows the stored form. A
        /// null ImageName is stored as an empty string.
        /// </summary>
        private void SetCommandParameters(SQLiteCommand command, ref ResourceRecordInfo recinfo)
        {
            //まず、ValueParameterを接続
            SQLiteParameter pamvalue = command.CreateParameter();
            if (recinfo.Kind == DataKind.Image)
            {
                pamvalue.DbType = DbType.Binary;
                pamvalue.Value = recinfo.Value;
            }
            else
            {
                pamvalue.DbType = DbType.String;
                if (recinfo.Value != null)
                {
                    recinfo.Value = ((string)recinfo.Value).Trim();
                }
                pamvalue.Value = recinfo.Value;
            }
            command.Parameters.Add(pamvalue);
            
            //つぎに、ValueAuxParameter
            SQLiteParameter pamimagename = command.CreateParameter();
            pamimagename.DbType = DbType.String;
            pamimagename.Value = string.IsNullOrEmpty(recinfo.ImageName)?"":recinfo.ImageName;
            command.Parameters.Add(pamimagename);
        }
    }
}
