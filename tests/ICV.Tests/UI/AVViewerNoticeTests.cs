using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.AVViewer.UI;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Xunit;

namespace ICV.Tests.UI
{
    public class AVViewerNoticeTests
    {
        /// <summary>
        /// The UI hands the controller's notices on, with their values as they cross the process link (enums as
        /// numbers): the mode goes to the data container, a file selection's result to the data container (whose
        /// PlayingFile waits for it), and the mode and a playing time are broadcast to the screens.
        /// </summary>
        [WpfFact]
        public void TheControllersNoticesReachTheDataContainerAndTheScreens()
        {
            if (Application.Current == null)
            {
                new Application();
            }
            // the receiver calls the viewer's instance; the notices use no state of the window
            var ui = (AVViewerUI)FormatterServices.GetUninitializedObject(typeof(AVViewerUI));
            var data = new InterfaceFake<IDataContainer>();
            FEUICommonData.dataContainer = data.Instance;
            var seen = new List<string>();
            BroadcastEventDelegater handler = (sender, type, param) => seen.Add(type + " " + string.Join(",", param));
            FEUICommonData.BroadcastHandlerAdd(handler);
            try
            {
                ui.AVViewerUI_SDKNotifyCallback(NotifyCode.ChangeInternalMode, new object[] { (int)InternalMode.ARCHIVE_MODE, false });
                ui.AVViewerUI_SDKNotifyCallback(NotifyCode.Archive_SetSelectFile_Result, new object[] { (int)ResultCode.Success });
                ui.AVViewerUI_SDKNotifyCallback(NotifyCode.UpdatePlayingTime, new object[] { "2026/01/02 03:04:20:000", true });
            }
            finally
            {
                FEUICommonData.BroadcastHandlerRemove(handler);
            }

            Assert.Contains(data.Calls, c => c.Key == "set_SDKMode" && (InternalMode)c.Value[0] == InternalMode.ARCHIVE_MODE);
            Assert.Contains(data.Calls, c => c.Key == "SetSelectFileResult" && (ResultCode)c.Value[0] == ResultCode.Success);
            Assert.Equal(new[] { "ChangeInternalMode " + (int)InternalMode.ARCHIVE_MODE + ",False", "ChangedPlayingTime 2026/01/02 03:04:20:000,True" }, seen);
        }
    }
}
