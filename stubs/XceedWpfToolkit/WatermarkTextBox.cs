// Stand-in for Xceed.Wpf.Toolkit.WatermarkTextBox of the Extended WPF Toolkit (not served). The
// screens use it as a plain text box; the toolkit's xmlns URI maps to this namespace.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class WatermarkTextBox : TextBox
    {
    }
}
