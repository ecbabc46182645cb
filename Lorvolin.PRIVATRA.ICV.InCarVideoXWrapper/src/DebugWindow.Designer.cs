using System;

namespace Lorvolin.PRIVATRA.ICV.InCarVideoXWrapper
{
    public class DebugWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private int serialNo;
        private string logFile;
        private System.IO.StreamWriter stream;
        private Object lockLog = new Object();
        private bool isOutputFile;

        public DebugWindow(bool outputFile)
        {
            this.isOutputFile = outputFile;

            InitializeComponent();

            this.Disposed += new EventHandler(DebugWindow_Disposed);

            DebugWindow_Resize(this, null);

            // ログファイルが10個以上あり、最も古いファイルが31日より前のものであれば、そのファイルを削除する。
            if (this.isOutputFile)
            {
                try
                {
                    this.logFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Lorvolin\ICV\Log";
                    if (!System.IO.Directory.Exists(this.logFile))
                    {
                        System.IO.Directory.CreateDirectory(this.logFile);
                    }

                    var files = System.IO.Directory.GetFiles(this.logFile, "*.log", System.IO.SearchOption.TopDirectoryOnly);
                    if ((files != null) && (files.Length >= 10))
                    {
                        Array.Sort(files, new StringAscendingComparer());
                        try
                        {
                            bool delete = true;
                            try
                            {
                                var name = System.IO.Path.GetFileName(files[0]).Split('-')[0];
                                var old = new DateTime(Int32.Parse(name.Substring(0, 4)), Int32.Parse(name.Substring(4, 2)), Int32.Parse(name.Substring(6, 2)));
                                if ((DateTime.Now.Date - old).TotalDays <= 31)
                                {
                                    delete = false;
                                }
                            }
                            catch
                            {
                            }
                            if (delete)
                            {
                                System.IO.File.Delete(files[0]);
                            }
                        }
                        catch
                        {
                        }
                    }

                    DateTime now = DateTime.Now;
                    this.logFile = System.IO.Path.Combine(this.logFile, string.Format("{0:0000}{1:00}{2:00}-{3:00}{4:00}{5:00}{6:000}.log", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond));

                    this.stream = new System.IO.StreamWriter(this.logFile);
                }
                catch
                {
                }
            }
        }

        private void DebugWindow_Disposed(object sender, EventArgs e)
        {
            try
            {
                lock (this.lockLog)
                {
                    if (this.stream != null)
                    {
                        this.stream.Close();
                        this.stream.Dispose();
                        this.stream = null;
                    }
                }
            }
            catch
            {
            }
        }

        public void Log(string format, string type, params object[] val)
        {
            if (string.IsNullOrEmpty(format))
            {
                if ((val == null) || (val.Length == 0))
                {
                    return;
                }

                var objs = new object[val.Length + 1];
                System.Array.Copy(val, 0, objs, 1, val.Length);
                objs[0] = type;
                this.Log(objs);
            }
            else
            {
                format = type + " " + format;
                this.Log(format, val);
            }
        }

        public void Log(string format, params object[] val)
        {
            if (val == null)
            {
                return;
            }
            lock (this.lockLog)
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.AppendFormat("{0,6} {1} : ", this.serialNo++, DateTime.Now.ToString("HH:mm:ss.ffff"));
                builder.AppendFormat(format, val);
                builder.AppendFormat("\r\n");
                if (this.note.InvokeRequired)
                {
                    this.BeginInvoke(new SetTextDeligate(this.SetText_Invoke), new object[] { builder.ToString() });
                    return;
                }
                if ((!this.note.IsDisposed) && this.isOutputFile)
                {
                    try
                    {
                        if (this.stream != null)
                        {
                            this.stream.Write(builder.ToString().Replace('\x0001', ' '));
                            this.stream.Flush();
                        }
                    }
                    catch
                    {
                    }
                }
            } // lock (this.lockLog)
        }
        public void Log(params object[] val)
        {
            if (val == null)
            {
                return;
            }
            lock (this.lockLog)
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.AppendFormat("{0,6} {1} : ", this.serialNo++, DateTime.Now.ToString("HH:mm:ss.ffff"));
                for (int i = 0; i < val.Length; i++)
                {
                    builder.AppendFormat("{0} ", val[i]);
                }
                builder.AppendFormat("\r\n");
                if (this.note.InvokeRequired)
                {
                    this.BeginInvoke(new SetTextDeligate(this.SetText_Invoke), new object[] { builder.ToString() });
                    return;
                }
                if ((!this.note.IsDisposed) && this.isOutputFile)
                {
                    try
                    {
                        if (this.stream != null)
                        {
                            this.stream.Write(builder.ToString().Replace('\x0001', ' '));
                            this.stream.Flush();
                        }
                    }
                    catch
                    {
                    }
                }
            } // lock (this.lockLog)
        }

        private void SetText_Invoke(string text)
        {
            if ((!this.note.IsDisposed) && this.isOutputFile)
            {
                try
                {
                    if (this.stream != null)
                    {
                        this.stream.Write(text.Replace('\x0001', ' '));
                        this.stream.Flush();
                    }
                }
                catch
                {
                }
            }
        }

        private void DebugWindow_Resize(object sender, EventArgs e)
        {
            if (!this.note.IsDisposed)
            {
                this.note.Location = new System.Drawing.Point(5, 5);
                this.note.Size = new System.Drawing.Size(this.ClientRectangle.Width - 10, this.ClientRectangle.Height - 10);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.note = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // note
            // 
            this.note.Location = new System.Drawing.Point(0, 1);
            this.note.Multiline = true;
            this.note.Name = "note";
            this.note.ReadOnly = true;
            this.note.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.note.Size = new System.Drawing.Size(632, 453);
            this.note.TabIndex = 0;
            // 
            // DebugWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.ControlBox = false;
            this.Controls.Add(this.note);
            this.Name = "DebugWindow";
            this.Text = "DebugWindow";
            this.Resize += new System.EventHandler(this.DebugWindow_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox note;
    }
}
