/*
 * Code-behind for an archive operations panel. Construction loads images, button bitmaps, colours
 * and labels, choosing between a five-box OSD check-box set and a two-box set according to
 * FEUICommonData.isAVViewer, and then registers BroadcastEvent with FEUICommonData. Day/night
 * switches, main-view closing and internal mode changes arrive through that broadcast; list-box
 * selection, double-click and visibility come from XAML events. Each path ends in calls on the
 * FEArchiveOperationCtrlViewModel taken from DataContext, which most handlers null-check first.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;

namespace Lorvolin.PRIVATRA.ICV.APL.UI
{
    public partial class BWCArchiveOperationCtrl : ControlViewBase
    {
        /// <summary>
        /// When false, ArchiveOperationView_VisibleChanged does nothing; the constructor sets it to
        /// true, so visibility handling is on unless a caller turns it off.
        /// </summary>
        public bool enableVisibleChange { get; set; }

        public BWCArchiveOperationCtrl()
        {
            InitializeComponent();
            // In the designer the constructor stops after InitializeComponent, so no resources are
            // loaded and no broadcast handler is registered.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }
            enableVisibleChange = true;
            // These calls need the named elements that InitializeComponent has just created, and
            // setColor also walks the logical tree it built.
            LoadImages();
            SetButtonFace();
            setColor();
            initializeResoruces();
            FEUICommonData.BroadcastHandlerAdd(new BroadcastEventDelegater(BroadcastEvent));
        }

        /// <summary>
        /// The finalizer asks FEUICommonData to drop a handler for BroadcastEvent, matching the
        /// registration made in the constructor.
        /// </summary>
        ~BWCArchiveOperationCtrl()
        {
            FEUICommonData.BroadcastHandlerRemove(new BroadcastEventDelegater(BroadcastEvent));
        }

        /// <summary>
        /// Yields null when DataContext is unset or holds another type.
        /// </summary>
        private FEArchiveOperationCtrlViewModel CurrentViewModel
        {
            get { return DataContext as FEArchiveOperationCtrlViewModel; }
        }

        /// <summary>
        /// Broadcast types other than these three are ignored.
        /// </summary>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            switch (type)
            {
                case BroadcastEventType.ChangedDayNightViewType:
                    ChangeButtonImageDayNight();
                    break;
                case BroadcastEventType.ClosingMainView:
                    ClosingMainView();
                    break;
                case BroadcastEventType.ChangeInternalMode:
                    // reload stays false unless exactly one parameter is passed, and that
                    // parameter must be a bool or the cast throws; for example, param {true} gives
                    // reload = true, so ChangeInternalMode skips setDefaultValue.
                    bool reload = false;
                    if (param.Length == 1)
                    {
                        reload = (bool)param[0];
                    }
                    ChangeInternalMode(reload);
                    break;
            }
        }

        /// <summary>
        /// The AV viewer labels five OSD check boxes through separate text blocks; otherwise only
        /// the two FE check boxes get their text, set as Content.
        /// </summary>
        private void initializeResoruces()
        {
            string stabilizeText = ICVResource.GetString("ArchiveOperationCtrl.Stabilize_CheckBox");
            if (FEUICommonData.isAVViewer)
            {
                datetimecboxText.Text = ICVResource.GetString("IDS_OSD_CHECK1");
                officerIdcboxText.Text = ICVResource.GetString("IDS_OSD_CHECK4");
                cameraidcboxText.Text = ICVResource.GetString("IDS_OSD_CHECK5");
                stabilizecboxAVVText.Text = stabilizeText;
                noisereductioncboxAVVText.Text = "Noise Reduction";
            }
            else
            {
                stabilizecboxFE.Content = stabilizeText;
                noisereductioncboxFE.Content = "Noise Reduction";
            }
        }

        private void LoadImages()
        {
            // Both backgrounds must already be ImageBrush instances, because the as-cast gives
            // null for any other brush and the next line would then throw.
            ImageBrush backBrush = Background as ImageBrush;
            backBrush.ImageSource = (ImageSource)ICVResource.GetBitmapSource("BackCenter");
            ImageBrush topBrush = topBack.Background as ImageBrush;
            topBrush.ImageSource = (ImageSource)ICVResource.GetBitmapSource("LiveOperationView_TopBack");
            // The file list box loads its own images, so they are refreshed together with the
            // panel's.
            fileListBox.LoadImages();
        }

        private void SetButtonFace()
        {
            classifyButton.LoadBitmapSource("LiveBaseOperationSubView.Classify");
            bookmarkButton.LoadBitmapSource("LiveBaseOperationSubView_Bookmark");
            snapshotButton.LoadBitmapSource("LiveBaseOperationSubView_Snapshot");
            audio1MuteButton.LoadBitmapSource("AudioOperationSubView_Audio1");
            importButton.LoadBitmapSource("ArchiveOperationView.Import");
            uploadButton.LoadBitmapSource("ArchiveOperationView.Upload");
            uploadButton.Content = ICVResource.GetString("BWCArchiveOperationCtrl.Upload");

            if (FEUICommonData.isAVViewer)
            {
                // All five OSD boxes share the same four bitmap names.
                CheckBoxEx[] osdBoxes = { datetimecbox, officerIDcbox, cameraidcbox, stabilizecboxAVV, noisereductioncboxAVV };
                foreach (CheckBoxEx box in osdBoxes)
                {
                    box.LoadBitmapSource("ArchiveOperationView.OSDButtonBack_On", "ArchiveOperationView.OSDButtonBack_Off",
                        "ArchiveOperationView.OSDButtonBack2_On", "ArchiveOperationView.OSDButtonBack_Off");
                }
            }
            else
            {
                stabilizecboxFE.LoadBitmapSource("CheckOn", "CheckOff", "CheckOn_Disable", "CheckOff_Disable");
                noisereductioncboxFE.LoadBitmapSource("CheckOn", "CheckOff", "CheckOn_Disable", "CheckOff_Disable");
            }
        }

        private static Brush ResourceBrush(string key)
        {
            // Every call builds a new brush from the colour that ICVResource currently returns for
            // the key.
            return new SolidColorBrush(ICVResource.GetColor(key));
        }

        private void setColor()
        {
            setColor(this);
        }

        /// <summary>
        /// Recurses depth-first through the logical tree and styles each child's descendants before
        /// the child itself; children that are not DependencyObjects, such as plain strings, are
        /// skipped. Only ListBoxEx2 instances and the FocusButton named "uploadButton" are
        /// recoloured.
        /// </summary>
        private void setColor(DependencyObject obj)
        {
            try
            {
                foreach (object child in LogicalTreeHelper.GetChildren(obj))
                {
                    DependencyObject element = child as DependencyObject;
                    if (element == null)
                    {
                        continue;
                    }
                    setColor(element);

                    ListBoxEx2 listBox = element as ListBoxEx2;
                    if (listBox != null)
                    {
                        listBox.Foreground = ResourceBrush("ArchiveOperationView.ControlNormalText");
                        listBox.Background = ResourceBrush("ArchiveOperationView.ControlBg");
                        listBox.SelectTextColor = ResourceBrush("ArchiveOperationView.ControlSelectText");
                        listBox.BackColorInDisabled = ResourceBrush("ArchiveOperationView.ControlBg");
                    }

                    FocusButton button = element as FocusButton;
                    if (button != null && button.Name == "uploadButton")
                    {
                        button.NormalTextColor = ResourceBrush("ArchiveOperationView.UploadButtonText");
                        button.DisableTextColor = ResourceBrush("ArchiveOperationView.UploadButtonDisableText");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ArchiveOperationView_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only when the control is becoming visible (e.NewValue true) and Visibility is
            // already Visible; hiding the control and the disabled flag both return early.
            if (!enableVisibleChange || Visibility != Visibility.Visible || !(bool)e.NewValue)
            {
                return;
            }
            FEArchiveOperationCtrlViewModel vm = CurrentViewModel;
            LoadImages();
            SetButtonFace();
            // Images and button faces are reloaded before the view model enables and shows its
            // controls.
            vm.EnableControl();
            vm.ShowControl();
        }

        /// <summary>
        /// Images, button faces and colours are reread from ICVResource, and the view model then
        /// updates its own button images.
        /// </summary>
        private void ChangeButtonImageDayNight()
        {
            LoadImages();
            SetButtonFace();
            setColor();
            FEArchiveOperationCtrlViewModel vm = CurrentViewModel;
            if (vm != null)
            {
                vm.ChangeButtonImageDayNight();
            }
        }

        private void ChangeInternalMode(bool reload)
        {
            // Three guards in turn: a data container must exist, the SDK must be in ARCHIVE mode
            // with BwcUsbModeVisible set, and the view model must be present.
            if (FEUICommonData.dataContainer == null)
            {
                return;
            }
            if (FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.ARCHIVE
                || !FEUICommonData.dataContainer.BwcUsbModeVisible)
            {
                return;
            }
            FEArchiveOperationCtrlViewModel vm = CurrentViewModel;
            if (vm == null)
            {
                return;
            }
            // The file list is refreshed first, so default values, button faces and control state
            // are applied to the new list.
            vm.UpdatePlayFileList(false, true);
            // A reload keeps the current settings; otherwise the view model restores its defaults.
            if (!reload)
            {
                vm.setDefaultValue(false);
            }
            vm.SetButtonFace();
            vm.EnableControl();
            vm.ShowControl();
        }

        private void FileListBox_SelectedValueChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the newly selected item scrolled into view before the view model reacts to the
            // selection.
            fileListBox.ScrollIntoView(fileListBox.SelectedItem);
            FEArchiveOperationCtrlViewModel vm = CurrentViewModel;
            if (vm != null)
            {
                vm.SelectedValueChanged();
            }
        }

        private void FileListBox_DoubleClick(object sender, MouseEventArgs e)
        {
            FEArchiveOperationCtrlViewModel vm = CurrentViewModel;
            if (vm != null)
            {
                vm.SelectFile();
            }
            // Playback is started even when there is no view model to select the file.
            FEUICommonData.viewFunctions.Play();
        }

        private void ClosingMainView()
        {
            FEArchiveOperationCtrlViewModel vm = CurrentViewModel;
            if (vm != null)
            {
                // Before the main view closes, the view model is asked to run SetBWCLastMemory.
                vm.SetBWCLastMemory();
            }
        }
    }
}
