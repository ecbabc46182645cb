using System.Linq;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Result reported when a message box closes. Values are implicit and follow declaration order,
    /// starting with None at zero. A default-initialised field therefore reads as None, meaning no
    /// button result.
    /// </summary>
    public enum ICVMsgBoxResult
    {
        /// <summary>
        /// The message box returns no result.
        /// </summary>
        None,
        /// <summary>
        /// The message box return value is OK.
        /// </summary>
        OK,
        /// <summary>
        /// The message box return value is Cancel.
        /// </summary>
        Cancel,
        /// <summary>
        /// The message box return value is Abort.
        /// </summary>
        Abort,
        /// <summary>
        /// The message box return value is Retry.
        /// </summary>
        Retry,
        /// <summary>
        /// The message box return value is Ignore.
        /// </summary>
        Ignore,
        /// <summary>
        /// The message box return value is Yes.
        /// </summary>
        Yes,
        /// <summary>
        /// The message box return value is No.
        /// </summary>
        No
    }
    /// <summary>
    /// Why a message box was closed. The names match the WinForms close reasons, but the numbers
    /// come only from the order here. Map by name rather than by cast if the two enums are ever
    /// converted.
    /// </summary>
    public enum ICVMsgBoxCloseReason
    {

        /// <summary>
        /// The cause of the System.Windows.Forms.Form.Closing event was unknown.
        /// </summary>
        None,

        /// <summary>
        /// The Microsoft Windows shutdown menu item was chosen.
        /// </summary>
        WindowsShutDown,

        /// <summary>
        /// The parent form of this multiple document interface (MDI) child
        /// form is closing.
        /// </summary>
        MdiFormClosing,

        /// <summary>
        /// The user is closing the form through the user interface (UI), for
        /// instance by clicking the Close button on the form window, selecting
        /// Close from the window's control menu, or pressing
        /// ALT+F4.
        /// </summary>
        UserClosing,

        /// <summary>
        /// The Microsoft Windows Task Manager is closing the application.
        /// </summary>
        TaskManagerClosing,

        /// <summary>
        /// The owner form is closing.
        /// </summary>
        FormOwnerClosing,

        /// <summary>
        /// The System.Windows.Forms.Application.Exit method was called.
        /// </summary>
        ApplicationExitCall,
    }
    /// <summary>
    /// Button sets a message box can show. Each set decides which ICVMsgBoxResult values can come
    /// back. For example, YesNo can return only Yes or No, unless the box is closed some other way
    /// and returns None.
    /// </summary>
    public enum ICVMsgBoxButtons
    {
        /// <summary>
        /// The message box displays an OK button.
        /// </summary>
        OK,

        /// <summary>
        /// The message box displays OK and Cancel buttons.
        /// </summary>
        OKCancel,

        /// <summary>
        /// The message box displays Abort, Retry, and Ignore buttons.
        /// </summary>
        AbortRetryIgnore,

        /// <summary>
        /// The message box displays Yes, No, and Cancel buttons.
        /// </summary>
        YesNoCancel,

        /// <summary>
        /// The message box displays Yes and No buttons.
        /// </summary>
        YesNo,

        /// <summary>
        /// The message box displays Retry and Cancel buttons. 
        /// </summary>
        RetryCancel
    }
    /// <summary>
    /// Icon shown in a message box. Several names describe the same symbol: Hand and Stop,
    /// Exclamation and Warning. They still have separate numbers here, so code that compares icons
    /// must treat each pair as one case.
    /// </summary>
    public enum ICVMsgBoxIcon
    {
        /// <summary>
        /// Zero value, so a default-initialised field means no icon.
        /// </summary>
        None,
        /// <summary>
        /// Sits before Hand and Stop, so those two take the numbers after it rather than sharing a
        /// value with Error.
        /// </summary>
        Error,
        /// <summary>
        /// The message box contains a symbol consisting of white X in a circle with a red
        /// background.
        /// </summary>
        Hand,
        /// <summary>
        /// The message box contains a symbol consisting of white X in a circle with a red
        /// background.
        /// </summary>
        Stop,
        /// <summary>
        /// The message box contains a symbol consisting of a question mark in a circle. The question mark
        ///message icon is no longer recommended because it does not clearly
        /// represent a specific type of message and because the phrasing of a
        /// message as a question could apply to any message type. In addition,
        /// users can confuse the message symbol question mark with Help
        /// information. Therefore, do not use this question mark message symbol in your
        /// message boxes. The system continues to support its inclusion only for
        /// backward compatibility.
        /// </summary>
        Question,
        /// <summary>
        /// The message box contains a symbol consisting of an exclamation point in a
        /// triangle with a yellow background.
        /// </summary>
        Exclamation,
        /// <summary>
        /// The message box contains a symbol consisting of an exclamation point in a
        /// triangle with a yellow background.
        /// </summary>
        Warning,
        /// <summary>
        /// The message box contains a symbol consisting of a lowercase letter i in a circle.
        /// </summary>
        Information,

        /// <summary>
        /// Last member. A new icon appended after it does not shift any existing value.
        /// </summary>
        Asterisk
    }
}
