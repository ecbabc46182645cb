/*
 * Keeps a process-wide registry of ActiveX video control wrappers (ActXInterface) keyed by
 * strings, together with three borderless black host forms (main, sub and MP4) that callers
 * address by their integer window handle. The static constructor builds the forms and hooks
 * application termination and session switch events, so the first use of any member creates them.
 * CreateInstance and CreateInstanceBWC fill two separate dictionaries, and GetInstance searches
 * the normal one before the BWC one. Session lock and unlock pause and resume the created
 * controls. Handlers on the main form keep the embedded InCarVideoX3 container in step with the
 * form, or hide and shrink it while the BWC instance is in use. setCameraViewMode attaches a
 * cached scroll bar to the main or sub form, and MoveWindow then sizes that bar into a strip below
 * the video area.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using AxInCarVideoX3Lib;

namespace Lorvolin.PRIVATRA.ICV.APL.ACTX
{
    /// <summary>
    /// Used only through static members; the private constructor keeps callers from creating
    /// instances.
    /// </summary>
    public class ActXInterfaceManager
    {
        /// <summary>
        /// The three host forms are created once in the static constructor and never replaced, so
        /// handles read from them stay valid for the life of the process.
        /// </summary>
        private static AltF4StoppedForm mainWindow = null;
        private static AltF4StoppedForm subWindow = null;
        private static AltF4StoppedForm mp4Window = null;

        /// <summary>
        /// Instances made by CreateInstance; ReleaseInstance and ReleaseInstanceAll empty it, and
        /// WindowLock, WindowUnlock and IsCreateInstance look only at this dictionary.
        /// </summary>
        static Dictionary<string, ActXInterface> AXInterfaceDic = new Dictionary<string, ActXInterface>();
        /// <summary>
        /// Filled only by CreateInstanceBWC and removed from only by a forced re-creation there;
        /// ReleaseInstanceAll does not touch it.
        /// </summary>
        static Dictionary<string, ActXInterface> AXInterfaceBWCDic = new Dictionary<string, ActXInterface>();

        /// <summary>
        /// Scroll bars keyed by scrollKey, reused on every later setCameraViewMode call with the
        /// same key.
        /// </summary>
        static Dictionary<string, VideoScrollBar> ScrollDic = new Dictionary<string, VideoScrollBar>();

        /// <summary>
        /// True after CreateInstanceBWC reports an existing instance or creates one, false after
        /// ReleaseInstanceBWC; while true, the main form handlers hide and zero-size the video
        /// container.
        /// </summary>
        private static bool isUseBWCInstance = false;

        private ActXInterfaceManager()
        {
        }

        /// <summary>
        /// Initial process.
        /// </summary>
        static ActXInterfaceManager()
        {
            // At application termination every instance in the normal dictionary is closed and
            // disposed.
            ICVUtil.icvAppTermEvent += ActXInterfaceManager.ReleaseInstanceAll;

            // Window object create.
            mainWindow = new AltF4StoppedForm(AltF4StoppedForm.WindowType.Main);
            mainWindow.BackColor = Color.Black;
            mainWindow.ShowInTaskbar = false;
            mainWindow.FormBorderStyle = FormBorderStyle.None;
            // Size and visibility handlers are attached only to the main form; the sub and MP4
            // forms have none.
            mainWindow.SizeChanged += mainWindow_SizeChanged;
            mainWindow.VisibleChanged += mainWindow_VisibleChanged;

            subWindow = new AltF4StoppedForm(AltF4StoppedForm.WindowType.Sub);
            subWindow.ShowInTaskbar = false;
            subWindow.BackColor = Color.Black;
            subWindow.FormBorderStyle = FormBorderStyle.None;

            // Window object create.
            mp4Window = new AltF4StoppedForm(AltF4StoppedForm.WindowType.MP4);
            mp4Window.BackColor = Color.Black;
            mp4Window.ShowInTaskbar = false;
            mp4Window.FormBorderStyle = FormBorderStyle.None;

            // 17634 Use SessionSwitch event
            Microsoft.Win32.SystemEvents.SessionSwitch += new Microsoft.Win32.SessionSwitchEventHandler(SystemEvents_SessionSwitch);

            // suspend対応
            Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
        }

        #region Static method.

        /// <summary>
        /// Create ActX.
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="vputype"></param>
        /// <returns></returns>
        public static ResultCode CreateInstance(string actXKey, VpuType vputype, ScreenType screenType)
        {
            // An empty key is rejected the same way as null, with ArgumentNullException.
            if ( string.IsNullOrEmpty(actXKey) )
            {
                throw new System.ArgumentNullException();
            }

            // 同類ActXのコントローラ削除を実施
            RemoveAXCtrl(actXKey);

            ActXInterface ax = null;
            // An existing wrapper is reused: its control was just detached by RemoveAXCtrl along
            // with the rest of its family, so AddAXCtrl reattaches it instead of creating a new
            // ActiveX instance.
            if (AXInterfaceDic.ContainsKey(actXKey))
            {
                ax = AXInterfaceDic[actXKey];

                ax.AddAXCtrl();

                // The VPU version is only set when the requested type is FE or BWC and some
                // main-screen instance of type FE or BWC already exists in the normal dictionary.
                if( (vputype == VpuType.FE || vputype == VpuType.BWC)
                 && (IsCreateInstance(ScreenType.Main, VpuType.FE) || IsCreateInstance(ScreenType.Main, VpuType.BWC)))
                {
                    AXInterfaceDic[actXKey].SetVPUVersion(vputype);
                }
                return ResultCode.Success;
            }
            else
            {
                // Only the MP4 screen type is hosted in the MP4 form; every other screen type,
                // including Sub, is hosted in the main form.
                Form tmpWindow = Equals(screenType, ScreenType.MP4) ? mp4Window : mainWindow;
                ax = new ActXInterface(tmpWindow);
                ResultCode result = ax._createInstance(actXKey, vputype, screenType);
                // A failed creation is not stored, so the next call with the same key tries a full
                // creation again.
                if (ResultCode.Success == result)
                {
                    AXInterfaceDic.Add(actXKey, ax);
                }
                return result;
            }
        }

        /// <summary>
        /// 同類ActXのコントローラ削除
        /// </summary>
        /// <param name="actXKey"></param>
        private static void RemoveAXCtrl(string actXKey)
        {
            // Any exception raised while detaching controls is swallowed, so CreateInstance goes
            // on to attach or create the requested control.
            try
            {
                string prefix = null;
                // Keys are grouped by prefix: for "AX_FE_BWC" the prefix is "AX_FE", and the loop
                // detaches every "AX_FE_" plus VpuType name key that exists, then the bare prefix
                // key.
                if (actXKey.StartsWith("AX_FE"))
                {
                    prefix = "AX_FE";
                }
                else if (actXKey.StartsWith("AX_AVV"))
                {
                    prefix = "AX_AVV";
                }
                if (!string.IsNullOrEmpty(prefix))
                {
                    // AXキー先頭名変更あり
                    Array _enumlist = Enum.GetValues(typeof(VpuType));
                    foreach (VpuType e in _enumlist)
                    {
                        ActXInterface _ax = GetInstance(prefix + "_" + e);
                        if (_ax != null)
                        {
                            _ax.RemoveAXCtrl();
                        }
                    }

                    // AXキー先頭名変更なし
                    ActXInterface axA = GetInstance(prefix);
                    // The bare "AX_FE" lookup is redirected by GetInstance to the current
                    // RecorderNet._vpuNet.actXKey, so the active FE control is detached too.
                    if (axA != null)
                    {
                        axA.RemoveAXCtrl();
                    }
                }
                else
                {
                    // ActiveXのキー開始文字が予定以外
                    ActXInterface _ax = GetInstance(actXKey);
                    // A key without a known prefix only detaches its own control.
                    if (_ax != null)
                    {
                        _ax.RemoveAXCtrl();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get ActX instance.
        /// </summary>
        /// <param name="actXKey"></param>
        /// <returns></returns>
        public static ActXInterface GetInstance(string actXKey)
        {
            if ( string.IsNullOrEmpty(actXKey) )
            {
                throw new System.ArgumentNullException();
            }

            // "AX_FE" is an alias for whatever key RecorderNet._vpuNet currently holds; other keys
            // are looked up as given.
            if ("AX_FE" == actXKey)
            {
                actXKey = RecorderNet._vpuNet.actXKey;
            }

            // When a key exists in both dictionaries, the normal one wins.
            if (AXInterfaceDic.ContainsKey(actXKey))
            {
                return AXInterfaceDic[actXKey];
            }
            else if (AXInterfaceBWCDic.ContainsKey(actXKey))
            {
                return AXInterfaceBWCDic[actXKey];
            }
            return null;
        }

        /// <summary>
        /// Release ActX.
        /// </summary>
        /// <param name="actXKey"></param>
        public static void ReleaseInstance(string actXKey)
        {
            if ( string.IsNullOrEmpty(actXKey) )
            {
                throw new System.ArgumentNullException();
            }

            // An unknown key is ignored; the entry leaves the dictionary before Close and Dispose
            // run.
            if (AXInterfaceDic.ContainsKey(actXKey))
            {
                ActXInterface ax = AXInterfaceDic[actXKey];
                AXInterfaceDic.Remove(actXKey);

                ax.Close();
                ax.Dispose();
                ax = null;
            }
        }

        /// <summary>
        /// Only the normal dictionary is released; BWC instances stay registered.
        /// </summary>
        public static void ReleaseInstanceAll()
        {
            foreach (ActXInterface it in AXInterfaceDic.Values)
            {
                it.Close();
                it.Dispose();
            }
            AXInterfaceDic.Clear();
        }

        public static void GetWindowHandle(out int mainHandle, out int subHandle)
        {
            // Reading Handle makes WinForms create the native window if it does not exist yet, so
            // this can be called before any form is shown.
            mainHandle = (int)mainWindow.Handle;
            subHandle = (int)subWindow.Handle;
        }

        public static void GetWindowHandleMP4(out int mp4Handle)
        {
            mp4Handle = (int)mp4Window.Handle;
        }

        /// <summary>
        /// Window move.
        /// </summary>
        /// <param name="handleId"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public static void MoveWindow(int handleId, int x, int y, int width, int height)
        {
            Form form = null;
            // The handle is matched against the three host forms in turn; any other handle leaves
            // everything unchanged.
            if ((int)mainWindow.Handle == handleId)
            {
                form = mainWindow;
            }
            else if ((int)subWindow.Handle == handleId)
            {
                form = subWindow;
            }
            else if ((int)mp4Window.Handle == handleId)
            {
                form = mp4Window;
            }
            else
            {
                return;
            }

            // Bounds are only touched when position or size differs from the request; in partial
            // modes the form is taller than the requested height, so a repeated identical call
            // still reapplies them.
            if ((form.Top != y || form.Left != x || form.Width != width || form.Height != height))
            {
                // A zero width and height places the form at -30000, -30000 with zero size,
                // ignoring the requested x and y.
                if (width == 0 && height == 0)
                {
                    form.Bounds = new System.Drawing.Rectangle(-30000, -30000, width, height);
                }
                else
                {
                    // Panoramic and Normal get exactly the requested rectangle; partial modes add
                    // a scroll bar strip, e.g. height 480 gives a form of 480 plus
                    // SCROLLBAR_HEIGHT with the bar at y = 480 spanning the full width.
                    if (((AltF4StoppedForm)form).viewAreaType == ViewAreaType.Panoramic || ((AltF4StoppedForm)form).viewAreaType == ViewAreaType.Normal)
                    {
                        form.Bounds = new System.Drawing.Rectangle(x, y, width, height);
                    }
                    else
                    {
                        // This branch reads hScrollBar, which setCameraViewMode assigns whenever
                        // it sets a partial mode.
                        form.Bounds = new System.Drawing.Rectangle(x, y, width, height + VideoScrollBar.SCROLLBAR_HEIGHT);
                        ((AltF4StoppedForm)form).hScrollBar.Location = new Point(0, height);
                        ((AltF4StoppedForm)form).hScrollBar.Size = new Size(width, VideoScrollBar.SCROLLBAR_HEIGHT);
                    }
                }
            }
        }

        /// <summary>
        /// show a window
        /// </summary>
        /// <param name="handleId"></param>
        public static void ShowWindow(int handleId)
        {
            // Handles that match none of the host forms are ignored, as in HideWindow.
            if ((int)mainWindow.Handle == handleId)
            {
                mainWindow.Show();
            }
            else if ((int)subWindow.Handle == handleId)
            {
                subWindow.Show();
            }
            else if ((int)mp4Window.Handle == handleId)
            {
                mp4Window.Show();
            }
        }

        /// <summary>
        /// hide a window
        /// </summary>
        /// <param name="handleId"></param>
        public static void HideWindow(int handleId)
        {
            if ((int)mainWindow.Handle == handleId)
            {
                mainWindow.Hide();
            }
            else if ((int)subWindow.Handle == handleId)
            {
                subWindow.Hide();
            }
            else if ((int)mp4Window.Handle == handleId)
            {
                mp4Window.Hide();
            }
        }
        /// <summary>
        /// 録画再生のVPU初期化シーケンス省略の為に用意する。BWCのみ。
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="vputype"></param>
        /// <param name="screenType"></param>
        /// <param name="force">強制削除</param>
        /// <returns></returns>
        public static ResultCode CreateInstanceBWC(string actXKey, VpuType vputype, ScreenType screenType, bool force)
        {
            if ( string.IsNullOrEmpty( actXKey ) )
            {
                throw new System.ArgumentNullException();
            }

            ActXInterface ax = null;
            // Without force an existing BWC instance is left untouched and reported as
            // EXIST_BWC_INSTANCE so the caller reuses it; the flag is still set.
            if (AXInterfaceBWCDic.ContainsKey(actXKey) && !force)
            {
                isUseBWCInstance = true;
                // 既に生成済みのActiveX制御クラスがある場合
                return ResultCode.EXIST_BWC_INSTANCE;
            }
            else
            {
                // A forced call closes, disposes and unregisters the old instance before creating
                // its replacement.
                if (AXInterfaceBWCDic.ContainsKey(actXKey) && force)
                {
                    // 強制削除
                    ax = AXInterfaceBWCDic[actXKey];
                    AXInterfaceBWCDic.Remove(actXKey);

                    ax.Close();
                    ax.Dispose();
                    ax = null;
                }

                // BWC instances are always hosted in the main form, whatever screenType says.
                ax = new ActXInterface(mainWindow);
                ResultCode result = ax._createInstance(actXKey, vputype, screenType);
                // On failure the flag is left unchanged, and after a forced call the old instance
                // is already gone.
                if (ResultCode.Success == result)
                {
                    AXInterfaceBWCDic.Add(actXKey, ax);
                    isUseBWCInstance = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Release ActX.
        /// </summary>
        /// <param name="actXKey"></param>
        public static void ReleaseInstanceBWC(string actXKey)
        {
            if ( string.IsNullOrEmpty(actXKey) )
            {
                throw new System.ArgumentNullException();
            }

            // The instance is only closed, not disposed or removed, so a later CreateInstanceBWC
            // without force still finds it and returns EXIST_BWC_INSTANCE.
            if (AXInterfaceBWCDic.ContainsKey(actXKey))
            {
                // 録画再生でのVPU初期化省略で必要なActXインスタンスの終了処理
                ActXInterface ax = AXInterfaceBWCDic[actXKey];

                ax.Close();
            }
            // The flag is cleared even when the key is not registered.
            isUseBWCInstance = false;
        }

        // 17619 add events
        public static void WindowLock()
        {
            ICVApplication.AppLogger.Debug("ActiveX WindowLock detected. Mk2 Play stop.");
            foreach (var ax in AXInterfaceDic)
            {
                // Only normal-dictionary wrappers with an AVV, BWC or FE control created are
                // paused; BWC-dictionary instances are not.
                if ((ax.Value.IsCreateInstance(VpuType.AVV) || ax.Value.IsCreateInstance(VpuType.BWC)) ||
                    (ax.Value.IsCreateInstance(VpuType.FE)))
                {
                    ax.Value.WindowLock();
                }
            }
        }

        // 17619 add events
        public static void WindowUnlock()
        {
            ICVApplication.AppLogger.Debug("ActiveX WindowUnlock detected. Mk2 Play start.");
            foreach (var ax in AXInterfaceDic)
            {
                // Uses the same selection as WindowLock.
                if ((ax.Value.IsCreateInstance(VpuType.AVV) || ax.Value.IsCreateInstance(VpuType.BWC)) ||
                    (ax.Value.IsCreateInstance(VpuType.FE)))
                {
                    // On unlock every active control resumes playback, as WindowLock paused each.
                    ax.Value.WindowUnlock();
                }
            }

        }

        // suspend対応
        private static void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
        {
        }

        // 17634 Use SessionSwitch event        
        private static void SystemEvents_SessionSwitch(object sender, Microsoft.Win32.SessionSwitchEventArgs e)
        {
            // ConsoleDisconnect is handled like SessionLock, and ConsoleConnect like
            // SessionUnlock; all other switch reasons are ignored.
            switch (e.Reason)
            {
                case Microsoft.Win32.SessionSwitchReason.ConsoleDisconnect:
                case Microsoft.Win32.SessionSwitchReason.SessionLock:
                    ActXInterfaceManager.WindowLock();
                    break;
                case Microsoft.Win32.SessionSwitchReason.ConsoleConnect:
                case Microsoft.Win32.SessionSwitchReason.SessionUnlock:
                    ActXInterfaceManager.WindowUnlock();
                    break;
            }
        }

        static void mainWindow_VisibleChanged(object sender, EventArgs e)
        {
            AltF4StoppedForm form = (AltF4StoppedForm)sender;
            // Nothing is synced unless a main-screen AVV or BWC instance exists in the normal
            // dictionary; FE-only setups are skipped.
            if (!IsCreateInstance(ScreenType.Main, VpuType.AVV) &&
                !IsCreateInstance(ScreenType.Main, VpuType.BWC))
            {
                return;
            }

            // The returned control is the container holding the AxInCarVideoX3, not the ActiveX
            // control itself.
            Control ctrl = GetInCarVideoX3Control(form);

            // While the BWC instance is in use the container is hidden whether the form is shown
            // or hidden.
            if (isUseBWCInstance)
            {
                if (ctrl != null)
                {
                    ctrl.Visible = false;
                }
            }
            else
            {
                // チラ付き抑制 
                // AXウインドウが非表示になる時はAX側も非表示にしておく
                if (ctrl != null)
                {
                    if (ctrl.Visible != form.Visible)
                    {
                        ctrl.Visible = form.Visible;
                    }
                    // Only the container's first child is synced along with it.
                    if (ctrl.Controls.Count > 0)
                    {
                        if (ctrl.Controls[0].Visible != form.Visible)
                        {
                            ctrl.Controls[0].Visible = form.Visible;
                        }
                    }
                }
            }
        }

        static void mainWindow_SizeChanged(object sender, EventArgs e)
        {
            AltF4StoppedForm form = (AltF4StoppedForm)sender;

            // Uses the same guard as the visibility handler.
            if (!IsCreateInstance(ScreenType.Main, VpuType.AVV) &&
                !IsCreateInstance(ScreenType.Main, VpuType.BWC))
            {
                return;
            }

            Control ctrl = GetInCarVideoX3Control(form);

            // In BWC mode the container is shrunk to 0 by 0 whatever the form size.
            if (isUseBWCInstance)
            {
                if (ctrl != null)
                {
                    ctrl.Width = 0;
                    ctrl.Height = 0;
                }
            }
            else
            {
                // チラ付き抑制 
                // AXウインドウサイズ変更はAX側も合わせておく
                if (ctrl != null)
                {
                    // Each dimension is written only when it differs, e.g. a 640 by 480 form sets
                    // the container and its first child to 640 by 480.
                    if (ctrl.Width != form.Width)
                    {
                        ctrl.Width = form.Width;
                    }
                    if (ctrl.Height != form.Height)
                    {
                        ctrl.Height = form.Height;
                    }
                    if (ctrl.Controls.Count > 0)
                    {
                        if (ctrl.Controls[0].Width != form.Width)
                        {
                            ctrl.Controls[0].Width = form.Width;
                        }
                        if (ctrl.Controls[0].Height != form.Height)
                        {
                            ctrl.Controls[0].Height = form.Height;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when any normal-dictionary wrapper has a control of the given VPU type created and
        /// is of the given screen type.
        /// </summary>
        private static bool IsCreateInstance(ScreenType type, VpuType vputype)
        {
            foreach (var instance in AXInterfaceDic)
            {
                if (instance.Value.IsCreateInstance(vputype) && instance.Value.IsScreenType(type))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches two levels deep: a direct child of the form qualifies when one of its own
        /// children is an AxInCarVideoX3; null when none does.
        /// </summary>
        private static Control GetInCarVideoX3Control(Form form)
        {
            for (int i = 0; i < form.Controls.Count; i++)
            {
                for (int j = 0; j < form.Controls[i].Controls.Count; j++)
                {
                    if (form.Controls[i].Controls[j] is AxInCarVideoX3Lib.AxInCarVideoX3)
                    {
                        return form.Controls[i];
                    }
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Only the main and sub forms are switched; the MP4 form keeps its setting.
        /// </summary>
        public static void SetWindowIgnoreEvent(bool isIgnoreEvent)
        {
            mainWindow.IsIgnoreEvent = isIgnoreEvent;
            subWindow.IsIgnoreEvent = isIgnoreEvent;
        }

        /// <summary>
        /// setting view mode of the camera
        /// </summary>
        /// <param name="viewMode"></param>
        /// <param name="movement"></param>
        public static void setCameraViewMode(string actXKey, string scrollKey, ViewAreaType viewMode, ref int? movement, Resolution resolution)
        {
            // The scroll bar for scrollKey is fetched or created and reinitialized, then every
            // cached bar is detached from both forms so at most this one is attached afterwards.
            VideoScrollBar scroll = createScrollBarInstance(actXKey, scrollKey, resolution);

            foreach (VideoScrollBar item in ScrollDic.Values)
            {
                mainWindow.Controls.Remove(item);
                subWindow.Controls.Remove(item);
            }

            // A null movement is filled from the freshly initialized bar and handed back through
            // ref; a given value is pushed into the bar in the partial modes.
            if (!movement.HasValue)
            {
                movement = scroll.Value;
            }

            switch (viewMode)
            {
                // In Panoramic the bar becomes hScrollBar but is not added to the form's controls
                // and its value is not set.
                case ViewAreaType.Panoramic:
                    mainWindow.viewAreaType = ViewAreaType.Panoramic;
                    mainWindow.hScrollBar = scroll;
                    subWindow.viewAreaType = ViewAreaType.Normal;
                    break;
                case ViewAreaType.Main_Partial:
                    mainWindow.viewAreaType = ViewAreaType.Main_Partial;
                    mainWindow.Controls.Add(scroll);
                    mainWindow.hScrollBar = scroll;
                    scroll.Value = movement.Value;
                    subWindow.viewAreaType = ViewAreaType.Normal;
                    break;
                case ViewAreaType.Sub_Partial:
                    subWindow.viewAreaType = ViewAreaType.Sub_Partial;
                    subWindow.Controls.Add(scroll);
                    subWindow.hScrollBar = scroll;
                    scroll.Value = movement.Value;
                    mainWindow.viewAreaType = ViewAreaType.Normal;
                    break;
                // Any other mode resets all three forms to Normal; each form keeps its previous
                // hScrollBar.
                default:
                    mainWindow.viewAreaType = ViewAreaType.Normal;
                    subWindow.viewAreaType = ViewAreaType.Normal;
                    mp4Window.viewAreaType = ViewAreaType.Normal;
                    break;
            }
        }

        /// <summary>
        /// Existing bars are reinitialized with the new key and resolution on every call, not only
        /// on creation.
        /// </summary>
        private static VideoScrollBar createScrollBarInstance(string actXKey, string scrollKey, Resolution resolution)
        {
            VideoScrollBar scroll;
            if (ScrollDic.ContainsKey(scrollKey))
            {
                scroll = ScrollDic[scrollKey];
            }
            else
            {
                scroll = new VideoScrollBar();
                ScrollDic[scrollKey] = scroll;
            }
            scroll.Initialize(actXKey, resolution);
            return scroll;
        }

        /// <summary>
        /// Returns the value of the bar setCameraViewMode last assigned to that form, even when the
        /// form is now in Normal mode.
        /// </summary>
        public static void GetCameraViewMode(bool main, out ViewAreaType viewAreaType, out int movement)
        {
            if (main)
            {
                viewAreaType = mainWindow.viewAreaType;
                movement = mainWindow.hScrollBar.Value;
            }
            else
            {
                viewAreaType = subWindow.viewAreaType;
                movement = subWindow.hScrollBar.Value;
            }
        }

    }
}
