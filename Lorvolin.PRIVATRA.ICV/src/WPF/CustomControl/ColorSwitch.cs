using System.Windows.Controls;
using System.Windows.Media;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Gives a control the text and back colours of its enabled or disabled state. An enabled
    /// colour that is not given is the one the control had before it was disabled.
    /// </summary>
    internal class ColorSwitch
    {
        private readonly Control control;
        private Brush savedFore;
        private Brush savedBack;

        internal Brush ForeInEnabled;
        internal Brush BackInEnabled;
        internal Brush ForeInDisabled;
        internal Brush BackInDisabled;

        internal ColorSwitch(Control control)
        {
            this.control = control;
            control.IsEnabledChanged += (s, e) => Apply();
        }

        internal void Apply()
        {
            if (this.control.IsEnabled)
            {
                Brush fore = this.ForeInEnabled ?? this.savedFore;
                Brush back = this.BackInEnabled ?? this.savedBack;
                this.savedFore = null;
                this.savedBack = null;
                if (fore != null) this.control.Foreground = fore;
                if (back != null) this.control.Background = back;
            }
            else
            {
                if (this.savedFore == null) this.savedFore = this.control.Foreground;
                if (this.savedBack == null) this.savedBack = this.control.Background;
                if (this.ForeInDisabled != null) this.control.Foreground = this.ForeInDisabled;
                if (this.BackInDisabled != null) this.control.Background = this.BackInDisabled;
            }
        }
    }
}
