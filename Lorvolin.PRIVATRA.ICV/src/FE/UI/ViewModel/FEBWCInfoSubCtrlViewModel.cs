/*
 * Builds the device list shown in a BWC info sub-view for a VPU4000 data container. Two
 * radio-button modes fill a CollectionViewSource: one with connected devices (WLAN entries, plus
 * BLE entries whose WLAN slot reports connected), the other with paired BLE devices ordered by
 * last access. Both fill methods read from the controller API fetched in the constructor, replace
 * bwcInfoSource.Source wholesale, and raise a change for BWCInfoCollection so bindings re-read the
 * view. Broadcasts arriving through a weak relay refresh whichever mode is checked. A clear
 * command asks for confirmation before it tells the controller to clear pairing and empties the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.FE;

namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    public class FEBWCInfoSubCtrlViewModel : ViewModelBase
    {
        /// <summary>
        /// Header text for the No column of WLAN rows, giving values such as "WLAN2-1".
        /// </summary>
        private const string WLAN_NO_HEADER = "WLAN2";
        private const string BLE_NO_HEADER = "BLE";
        /// <summary>
        /// Assigned from the shared FEUICommonData container; the fill methods read
        /// FEUICommonData.dataContainer directly rather than this field.
        /// </summary>
        protected IDataContainer dataContainer;
        /// <summary>
        /// Fetched once in the constructor under the "ControllerProcess" name; every controller
        /// call in this class goes through it.
        /// </summary>
        private IICVFEBaseControllerAPI ctrlApiBase;
        /// <summary>
        /// Kept in a field so the finalizer removes the same relay whose Relay method the
        /// constructor added.
        /// </summary>
        private readonly WeakBroadcastRelay broadcastRelay;

        /// <summary>
        /// Forwards broadcasts to the view model through a weak reference so the broadcast list
        /// does not keep the view model alive.
        /// </summary>
        private sealed class WeakBroadcastRelay
        {
            private readonly WeakReference target;
            public WeakBroadcastRelay(FEBWCInfoSubCtrlViewModel owner)
            {
                target = new WeakReference(owner);
            }
            public void Relay(object sender, BroadcastEventType type, params object[] param)
            {
                // Target returns null once the view model has been collected, and the broadcast is
                // then dropped.
                FEBWCInfoSubCtrlViewModel owner = target.Target as FEBWCInfoSubCtrlViewModel;
                if (owner != null)
                {
                    owner.BroadcastEvent(sender, type, param);
                }
            }
        }
        /// <summary>
        /// Its can-execute delegate always returns true, so the command is never disabled.
        /// </summary>
        public DelegateCommand<object> ClearBWCInfoCommand
        {
            get;
            set;
        }
        /// <summary>
        /// Plain auto-properties that raise no notification; connectRadioButton_CheckedChanged
        /// raises the notifications itself after setting both flags.
        /// </summary>
        public bool IsCheckedconnectRadioButton
        {
            get;
            set;
        }
        public bool IsCheckedparingRadioButton
        {
            get;
            set;
        }
        #region Constructor

        public FEBWCInfoSubCtrlViewModel()
        {
            // Created first, so the finalizer finds it even when a later step throws.
            broadcastRelay = new WeakBroadcastRelay(this);
            dataContainer = FEUICommonData.dataContainer;
            ctrlApiBase = Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess");

            this.ClearBWCInfoCommand = new DelegateCommand<object>(clearBWCInfo,
                                                                    (object obj) => { return true; });
            // The shared broadcast list receives the relay's delegate, not this instance's
            // BroadcastEvent, so it holds only a weak link back to the view model.
            FEUICommonData.BroadcastHandlerAdd(broadcastRelay.Relay);
        }
        /// <summary>
        /// The handler is removed only when the finalizer runs. The broadcast list holds only a
        /// relay with a weak reference to this instance, so it can still become collectable.
        /// </summary>
        ~FEBWCInfoSubCtrlViewModel()
        {
            FEUICommonData.BroadcastHandlerRemove(broadcastRelay.Relay);
        }
        #endregion //Constructor

        /// <summary>
        /// Refreshes only the list of the mode that is currently checked. A deletion-finished
        /// broadcast refreshes the paired list, and a connect-destination broadcast refreshes the
        /// connected list. Other event types and param are ignored.
        /// </summary>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            switch (type)
            {
                case BroadcastEventType.FemaleDeletedFinishBWCInfo:
                    if (IsCheckedparingRadioButton)
                    {
                        GetParingCollection();
                        break;
                    }
                    break;
                case BroadcastEventType.ConnectDestination:
                    if (IsCheckedconnectRadioButton)
                    {
                        GetConnectCollection();
                        break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Both flags are cleared first, so exactly one mode is set when buttonName matches one of
        /// the two names. When it matches neither, no mode is set and the list is left as it was.
        /// </summary>
        public void connectRadioButton_CheckedChanged(string buttonName)
        {
            IsCheckedconnectRadioButton = false;
            IsCheckedparingRadioButton = false;
            if (buttonName == "connectRadioButton")
            {
                IsCheckedconnectRadioButton = true;
                GetConnectCollection();
            }
            if (buttonName == "paringRadioButton")
            {
                IsCheckedparingRadioButton = true;
                GetParingCollection();
            }
            // Raised after the fill so the bound buttons update, because the properties do not
            // notify on their own.
            this.RaisePropertyChanged("IsCheckedconnectRadioButton");
            this.RaisePropertyChanged("IsCheckedparingRadioButton");
        }

        public void GetConnectCollection()
        {
            List<BWCNetworkInfo> tmpBleInfo = new List<BWCNetworkInfo>();
            ObservableCollection<BWCListItem> dircObservableCollection = new ObservableCollection<BWCListItem>();
            // When the container is not a VPU4000, nothing is read and the current list stays
            // unchanged.
            if (FEUICommonData.dataContainer.IsVPU4000)
            {
                // for VPU4000
                bool IsWLANEnabled;
                bool wlanRegistration;
                bool wlanConnected1;
                bool wlanConnected2;
                bool wlanConnected3;
                bool wlanConnected4;
                bool wlanConnected5;
                bool wlanConnected6;
                bool wlanConnected7;
                bool wlanConnected8;
                bool wlanConnected9;
                bool wlanConnected10;
                // Reads the WLAN enabled and registration flags plus ten per-slot connection flags
                // in one call.
                ctrlApiBase.VpuControl_GetBWCState(out IsWLANEnabled,
                                                   out wlanRegistration,
                                                   out wlanConnected1,
                                                   out wlanConnected2,
                                                   out wlanConnected3,
                                                   out wlanConnected4,
                                                   out wlanConnected5,
                                                   out wlanConnected6,
                                                   out wlanConnected7,
                                                   out wlanConnected8,
                                                   out wlanConnected9,
                                                   out wlanConnected10);
                // Packs the ten flags so a BLE entry's 1-based Index selects its slot: Index 1
                // reads wlanConnected[0], and Index 10 reads wlanConnected[9].
                bool[] wlanConnected = { wlanConnected1,wlanConnected2,wlanConnected3,wlanConnected4,
                                         wlanConnected5,wlanConnected6,wlanConnected7,wlanConnected8,
                                         wlanConnected9,wlanConnected10};
                BWCNetworkList networkList;
                ctrlApiBase.VpuControl_GetBWCNetworkInfo(out networkList);
                // With no network list, the view is emptied and the change is raised before
                // returning.
                if (networkList == null)
                {
                    bwcInfoSource.Source = null;
                    this.RaisePropertyChanged("BWCInfoCollection");
                    return;
                }
                var wlanInfo = networkList.wlanList;
                var bleInfo = networkList.bleList;
                if (wlanInfo != null)
                {
                    // When both flags are true, the WLAN entries are sorted first. They are
                    // ordered by Serial when the first two share a Model, otherwise by Model. They
                    // are then listed as WLAN2-1 and WLAN2-2, since both inner checks pass.
                    if (IsWLANEnabled & wlanRegistration)
                    {
                        if (wlanInfo[0].Model == wlanInfo[1].Model)
                        {
                            wlanInfo = wlanInfo.OrderBy(Serial => Serial.Serial).ToList();
                        }
                        else
                        {
                            wlanInfo = wlanInfo.OrderBy(Model => Model.Model).ToList();
                        }
                        if (IsWLANEnabled)
                        {
                            dircObservableCollection.Add(AddBWCInfoItem(WLAN_NO_HEADER, 1, wlanInfo[0]));
                        }
                        if (wlanRegistration)
                        {
                            dircObservableCollection.Add(AddBWCInfoItem(WLAN_NO_HEADER, 2, wlanInfo[1]));
                        }
                    }
                    else if (IsWLANEnabled | wlanRegistration)
                    {
                        // When only one flag is set, the entries stay unsorted. Enabled adds entry
                        // 0, registration adds entry 1, and either row is numbered 1.
                        if (IsWLANEnabled)
                        {
                            dircObservableCollection.Add(AddBWCInfoItem(WLAN_NO_HEADER, 1, wlanInfo[0]));
                        }
                        if (wlanRegistration)
                        {
                            dircObservableCollection.Add(AddBWCInfoItem(WLAN_NO_HEADER, 1, wlanInfo[1]));
                        }
                    }
                }
                if (bleInfo != null)
                {
                    // Keeps only the BLE entries whose WLAN slot reports connected.
                    for (int i = 0; i < bleInfo.Count(); i++)
                    {
                        if (wlanConnected[bleInfo[i].Index - 1])
                        {
                            tmpBleInfo.Add(bleInfo[i]);
                        }
                    }
                    // Kept entries are sorted by Model, then Serial, and numbered from 1 in that
                    // order; for example, three kept entries become BLE-1, BLE-2 and BLE-3.
                    tmpBleInfo = tmpBleInfo.OrderBy(Model => Model.Model).ThenBy(Serial => Serial.Serial).ToList();
                    for (int i = 0; i < tmpBleInfo.Count(); i++)
                    {
                        dircObservableCollection.Add(AddBWCInfoItem(BLE_NO_HEADER, i + 1, tmpBleInfo[i]));
                    }
                }
                // Setting Source replaces the whole view with a new collection built by this call.
                bwcInfoSource.Source = dircObservableCollection;
                this.RaisePropertyChanged("BWCInfoCollection");
            }
        }

        public void GetParingCollection()
        {
            ObservableCollection<BWCListItem> dircObservableCollection = new ObservableCollection<BWCListItem>();
            if (FEUICommonData.dataContainer.IsVPU4000)
            // for VPU4000
            {
                BWCNetworkList networkList;
                ctrlApiBase.VpuControl_GetBWCNetworkInfo(out networkList);
                var bleInfo = networkList != null ? networkList.bleList : null;
                // A null networkList yields a null bleInfo, so bleRegistration is read only when
                // networkList is non-null. The list is also emptied when BLE registration is off.
                if (bleInfo == null || !networkList.bleRegistration) 
                {
                    bwcInfoSource.Source = null;
                    this.RaisePropertyChanged("BWCInfoCollection");
                    return;
                }
                // Newest LastAccessDate first.
                bleInfo = bleInfo.OrderByDescending(Last => Last.LastAccessDate).ToList();
                for (int i = 0; i < bleInfo.Count(); i++)
                {
                    // Entries with a null or empty MAC are skipped, but numbering uses the
                    // position in the sorted list. If the second entry has no MAC, the rows are
                    // BLE-1 and BLE-3.
                    if (!String.IsNullOrEmpty(bleInfo[i].MAC))
                    {
                        dircObservableCollection.Add(AddBWCInfoItem(BLE_NO_HEADER, i + 1, bleInfo[i]));
                    }
                }
                bwcInfoSource.Source = dircObservableCollection;
                this.RaisePropertyChanged("BWCInfoCollection");
            }
        }
        /// <summary>
        /// One grid row; each setter raises a change for its own property name so individual cells
        /// can update.
        /// </summary>
        public class BWCListItem : ViewModelBase
        {
            private string no;
            public string No
            {
                get
                {
                    return no;
                }
                set
                {
                    no = value;
                    this.RaisePropertyChanged("No");
                }
            }

            private string serialNumber;
            public string SerialNumber
            {
                get
                {
                    return serialNumber;
                }
                set
                {
                    serialNumber = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }

            private string modelName;
            public string ModelName
            {
                get
                {
                    return modelName;
                }
                set
                {
                    modelName = value;
                    this.RaisePropertyChanged("ModelName");
                }
            }

            private string macAddress;
            public string MACAddress
            {
                get
                {
                    return macAddress;
                }
                set
                {
                    macAddress = value;
                    this.RaisePropertyChanged("MACAddress");
                }
            }

        }

        private ObservableCollection<BWCListItem> bwcInfoCollection { get; set; }
        /// <summary>
        /// Returns the current view of bwcInfoSource. Because the fill methods replace Source, they
        /// raise a change for this name so bindings fetch the new view.
        /// </summary>
        public ICollectionView BWCInfoCollection { get { return bwcInfoSource.View; } }
        private CollectionViewSource bwcInfoSource = new CollectionViewSource();

        /// <summary>
        /// Maps one network entry to a row: No comes from the header and number, and serial, model
        /// and MAC are copied across.
        /// </summary>
        private BWCListItem AddBWCInfoItem(string Info, int InfoNo, BWCNetworkInfo bWCNetworkInfo)
        {
            return new BWCListItem { No = CreateNoColumnString(Info, InfoNo), SerialNumber = bWCNetworkInfo.Serial, ModelName = bWCNetworkInfo.Model, MACAddress = bWCNetworkInfo.MAC };
        }
        /// <summary>
        /// Joins the header and number with a hyphen, so ("BLE", 3) gives "BLE-3".
        /// </summary>
        public string CreateNoColumnString(string info, int no)
        {
            return info + "-" + no;
        }

        /// <summary>
        /// Shows an OK/Cancel confirmation after calling Pause(false). Only OK reaches the
        /// controller; Cancel returns with the list untouched.
        /// </summary>
        public void clearBWCInfo(object parameter)
        {
            FEUICommonData.viewFunctions.Pause(false);
            string message = ICVResource.GetString("BWCInfoSubView.MessageBoxTitle");
            string conf = ICVResource.GetString("BWCInfoSubView.confirm");
            bool ret = ErrorDialog.Show(message, conf, ErrorDialog.Buttons.OKCancel, System.Windows.MessageBoxImage.Information) == ErrorDialog.ErrorDialogResult.OK;
            if (ret)
            {
                try
                {
                    // The view is emptied only after the controller call returns. If the call
                    // throws, the list stays as it was and an error dialog is shown instead.
                    ctrlApiBase.VpuControl_ClearParing();
                    bwcInfoSource.Source = null;
                    this.RaisePropertyChanged("BWCInfoCollection");
                }
                catch (Exception)
                {
                    string errmessage = ICVResource.GetString("BWCInfoSubView.ErrMessageBoxTitle");
                    string errconf = ICVResource.GetString("BWCInfoSubView.ErrConfirm");
                    ErrorDialog.Show(errmessage, errconf, ErrorDialog.Buttons.OK, System.Windows.MessageBoxImage.Error);

                }
            }
            else
            {
                return;
            }
        }
    }
}
