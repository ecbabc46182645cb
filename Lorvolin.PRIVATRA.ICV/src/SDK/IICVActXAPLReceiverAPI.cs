using System;
using System.Linq;
using System.Reflection;
using System.Text;

using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [Obfuscation(Exclude = false, Feature = "-rename")]

    [ICVApplicationAPIAttribute()]
    public interface IICVActXAPLReceiverAPI
    {
        /// <summary>
        /// PC Application API to get metadata info from Encoder activex
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="object_num">Video Object index</param>
        /// <param name="timestamp">metadata time as ISO8601 string in format "YYYY-MM-DD hh:mm:ss.ms"</param>
        /// <param name="strElements">Ancillary data elements set</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.Async)]
        void ActX_OnMetaData(string actXKey, int object_num, string timestamp, string strElements);

        /// <summary>
        /// Notify application that a new frame is available
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="object_num">video object index</param>
        /// <param name="timestamp">metadata time as ISO8601 string in format "YYYY-MM-DD hh:mm:ss.ms"</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.Async, true)]
        void ActX_OnFrameReceived(string actXKey, int object_num, string timestamp);

        /// <summary>
        /// PC Application API to get GPI flags change from Encoder activex
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="object_num">Video Object index</param>
        /// <param name="timestamp">metadata time as ISO8601 string in format "YYYY-MM-DD hh:mm:ss.ms"</param>
        /// <param name="gpi">Current GPI state</param>
        /// <param name="flags">Current flags state </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.Async)]
        void ActX_OnFlagsChanged(string actXKey, int object_num, string timestamp, uint gpi, uint flags);

        /// <summary>
        /// PC Application API to get UTC timer tick indication from Encoder activex
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="object_num">Video Object index</param>
        /// <param name="timestamp">metadata time as ISO8601 string in format "YYYY-MM-DD hh:mm:ss.ms"</param>
        /// <param name="gpi">Current GPI state</param>
        /// <param name="flags">Current flags state </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.Async, true)]
        void ActX_OnUTCChanged(string actXKey, int object_num, string timestamp, uint gpi, uint flags);

        /// <summary>
        /// new UP event
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="id">event id</param>
        /// <param name="code">event code</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.Async)]
        void ActX_OnUpEvent(string actXKey, int id, int code);

        /// <summary>
        /// Handles notification of connection to VPU device through VPU Events services network
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="handle">connection handle for further requests</param>
        /// <param name="ip">VPU IP address</param>
        /// <param name="mac">VPU MAC address</param>
        /// <param name="systemName">name of the system in VPU databases</param>
        /// <param name="version">version of vpuEventsSvc module</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.Async)]
        void ActX_OnVpuEvConnect(string actXKey, int handle, string ip, string mac, string systemName, string version);
        
        /// <summary>
        /// Handles VPU disconnection event
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="isDialogShow">if true contains displaying of an alert dialog</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.Async)]
        void ActX_OnVpuEvDisconnect(string actXKey, bool isDialogShow);
        
        /// <summary>
        /// Handles VPU disconnection event
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="handle">connection handle</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.Async)]
        void ActX_OnVpuEvDisconnectEx(string actXKey, int handle);

        /// <summary>
        /// Decides of sending the message to remote site. The message can be safely ignored. If received and not ignored the message must be handled
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="error_code">integer code of the error message</param>
        /// <param name="message">the string containing the body of the message</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.Async)]
        void ActX_OnErrorMessage(string actXKey, int error_code, string message);

        /// <summary>
        /// Decides of sending the message to remote site. The message can be safely ignored. If received and not ignored the message must be handled
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="instance_id">file instance id</param>
        /// <param name="strFileName">file full path</param>
        /// <param name="totalFileNum">file read to memory file total length</param>
        /// <param name="readedFileNum">file reader to memory file readed length</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.Async)]
        void ActX_OnReadFile(string actXKey, int instance_id, string strFileName, int totalFileNum, int readedFileNum);

        /// <summary>
        /// Decides of sending the message to remote site. The message can be safely ignored. If received and not ignored the message must be handled
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="instance_id">file instance id</param>
        /// <param name="status">file status value which is one of values provided by Lorvolin.PRIVATRA.ICV.FESDK.FileStatusEnum</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.Async)]
        void ActX_OnFileStatus(string actXKey, int instance_id, int status);

        /// <summary>
        /// Notification about API timeout and API id
        /// </summary>
        /// <param name="actXKey">activex key</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.Async)]
        void VPUNet_Timeout(string actXKey);

        /// <summary>
        /// Notification handler
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="msgs">
        ///     msgs[0] device IP address
        ///     msgs[1] message index
        ///     msgs[2] page index
        ///     msgs[3] array count
        /// </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.Async)]
        void VPUNet_Notify(string actXKey, string[] msgs);

        /// <summary>
        /// Notifies app about change of connection route
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="route">one of the connection rout values</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.Async)]
        void VPUNet_IndicatorNotify_ConnectRoute(string actXKey, VPUConnectRoute route);

        /// <summary>
        /// Notifies app about change of "occupied state". *This method is not intended for public use.
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="state">new state</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(14, MsgSyncType.Async)]
        void VPUNet_IndicatorNotify_OccupiedState(string actXKey, VPUOccupiedState state);

        /// <summary>
        /// Notification handler for ConnectAsync()
        /// </summary>
        /// <param name="vpuType">VPU Type of current VPU</param>
        /// <param name="ipAddress">IP address of current VPU</param>
        /// <param name="resWaitNotify">
        /// OK:
        ///  VPU is ready to connection.
        /// 
        /// Timeout:
        ///  No response from VPU.
        ///  Imcompatible API version between VPU and PC Operatpr,
        /// 
        /// Abort:
        ///  This API was abort by another API.
        /// 
        /// Other Error:
        ///  Access error. Check IP address, VPU Type.
        /// 
        /// DEVICE_BUSY:
        ///     One of the following states:
        ///     * vpu is used by another client that is managed by a maintenance lock
        ///     * vpu is used by another client
        ///     * vpu is used but the current client has no access right for this
        ///     * vpu is starting/shutting down
        /// </param>
        /// <param name="retDetail">
        /// Details gathered during connection process can be found here.
        /// </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(15, MsgSyncType.Async)]
        void VPUNet_ConnectASync_Response(VpuType vpuType, String ipAddress, ResultCode resWaitNotify, VPUNetConnectRetCD retDetail);

        /// <summary>
        /// Notification handler for Form_Click()
        /// </summary>
        /// <param name="type">
        ///     ICV_MessageRecievedType.Application
        /// </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(16, MsgSyncType.Async)]
        void Form_Click(int type);

        /// <summary>
        /// Notification handler for Form_DoubleClick()
        /// </summary>
        /// <param name="type">
        ///     ICV_MessageRecievedType.Application
        /// </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(17, MsgSyncType.Async)]
        void Form_DoubleClick(int type);

        /// <summary>
        /// Notification handler for Form_DragDrop()
        /// </summary>
        /// <param name="type">
        ///     ICV_MessageRecievedType.Application
        /// </param>
        /// <param name="files">
        ///     Drag and Drop file
        /// </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(18, MsgSyncType.Async)]
        void Form_DragDrop(int type, string[] files);

        /// <summary>
        /// Notification handler for Form_MouseUp()
        /// </summary>
        /// <param name="type">
        ///     ICV_MessageRecievedType.Application
        /// </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(19, MsgSyncType.Async)]
        void Form_MouseUp(int type);

        /// <summary>
        /// Notification handler for Form_EscapeKeyPressed()
        /// </summary>
        /// <param name="type">
        ///     ICV_MessageRecievedType.Application
        /// </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(20, MsgSyncType.Async)]
        void Form_EscapeKeyPressed(int type);

        /// <summary>
        /// Index 21 sits between the Escape key notification (20) and FsWriteASyncResult (22), so
        /// moving or renumbering it would leave a gap or a clash in the 0 to 30 sequence. Like the
        /// other Form_* notifications, it takes only the int type argument, which the neighbouring
        /// members list as ICV_MessageRecievedType.Application. It carries no actXKey, so it cannot
        /// be traced to a particular ActiveX instance.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(21, MsgSyncType.Async)]
        void Form_AltF4KeyPressed(int type);

        
        /// <summary>
        /// A callback for FsWriteAsync
        /// </summary>
        /// <param name="path">Write path (ex: "rec\20141210\10000.mp4" )</param>
        /// <param name="fd">File Descripter</param>
        /// <param name="len">Write Start Position</param>
        /// <param name="dataLen">Write length</param>
        /// <param name="result">Write response</param>
        /// <param name="callKey">
        ///      User-defined string
        ///      If it is important in order to send this data, this parameter should be set.
        ///      Data is sent in parallel for the VSPut. (ie. sending order is not guaranteed)
        ///      If set callKey, sending data guaranteed in FIFO order.
        /// </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(22, MsgSyncType.Async)]
        void FsWriteASyncResult(string actXKey, string path, int fd, int len, int dataLen, ResultCode result, string callKey);


        /// <summary>
        /// Notification about API timeout and API message
        /// </summary>
        /// <param name="msg">message body</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(23, MsgSyncType.Async)]
        void API_Timeout_Detected(String msg);

        /// <summary>
        /// Notfy App to recreate Activex object. 
        /// </summary>
        /// <param name="actXKey">activex key</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(24, MsgSyncType.Async)]
        void ReCreateActiveX(string actXKey);

        /// <summary>
        ///  To show WindowLockForm ,if API timeout is occurred.
        /// </summary>
        /// <param name="actXKey">activex key</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(25, MsgSyncType.Async)]
        void WindowLock(string actXKey);

        /// <summary>
        /// To close WindowLockForm.
        /// </summary>
        /// <param name="actXKey">activex key</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(26, MsgSyncType.Async)]
        void WindowUnlock(string actXKey);

        /// <summary>
        /// PC Application API to get Time Change event from Encoder activex
        /// </summary>
        /// <param name="actXKey">activex key</param>
        /// <param name="object_num">Video Object index</param>
        /// <param name="timestamp">metadata time as ISO8601 string in format "YYYY-MM-DD hh:mm:ss.ms"</param>
        /// <param name="gpi">Current GPI state</param>
        /// <param name="flags">Current flags state </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(27, MsgSyncType.Async, true)]
        void ActX_OnTimeChangedMP4(string actXKey, int object_num, string timestamp, uint gpi, uint flags);


        /// <summary>
        /// Notification handler for BWCNet_ScanBroadCastAsync()
        /// </summary>
        /// <param name="result"> return BWCNet_ScanBroadCastAsync</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(28, MsgSyncType.Async, true)]
        void BWCNet_ScanBroadCastAsyncResponse(BWCScanInfo result);


        /// <summary>
        /// Receiving callback process from VCom VSDoFormatAsync.
        /// </summary>
        /// <param name="result">
        /// Processing result.
        /// OK:
        ///     Completion of communication.
        /// BAD_REQUEST:
        ///     Command is invalid. (Excume "null" etc <（mod') )
        /// RET_PARAMS:
        ///     Specification is missing from the input parameter. (It is "null" enough etc (‐､゛‐) ) 
        /// BAD_FORMAT:
        ///     Command uses an invalid format. (Excume array specify multiple awkward place.  (。-_-) )
        /// BAD_TYPE:
        ///     Command uses an invalid type. (Excume, such as assigning string to the assignment number.  ( ﾟдﾟ/) )
        /// TOO_LARGE:
        ///     Exceeds the maximum length of bytes (。-_-。;) 
        /// VPU_WAIT_TIMEOUT:
        ///     Completion of communication. (I got Response message from VPU.)
        ///     Response Buffer does not include the response data.
        ///     Becouse get response message cancel the subscription (to fail the next communication).
        ///     Operation is cancled.
        /// TIMEOUT:
        ///     Completion of communication. (I did not get Response message from VPU.)
        ///     Response Buffer does not include the response data.
        ///     Because did not get response message to subscription, must cancel the subscription.
        ///     Operation is cancled.
        /// COMMUNICATION_ERROR:
        ///     Cannot talk to data distribution system.
        ///     Operation is cancled.
        /// </param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(29, MsgSyncType.Async)]
        void Request_VSDoFormatASyncResult(ResultCode result);
        
        /// <summary>
        /// Handles position adjustment for partial playback
        /// </summary>
        /// <param name="movement">adjustment for install playback position</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(30, MsgSyncType.Async)]
        void Send_PartialPosition(int movement);
    }
}
