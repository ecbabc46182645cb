/*
 * Shows a background image picked by VPU version and reacts to a camera operation sub view
 * becoming visible. Outside design mode the constructor registers BroadcastEvent, and that handler
 * swaps the background on ConnectVPU and day/night broadcasts. LoadImages reads the VPU version
 * that ConnectVPU copies from FEUICommonData.dataContainer. Each time the sub view is shown, its
 * view model is asked for the camera status.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
	/// <summary>
	/// FECameraCtrl.xaml の相互作用ロジック
	/// </summary>
	[ChildView("main", "body", "FECameraCtrl")]
	public partial class FECameraCtrl : ControlViewBase
	{
		/// <summary>
		/// Holds Unknown until a ConnectVPU broadcast arrives, so any LoadImages call before that
		/// compares against Unknown.
		/// </summary>
		private VpuType VpuVersion = VpuType.Unknown;

		#region "Class#Constructor"
		public FECameraCtrl()
		{
			this.InitializeComponent();
			// In the designer the constructor returns here, so no broadcast handler or Loaded
			// handler is attached.
			if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue) return;

			FEUICommonData.BroadcastHandlerAdd(this.BroadcastEvent);
			this.Loaded += new RoutedEventHandler(ControlLoaded);
		}
		#endregion //"Class#Constructor"

		#region "Destructor"
		~FECameraCtrl()
		{
			// Removes the handler that the constructor added.
			FEUICommonData.BroadcastHandlerRemove(this.BroadcastEvent);
		}
		#endregion //"Destructor"

		#region "Class#Event Function"
		public void ControlLoaded(object sender, EventArgs e)
		{
			try
			{
			    // The transformed point is discarded, and any exception from the call is caught
			    // and ignored.
			    this.TransformToAncestor(this).Transform(new Point(0, 0));
			}
			catch
			{
			}
		}

		/// <summary>
		/// イベントの発行が発生した際に呼ばれる
		/// </summary>
		/// <param name="sender">呼び出し元</param>
		/// <param name="type">Eventの種類</param>
		/// <param name="param">パラメータ</param>
		public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
		{
			// Broadcasts can arrive on other threads. The call is re-queued on the UI Dispatcher
			// and this call returns, so the switch below only touches controls on the UI thread.
			if (!this.Dispatcher.CheckAccess())
			{
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					this.BroadcastEvent(sender, type, param);
				}));
				return;
			}
			// Any other broadcast type is ignored.
			switch (type)
			{
				case BroadcastEventType.ChangedDayNightViewType:
					this.ChangeDayNightView();
					break;
				case BroadcastEventType.ConnectVPU:
					ConnectVPU();
			        break;
			}
		}
        
        private void ConnectVPU()
        {
            VpuVersion = FEUICommonData.dataContainer.VpuVersion;
            LoadImages();
        }

		#endregion //"Class#Event Function"

		#region "Class#Private Methods"

		private void LoadImages()
		{
			// Ver30 and above use the V25 background, and every other value, Unknown included,
			// falls to the V20 one.
			if (VpuVersion >= VpuType.Ver30)
			{
				BackImage.Source = ICVResource.GetBitmapSource("CameraControlView.Back_V25");
			}
			else
			{
				BackImage.Source = ICVResource.GetBitmapSource("CameraControlView.Back_V20");
			}
		}

		/// <summary>
		/// 日中夜間の表示を切り替える
		/// </summary>
		private void ChangeDayNightView()
		{
			// The resource names do not depend on day or night; the bitmaps are simply fetched
			// again from ICVResource.
			this.LoadImages();
		}

		#endregion //"Class#Private Methods"

		private void CameraOperationSubView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Only the change to Visible triggers a status request; hiding the sub view does
			// nothing.
			if ((Visibility)e.NewValue == Visibility.Visible)
			{
				var viewModel = this.CameraOperationSubView.DataContext as FECameraOperationSubCtrlViewModel;
				// If the DataContext is not this view model type, nothing is requested.
				if (viewModel == null) return;
				viewModel.GetCameraStatus();
			}
		}
	}
}
