/*
 * Fills up to four channel-selection buttons for cameras other than the current main channel, out
 * of five channels. CreateButtons reads the physical connection status from the shared view
 * functions and the enabled cameras from the video allocation settings. It fills the button slots
 * in channel order through setImageName, collapses the remaining trailing slots, and then raises
 * change notifications for all twelve bound properties. When a button is pressed, changeChannel
 * receives its channel number as a string, switches the live camera to that channel and asks the
 * navigator to close the menu.
 */
using System.Windows;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    public class FESelectChannelMenuViewModel : ViewModelBase
    {

        /// <summary>
        /// There are five channels in total, but since one of them is the main channel, at most
        /// four buttons are shown.
        /// </summary>
        private const int CHANNEL_MAX_V25 = 5;

        /// <summary>
        /// Camera Image For Channel Selection
        /// </summary>
        public string CameraImage1 { get; set; }
        public string CameraImage2 { get; set; }
        public string CameraImage3 { get; set; }
        public string CameraImage4 { get; set; }

        /// <summary>
        /// Camera Channel For Channel Selection
        /// </summary>
        public string CameraChannel1 { get; set; }
        public string CameraChannel2 { get; set; }
        public string CameraChannel3 { get; set; }
        public string CameraChannel4 { get; set; }

        /// <summary>
        /// Camera Channel Visibility For Channel Selection
        /// </summary>
        public Visibility CameraVisible1 { get; set; }
        public Visibility CameraVisible2 { get; set; }
        public Visibility CameraVisible3 { get; set; }
        public Visibility CameraVisible4 { get; set; }

        /// <summary>
        /// Command for ChangeChannel event
        /// </summary>
        public DelegateCommand<object> ChangeChannelCommand { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public FESelectChannelMenuViewModel()
        {
            ChangeChannelCommand = new DelegateCommand<object>(changeChannel, obj => true);
        }

        /// <summary>
        /// Create Button for channel selection depending on physical connected camera channels
        /// </summary>
        /// <param name="mainChannel"></param>
        public void CreateButtons(int mainChannel)
        {
            int cameraCount = 0;
            ConnectingStatus[] cameraStatus = new ConnectingStatus[CHANNEL_MAX_V25];
            // The out call replaces the array with the one the view functions return; it is
            // indexed by channel minus 1.
            FEUICommonData.viewFunctions.GetPhysicalConnectedCamera(out cameraStatus);
            for (int i = 0; i < CHANNEL_MAX_V25; i++)
            {
                //camera channel & main channel are same, continue
                if (mainChannel == (i + 1))
                {
                    // mainChannel is 1-based, while i is 0-based, so channel i + 1 is compared.
                    continue;
                }
                //camera channel enable
                if (FEUICommonData.dataContainer.VideoAllocationSettings.IsConnectCamera(i))
                {
                    // Slots are filled in ascending channel order with no gaps; for example, with
                    // main channel 2 and cameras 1, 3 and 4 enabled, slots 1 to 3 get channels 1,
                    // 3 and 4.
                    setImageName(cameraCount, i + 1, cameraStatus[i]);
                    cameraCount++;
                }
            }

            //sets camera channel (last camera) to collapsed
            for (int i = 0; i < CHANNEL_MAX_V25 - (cameraCount + 1); i++)
            {
                // The loop runs 4 - cameraCount times and collapses slots from 4 downward; in the
                // example above it runs once and collapses slot 4, so together with the filled
                // slots all four visibilities are set.
                if ( i == 0 )
                {
                    CameraVisible4 = Visibility.Collapsed;
                }
                else if ( i == 1 )
                {
                    CameraVisible3 = Visibility.Collapsed;
                }
                else if ( i == 2 )
                {
                    CameraVisible2 = Visibility.Collapsed;
                }
                else
                {
                    CameraVisible1 = Visibility.Collapsed;
                }
            }

            // Images and channel strings of collapsed slots keep their earlier values; they are
            // hidden only by their visibility.
            RaisePropertyChanged("CameraImage1");
            RaisePropertyChanged("CameraImage2");
            RaisePropertyChanged("CameraImage3");
            RaisePropertyChanged("CameraImage4");
            RaisePropertyChanged("CameraChannel1");
            RaisePropertyChanged("CameraChannel2");
            RaisePropertyChanged("CameraChannel3");
            RaisePropertyChanged("CameraChannel4");
            RaisePropertyChanged("CameraVisible1");
            RaisePropertyChanged("CameraVisible2");
            RaisePropertyChanged("CameraVisible3");
            RaisePropertyChanged("CameraVisible4");
        }

        /// <summary>
        /// Set Image and Channel depends on camera connecting status
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="channel"></param>
        /// <param name="status"></param>
        private void setImageName(int idx, int channel, ConnectingStatus status)
        {
            string imageName = "ToolButtonView.Camera";
            string connectedModel = "V25";
            string disConnectedModel = "DisconnectedV25";
            string cameraImage = "";

            // For example, channel 3 with status ON gives "ToolButtonView.Camera3V25", and any
            // other status gives "ToolButtonView.Camera3DisconnectedV25".
            if (status == ConnectingStatus.ON)
            {
                cameraImage = imageName + channel.ToString() + connectedModel;
            }
            else
            {
                cameraImage = imageName + channel.ToString() + disConnectedModel;
            }
            
            // Only slot indexes 0 to 3 exist; any other index leaves every property unchanged.
            if ( idx == 0 )
            {
                CameraImage1 = cameraImage;
                CameraChannel1 = channel.ToString();
                CameraVisible1 = Visibility.Visible;
            }
            else if ( idx == 1 )
            {
                CameraImage2 = cameraImage;
                CameraChannel2 = channel.ToString();
                CameraVisible2 = Visibility.Visible;
            }
            else if ( idx == 2 )
            {
                CameraImage3 = cameraImage;
                CameraChannel3 = channel.ToString();
                CameraVisible3 = Visibility.Visible;
            }
            else if ( idx == 3 )
            {
                CameraImage4 = cameraImage;
                CameraChannel4 = channel.ToString();
                CameraVisible4 = Visibility.Visible;
            }   
        }

        /// <summary>
        /// function for channel selection
        /// </summary>
        /// <param name="parameter"></param>
        private void changeChannel(object parameter)
        {
            // A null parameter does nothing; otherwise it must be a string, because the cast and
            // int.Parse throw on other values.
            if (parameter != null)
            {
                string channelStr = (string)parameter;
                // The parameter is the CameraChannel string bound to the button, so it is the
                // 1-based channel number.
                int ch = int.Parse(channelStr);
                FEUICommonData.viewFunctions.ChangeLiveCameraToSimple(ch);
                // The menu is closed only after the camera switch has been requested.
                NavigatorManager.ControlNotify("FEOperationCtrl", "CloseSelectChannelMenu");
            }
        }
    }

}
