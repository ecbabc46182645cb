/*
 * Runs MP4Converter.exe from the application's executable folder and passes the path of a prepared
 * parameter XML as its only argument. The run either blocks the caller or happens on a dedicated
 * background thread. While the tool runs, each line it prints to standard output is parsed into a
 * status, an error code and a progress value and handed to the caller's callback. The callback can
 * ask for an abort, which kills the process. The thread and process fields also act as a busy
 * flag: a second Execute call is refused until ExecuteConvert clears them.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.MP4Converter
{
    public class MP4ConverterInvoker
    {
        // 格フォーマット変換コマンド名
        private static readonly string CMD_NAME = "MP4Converter.exe";

        // 格フォーマット変換コマンド呼出し用パラメトリックファイル名
        public string XmlFilePath { get; private set; }

        // 格フォーマット変換コマンド実行スレッド
        private Thread mp4ConverterCmdThread = null;
        
        // 格フォーマット変換コマンド実行プロセス
        private Process mp4ConverterCmdProcess = null;

        // 格フォーマット変換ステータス取得コールバック情報
        private MP4ConvertStatusCallBack StatusCallBack = null;

        // 格フォーマット変換コマンド リターンコード
        public int CommandReturnValue { get; private set; }

        /// <summary>
        /// Both arguments are checked only when an Execute method runs. A null callback or a
        /// missing file therefore makes that call return false rather than failing here.
        /// </summary>
        public MP4ConverterInvoker(string xmlFilePath, MP4ConvertStatusCallBack callback)
        {
            this.XmlFilePath = xmlFilePath;
            this.StatusCallBack = callback;
        }

        /// <summary>
        /// コマンドの非同期実行(この処理を実行しても即座に戻る)
        /// </summary>
        /// <returns>True:非同期実行開始成功, False:非同期実行開始失敗</returns>
        public bool ExecuteASync()
        {
            // パラメトリックファイル、コールバック関数設定チェック
            if( string.IsNullOrEmpty(XmlFilePath) ||
                File.Exists(XmlFilePath)  == false ||
                StatusCallBack == null ) 
                return false;

            // 重複起動チェック
            if( this.mp4ConverterCmdThread != null ||
                this.mp4ConverterCmdProcess != null )
                    return false;

            // 格フォーマット変換実行スレッドを作成、実行開始
            this.mp4ConverterCmdThread = new Thread(ExecuteConvertThread);
            // The worker thread takes the application's culture settings instead of the process
            // default.
            this.mp4ConverterCmdThread.CurrentCulture = ICVApplication.AppCtx.AppCultureInfo;
            this.mp4ConverterCmdThread.CurrentUICulture = ICVApplication.AppCtx.AppCultureInfo;
            this.mp4ConverterCmdThread.Name = "CVMP4";
            // Returns true as soon as the thread starts. An exception inside the thread is
            // swallowed, so a failed start is not reported here and CommandReturnValue keeps its
            // earlier value.
            this.mp4ConverterCmdThread.Start();
            return true;
        }

        /// <summary>
        /// コマンドの同期実行(この処理を実行すると、格フォーマット変換の終了又は失敗まで制御が戻らない)
        /// </summary>
        /// <returns>True:同期実行開始成功, False:同期実行開始失敗</returns>
        public bool ExecuteSync()
        {
            // パラメトリックファイル、コールバック関数設定チェック
            if( string.IsNullOrEmpty(XmlFilePath) ||
                File.Exists(XmlFilePath) == false ||
                StatusCallBack == null )
                    return false;

            // 重複起動チェック
            if( this.mp4ConverterCmdThread != null || 
                this.mp4ConverterCmdProcess != null )
                    return false;
            
            // 格フォーマット変換実行
            this.ExecuteConvert();
            // Reaching this point means the tool has exited. A failure to start the process comes
            // back as an exception, not as false.
            return true;
        }

        /// <summary>
        /// 非同期実行スレッドの入口(例外をスレッド外に出さない)
        /// </summary>
        private void ExecuteConvertThread()
        {
            try
            {
                this.ExecuteConvert();
            }
            catch { }
        }

        /// <summary>
        /// 格フォーマット変換実行
        /// </summary>
        private void ExecuteConvert()
        {
            // 格フォーマット変換実行パラメータ設定
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = Path.Combine(ICVApplication.GetAppExecFilePath(), MP4ConverterInvoker.CMD_NAME);
            // The path is wrapped in double quotes so that a path containing spaces reaches the
            // tool as a single argument.
            info.Arguments = "\"" + XmlFilePath + "\"";
            info.RedirectStandardInput = false;
            // OutputDataReceived only fires when standard output is redirected and UseShellExecute
            // is off.
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;
            info.CreateNoWindow = true;

            // 格フォーマット変換実行プロセス設定
            this.mp4ConverterCmdProcess = new Process();
            this.mp4ConverterCmdProcess.StartInfo = info;
            this.mp4ConverterCmdProcess.OutputDataReceived += CommandOutputHandler;

            // 格フォーマット変換コマンド実行
            try
            {
                this.mp4ConverterCmdProcess.Start();
            }
            catch
            {
                this.mp4ConverterCmdProcess.OutputDataReceived -= CommandOutputHandler;
                this.mp4ConverterCmdProcess = null;
                this.mp4ConverterCmdThread = null;
                throw;
            }
            // Asynchronous reading can begin only after Start. The parameterless WaitForExit then
            // also waits for the redirected output stream to reach its end.
            this.mp4ConverterCmdProcess.BeginOutputReadLine();
            this.mp4ConverterCmdProcess.WaitForExit();
            this.CommandReturnValue = this.mp4ConverterCmdProcess.ExitCode;

            // 格フォーマット変換実行プロセス解放
            this.mp4ConverterCmdProcess.OutputDataReceived -= CommandOutputHandler;
            // Clearing both fields is what allows a later Execute call; an exception from Start
            // also clears them before it is rethrown.
            this.mp4ConverterCmdProcess = null;
            this.mp4ConverterCmdThread = null;
        }

        /// <summary>
        /// 格フォーマット変換ステータス取得処理
        /// </summary>
        /// <param name="sendingProcess">標示データを送ってきたプロセス(固定)</param>
        private void CommandOutputHandler(Object sendingProcess, DataReceivedEventArgs outLine)
        {
            // ステータスが無い場合
            if (String.IsNullOrEmpty(outLine.Data)) return; 

            // ステータス表示情報分割(ex.STS=1, ERR=0, PRG=5)
            string[] statusArray = outLine.Data.Split(new char[] { ',' });

            // 余分な文字を削除
            for (int count = 0; count < statusArray.Length; count++)
            {
                // Trimming removes the space after each comma. "STS=1, ERR=0, PRG=5" splits into
                // "STS=1", " ERR=0" and " PRG=5", and after trimming yields status 1, error 0 and
                // progress 5.
                statusArray[count] = statusArray[count].Trim();
            }
    
            // ステータス、エラー、進捗情報取得(パラメータは固定で常に出力される)
            // ステータス(四バイト)
            int status = 0;
            // A field that is missing or does not parse leaves its value at 0.
            if (statusArray[0].StartsWith("STS="))
            {
                int.TryParse(statusArray[0].Substring("STS=".Length), out status);
            }

            // エラーコード(四バイト)
            int errcode = 0;
            // The length checks stop a short line such as "STS=2" from indexing past the array.
            // Such a line reports error 0 and progress 0.
            if (statusArray.Length > 1 && statusArray[1].StartsWith("ERR="))
            {
                int.TryParse(statusArray[1].Substring("ERR=".Length), out errcode);
            }

            // 進捗(進捗無し=-1、進捗OK=0～100)
            int progress = 0;
            if (statusArray.Length > 2 && statusArray[2].StartsWith("PRG="))
            {
                int.TryParse(statusArray[2].Substring("PRG=".Length), out progress);
            }
            
            // ステータスコールバック関数を呼び出し
            if (this.StatusCallBack != null)
            {
                bool isAbort = false;
                // The callback runs on the thread that delivers the process output, not on the
                // caller's thread or the worker thread.
                StatusCallBack(status, errcode, progress, out isAbort);

                // 中止に設定された場合、中止プロシージャを呼び出し
                if(isAbort)
                    this.AbortConverter();
            }
        }

        /// <summary>
        /// 格フォーマット変換処理中止
        /// </summary>
        public void AbortConverter()
        {
            try
            {
                if (this.mp4ConverterCmdProcess != null)
                {
                    // Kill makes the pending WaitForExit in ExecuteConvert return, and that method
                    // then clears the fields. Any exception, such as one raised when the process
                    // has already exited, is ignored. When no process is running, nothing happens.
                    this.mp4ConverterCmdProcess.Kill();
                }
            }
            // 例外がでても何もしない
            catch { }
        }

    }
}
