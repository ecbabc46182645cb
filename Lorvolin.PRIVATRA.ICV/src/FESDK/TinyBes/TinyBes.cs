/*
 * Holds small shared helpers: a disposable base, two error loggers and two plain argument holders.
 * The base class records disposal only after a subclass's Dispose(bool) reports success, and only
 * then stops finalization. Both loggers pass error text to the FESDK logging object when one
 * exists and drop it otherwise.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;

using Application = System.Windows.Forms.Application;
using Brushes = System.Drawing.Brushes;
using Color = System.Drawing.Color;
using Cursor = System.Windows.Forms.Cursor;
using DialogResult = System.Windows.Forms.DialogResult;
using Font = System.Drawing.Font;
using FontFamily = System.Drawing.FontFamily;
using Graphics = System.Drawing.Graphics;
using Pen = System.Drawing.Pen;
using Point = System.Drawing.Point;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.SDK;
using System.Security.AccessControl;
using System.Security.Principal;
using Lorvolin.PRIVATRA.ICV.FESDK.DVD;

namespace Lorvolin.PRIVATRA.ICV.FESDK.TinyBes
{
    /// <summary>
    /// Subclasses implement Dispose(bool) and return true once their resources are released. A
    /// false return leaves the object usable and still finalizable, so Dispose can be called again
    /// later.
    /// </summary>
    abstract class BesDisposable : IDisposable
    {
        private bool disposed = false;

        protected abstract bool Dispose(bool disposing);

        /// <summary>
        /// The finalizer calls Dispose(false), so subclasses must not touch other managed objects
        /// on that path. Any exception is swallowed, because an exception escaping a finalizer
        /// would end the process.
        /// </summary>
        ~BesDisposable()
        {
            try
            {
                Dispose(false);
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            // The disposed flag is set only when Dispose(true) returns true, so ThrowDisposeExcept
            // starts throwing only after a successful dispose.
            if (Dispose(true))
            {
                disposed = true;
                GC.SuppressFinalize(this);              // GC作用しないように
            }
        }

        /// <summary>
        /// Subclass members call this first to refuse work after a successful Dispose. It is
        /// virtual so a subclass can add its own checks.
        /// </summary>
        protected virtual void ThrowDisposeExcept()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Disposed");
            }
        }
    }

    class BesOutputLog
    {
        public static void OutputError(string param)
        {
            // GetLogging is called twice here. When it returns null, the message is dropped
            // without error.
            if (FESDK.GetLogging() != null)
            {
                FESDK.GetLogging().OutputErrLogging(param);
            }
        }
    }

    [Obfuscation(Exclude = false, Feature = "-constants")]
    class BECDVDOutputLog
    {
        // エラーログ出力有効
        public static bool EnableErrLog = false;

        // ファイルへのエラーログ出力有効
        public static bool FileErrLog = false;

        // ログファイルが作られるディレクトリ
        public static string RootPath;

        /// <summary>
        /// Behaves like BesOutputLog.OutputError: the text goes to the FESDK logger only when
        /// GetLogging returns an object.
        /// </summary>
        public static void OutputError(string param)
        {
            if (FESDK.GetLogging() != null)
            {
                FESDK.GetLogging().OutputErrLogging(param);
            }
        }
    }

    /// <summary>
    /// ビデオコンバーター変換引数
    /// </summary>
    public class VideoConverterArgs
    {
        /// <summary>
        /// 変換情報
        /// </summary>
        public ConvertInfo info;

        /// <summary>
        /// 変換モード
        /// </summary>
        public ConvertMode mode;
    }

    /// <summary>
    /// 進捗(FE)
    /// </summary>
    public class ManagerProgressArgs
    {
        /// <summary>
        /// FE進捗種別
        /// </summary>
        public enum ProgressType
        {
            /// <summary>
            /// なし
            /// </summary>
            Nothing,

            /// <summary>
            /// Sendingのようなやつ
            /// </summary>
            Sending,

            /// <summary>
            /// Downloadingのようなやつ
            /// </summary>
            Receiving,

            /// <summary>
            /// Dialogページの前にImportingする時の進捗
            /// </summary>
            Working
        }

        /// <summary>
        /// 進捗種別
        /// </summary>
        protected ProgressType type;

        /// <summary>
        /// 種別
        /// </summary>
        public ProgressType Type
        {
            get { return this.type; }

            set
            {
                {
                    this.type = value;
                }
            }
        }

        /// <summary>
        /// 進捗値
        /// </summary>
        protected int progress = 0;

        /// <summary>
        /// 進捗値
        /// </summary>
        public int Progress
        {
            // No range check is made, so the caller decides what scale Progress uses.
            get { return this.progress; }

            set
            {
                {
                    this.progress = value;
                }
            }
        }
    }

}
