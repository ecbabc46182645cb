/*
 * Turns this form's window, mouse, key and drag-drop input into calls on the parent process's
 * IICVActXAPLReceiverAPI, each tagged with the numeric WindowType. A left press starts a timer,
 * and a single click is reported only when that timer fires. A second press inside the
 * double-click area and time reports a double click instead. In the partial view modes, a
 * left-button drag moves the embedded VideoScrollBar. That bar passes each change of its value as
 * a delta to the ActXInterface found by its key, so its Initialize must run before dragging or
 * clicking means anything. Alt+F4 is caught in WndProc and forwarded instead of closing the form.
 */
using System;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.APL.ACTX
{
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    [Obfuscation(Exclude = false, Feature = "-constants")]
    internal class AltF4StoppedForm : Form
    {
        /// <summary>
        /// タイプ
        /// </summary>
        internal enum WindowType
        {
            Main = 1,   // Main画面
            Sub = 2,    // Sub画面
            MP4 = 3,    // MP4画面
        }
        /// <summary>
        /// Sent as an int with every notification so the parent can tell Main, Sub and MP4 windows
        /// apart.
        /// </summary>
        private WindowType type;
        /// <summary>
        /// Delays single-click reporting until the double-click time has passed; its Tick raises
        /// OnClick.
        /// </summary>
        private Timer _clickTimer;
        /// <summary>
        /// Rectangle of SystemInformation.DoubleClickSize centred on the first press, in client
        /// coordinates; a second press must land inside it.
        /// </summary>
        private Rectangle _doubleClickArea;
        private TimeSpan _doubleClickMaxTime = TimeSpan.FromMilliseconds(SystemInformation.DoubleClickTime);
        private DateTime _lastClick;
        /// <summary>
        /// First press position in screen coordinates; OnClick converts it back with PointToClient.
        /// </summary>
        private Point _clickPoint;
        /// <summary>
        /// True between a first left press and either the timer tick or the next left press.
        /// </summary>
        private Boolean _inDoubleClick;
        private bool isIgnoreEvent = false;
        /// <summary>
        /// Set only by a left press in a partial view mode; OnMouseMove scrolls only while it is
        /// true.
        /// </summary>
        private bool mouseDragFlag = false;
        /// <summary>
        /// Created with each form; its Minimum, Maximum and LargeChange drive both click-position
        /// and drag scaling.
        /// </summary>
        public VideoScrollBar hScrollBar = new VideoScrollBar();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">WindowType</param>
        public AltF4StoppedForm(WindowType type)
        {
            this.type = type;
            this.AllowDrop = true;
            // Goes through the property setter, so the mouse, key and drag handlers are attached
            // here.
            IsIgnoreEvent = false;
            this.viewAreaType = ViewAreaType.Normal;
            // If SystemInformation.DoubleClickTime is not positive, the interval stays at the
            // Timer default.
            _clickTimer = new Timer();
            if (SystemInformation.DoubleClickTime > 0)
            {
                _clickTimer.Interval = SystemInformation.DoubleClickTime;
            }
            _clickTimer.Tick += new EventHandler(ClickTimer_Tick);
        }

        private void ClickTimer_Tick(Object sender, EventArgs e)
        {
            _inDoubleClick = false;
            _clickTimer.Stop();
            this.OnClick(sender, e);
        }

        /// <summary>
        /// 無視フラグ取得・設定
        /// </summary>
        public bool IsIgnoreEvent
        {
            get
            {
                return isIgnoreEvent;
            }
            set
            {
                // Detaching and attaching use fresh delegates; C# delegate equality on the same
                // target and method lets -= remove the ones added earlier.
                if (value)
                {
                    this.RemoveEventHandler();
                }
                else
                {
                    this.AddEventHandler();
                }

                isIgnoreEvent = value;
            }
        }

        /// <summary>
        /// 画面表示タイプ
        /// </summary>
        public ViewAreaType viewAreaType { get; set; }

        /// <summary>
        /// マウスドラップ用の横位置
        /// </summary>
        public int lastHorizenPos { get; set; }

        /// <summary>
        /// イベントハンドラを追加
        /// </summary>
        private void AddEventHandler()
        {
            this.MouseUp += new MouseEventHandler(OnMouseUp);
            this.DragEnter += new DragEventHandler(OnDragEnter);
            this.DragDrop += new DragEventHandler(OnDrop);
            this.KeyDown += new KeyEventHandler(KeyEventHandler);
            this.MouseDown += new MouseEventHandler(OnMouseDown);
            this.MouseMove += new MouseEventHandler(OnMouseMove);
            this.MouseHover += new EventHandler(OnMouseHover);
        }

        /// <summary>
        /// イベントハンドラを削除
        /// </summary>
        private void RemoveEventHandler()
        {
            this.MouseUp -= new MouseEventHandler(OnMouseUp);
            this.DragEnter -= new DragEventHandler(OnDragEnter);
            this.DragDrop -= new DragEventHandler(OnDrop);
            this.KeyDown -= new KeyEventHandler(KeyEventHandler);
            this.MouseDown -= new MouseEventHandler(OnMouseDown);
            this.MouseMove -= new MouseEventHandler(OnMouseMove);
            this.MouseHover -= new EventHandler(OnMouseHover);
        }

        /// <summary>
        /// ウインドプロシージャ
        /// </summary>
        /// <param name="m">参照</param>
        protected override void WndProc(ref Message m)
        {
            // 0x0104 is WM_SYSKEYDOWN and 0x73 is the F4 virtual key; base.WndProc is skipped for
            // it, so the default close is not run.
            if (m.Msg == 0x0104 && m.WParam.ToInt32() == 0x0000 + 0x0073)
            {
                // Altキー+F4キーが押された場合、親プロセスにイベント送信
                IICVActXAPLReceiverAPI api = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
                api.Form_AltF4KeyPressed((int)this.type);
                m.Result = IntPtr.Zero;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// フォームを表示
        /// </summary>
        public new void Show()
        {
            base.Show();

            // 前画面の再描画処理
            if (this.type == WindowType.Main || this.type == WindowType.MP4)
            {
                this.Visible = false;
                this.Visible = true;
            }
        }

        /// <summary>
        /// マウス左ボタンクリック時
        /// </summary>
        /// <param name="sender">なし</param>
        /// <param name="e">なし</param>
        private void OnClick(object sender, EventArgs e)
        {
            IICVActXAPLReceiverAPI api = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
            // Panoramic maps the click across the scroll range. For example, with the 1920x720
            // setup Range is 1920 and LargeChange 640, so the scale is 5120. On a 1280-wide form,
            // x=640 gives 2560−2560=0 and x=960 gives 1280, clamped to 960.
            if (this.viewAreaType == ViewAreaType.Panoramic)
            {
                Point pos = _clickPoint;

                pos = this.PointToClient(pos);
                Int32 x = pos.X;
                x = this.CalcScrollMove(x, (hScrollBar.Range + hScrollBar.LargeChange) * 2);
                x -= hScrollBar.Range + hScrollBar.LargeChange;

                x = this.hScrollBar.CheckMovementRange(x);

                api.Send_PartialPosition(x);
                api.Form_Click((int)this.type);
            }
            else
            {
                api.Form_Click((int)this.type);
            }
        }

        /// <summary>
        /// マウスダブルクリック時
        /// </summary>
        /// <param name="sender">なし</param>
        /// <param name="e">なし</param>
        private void OnDoubleClick(object sender, EventArgs e)
        {
            IICVActXAPLReceiverAPI api = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
            api.Form_DoubleClick((int)this.type);
        }

        /// <summary>
        /// マウス左ボタンクリック解除時
        /// </summary>
        /// <param name="sender">なし</param>
        /// <param name="e">なし</param>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Right and middle buttons are ignored here, matching OnMouseDown.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            IICVActXAPLReceiverAPI api = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
            api.Form_MouseUp((int)this.type);

            // Drag state is cleared only in the partial modes, because OnMouseDown sets it only
            // there.
            if ((this.viewAreaType == ViewAreaType.Main_Partial) ||
                (this.viewAreaType == ViewAreaType.Sub_Partial))
            {
                this.lastHorizenPos = 0;
                this.mouseDragFlag = false;
            }
        }

        /// <summary>
        /// ドラッグ開始時
        /// </summary>
        /// <param name="sender">なし</param>
        /// <param name="e">なし</param>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get Copy; anything else keeps the default effect and cannot be
            // dropped.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// ドロップ時
        /// </summary>
        /// <param name="sender">なし</param>
        /// <param name="e">なし</param>
        private void OnDrop(object sender, DragEventArgs e)
        {
            // The as-cast yields null when the data is not a string array, and that null is passed
            // on unchanged.
            string[] dropData = e.Data.GetData(DataFormats.FileDrop) as string[];
            IICVActXAPLReceiverAPI api = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
            api.Form_DragDrop((int)this.type, dropData);
        }

        /// <summary>
        /// キーが押された時
        /// </summary>
        /// <param name="sender">なし</param>
        /// <param name="e">なし</param>
        private void KeyEventHandler(object sender, KeyEventArgs e)
        {
            IICVActXAPLReceiverAPI api = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
            if (e.KeyCode == Keys.Escape)
            {
                api.Form_EscapeKeyPressed((int)this.type);
            }
        }

        /// <summary>
        /// マウスボタン押下時
        /// </summary>
        /// <param name="sender">なし</param>
        /// <param name="e">なし</param>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // ダブルクリック対応
            if (_inDoubleClick)
            {
                _inDoubleClick = false;
                // A second press outside the area or too late only clears the flag. The
                // still-running timer then reports the first press as a single click, and this
                // press starts no new cycle.
                TimeSpan ts = DateTime.Now - _lastClick;

                if (this._doubleClickArea.Contains(e.Location) && (ts < _doubleClickMaxTime))
                {
                    _clickTimer.Stop();
                    this.OnDoubleClick(sender, e);
                }
            }
            else
            {
                // Restarting measures the delay from this press.
                _clickTimer.Stop();
                _clickTimer.Start();
                _lastClick = DateTime.Now;
                _clickPoint = this.PointToScreen(e.Location);
                _inDoubleClick = true;
                _doubleClickArea = new Rectangle(e.Location - new Size(SystemInformation.DoubleClickSize.Width / 2, SystemInformation.DoubleClickSize.Height / 2), SystemInformation.DoubleClickSize);
            }

            // カメラ映像の場合は、オペレーションを行わない
            if ((this.viewAreaType == ViewAreaType.Normal) ||
                (this.viewAreaType == ViewAreaType.Panoramic))
            {
                return;
            }

            this.lastHorizenPos = e.X;
            this.mouseDragFlag = true;
        }

        /// <summary>
        /// マウスが動いた場合
        /// </summary>
        /// <param name="sender">なし</param>
        /// <param name="e">なし</param>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!this.mouseDragFlag)
            {
                return;
            }

            // Moving the mouse left gives a positive value, so content scrolls right. Example: a
            // press at x=500 and a move to x=490 gives 10.
            int moveValue = this.lastHorizenPos - e.X;
            // Per-event movement outside Minimum..Maximum+1 (−960..1600 for the 1920x720 setup) is
            // dropped without updating lastHorizenPos.
            if (moveValue < this.hScrollBar.Minimum || moveValue > this.hScrollBar.Maximum + 1)
            {
                return;
            }
            if (moveValue == 0) return;

            // Any real drag movement cancels the pending single click.
            _clickTimer.Stop();

            // Scales pixels to scroll units; with Range 1920, LargeChange 640 and width 1280, 10
            // pixels become 20.
            int diff = this.CalcScrollMove(moveValue, this.hScrollBar.Range + this.hScrollBar.LargeChange);

            int updateVal = this.hScrollBar.Value;
            updateVal += diff;
            updateVal = this.hScrollBar.CheckMovementRange(updateVal);

            // Setting Value raises VideoScrollBar_ValueChanged, which forwards the change to ActX.
            this.hScrollBar.Value = updateVal;
            
            this.lastHorizenPos = e.X;
        }

        private void OnMouseHover(object sender, EventArgs e)
        {
            // && binds tighter than ||, so the hand cursor shows only for a Main window in
            // Main_Partial or a Sub window in Sub_Partial.
            if (this.type == WindowType.Main && this.viewAreaType == ViewAreaType.Main_Partial ||
               this.type == WindowType.Sub && this.viewAreaType == ViewAreaType.Sub_Partial)
            {
                this.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Multiplies movement by range/Width and truncates toward zero. For example, movement 1
        /// with range 640 on a 1280-wide form gives 0.5, which becomes 0.
        /// </summary>
        private int CalcScrollMove(int movement, int range)
        {
            double widthRate = (double)range / (double)this.Width;
            double diff = movement * widthRate;
            int result = (int)diff;

            return result;
        }
    }

    internal class VideoScrollBar : HScrollBar
    {
        public const int SCROLLBAR_HEIGHT = 14;
        /// <summary>
        /// Zero-width bar 14 pixels high; its width is left to whoever places it.
        /// </summary>
        public const int SCROLL_MAX_TOLERANCE = 1;

        /// <summary>
        /// ActXを持つ画面と一致させるためにKeyを持つ
        /// </summary>
        private string actXKey;

        /// <summary>
        /// ひとつ前に送った部分動画再生移動量
        /// </summary>
        private int prevValue = 0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VideoScrollBar()
        {
            this.Location = new System.Drawing.Point(0, 0);
            this.Size = new System.Drawing.Size(0, SCROLLBAR_HEIGHT);
            this.ValueChanged += new EventHandler(VideoScrollBar_ValueChanged);
            this.MouseHover += new EventHandler(VideoScrollBar_MouseHover);
        }

        private void VideoScrollBar_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        ~VideoScrollBar()
        {
            this.ValueChanged -= new EventHandler(VideoScrollBar_ValueChanged);
            this.MouseHover -= new EventHandler(VideoScrollBar_MouseHover);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="_actXKey">actXKey</param>
        /// <param name="resolution">解像度</param>
        public void Initialize(string _actXKey, Resolution resolution)
        {
            actXKey = _actXKey;

            int scrollRange;

            switch (resolution)
            {
                // For other resolutions Minimum and Maximum keep their current values, and the
                // steps below derive from those.
                case Resolution.RGB_1920_X_720:
                case Resolution.RGB_1888_X_720:
                    this.Minimum = -960;
                    this.Maximum = 960;
                    break;
                default:
                    break;
            }

            // For −960..960 this is 1920, so LargeChange becomes 640 and SmallChange 192.
            scrollRange = this.Minimum * -1 + this.Maximum;
            // ハンドルバーの長さは全体の1/3にする。
            this.LargeChange = scrollRange / 3;

            // ハンドルバーの長さ分だけ最大値を広げる
            this.Maximum += this.LargeChange;

            // LargeChangeを足して更に端を表示している為、Valueとして設定できる最大値は「Maximum - 1」になる
            this.Maximum -= 1;

            // ステップは全体の1/10とする
            this.SmallChange = scrollRange / 10;
        }

        /// <summary>
        /// スクロールできる大きさを返す
        /// </summary>
        public int Range
        {
            get
            {
                // The usable Value span: 960+1599−640+1=1920 for the 1920x720 setup.
                return (this.Minimum * -1 + this.Maximum - this.LargeChange + 1);
            }
        }

        /// <summary>
        /// 動画移動量を取得する
        /// </summary>
        /// <param name="movement">移動量</param>
        public int CheckMovementRange(int movement)
        {
            // Clamps to the reachable Value range Minimum..Maximum−LargeChange+1, for example
            // −960..960.
            if (movement < this.Minimum)
            {
                movement = this.Minimum;
            }
            else if (movement > this.Maximum - this.LargeChange + 1)
            {
                movement = this.Maximum - this.LargeChange + 1;
            }

            return movement;
        }

        /// <summary>
        /// 値変更時
        /// </summary>
        /// <param name="sender">なし</param>
        /// <param name="e">なし</param>
        private void VideoScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // For example, Value going 0→20→50 sends 20 and then 30.
            int diff = this.Value - this.prevValue;

            ActXInterface actxMain = ActXInterfaceManager.GetInstance(this.actXKey);
            if (actxMain != null)
            {
                actxMain.SetPartialMovePos(diff);
                // prevValue advances only when an ActX instance was found. Without one, the change
                // accumulates and is sent in full on the next successful call.
                this.prevValue = this.Value;
            }
        }
    }
}
