/*
 * Shows a modal message box with a custom title bar, an icon, a message and a row of image
 * buttons, and reports which button was pressed as a MessageBoxResult. The static Show methods
 * fill in the XAML parts, call CreateButton to build the buttons and set keyboard focus, then
 * attach an owner and open the dialog with ShowDialog. Each button's Click runs button_Click,
 * which turns the button's Name back into the result field and closes the window. When Flash is
 * true, the Activated and ContentRendered handlers flash the taskbar button through FlashWindowEx.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;

using Lorvolin.PRIVATRA.ICV.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.APFW.WinAPI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.BEC {
	/// <summary>
	/// ErrorDialog.xaml の相互作用ロジック
	/// </summary>
	public partial class ErrorDialog : Window {

		/// <summary>
		/// Written by button_Click and read by Show once ShowDialog returns true; stays None if no
		/// button set it.
		/// </summary>
		private MessageBoxResult result;
        /// <summary>
        /// Only Show sets this to true, so dialogs built with the public constructors and shown
        /// some other way never flash.
        /// </summary>
        private bool flash;

		/// <summary>
		/// Holds the choice mapped from the clicked button's Name, so AllYes shows up here as OK
		/// and AllNo as None.
		/// </summary>
		public MessageBoxResult Result {
			get { return result; }
			set { result = value; }
		}

        public bool Flash {
            get { return flash; }
            set { flash = value; }
        }

		/// <summary>
		/// Only loads the XAML; title, message, icon and buttons stay empty until filled by the
		/// other constructor or by Show.
		/// </summary>
		public ErrorDialog() {
			InitializeComponent();
		}

        /// <summary>
        /// 指定された引数よりエラーダイアログを生成します。
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="button">ボタンの種類</param>
        /// <param name="icon">アイコンの種類</param>
        public ErrorDialog(string title, string msg, Buttons button, DefaultButton defaultButton, MessageBoxImage icon)
            : this() {
            // Fills the same parts that Show fills, but sets no owner and leaves Flash false.
            this.TitleBarText.Text = title;
            this.PART_TextBlock.Text = msg;
            this.PART_Image.Source = getIcon(icon);
            CreateButton(button,defaultButton);
        }
        /// <summary>
        /// マウスクリック処理
        /// </summary>
        /// <param name="args">MouseButtonEventArgs</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs args) {
            base.OnMouseLeftButtonDown(args);
            // DragMove works only while the left button is down, so the method returns on anything
            // else.
            if (args.ButtonState != MouseButtonState.Pressed) {
                return;
            }
            System.Windows.Point pt = args.GetPosition(this);
            // The top 30 device-independent pixels act as the title bar; a press there starts a
            // window drag, and a press lower down does nothing here.
            if (pt.Y >= 0 && pt.Y <= 30) {
                this.DragMove();
            }
        }


        /// <summary>
        /// CMメッセージボックスを表示
        /// </summary>
        /// <param name="title">ダイアログタイトル</param>
        /// <param name="msg">ユーザメッセージ</param>
        /// <param name="button">ボタン</param>
        /// <param name="icon">アイコン</param>
        /// <param name="owner">オーナーウィンドウ</param>
        /// <returns>ユーザ選択結果(MessageBoxResult)</returns>
        public static MessageBoxResult Show(string title, string msg, Buttons button, DefaultButton defaultButton, MessageBoxImage icon, Window owner) {
            ErrorDialog dummyDialog = null;
            // The dialog instance from the other overload is thrown away; only the user's choice
            // is returned.
            return Show(title, msg, button, defaultButton, icon, owner, out dummyDialog);

        }

        /// <summary>
        /// CMメッセージボックスを表示
        /// </summary>
        /// <param name="title">ダイアログタイトル</param>
        /// <param name="msg">ユーザメッセージ</param>
        /// <param name="button">ボタン</param>
        /// <param name="icon">アイコン</param>
        /// <param name="owner">オーナーウィンドウ</param>
        /// <param name="dialog">エラーダイアログのオブジェクト</param>
        /// <returns>ユーザ選択結果(MessageBoxResult)</returns>
        public static MessageBoxResult Show(string title, string msg, Buttons button, DefaultButton defaultButton, MessageBoxImage icon, Window owner, out ErrorDialog dialog) {
            // Stays None unless the dialog ends with DialogResult true, so closing it without a
            // button also yields None.
            MessageBoxResult result = MessageBoxResult.None;
            dialog = new ErrorDialog();
            dialog.TitleBarText.Text = title;
            dialog.PART_TextBlock.Text = msg;
            dialog.PART_Image.Source = dialog.getIcon(icon);
            FocusButton[] btns = dialog.CreateButton(button, defaultButton);
            if ((owner != null)) {
                // The owner type is matched by its name string; for that view the native owner
                // handle comes from FEUICommonData.mp4Handle through WindowInteropHelper instead
                // of the WPF Owner property, followed by a call to WPFUtil.SleepWithDoEvents(1000)
                // before the dialog is shown.
                if (owner.GetType().Name == "MP4PlayerView") {
                    WindowInteropHelper mp4Wih = new WindowInteropHelper(dialog);
                    mp4Wih.Owner = (IntPtr)FEUICommonData.mp4Handle;
                    WPFUtil.SleepWithDoEvents(1000);

                } else {
                    dialog.Owner = owner;
                }                
                // CenterOwner applies in both branches, so the dialog centres on whichever owner
                // was set.
                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            // Must be set before ShowDialog, because the Activated and ContentRendered handlers
            // read it as soon as the window appears.
            dialog.Flash = true;
            // ShowDialog blocks until the window closes, and it returns true only when
            // button_Click managed to set DialogResult.
            if (dialog.ShowDialog() == true) {
                result = dialog.Result;
            }
            // The out parameter is cleared before returning, so after the call the caller's
            // variable holds null.
            dialog = null;
            return result;
        }

        /// <summary>
        /// メッセージボックスのアイコン取得
        /// </summary>
        /// <param name="icon">アイコンの種類</param>
        /// <returns>BitmapSource</returns>
		private BitmapSource getIcon(MessageBoxImage icon) {
			// Hand, Exclamation and Asterisk are the same enum values as Error/Stop, Warning and
			// Information, so those names get these images as well.
			switch (icon) {
				case MessageBoxImage.Hand:
					return ICVResource.GetBitmapSource("ErrorDialog_Error");
				case MessageBoxImage.Exclamation:
                    return ICVResource.GetBitmapSource("ErrorDialog_Attention");
				case MessageBoxImage.Asterisk:
                    return ICVResource.GetBitmapSource("ErrorDialog_Info");
				default:
					// Question and None fall here, leaving PART_Image with no source.
					return null;
			}
		}

        /// <summary>
        /// ボタンの型を指定してボタンを作成
        /// </summary>
        /// <param name="buttonType">ボタンの型</param>
        /// <returns>FocusButton[]</returns>
        private FocusButton[] CreateButton(Buttons buttonType) {
            // Passes DefaultButton.None, which keeps the tab order equal to the array order.
            return CreateButton(buttonType, DefaultButton.None);
        }
		
        /// <summary>
        /// ボタンの型を指定してボタンを作成
        /// </summary>
        /// <param name="buttonType">ボタンの型</param>
        /// <returns>FocusButton[]</returns>
        private FocusButton[] CreateButton(Buttons buttonType, DefaultButton defaultButton) {

			// buttonNum is the array index of the default button; it stays 0 when defaultButton
			// matches none of the buttons in the chosen case.
			FocusButton[] b = null;
            int buttonNum = 0;
            int focusNum = 0;

			// Every button is 92 by 40 and gets a MessageBoxResult name, which button_Click later
			// reads to tell the buttons apart.
			switch (buttonType) {
				case Buttons.OK:
					b = new FocusButton [1] ;
                    b[0] = new FocusButton();
                    b[0].LoadBitmapSource("ErrorDialog_OK");
					b[0].ButtonWidth = 92;
					b[0].ButtonHeight = 40; 
					b[0].Name = MessageBoxResult.OK.ToString(); 
					b[0].Click += new RoutedEventHandler(button_Click);
                    // With a single button, defaultButton does not change the index; it stays 0.
                    buttonNum = 0;
					break;
				case Buttons.Cancel:
                    b = new FocusButton[1];
                    b[0] = new FocusButton();
                    b[0].LoadBitmapSource("ErrorDialog_Cancel");
					b[0].ButtonWidth = 92;
					b[0].ButtonHeight = 40;
					b[0].Name = MessageBoxResult.Cancel.ToString(); 
					b[0].Click += new RoutedEventHandler(button_Click);
                    buttonNum = 0;
					break;
				case Buttons.OKCancel:
                    b = new FocusButton[2];
                    b[0] = new FocusButton();
                    b[0].LoadBitmapSource("ErrorDialog_OK");
					b[0].ButtonWidth = 92;
					b[0].ButtonHeight = 40;
					b[0].Name = MessageBoxResult.OK.ToString(); 
					b[0].Click += new RoutedEventHandler(button_Click);
                    b[1] = new FocusButton();
                    b[1].LoadBitmapSource("ErrorDialog_Cancel");
					b[1].ButtonWidth = 92;
					b[1].ButtonHeight = 40;
					b[1].Name = MessageBoxResult.Cancel.ToString(); 
					b[1].Click += new RoutedEventHandler(button_Click);
                    // OKCancel example: DefaultButton.Cancel gives index 1, and DefaultButton.Yes
                    // matches nothing, so the index stays 0.
                    if (defaultButton == DefaultButton.Cancel) {
                        buttonNum = 1;
                    } else if (defaultButton == DefaultButton.OK) {
                        buttonNum = 0;
                    }
					break;
				case Buttons.YesNo:
                    b = new FocusButton[2];
                    b[0] = new FocusButton();
                    b[0].LoadBitmapSource("ErrorDialog_Yes");
					b[0].ButtonWidth = 92;
					b[0].ButtonHeight = 40;
					b[0].Name = MessageBoxResult.Yes.ToString(); 
					b[0].Click += new RoutedEventHandler(button_Click);
                    b[1] = new FocusButton();
                    b[1].LoadBitmapSource("ErrorDialog_No");
					b[1].ButtonWidth = 92;
					b[1].ButtonHeight = 40;
					b[1].Name = MessageBoxResult.No.ToString(); 
					b[1].Click += new RoutedEventHandler(button_Click);
                    if (defaultButton == DefaultButton.No) {
                        buttonNum = 1;
                    } else if (defaultButton == DefaultButton.Yes) {
                        buttonNum = 0;
                    }
					break;
				case Buttons.YesNoCancel:
                    b = new FocusButton[3];
                    b[0] = new FocusButton();
                    b[0].LoadBitmapSource("ErrorDialog_Yes");
					b[0].ButtonWidth = 92;
					b[0].ButtonHeight = 40; 
					b[0].Name = MessageBoxResult.Yes.ToString(); 
					b[0].Click += new RoutedEventHandler(button_Click);
                    b[1] = new FocusButton();
                    b[1].LoadBitmapSource("ErrorDialog_No");
					b[1].ButtonWidth = 92;
					b[1].ButtonHeight = 40; 
					b[1].Name = MessageBoxResult.No.ToString(); 
					b[1].Click += new RoutedEventHandler(button_Click);
                    b[2] = new FocusButton();
                    b[2].LoadBitmapSource("ErrorDialog_Cancel");
					b[2].ButtonWidth = 92;
					b[2].ButtonHeight = 40;
					b[2].Name = MessageBoxResult.Cancel.ToString();
					b[2].Click += new RoutedEventHandler(button_Click);
                    if (defaultButton == DefaultButton.Cancel) {
                        buttonNum = 2;
                    } else if (defaultButton == DefaultButton.No) {
                        buttonNum = 1;
                    } else if (defaultButton == DefaultButton.Yes) {
                        buttonNum = 0;
                    }
					break;
				// The AllYes button is named OK and the AllNo button is named None, so callers see
				// those two choices as MessageBoxResult.OK and MessageBoxResult.None.
				case Buttons.YesNoAllYesAllNo:
                    b = new FocusButton[4];
                    b[0] = new FocusButton();
                    b[0].LoadBitmapSource("ErrorDialog_Yes");
					b[0].ButtonWidth = 92;
					b[0].ButtonHeight = 40;
					b[0].Name = MessageBoxResult.Yes.ToString(); 
					b[0].Click += new RoutedEventHandler(button_Click);
                    b[1] = new FocusButton();
                    b[1].LoadBitmapSource("ErrorDialog_AllYes");
					b[1].ButtonWidth = 92;
					b[1].ButtonHeight = 40;
					b[1].Name = MessageBoxResult.OK.ToString(); 
					b[1].Click += new RoutedEventHandler(button_Click);
                    b[2] = new FocusButton();
                    b[2].LoadBitmapSource("ErrorDialog_No");
					b[2].ButtonWidth = 92;
					b[2].ButtonHeight = 40;
					b[2].Name = MessageBoxResult.No.ToString(); 
					b[2].Click += new RoutedEventHandler(button_Click);
                    b[3] = new FocusButton();
                    b[3].LoadBitmapSource("Error_AllNo");
                    b[3].ButtonWidth = 92;
					b[3].ButtonHeight = 40;
					b[3].Name = MessageBoxResult.None.ToString(); 
					b[3].Click += new RoutedEventHandler(button_Click);
                    if (defaultButton == DefaultButton.AllNo) {
                        buttonNum = 3;
                    } else if (defaultButton == DefaultButton.No) {
                        buttonNum = 2;
                    } else if (defaultButton == DefaultButton.AllYes) {
                        buttonNum = 1;
                    } else if (defaultButton == DefaultButton.Yes) {
                        buttonNum = 0;
                    }
					break;
				// Same four buttons as the case above, followed by Cancel at index 4.
				case Buttons.YesNoAllYesAllNoCancel:
                    b = new FocusButton[5];
                    b[0] = new FocusButton();
                    b[0].LoadBitmapSource("ErrorDialog_Yes");
					b[0].ButtonWidth = 92;
					b[0].ButtonHeight = 40;
					b[0].Name = MessageBoxResult.Yes.ToString(); 
					b[0].Click += new RoutedEventHandler(button_Click);
                    b[1] = new FocusButton();
                    b[1].LoadBitmapSource("ErrorDialog_AllYes"); 
					b[1].ButtonWidth = 92;
					b[1].ButtonHeight = 40;
					b[1].Name = MessageBoxResult.OK.ToString(); 
					b[1].Click += new RoutedEventHandler(button_Click);
                    b[2] = new FocusButton();
                    b[2].LoadBitmapSource("ErrorDialog_No");
					b[2].ButtonWidth = 92;
					b[2].ButtonHeight = 40;
					b[2].Name = MessageBoxResult.No.ToString(); 
					b[2].Click += new RoutedEventHandler(button_Click);
                    b[3] = new FocusButton();
                    b[3].LoadBitmapSource("Error_AllNo");
                    b[3].ButtonWidth = 92;
					b[3].ButtonHeight = 40; 
					b[3].Name = MessageBoxResult.None.ToString(); 
					b[3].Click += new RoutedEventHandler(button_Click);
                    b[4] = new FocusButton();
                    b[4].LoadBitmapSource("ErrorDialog_Cancel");
					b[4].ButtonWidth = 92;
					b[4].ButtonHeight = 40;
					b[4].Name = MessageBoxResult.Cancel.ToString();
					b[4].Click += new RoutedEventHandler(button_Click);
                    if (defaultButton == DefaultButton.Cancel) {
                        buttonNum = 4;
                    } else if (defaultButton == DefaultButton.AllNo) {
                        buttonNum = 3;
                    } else if (defaultButton == DefaultButton.No) {
                        buttonNum = 2;
                    } else if (defaultButton == DefaultButton.AllYes) {
                        buttonNum = 1;
                    } else if (defaultButton == DefaultButton.Yes) {
                        buttonNum = 0;
                    }
					break;
				default:
					break;
			}

            // An unrecognised type adds no buttons and sets no focus binding.
            if (b == null) {
                return null;
            }
            // Buttons are added to PART_StackPanel in array order, so their on-screen order
            // matches the indices used above.
            for (int i = 0; i < b.Length; i++) {
                this.PART_StackPanel.Children.Add(b[i]);
                b[i].IsTabStop = true;
            }
            // With no default, the tab order is the array order, and focus still goes to button 0
            // through the binding below.
            if (defaultButton == DefaultButton.None) {
                for (int i = 0; i < b.Length; i++) {
                    b[i].TabIndex = i;
                }
            } else {
                //DefaultButtonの時はDefaultButtonをRequestFocusする
                focusNum = buttonNum;
                // Tab order starts at the default button and wraps around. Example: YesNoCancel
                // with default No gives buttonNum 1, so b[1] gets TabIndex 0, b[2] gets 1 and b[0]
                // gets 2.
                for (int i = 0; i < b.Length; i++) {
                    b[focusNum].TabIndex = i;
                    focusNum++;
                    if (focusNum >= b.Length) {
                        focusNum = 0;
                    }
                }
            }

            // Binding FocusManager.FocusedElement on errDialog to the default button makes that
            // button take keyboard focus when the dialog opens, so Enter presses it.
            System.Windows.Data.Binding bind = new System.Windows.Data.Binding();
            bind.Source = b[buttonNum];
            this.errDialog.SetBinding(FocusManager.FocusedElementProperty, bind);

            return b;
		}

		/// <summary>
		/// A name that matches none of the five values leaves result unchanged.
		/// </summary>
		private void button_Click(object sender, EventArgs e) {
			Button send = sender as Button;
			if (send.Name == MessageBoxResult.OK.ToString()) {
				result = MessageBoxResult.OK;
			} else if (send.Name == MessageBoxResult.Cancel.ToString()) {
				result = MessageBoxResult.Cancel;
			} else if (send.Name == MessageBoxResult.Yes.ToString()) {
				result = MessageBoxResult.Yes;
			} else if (send.Name == MessageBoxResult.No.ToString()) {
				result = MessageBoxResult.No;
			} else if (send.Name == MessageBoxResult.None.ToString()) {
				result = MessageBoxResult.None;
			}
            // Setting DialogResult throws when the window was not opened with ShowDialog; the
            // exception is swallowed, so the next line still closes the window in that case.
            try {
                DialogResult = true;
            } catch(Exception) {
            }
			Close();
		}

        /// <summary>
        /// Runs each time the window is activated, so the taskbar flashes again every time the
        /// dialog regains activation while Flash is true.
        /// </summary>
        private void errDialog_Activated(object sender, EventArgs e) {
            try {
                if (this.Flash) {
                    WindowsAPI.FLASHWINFO fInfo = new WindowsAPI.FLASHWINFO();
                    // FlashWindowEx expects cbSize to equal the structure's marshalled size.
                    fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
                    // The native handle of this window; if it cannot be obtained, the exception is
                    // caught below and no flashing happens.
                    IntPtr handle = ((HwndSource)HwndSource.FromVisual(this)).Handle;
                    fInfo.hwnd = handle;
                    //タスクバーボタンを点滅させる
                    fInfo.dwFlags = 6;
                    // With the timer flag set, a count of 0 sets no fixed number of flashes, and a
                    // timeout of 0 uses the system cursor blink rate.
                    fInfo.uCount = 0;
                    fInfo.dwTimeout = 0;

                    WindowsAPI.FlashWindowEx(ref fInfo);
                }
            } catch (Exception) {

            }
        }

        /// <summary>
        /// Runs once, after the window's content is first drawn, so the dialog flashes even if it
        /// never becomes active.
        /// </summary>
        private void errDialog_ContentRendered(object sender, EventArgs e) {
            //レンダリング開始で点滅
            try {
                if (this.Flash) {
                    WindowsAPI.FLASHWINFO fInfo = new WindowsAPI.FLASHWINFO();
                    fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
                    IntPtr handle = ((HwndSource)HwndSource.FromVisual(this)).Handle;
                    fInfo.hwnd = handle;
                    //フォアグラウンドになるまでタスクバーボタンを点滅させる
                    fInfo.dwFlags = 14;
                    fInfo.uCount = 0;
                    fInfo.dwTimeout = 0;

                    WindowsAPI.FlashWindowEx(ref fInfo);
                }
            } catch (Exception) {

            }
          
        }
	}
}
