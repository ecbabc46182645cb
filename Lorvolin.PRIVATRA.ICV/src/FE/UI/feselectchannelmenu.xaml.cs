/*
 * Code-behind for the channel selection menu; outside designer mode, it sets a new
 * FESelectChannelMenuViewModel as its DataContext, and in the designer it leaves DataContext
 * unset.
 */
using System.ComponentModel;
using System.Windows;

using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
	public partial class FESelectChannelMenu : ControlViewBase
	{
		public FESelectChannelMenu()
		{
			this.InitializeComponent();	
            if ((bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
                return;

            this.DataContext = new FESelectChannelMenuViewModel();
		}       
	}
}
