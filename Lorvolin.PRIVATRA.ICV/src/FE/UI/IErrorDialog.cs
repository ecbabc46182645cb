/*
 * Contract for an error dialog that a caller drives through properties and through SetState, which
 * takes an SDK.FEDef.State plus any number of extra arguments and returns a bool. Result and
 * DefaultDialogResult hold ErrorDialog.ErrorDialogResult values.
 */
using System.Windows;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Windows.Controls;
using Lorvolin.PRIVATRA.ICV.FE;

using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// IErrorDialog のインタフェース
    /// </summary>
    public interface IErrorDialog
    {
        bool TopVisibleMode { get; set; }

        bool NoClose { get; set; }

        ErrorDialog.ErrorDialogResult Result { get; set; }

        ErrorDialog.ErrorDialogResult DefaultDialogResult { get; set; }

        bool SetState(Lorvolin.PRIVATRA.ICV.SDK.FEDef.State state, params object[] param);

        void DefaultFocus();
    }
}
