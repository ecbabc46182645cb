/*
 * Gives the camera operation panel its own view model, button images and text colors, and sets its
 * background image and height from the VPU version. If a VPU is already known when the control is
 * built, the VPU-dependent layout is applied at once. Otherwise it waits for a ConnectVPU
 * broadcast. A day/night broadcast re-applies the background, the button faces and the text
 * colors, in that order.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
	/// <summary>
	/// FECameraOperationSubCtrl.xaml の相互作用ロジック
	/// </summary>
	public partial class FECameraOperationSubCtrl : ControlViewBase
	{
		#region "Class#Variable"

		/// <summary>
		/// Copied from the shared data container in ConnectVPU and read only by LoadImages.
		/// </summary>
		private VpuType VpuVersion = VpuType.Unknown;
		#endregion “Class#Variable”

		#region "Class#Constructor"
		public FECameraOperationSubCtrl()
		{
			this.InitializeComponent();
			// Returning here in the designer leaves no view model, images, colors or broadcast
			// subscription.
			if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
			{
				return;
			}

			// Each instance creates its own view model, which becomes the binding source for the
			// panel.
			this.DataContext = new FECameraOperationSubCtrlViewModel();

			this.SetButtonFace();
			this.setColor(this);

			// The ConnectVPU broadcast may have fired before this control existed, so an existing
			// connection or a known version is applied here directly.
			if (FEUICommonData.isConnectVPU || FEUICommonData.dataContainer.VpuVersion != VpuType.Unknown)
			{
				this.ConnectVPU();
			}

			FEUICommonData.BroadcastHandlerAdd(this.BroadcastEvent);
		}
		#endregion //"Class#Constructor"
		#region "Destructor"
		~FECameraOperationSubCtrl()
		{
			FEUICommonData.BroadcastHandlerRemove(this.BroadcastEvent);
		}
		#endregion //"Destructor"

		#region "編集禁止"
		#region "Class#Event Function"
		/// <summary>
		/// イベントの発行が発生した際に呼ばれる
		/// </summary>
		/// <param name="sender">呼び出し元</param>
		/// <param name="type">Eventの種類</param>
		/// <param name="param">パラメータ</param>
		public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
		{
			// A call from a non-UI thread is posted back to the Dispatcher asynchronously and
			// handled later on the UI thread.
			if (!this.Dispatcher.CheckAccess())
			{
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					BroadcastEvent(sender, type, param);
				}));
				return;
			}

			switch (type)
			{
				case BroadcastEventType.ChangedDayNightViewType:	// 日中夜間
					{
						this.ChangeDayNightView();
					}
					break;
				case BroadcastEventType.ConnectVPU:
					{
						ConnectVPU();
					}
					break;
			}
		}

        private void ConnectVPU()
        {
            VpuVersion = FEUICommonData.dataContainer.VpuVersion;
            LoadImages();
        }

		#endregion //"Class#Event Function"
		#endregion //"編集禁止"

		#region "Class#Private Methods"

		private void LoadImages()
		{
			string resourceName;

			// There are three bands. Ver12 and below use Back2_V12 at height 188, Ver30 and above
			// use Back2_V25 at height 248, and anything in between uses Back2 at height 188. For
			// example, Ver30 gives a 248-high panel.
			if (VpuVersion <= VpuType.Ver12)
			{
				resourceName = "CameraControlView.Back2_V12";
				this.Height = 188;
			}
			else if (VpuVersion >= VpuType.Ver30)
			{
				resourceName = "CameraControlView.Back2_V25";
				this.Height = 248;
			}
			else
			{
				resourceName = "CameraControlView.Back2";
				this.Height = 188;
			}
			(this.Background as ImageBrush).ImageSource = ICVResource.GetBitmapSource(resourceName);
		}

		/// <summary>
		/// ボタンに絵設定する
		/// </summary>
		private void SetButtonFace()
		{
			// Runs at construction and again on each day/night change. The three LED buttons share
			// one image name.
			this.zoomOutButton.LoadBitmapSource("CameraOperationSubView_ZoomIn");
			this.zoomInButton.LoadBitmapSource("CameraOperationSubView_ZoomOut");
			this.focusNearButton.LoadBitmapSource("CameraOperationSubView_NearFocus");
			this.focusAutoButton.LoadBitmapSource("CameraOperationSubView_AutoFocus");
			this.focusFarButton.LoadBitmapSource("CameraOperationSubView_FarFocus");
			this.cameraLEDButton.LoadBitmapSource("CameraOperationSubView_CameraLED");
			this.cameraFrontLEDButton.LoadBitmapSource("CameraOperationSubView_CameraLED");
			this.cameraRearLEDButton.LoadBitmapSource("CameraOperationSubView_CameraLED");
			this.autoExposureIncrementButton.LoadBitmapSource("CameraOperationSubView_AutoExposureInc");
			this.autoExposureDecrementButton.LoadBitmapSource("CameraOperationSubView_AutoExposureDec");
		}

		/// <summary>
		/// 呼び出し元のオブジェクトと、子供のオブジェクトの前景色を設定する
		/// </summary>
		/// <param name="obj">呼び出し元のオブジェクト</param>
		private void setColor(DependencyObject obj)
		{
			// Recurses into every logical child before checking its type, so TextBlocks at any
			// depth get the color, and each one receives a new brush.
			foreach (object child in LogicalTreeHelper.GetChildren(obj))
			{
				if (child is DependencyObject)
				{
					this.setColor((DependencyObject)child);

					TextBlock tb = child as TextBlock;

					if (tb != null)
					{
						tb.Foreground = new SolidColorBrush(ICVResource.GetColor("LiveBaseOperationView.ButtonText"));
					}
				}
			}
		}

		/// <summary>
		/// 日中夜間の表示を切り替える
		/// </summary>
		private void ChangeDayNightView()
		{
			// Background and height first, then button images, then text colors.
			this.LoadImages();

			//ボタン画像
			this.SetButtonFace();

			// コンポーネントの色 
			this.setColor(this);
		}

		#endregion //"Class#Private Methods"
	}
}
