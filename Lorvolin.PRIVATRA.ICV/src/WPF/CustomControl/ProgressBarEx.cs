using System.Windows.Controls;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Progress bar of the skinned screens; its colours are set by the screens.
    /// </summary>
    public class ProgressBarEx : ProgressBar
    {
    }
}
