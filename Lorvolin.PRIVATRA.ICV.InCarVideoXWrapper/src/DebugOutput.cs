/*
 * Writes timestamped debug text to a per-instance log file under a subfolder of the common
 * application data folder, but only when the DebugOutput setting is positive. The constructor
 * prunes finished .logE files and picks a file name from the start time. The Log overloads format
 * entries and pass them to SetText_Invoke, which appends each one, either directly or through
 * dummyControl.Invoke when InvokeRequired reports a call from another thread. Dispose sets a flag,
 * read under lockObj, that turns later Log calls into no-ops. Failures during setup or logging are
 * swallowed, which either leaves logging off or drops the entry.
 */
#region Using Directives

using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

#endregion

namespace Lorvolin.PRIVATRA.ICV.InCarVideoXWrapper
{
    /// <summary>
    /// デバッグ出力クラス
    /// </summary>
    public class DebugOutput : IDisposable
    {
        #region Private Member Variables

        /// <summary>
        /// ファイル名
        /// </summary>
        private string file;

        /// <summary>
        /// シリアルナンバー
        /// </summary>
        private int serialNo;

        /// <summary>
        /// ダミーコントロール
        /// </summary>
        private Control dummyControl = null;

        /// <summary>
        /// 破棄済みフラグ
        /// </summary>
        private bool disposed;

