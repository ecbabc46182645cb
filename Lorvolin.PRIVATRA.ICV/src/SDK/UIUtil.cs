/*
 * Static converters between WinForms, WPF and the ICV enums for message box buttons, icons,
 * results, close reasons, cursors, window states and points. Each enum converter starts from a
 * fallback value and switches on its input. An unmatched value writes a Fatal log entry and then
 * returns the fallback rather than throwing. The methods keep no state and can be chained; for
 * example, a WinForms icon can pass through CnvToICVMsgBoxIcon and then CnvToMsgBoxImg.
 */
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ユーティリティクラス
    /// </summary>
    public class UIUtil
    {
        #region 定義及び列挙値の相互変換メソッド

        /// <summary>
        /// System.Windows.Forms.MessageBoxButtons型から
        /// ICVMsgBoxButtons型に変換する
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        public static ICVMsgBoxButtons CnvToICVMsgBoxBtns(MessageBoxButtons btn)
        {
            // The fallback is OK, so an unmatched value still yields a usable button set. Each of
            // the six named cases maps to the ICV member with the same name.
            ICVMsgBoxButtons ret = ICVMsgBoxButtons.OK;
            switch (btn)
            {
                case MessageBoxButtons.OK:
                    ret = ICVMsgBoxButtons.OK;
                    break;
                case MessageBoxButtons.OKCancel:
                    ret = ICVMsgBoxButtons.OKCancel;
                    break;
                // AbortRetryIgnore and RetryCancel are carried over here, but neither
                // CnvToErrorDlgBtns overload has a case for them.
                case MessageBoxButtons.AbortRetryIgnore:
                    ret = ICVMsgBoxButtons.AbortRetryIgnore;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    ret = ICVMsgBoxButtons.YesNoCancel;
                    break;
                case MessageBoxButtons.YesNo:
                    ret = ICVMsgBoxButtons.YesNo;
                    break;
                case MessageBoxButtons.RetryCancel:
                    ret = ICVMsgBoxButtons.RetryCancel;
                    break;
                // This is reached only by a value outside the six cases, such as an integer cast
                // to MessageBoxButtons. Logging as Fatal does not stop execution, so the caller
                // receives OK.
                default:
                    string str = string.Format("Unknown" +
                                " System.Windows.Forms.MessageBoxButtons[{0}]", btn);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// System.Windows.Forms.MessageBoxIcon型から
        /// ICVMsgBoxIcon型に変換する
        /// </summary>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static ICVMsgBoxIcon CnvToICVMsgBoxIcon(MessageBoxIcon icon)
        {
            // This converter renames the icon kinds: Hand becomes Error, Exclamation becomes
            // Warning and Asterisk becomes Information. These five cases cover every distinct
            // MessageBoxIcon value, so the default branch only sees values cast from integers.
            ICVMsgBoxIcon ret = ICVMsgBoxIcon.None;
            switch (icon)
            {
                case MessageBoxIcon.None:
                    ret = ICVMsgBoxIcon.None;
                    break;
                // In WinForms, MessageBoxIcon.Error and MessageBoxIcon.Stop have the same value as
                // Hand, so passing either of them also lands here and returns ICVMsgBoxIcon.Error.
                case MessageBoxIcon.Hand:
                    ret = ICVMsgBoxIcon.Error;
                    break;
                case MessageBoxIcon.Question:
                    ret = ICVMsgBoxIcon.Question;
                    break;
                // Warning has the same value as Exclamation and Information has the same value as
                // Asterisk, so those aliases map to ICVMsgBoxIcon.Warning and
                // ICVMsgBoxIcon.Information respectively.
                case MessageBoxIcon.Exclamation:
                    ret = ICVMsgBoxIcon.Warning;
                    break;
                case MessageBoxIcon.Asterisk:
                    ret = ICVMsgBoxIcon.Information;
                    break;
                default:
                    string str = string.Format("Unknown" +
                                " System.Windows.Forms.MessageBoxIcon[{0}]", icon);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// ICVMsgBoxIcon列挙型から
        /// System.Windows.MessageBoxImage型に変換する
        /// </summary>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static System.Windows.MessageBoxImage CnvToMsgBoxImg(ICVMsgBoxIcon icon)
        {
            // C# rejects duplicate case labels, so the ICVMsgBoxIcon members Error, Hand and Stop
            // must hold distinct values, as must Exclamation and Warning, and Information and
            // Asterisk. For example, CnvToICVMsgBoxIcon(MessageBoxIcon.Hand) followed by this
            // method gives ICVMsgBoxIcon.Error and then MessageBoxImage.Error.
            System.Windows.MessageBoxImage ret =
                                System.Windows.MessageBoxImage.None;
            switch (icon)
            {
                case ICVMsgBoxIcon.None:
                    ret = System.Windows.MessageBoxImage.None;
                    break;
                case ICVMsgBoxIcon.Error:
                    ret = System.Windows.MessageBoxImage.Error;
                    break;
                // In WPF, MessageBoxImage.Hand, Stop and Error share one value, as do Exclamation
                // and Warning, and Asterisk and Information. Distinct ICV members can therefore
                // produce the same image value.
                case ICVMsgBoxIcon.Hand:
                    ret = System.Windows.MessageBoxImage.Hand;
                    break;
                case ICVMsgBoxIcon.Stop:
                    ret = System.Windows.MessageBoxImage.Stop;
                    break;
                case ICVMsgBoxIcon.Question:
                    ret = System.Windows.MessageBoxImage.Question;
                    break;
                case ICVMsgBoxIcon.Exclamation:
                    ret = System.Windows.MessageBoxImage.Exclamation;
                    break;
                case ICVMsgBoxIcon.Warning:
                    ret = System.Windows.MessageBoxImage.Warning;
                    break;
                case ICVMsgBoxIcon.Information:
                    ret = System.Windows.MessageBoxImage.Information;
                    break;
                case ICVMsgBoxIcon.Asterisk:
                    ret = System.Windows.MessageBoxImage.Asterisk;
                    break;
                // An unlisted ICVMsgBoxIcon value is logged and returns MessageBoxImage.None.
                default:
                    string str = string.Format("Unknown ICVMsgBoxIcon[{0}]", icon);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// System.Windows.Forms.MessageBoxIcon型から
        /// System.Windows.MessageBoxImage型に変換する
        /// </summary>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static System.Windows.MessageBoxImage CnvToMsgBoxImg(System.Windows.Forms.MessageBoxIcon icon)
        {
            // Unlike CnvToICVMsgBoxIcon, this method keeps the WinForms names one to one. The
            // aliases Error, Stop, Warning and Information are caught by the Hand, Hand,
            // Exclamation and Asterisk cases because they have the same values.
            System.Windows.MessageBoxImage ret =
                                System.Windows.MessageBoxImage.None;
            switch (icon)
            {
                case System.Windows.Forms.MessageBoxIcon.None:
                    ret = System.Windows.MessageBoxImage.None;
                    break;
                // Hand stays Hand here, whereas CnvToICVMsgBoxIcon turns it into Error. The
                // resulting MessageBoxImage value is numerically the same in both cases.
                case System.Windows.Forms.MessageBoxIcon.Hand:
                    ret = System.Windows.MessageBoxImage.Hand;
                    break;
                case System.Windows.Forms.MessageBoxIcon.Question:
                    ret = System.Windows.MessageBoxImage.Question;
                    break;
                case System.Windows.Forms.MessageBoxIcon.Exclamation:
                    ret = System.Windows.MessageBoxImage.Exclamation;
                    break;
                case System.Windows.Forms.MessageBoxIcon.Asterisk:
                    ret = System.Windows.MessageBoxImage.Asterisk;
                    break;
                default:
                    string str = string.Format("Unknown" +
                                " System.Windows.Forms.MessageBoxIcon[{0}]", icon);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// System.Windows.MessageBoxResult型から
        /// System.Windows.Forms.DialogResult型に変換する
        /// [ICVSDK2.9]削除
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        [System.Obsolete]
        public static DialogResult CnvToDlgRslt(System.Windows.MessageBoxResult res)
        {
            // The five cases are None, OK, Cancel, Yes and No, which are all the members of
            // System.Windows.MessageBoxResult, and each maps to the DialogResult with the same
            // name. The Obsolete attribute only causes a compile-time warning for callers; the
            // conversion still runs.
            DialogResult ret = DialogResult.None;
            switch (res)
            {
                case System.Windows.MessageBoxResult.None:
                    ret = DialogResult.None;
                    break;
                case System.Windows.MessageBoxResult.OK:
                    ret = DialogResult.OK;
                    break;
                case System.Windows.MessageBoxResult.Cancel:
                    ret = DialogResult.Cancel;
                    break;
                case System.Windows.MessageBoxResult.Yes:
                    ret = DialogResult.Yes;
                    break;
                case System.Windows.MessageBoxResult.No:
                    ret = DialogResult.No;
                    break;
                // Named MessageBoxResult members never reach this branch. A value cast from an
                // integer is logged and returns DialogResult.None.
                default:
                    string str = string.Format("Unknown"
                            + " System.Windows.MessageBoxResult[{0}]", res);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// System.Windows.Forms.MessageBoxButtons型から
        /// Lorvolin.PRIVATRA.ICV.SDK.Buttons型に変換する
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        public static Buttons CnvToErrorDlgBtns(MessageBoxButtons btn)
        {
            // Only four button sets are mapped. MessageBoxButtons.AbortRetryIgnore and RetryCancel
            // have no case, so they reach the default branch, are logged as Fatal and come back as
            // Buttons.OK.
            Buttons ret =
                                Buttons.OK;
            switch (btn)
            {
                case MessageBoxButtons.OK:
                    ret = Buttons.OK;
                    break;
                case MessageBoxButtons.OKCancel:
                    ret = Buttons.OKCancel;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    ret = Buttons.YesNoCancel;
                    break;
                case MessageBoxButtons.YesNo:
                    ret = Buttons.YesNo;
                    break;
                default:
                    string str = string.Format("Unknown" +
                                " System.Windows.Forms.MessageBoxButtons[{0}]", btn);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// ICVMsgBoxButtons列挙型から
        /// Lorvolin.PRIVATRA.ICV.SDK.Buttons型に変換する
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        public static Buttons CnvToErrorDlgBtns(ICVMsgBoxButtons btn)
        {
            // This overload has the same four mappings as the MessageBoxButtons overload.
            // ICVMsgBoxButtons.AbortRetryIgnore and RetryCancel, which CnvToICVMsgBoxBtns can
            // produce, fall to the default branch here. For example, passing
            // CnvToICVMsgBoxBtns(MessageBoxButtons.RetryCancel) into this method yields Buttons.OK
            // after a Fatal log entry.
            Buttons ret =
                                        Buttons.OK;
            switch (btn)
            {
                case ICVMsgBoxButtons.OK:
                    ret = Buttons.OK;
                    break;
                case ICVMsgBoxButtons.OKCancel:
                    ret = Buttons.OKCancel;
                    break;
                case ICVMsgBoxButtons.YesNoCancel:
                    ret = Buttons.YesNoCancel;
                    break;
                case ICVMsgBoxButtons.YesNo:
                    ret = Buttons.YesNo;
                    break;
                default:
                    string str = string.Format("Unknown" +
                                " ICVMsgBoxButtons[{0}]", btn);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// System.Windows.MessageBoxResult型から
        /// ICVMsgBoxResult型に変換する
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static ICVMsgBoxResult CnvToICVDlgRslt(System.Windows.MessageBoxResult res)
        {
            // This mirrors CnvToDlgRslt but targets ICVMsgBoxResult. The same five members are
            // mapped by name, and a value cast from an integer falls back to ICVMsgBoxResult.None
            // after logging.
            ICVMsgBoxResult ret = ICVMsgBoxResult.None;
            switch (res)
            {
                case System.Windows.MessageBoxResult.None:
                    ret = ICVMsgBoxResult.None;
                    break;
                case System.Windows.MessageBoxResult.OK:
                    ret = ICVMsgBoxResult.OK;
                    break;
                case System.Windows.MessageBoxResult.Cancel:
                    ret = ICVMsgBoxResult.Cancel;
                    break;
                case System.Windows.MessageBoxResult.Yes:
                    ret = ICVMsgBoxResult.Yes;
                    break;
                case System.Windows.MessageBoxResult.No:
                    ret = ICVMsgBoxResult.No;
                    break;
                default:
                    string str = string.Format("Unknown" +
                        " System.Windows.MessageBoxResult[{0}]", res);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// System.Windows.Forms.CloseReason列挙型から
        /// ICVMsgBoxCloseReason列挙型に変換する
        /// </summary>
        /// <param name="reason"></param>
        /// <returns></returns>
        public static ICVMsgBoxCloseReason CnvToClsRsn(System.Windows.Forms.CloseReason reason)
        {
            // The seven cases cover all the members of System.Windows.Forms.CloseReason, so the
            // default branch runs only for values cast from integers. None is both the first case
            // and the fallback.
            ICVMsgBoxCloseReason ret = ICVMsgBoxCloseReason.None;
            switch (reason)
            {
                case System.Windows.Forms.CloseReason.None:
                    ret = ICVMsgBoxCloseReason.None;
                    break;
                case System.Windows.Forms.CloseReason.WindowsShutDown:
                    ret = ICVMsgBoxCloseReason.WindowsShutDown;
                    break;
                case System.Windows.Forms.CloseReason.MdiFormClosing:
                    ret = ICVMsgBoxCloseReason.MdiFormClosing;
                    break;
                case System.Windows.Forms.CloseReason.UserClosing:
                    ret = ICVMsgBoxCloseReason.UserClosing;
                    break;
                case System.Windows.Forms.CloseReason.TaskManagerClosing:
                    ret = ICVMsgBoxCloseReason.TaskManagerClosing;
                    break;
                case System.Windows.Forms.CloseReason.FormOwnerClosing:
                    ret = ICVMsgBoxCloseReason.FormOwnerClosing;
                    break;
                case System.Windows.Forms.CloseReason.ApplicationExitCall:
                    ret = ICVMsgBoxCloseReason.ApplicationExitCall;
                    break;
                // An out-of-range value is logged and returns ICVMsgBoxCloseReason.None.
                default:
                    string str = string.Format("Unknown" +
                                " System.Windows.Forms.CloseReason[{0}]", reason);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// ICVCursors型から
        /// System.Windows.Forms.Cursor型に変換する
        /// </summary>
        /// <param name="cursor"></param>
        /// <returns></returns>
        public static System.Windows.Forms.Cursor CnvToCursor(ICVCursors cursor)
        {
            // Each ICVCursors member maps to the System.Windows.Forms.Cursors property with the
            // same name. Because the fallback is Cursors.Default, an ICVCursors value without a
            // case here gives the default cursor, after a Fatal log entry, rather than null.
            System.Windows.Forms.Cursor ret = System.Windows.Forms.Cursors.Default;
            switch (cursor)
            {
                case ICVCursors.AppStarting:
                    ret = System.Windows.Forms.Cursors.AppStarting;
                    break;
                case ICVCursors.Arrow:
                    ret = System.Windows.Forms.Cursors.Arrow;
                    break;
                case ICVCursors.Cross:
                    ret = System.Windows.Forms.Cursors.Cross;
                    break;
                // The explicit Default case gives the same cursor as the fallback, but without
                // writing a log entry.
                case ICVCursors.Default:
                    ret = System.Windows.Forms.Cursors.Default;
                    break;
                case ICVCursors.Hand:
                    ret = System.Windows.Forms.Cursors.Hand;
                    break;
                case ICVCursors.Help:
                    ret = System.Windows.Forms.Cursors.Help;
                    break;
                case ICVCursors.HSplit:
                    ret = System.Windows.Forms.Cursors.HSplit;
                    break;
                case ICVCursors.IBeam:
                    ret = System.Windows.Forms.Cursors.IBeam;
                    break;
                case ICVCursors.No:
                    ret = System.Windows.Forms.Cursors.No;
                    break;
                case ICVCursors.NoMove2D:
                    ret = System.Windows.Forms.Cursors.NoMove2D;
                    break;
                case ICVCursors.NoMoveHoriz:
                    ret = System.Windows.Forms.Cursors.NoMoveHoriz;
                    break;
                case ICVCursors.NoMoveVert:
                    ret = System.Windows.Forms.Cursors.NoMoveVert;
                    break;
                case ICVCursors.PanEast:
                    ret = System.Windows.Forms.Cursors.PanEast;
                    break;
                case ICVCursors.PanNE:
                    ret = System.Windows.Forms.Cursors.PanNE;
                    break;
                case ICVCursors.PanNorth:
                    ret = System.Windows.Forms.Cursors.PanNorth;
                    break;
                case ICVCursors.PanNW:
                    ret = System.Windows.Forms.Cursors.PanNW;
                    break;
                case ICVCursors.PanSE:
                    ret = System.Windows.Forms.Cursors.PanSE;
                    break;
                case ICVCursors.PanSouth:
                    ret = System.Windows.Forms.Cursors.PanSouth;
                    break;
                case ICVCursors.PanSW:
                    ret = System.Windows.Forms.Cursors.PanSW;
                    break;
                case ICVCursors.PanWest:
                    ret = System.Windows.Forms.Cursors.PanWest;
                    break;
                case ICVCursors.SizeAll:
                    ret = System.Windows.Forms.Cursors.SizeAll;
                    break;
                case ICVCursors.SizeNESW:
                    ret = System.Windows.Forms.Cursors.SizeNESW;
                    break;
                case ICVCursors.SizeNS:
                    ret = System.Windows.Forms.Cursors.SizeNS;
                    break;
                case ICVCursors.SizeNWSE:
                    ret = System.Windows.Forms.Cursors.SizeNWSE;
                    break;
                case ICVCursors.SizeWE:
                    ret = System.Windows.Forms.Cursors.SizeWE;
                    break;
                case ICVCursors.UpArrow:
                    ret = System.Windows.Forms.Cursors.UpArrow;
                    break;
                case ICVCursors.VSplit:
                    ret = System.Windows.Forms.Cursors.VSplit;
                    break;
                case ICVCursors.WaitCursor:
                    ret = System.Windows.Forms.Cursors.WaitCursor;
                    break;
                // An ICVCursors value not listed above is logged and returns Cursors.Default.
                default:
                    string str = string.Format("Unknown" +
                                " ICVCursors[{0}]", cursor);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// System.Windows.WindowState型から
        /// System.Windows.Forms.FormWindowState型に変換する
        /// </summary>
        /// <param name="state"></param>
        public static System.Windows.Forms.FormWindowState CnvToFormsWinState(System.Windows.WindowState state)
        {
            // Both enums have exactly Normal, Minimized and Maximized, which map by name. An
            // out-of-range value is logged and becomes Normal.
            System.Windows.Forms.FormWindowState ret =
                                System.Windows.Forms.FormWindowState.Normal;
            switch (state)
            {
                case System.Windows.WindowState.Normal:
                    ret = System.Windows.Forms.FormWindowState.Normal;
                    break;
                case System.Windows.WindowState.Minimized:
                    ret = System.Windows.Forms.FormWindowState.Minimized;
                    break;
                case System.Windows.WindowState.Maximized:
                    ret = System.Windows.Forms.FormWindowState.Maximized;
                    break;
                default:
                    string str = string.Format("Unknown" +
                            " System.Windows.WindowState[{0}]", state);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// System.Windows.Forms.FormWindowState型から
        /// System.Windows.WindowState型に変換する
        /// </summary>
        /// <param name="state"></param>
        public static System.Windows.WindowState CnvToWinState(System.Windows.Forms.FormWindowState state)
        {
            // This is the reverse of CnvToFormsWinState. Converting any of the three named states
            // one way and then back returns the member you started with.
            System.Windows.WindowState ret = System.Windows.WindowState.Normal;
            switch (state)
            {
                case System.Windows.Forms.FormWindowState.Normal:
                    ret = System.Windows.WindowState.Normal;
                    break;
                case System.Windows.Forms.FormWindowState.Minimized:
                    ret = System.Windows.WindowState.Minimized;
                    break;
                case System.Windows.Forms.FormWindowState.Maximized:
                    ret = System.Windows.WindowState.Maximized;
                    break;
                default:
                    string str = string.Format("Unknown" +
                                " System.Windows.Forms.FormWindowState[{0}]", state);
                    ICVApplication.AppLogger.Fatal(str);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// System.Drawing.Point型から
        /// System.Windows.Point型に変換する
        /// </summary>
        /// <param name="point"></param>
        public static System.Windows.Point CnvToWinPoint(System.Drawing.Point point)
        {
            // Each int coordinate converts exactly to double; for example, (3, -7) becomes (3.0,
            // -7.0).
            return new System.Windows.Point(point.X, point.Y);
        }

        /// <summary>
        /// System.Windows.Point型から
        /// System.Drawing.Point型に変換する
        /// </summary>
        /// <param name="point"></param>
        public static System.Drawing.Point CnvToDrwPoint(System.Windows.Point point)
        {
            // The casts truncate toward zero rather than round, so (10.7, -2.5) becomes (10, -2).
            // A round trip through CnvToWinPoint does not restore the dropped fractions.
            return new System.Drawing.Point((int)point.X, (int)point.Y);
        }

        #endregion 定義及び列挙値の相互変換メソッド
    }
}