        /// <summary>
        /// 排他用ロックオブジェクト
        /// </summary>
        private object lockObj = new object();

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DebugOutput()
        {
            // スレッド間のメソッド呼び出しをする為に、ダミーのコントロールを作成
            this.dummyControl = new Control();

            // 出力フォルダを作成
            string folder = string.Empty;
            folder = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin");
            folder = Path.Combine(folder, "ICV");
            folder = Path.Combine(folder, "ActiveXLog");
            // This is a cap in bytes, compared against what DirFileUtil.GetDirectorySize reports.
            // It is enforced only by deleting finished .logE files, so active .log files count
            // toward the size but are never removed.
            long maxSize = 1000 * 1000 * 1000;

            // 設定からデバッグ出力の有無を取得
            if (0 >= ConfigUtil.GetConfigData("DebugOutput", 0))
            {
                // 処理を終了
                return;
            }

            // Reached only when the DebugOutput setting is positive; otherwise file stays null and
            // every Log overload returns early at its null check.
            try
            {
                // フォルダが存在しない場合
                if (Directory.Exists(folder) == false)
                {
                    // フォルダを作成
                    Directory.CreateDirectory(folder);
                }

                // 不要なファイル削除
                string[] dirFiles = Directory.GetFiles(folder, "*.logE", SearchOption.TopDirectoryOnly);
                // Only renamed .logE files, produced by Log with finish true, can be deleted here.
                // The names sort in time order because every date and time field in the
                // yyyyMMdd-HHmmssfff pattern is zero-padded and written most significant first.
                if ((dirFiles != null) && (0 != dirFiles.Length))
                {
                    // ファイル名でソート(過去のファイルから順番)
                    Array.Sort(dirFiles, new StringAscendingComparer());

                    // 多くなりすぎないように吐き出しファイル数制限
                    List<string> fileList = new List<string>(dirFiles);
                    // Trims until fewer than 10000 remain: with 10002 files the three oldest are
                    // deleted, leaving 9999.
                    while (10000 <= fileList.Count)
                    {
                        // 先頭（もっとも過去）のファイルから削除
                        DirFileUtil.DeleteFile(fileList[0]);
                        fileList.RemoveAt(0);
                    }

                    //要領が多くなりすぎないように
                    while (maxSize < DirFileUtil.GetDirectorySize(folder))
                    {
                        // Stops the loop once every .logE file is gone but the folder is still
                        // over the cap, for example because of large .log files.
                        if (0 >= fileList.Count)
                        {
                            // 全て削除した
                            break;
                        }
                        // 先頭（もっとも過去）のファイルから削除
                        DirFileUtil.DeleteFile(fileList[0]);
                        fileList.RemoveAt(0);
                    }
                }

                // 起動時刻
                DateTime nowTime = DateTime.Now;

                // 出力ファイルを決める
                this.file = Path.Combine(
                    folder,
                    string.Format(
                        "{0:0000}{1:00}{2:00}-{3:00}{4:00}{5:00}{6:000}.log",
                        nowTime.Year, nowTime.Month, nowTime.Day,
                        nowTime.Hour, nowTime.Minute, nowTime.Second, nowTime.Millisecond));
            }
            catch
            {
                // Any failure while creating the folder, pruning or building the name disables
                // logging for this instance.
                this.file = null;
            }
            finally
            {
                // Runs after both the success path and the catch above; the header written here is
                // what first creates the file.
                if (file != null)
                {
                    // ファイルが作成できる場合、日時を先頭に出力
                    StreamWriter writer = null;
                    try
                    {
                        // Opens in append mode with Encoding.Unicode (UTF-16), the same encoding
                        // SetText_Invoke uses, so later appends match.
                        writer = new StreamWriter(file, true, Encoding.Unicode);
                        writer.WriteLine(DateTime.Now.ToString());
                    }
                    catch { }
                    finally
                    {
                        // ファイル出力を終了
                        if (writer != null)
                        {
                            try
                            {
                                writer.Close();
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 破棄する。
        /// </summary>
        public void Dispose()
        {
            // Shares lockObj with the disposed checks in the Log overloads.
            lock (this.lockObj)
            {
                // ダミーコントロールがある場合は
                if (dummyControl != null)
                {
                    // 破棄する
                    dummyControl.Dispose();
                    dummyControl = null;
                }

                // After this, every Log overload returns at its disposed check; file is left as
                // is, so nothing more is written.
                this.disposed = true;
            }
        }

        /// <summary>
        /// Invoke経由で呼び出されるファイル追記処理
        /// </summary>
        /// <param name="text">文字列(改行を含む)</param>
        private void SetText_Invoke(string text)
        {
            // Each call opens, appends to and closes the file, so no handle is held between calls;
            // an I/O failure drops only this entry.
            try
            {
                StreamWriter file = new StreamWriter(this.file, true, Encoding.Unicode);
                file.WriteLine(text);
                file.Close();
            }
            catch { }
        }

        /// <summary>
        /// ログ出力を行います
        /// </summary>
        /// <param name="data">出力文字列</param>
        /// <param name="finish">終了か</param>
        public void Log(string data, bool finish)
        {
            // Writes data verbatim, without the serial number or time prefix the other overloads
            // add.
            try
            {
                lock (lockObj)
                {
                    if (this.disposed)
                    {
                        return;
                    }
                }

                if (this.file == null)
                {
                    return;
                }

                // コントロールからの呼び出しの必要があるかを判定
                if (dummyControl.InvokeRequired == true)
                {
                    // コントロールからの呼出しが必要な場合
                    this.dummyControl.Invoke(
                        new SetTextDeligate(this.SetText_Invoke),
                        new object[] { data });
                    
                }
                else
                {
                    // そうでなければ、直接呼び出す
                    this.SetText_Invoke(data);
                }

                // The .logE extension marks the file as finished, so the next DebugOutput
                // constructed will consider it for pruning. file still holds the old .log name, so
                // a later Log call would append to a new file under that name.
                if (finish)
                {
                    File.Move(this.file, Path.ChangeExtension(this.file, ".logE"));
                }
            }
            catch { }
        }

        /// <summary>
        /// ログ出力を行います
        /// </summary>
        /// <param name="format">出力文字列の書式指定</param>
        /// <param name="type">ログタイプ</param>
        /// <param name="val">要素</param>
        public void Log(string format, string type, params object[] val)
        {
            // no format specified
            if (string.IsNullOrEmpty(format))
            {
                // none
                if ((val == null)
                    || (0 == val.Length))
                {
                    return;
                }

                // reallocate params
                object[] valuesWithType = new object[val.Length + 1];
                // Shifts the values one slot right so type becomes the first element: type "ERR"
                // with values {1, "x"} gives the body "ERR 1 x " through the space-separated
                // overload. When format is non-empty, type is instead put in front of the format,
                // so "ERR" with "{0} done" becomes "ERR {0} done".
                Array.Copy(val, 0, valuesWithType, 1, val.Length);
                valuesWithType[0] = type;

                // call
                this.Log(valuesWithType);

                return;
            }

            // reallocate format
            format = type + " " + format;

            // call
            this.Log(format, val);
        }

        /// <summary>
        /// ログ出力を行います
        /// </summary>
        /// <param name="format">出力文字列の書式指定</param>
        /// <param name="val">要素</param>
        public void Log(string format, params object[] val)
        {
            try
            {
                lock (lockObj)
                {
                    if (this.disposed)
                    {
                        return;
                    }
                }

                if (this.file == null)
                {
                    return;
                }

                // A call such as Log("text") passes an empty array rather than null, so only an
                // explicit null array stops here.
                if (val == null)
                {
                    return;
                }

                // 文字列加工
                StringBuilder strBuf = new StringBuilder();
                // The prefix is the serial number right-aligned in six columns plus the time with
                // four fractional digits; serial 7 gives "     7 12:34:56.7890 : ". The counter is
                // incremented before the caller's format is applied, so a bad format uses up a
                // number while the caught exception drops the entry.
                strBuf.AppendFormat("{0,6} {1} : ", this.serialNo++, DateTime.Now.ToString("HH:mm:ss.ffff"));
                strBuf.AppendFormat(format, val);
                // Together with the newline that WriteLine adds in SetText_Invoke, each entry ends
                // with two line breaks.
                strBuf.AppendFormat("\r\n");

                // コントロールからの呼び出しの必要があるかを判定
                if (dummyControl.InvokeRequired == true)
                {
                    // コントロールからの呼出しが必要な場合
                    this.dummyControl.Invoke(
                        new SetTextDeligate(this.SetText_Invoke),
                        new object[] { strBuf.ToString() });

                }
                else
                {
                    // そうでなければ、直接呼び出す
                    this.SetText_Invoke(strBuf.ToString());
                }
            }
            catch { }
        }

        /// <summary>
        /// ログ出力を行います
        /// </summary>
        /// <param name="val">要素</param>
        public void Log(params object[] val)
        {
            try
            {
                lock (lockObj)
                {
                    if (this.disposed)
                    {
                        return;
                    }
                }

                if (this.file == null)
                {
                    return;
                }

                if (val == null)
                {
                    return;
                }

                // 文字列加工
                StringBuilder strBuf = new StringBuilder();
                // serialNo is shared with the format overload, so the numbering runs across both.
                strBuf.AppendFormat("{0,6} {1} : ", this.serialNo++, DateTime.Now.ToString("HH:mm:ss.ffff"));
                // Each value goes through its own {0} placeholder followed by a space, so null
                // elements print as empty text and the line keeps a trailing space.
                for (int i = 0; i < val.Length; i++)
                {
                    strBuf.AppendFormat("{0} ", val[i]);
                }
                strBuf.AppendFormat("\r\n");

                // コントロールからの呼び出しの必要があるかを判定
                if (dummyControl.InvokeRequired == true)
                {
                    // コントロールからの呼出しが必要な場合
                    this.dummyControl.Invoke(
                        new SetTextDeligate(this.SetText_Invoke),
                        new object[] { strBuf.ToString() });

                }
                else
                {
                    // そうでなければ、直接呼び出す
                    this.SetText_Invoke(strBuf.ToString());
                }
            }
            catch { }
        }
    }
}
