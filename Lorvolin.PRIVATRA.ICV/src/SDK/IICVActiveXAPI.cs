using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.Authentication;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Interface definition of ICVSDK ActiveX.
    /// <para>The interface definition method is converted by tool used when ActiveX is created. </para>
    /// <para>Do not change the interface definition directly.</para>
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [ICVApplicationAPI]
    public interface IICVActiveXAPI
    {
        /// <summary>
        /// to create Instance
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param>
        /// <param name="vputype"> Player Type Enumeration</param>
        /// <param name="screenType"> Screen Type Enumeration(MainScreen or SubScreen)</param>
        /// <returns>ResultCode(Success, OutOfRange or SystemError)</returns>
        /// <remarks>
        /// Please call this method before you use any other methods. Between this method and ReleaseInstance method, it is possible to use other methods.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.Sync)]
        ResultCode CreateInstance(string actXKey, VpuType vputype, ScreenType screenType);


        /// <summary>
        /// Reports whether CreateInstance has already been run for this key and player type. It
        /// takes no screen type, so a caller cannot use it to tell a main-screen instance from a
        /// sub-screen one. The ICVAPI number 1 sits between CreateInstance (0) and ReleaseInstance
        /// (2), and each method keeps its own number in this sequential list.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.Sync)]
        bool IsCreateInstance(string actXKey, VpuType vputype);

        /// <summary>
        /// to release Instance
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>True: Successful release, False: Failure to release</returns>
        /// <remarks>
        /// Please call the Close method before you call this method. No other method can be called after this method is called.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.Sync)]
        void ReleaseInstance(string actXKey);

        /// <summary>
        /// to release Instance All
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.Sync)]
        void ReleaseInstanceAll();

        /// <summary>
        /// Delete the image.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Delete the image when video movie stops.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.Sync)]
        bool ClearImage(string actXKey, int instance_id);

        /// <summary>
        /// Playback movie display cancellation.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <remarks>
        /// Performs video movie stop and playback movie display cancellation. Operations same as 'Video img delete' operation occur.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.Sync)]
        bool RemoveVideoWindow(string actXKey, int instance_id);

        /// <summary>
        /// Remove Meta.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <remarks>
        /// Perform playback movie meta removal. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.Sync)]
        bool DeleteMetaList(string actXKey);

        /// <summary>
        /// Playback list release
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <remarks>
        /// Perform playback list release of playback instance. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.Sync)]
        bool DeletePlayList(string actXKey, int instance_id);

        /// <summary>
        /// Radio module deletion
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <remarks>
        /// Delete playback instance module. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.Sync)]
        bool RemovePlayModule(string actXKey, int instance_id);

        /// <summary>
        /// I will set meta information measures.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="mode">Meta information acquisition mode (0:None/1:Texting Mode/2:Binary Mode)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// You can set whether to receive meta information during playback by setting meta information as binary.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.Sync)]
        bool SetRcvMetaBinary(string actXKey, int mode);

        /// <summary>
        /// Set Param.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="name">External Setting Key Name</param>
        /// <param name="value">External Setting Value</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Set External Setting Key Name and Value.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.Sync)]
        bool SetParam(string actXKey, string name, string value);

        /// <summary>
        /// Set OSD display details.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="agency">Agency name display on/off (On:1, Off:0)</param>
        /// <param name="unit">Unit name display on/off (On:1, Off:0)</param>
        /// <param name="shift">Shift name display on/off (On:1, Off:0)</param>
        /// <param name="area">Area name display on/off (On:1, Off:0)</param>
        /// <param name="vehicleID">Vehicle ID display on/off (On:1, Off:0)</param>
        /// <param name="officer1_ID">ID1 ID display on/off (On:1, Off:0)</param>
        /// <param name="officer1_Name">name on/off (On:1, Off:0)</param>
        /// <param name="officer2_ID">ID2 ID display on/off (On:1, Off:0)</param>
        /// <param name="officer2_Name">Two displays on/off name (On:1, Off:0)</param>
        /// <param name="camera_ID">Camera ID1 display on/off (On:1, Off:0)</param>
        /// <param name="gPS_LAT">GPS LAT Receiver receiving latitude (and latitude) display on/off (On:1, Off:0)</param>
        /// <param name="gPS_LON">GPS LON Receiver receiving latitude (and longitude) display on/off (On:1, Off:0)</param>
        /// <param name="gPS_SPD">GPS SPD Display GPS on/off (On:1, Off:0)</param>
        /// <param name="radar_OWN">Radar speed display own on/off (On:1, Off:0)</param>
        /// <param name="radar_TGT">Radar target speed up / off display (On:1, Off:0)</param>
        /// <param name="fiveFields">5 item display on/off (On:1, Off:0)</param>
        /// <param name="fiveFields_BWC">BWC 5 items on/off display (On:1, Off:0)</param>
        /// <param name="trigger">TRIGGER display on/off (On:1, Off:0)</param>
        /// <param name="timeStamp">Timestamp display on/off (On:1, Off:0)</param>
        /// <param name="textLine">Text Line display on/off (On:1, Off:0)</param>
        /// <param name="strColor">String display color (Black:(R:0, G:0, B:0), White:(R:255, G:255, B:255), Red:(R:255, G:0, B:0 ), Yellow:(R:255, G:255, B:0), Cyan:(R:0, G:255, B:255))</param>
        /// <param name="borderColor">Character border color (Black:(R:0, G:0, B:0), White:(R:255, G:255, B:255), Red:(R:255, G:0, B:0 ), Yellow:(R:255, G:255, B:0), Cyan:(R:0, G:255, B:255))</param>
        /// <param name="strPos">String display position</param>
        /// <param name="strFont">Font name</param>
        /// <param name="displayMode">Display mode</param>
        /// <param name="displayOrder">Display order</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.Sync)]
        bool SetPlayOSD(string actXKey, int agency, int unit, int shift, int area, int vehicleID,
                        int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID,
                        int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC,
                        int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont,
                        int displayMode, int displayOrder);

        /// <summary>
        /// Radio module addition
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="source_type">Video source type (Normal playback:0, sub recording:1)</param>
        /// <param name="channel">Channel Number (0 to 3)</param>
        /// <returns>Playback instance ID</returns>
        /// <remarks>
        /// Additional playback instance module. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.Sync)]
        int AddPlayModule(string actXKey, int source_type, int channel);

        /// <summary>
        /// Playback list addition
        /// </summary>
        /// <param name="actXKey">actXKey ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <param name="file_no">File No.</param>
        /// <param name="file_path">File path(e:/bwcmk4/event/abc_xxx/main_low.alf etc) </param>
        /// <param name="file_start">File start time</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Perform playback list addition of playback instance. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.Sync)]
        bool AddPlayList(string actXKey, int instance_id, int file_no, string file_path, string file_start);

        /// <summary>
        /// I will add a meta list
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="idNo">Instance ID (0/1)</param>
        /// <param name="url">Path to transmit Meta (this application folder+VtmFiles/[time]Meta.xml etc)</param>
        /// <param name="charset">Strings</param>
        /// <returns>True:. success, False: failure</returns>
        /// <remarks>
        /// To add a meta list for playback instances .
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(14, MsgSyncType.Sync)]
        bool AddMetaList(string actXKey, int idNo, string url, string charset);

        /// <summary>
        /// Adding a video window
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="id">Instance ID (0/1)</param>
        /// <param name="hwnd">Handle ID</param>
        /// <param name="width">Video output width (specified in pixels)</param>
        /// <param name="height">Video output height (specified in pixels)</param>
        /// <param name="left">Left edge of the video (specified in pixels)</param>
        /// <param name="top">upper  (specified in pixels)</param>
        /// <returns>0: success / NULL: Causes of failure see 1-1-A.. -1: Error</returns>
        /// <remarks>
        /// Adding an area where you play video.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(15, MsgSyncType.Sync)]
        int AddVideoWindow(string actXKey, int id, long hwnd, int width, int height, int left, int top );

        /// <summary>
        /// Save a thumbnail.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="utc_time">Playback start time (YYYY/MM/DD hh: mm: ss or YYYY-MM-DDThh: mm: ss (UTC time format)</param>
        /// <param name="file_name">Thumbnail storage destination and file name character string</param>
        /// <param name="format">Thumbnail save destination file format (JPEG only)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Perform saving a thumbnail.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(16, MsgSyncType.Sync)]
        bool SaveThumbnail(string actXKey, int instanceId, string utc_time, string file_name, int format);

        /// <summary>
        /// Redraw the window.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="handle">Handle ID</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Redraw the window according to the initial registered data.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(17, MsgSyncType.Sync)]
        bool RedrawWindow(string actXKey, int handle);

        /// <summary>
        /// Get the width/height ratio at image playback.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>video aspect ratio</returns>
        /// <remarks>
        /// Acquires the aspect ratio at video playback time. Auto refresh.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(18, MsgSyncType.Sync)]
        double GetAspectRatio(string actXKey);

        /// <summary>
        /// Set audio volume
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <param name="volume">Audio Volume Value (0 to 100)</param>
        /// <param name="balance">Audio Balance Value (-100 to 100)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Set audio volume.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(19, MsgSyncType.Sync)]
        bool SetAudioVolume(string actXKey, int instance_id, int volume, int balance);

        /// <summary>
        /// Video display area change
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="id">Instance ID (0/1)</param>
        /// <param name="width">Video display size specified in pixels</param>
        /// <param name="height">Video display height specified in pixels</param>
        /// <param name="left">X coordinate of video</param>
        /// <param name="top">Y coordinate of video</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Change the video display area alone.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(20, MsgSyncType.Sync)]
        bool SetVideoRect(string actXKey, int id, int width, int height, int left, int top);

        /// <summary>
        /// File Open
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="url">Path (URI format) of file to open</param>
        /// <param name="openflag">File open flag (open mode and similar rules specifications)</param>
        /// <param name="carset">Unicode format</param>
        /// <returns>file descriptor</returns>
        /// <remarks>
        /// File opening where meta information is stored.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(21, MsgSyncType.Sync)]
        int FsOpen(string actXKey, string url, int openflag, string carset);

        /// <summary>
        /// Close a file
        /// File close corresponding to File Open
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="fd">File Descriptor</param>
        /// <remarks>
        /// The file is closed in relation to FsOpen.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(22, MsgSyncType.Sync)]
        void FsClose(string actXKey, int fd);

        /// <summary>
        /// Obtains the size of the data area in the file specified in the file name.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="url">Path (URI format) of file to open</param>
        /// <returns>File size of specified URL(byte)</returns>
        /// <remarks>
        /// Gets the file size of the downloaded file.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(23, MsgSyncType.Sync)]
        double FsGetSizeD(string actXKey, string url);

        /// <summary>
        /// Data Read
        /// Read byte of specified file (data on progressive segment)
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="fd">File Descriptor</param>
        /// <param name="len">Byte number</param>
        /// <returns>Meta information(Unicode)</returns>
        /// <remarks>
        /// From the current read position the specified byte number dividend chunk segment data are converted into a string and outputted.　 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(24, MsgSyncType.Sync)]
        byte[] FsRead(string actXKey, int fd, int len);

        /// <summary>
        /// File read command
        /// File pointer relocation command
        /// </summary>
        /// <param name="actXKey">actXKey ActiveX management key</param>
        /// <param name="fd">File Descriptor</param>
        /// <param name="offset">Offset (in bytes)</param>
        /// <param name="whence">Search criteria(0:SEEK_SET, 1:SEEK_CUR, 2:SEEK_END)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Pointer is set from the current read position to the read start position at the time of fsopen.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(25, MsgSyncType.Sync)]
        bool FsSeekD(string actXKey, int fd, double offset, int whence);

        /// <summary>
        /// Returns the URL string of the open file.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="url">Path (URI format) of file to open</param>
        /// <param name="carset">Strings</param>
        /// <returns>The url string of the open file</returns>
        /// <remarks>
        /// returns the url parameter that specified in fsopen.
        /// URL string is returned normalized for transfer.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(26, MsgSyncType.Sync)]
        string FsGetURL(string actXKey, string url, string carset);

        /// <summary>
        /// When the path name of the file or directory specified by FsDelete is a file, delete the file.
        /// When the path name of the file or directory specified by FsDelete is a directory, delete the directory recursively.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="url">Path (URI format) of file to open</param>
        /// <param name="status">Result code indicating success / failure (0 ~ negative number)</param>
        /// <returns>TRUE: success / FALSE: error</returns>
        /// <remarks>
        /// Delete file or folder.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(27, MsgSyncType.Sync)]
        bool FsDelete(string actXKey, string url, out int status);

        /// <summary>
        /// Set background color
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="color">Background color</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Set background color.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(28, MsgSyncType.Sync)]
        bool SetBackColor(string actXKey, int instanceId, int color);

        /// <summary>
        /// Viewer survival confirmation
        /// Viewer survival confirmation with socket communication specified in UI-VPU protocol.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param>
        /// <returns>True: connection, False: unconnected</returns>
        /// <remarks>
        /// Make confirmation with socket communication specified in UI-VPU protocol.　 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(29, MsgSyncType.Sync)]
        bool IsAlive(string actXKey);

        /// <summary>
        /// Wait state in streaming
        /// </summary>
        /// <param name="actXKey">actXKey ActiveX management key</param>
        /// <param name="port_no"> Port in main apparatus:13G (default 451333)　- Port in Sub apparatus:13H (default 45135)</param>
        /// <param name="range">Range</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(30, MsgSyncType.Sync)]
        bool OpenRTP3(string actXKey, int port_no, int range);

        /// <summary>
        /// Start
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="appType">Type　Video(0)</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(31, MsgSyncType.Sync)]
        bool VSStart(string actXKey, int appType);

        /// <summary>
        /// End
        /// </summary>
        /// <param name="actXKey">actXKey ActiveX management key</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(32, MsgSyncType.Sync)]
        bool VSStop(string actXKey);

        /// <summary>
        /// rewind
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="mode">rewind jump mode　Last frame ジャンプ: 0　10sec Jump: 1</param>
        /// <param name="jumptime">Jump time ( YYYY-MM-DDThh:mm:ss ) At jump mode0:no need input　At jump mode1:necessary</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>From the current position to the past direction (data delivery playback direction). Even if it is, playback start position registered with VPU is not changed.</remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(33, MsgSyncType.Sync)]
        bool FastBackward(string actXKey, int instanceId, int mode, string jumptime);

        /// <summary>
        /// Fast forward
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="mode">Flight 1 last frame jump (mode=0)10 seconds jump (mode=1)</param>
        /// <param name="jumptime">The jump time(YYYY-MM-DDThh:mm:ss) At jump mode0:no need input　At jump mode1:necessary</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>To go from the current position to the future direction (data delivery playback direction).　Even if it is, playback start position registered with VPU is not changed.</remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(34, MsgSyncType.Sync)]
        bool FastForward(string actXKey, int instanceId, int mode, string jumptime);

        /// <summary>
        /// Jump
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="utc_time">Jump time(UTC time/YYYY/MM/DD hh:mm:ss）</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Jump to the playback time you in playback mode, or MENU mode specifies the playback time. At the time of this jump, completely jump in the video movie (clearing the buffer). After confirming the video has been erased, please execute Play.
        /// If you play in Normal mode, the playback will start from the specified time.
        /// If you play in MENU mode, the picture does not move and only the index and meta information are displayed at the time specified. Also, playback does not start even if specified time is reached.
        /// If specified time is not at frame, the number of frame stop position is the frame just before.
        /// Also, if you specify the number of the next frame, display moved to the next frame.
        /// If the specified time is within the playback time range it is played back by that time, but jumps are not done if it is outside of the playback range. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(35, MsgSyncType.Sync)]
        bool Jump(string actXKey, int instanceId, string utc_time);

        /// <summary>
        /// Next frame
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// The next frame is displayed in the designated video playback.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(36, MsgSyncType.Sync)]
        bool NextFrame(string actXKey, int instanceId);

        /// <summary>
        /// Pause
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Pauses under way video (last frame displays while pausing)
        /// From the paused state, restart of the stopped point is also possible by executing FastForward, FastReward, and FrameByFrame. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(37, MsgSyncType.Sync)]
        bool Pause(string actXKey, int instanceId);

        /// <summary>
        /// Play
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Start video playback from the time determined by the executed jump.
        /// If playback reaches the end time, playback will end, and change to MENU mode. If execution starts normally the trigger 1 data is sent. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(38, MsgSyncType.Sync)]
        bool Play(string actXKey, int instanceId);

        /// <summary>
        /// Play start after jumping to specified time
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="utc_time">Playback start time(UTC time/YYYY/MM/DD hh:mm:ss）</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Start video playback from the specified time.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(39, MsgSyncType.Sync)]
        bool PlayByTime(string actXKey, int instanceId, string utc_time);

        /// <summary>
        /// Selve frame by frame
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>During playback(when forwarding or rewinding) Implement the previous frame display(this is the 24th frame from the frame displaying now),
        /// You can display the frame frame by frame.</remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(40, MsgSyncType.Sync)]
        bool PrevFrame(string actXKey, int instanceId);

        /// <summary>
        /// 1/24 Slow Playback
        /// </summary>
        /// <param name="actXKey">actXKey ActiveX management key</param>
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="direction">Direction (0:Forward, 1:Reverse)</param>
        /// <param name="mode">mode (0:1/24 Fast playback (advance frame display) is executed, 1:1/24 slow rewinding (rewind frame display) is executed)</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(41, MsgSyncType.Sync)]
        bool SlowPlay(string actXKey, int instanceId, int direction, int mode);

        /// <summary>
        /// Save still image on playback instance
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="file_name">Still image save destination and file name character string</param>
        /// <param name="format">Still image save destination file format (JPEG only)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Save still images on video screen. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(42, MsgSyncType.Sync)]
        bool SnapShot(string actXKey, int instanceId, string file_name, int format);

        /// <summary>
        /// Stop
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Video playback stopped. After confirming that the trigger 0 data is sent, stopped intently.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(43, MsgSyncType.Sync)]
        bool Stop(string actXKey, int instanceId);

        /// <summary>
        /// Play list acquisition
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="file_no">File No.</param>
        /// <returns>Character string of Play List</returns>
        /// <remarks>
        /// Gets the file name retained as the file number of the playback list.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(44, MsgSyncType.Sync)]
        string GetPlayList(string actXKey, int instanceId, int file_no);

        /// <summary>
        /// Playback time setting of playback instance
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="play_start">Playback start time(YYYYMMDDHH24MISS FF)</param>
        /// <param name="play_end">Playback end time(YYYYMMDDHH24MISS FF)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Set and playback time(in the case of PlayList playback) for playback instance. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(45, MsgSyncType.Sync)]
        bool SetPlayTimeRange(string actXKey, int instanceId, string play_start, string play_end);

        /// <summary>
        /// Playback time getting for playback instance.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="time_flg">Time mode (YYYY/MM/DD HH24:MI:SS or YYYY/MM/DDTHH24:MI:SS )</param>
        /// <returns>Instance envelope time [YYYY/MM/DD HH24:MI:SS or YYYY/MM/DDTHH24:MI:SS]</returns>
        /// <remarks>
        /// Gets the instance envelope time.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(46, MsgSyncType.Sync)]
        string GetPlayTimeRange(string actXKey, int instanceId, int time_flg);

        /// <summary>
        /// Execute jump while playing or during playback stop in playback instance.
        /// <para>　Prev(=0)、Next(=1)、10secBefore(=2)、10secFwd(=3),Key play(=5)</para>
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <param name="jumptime">None or specified time (YYYY/MM/DD HH24:MI:SS or YYYY/MM/DDTHH24:MI:SS )</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Prev  Jumps to the start time of the previous file.
        /// Next  Jumps to the start time of the next file.
        /// 10secBefore  In the data transfer playback direction, jumps forward by the playback VPU's recording setting t rewind seconds.
        /// 10secFwd  Forward the jump by the playback VPU's recording setting's fast-forward time only in the direction of causing video playback.
        /// Key play  Starts playing at the specified time.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(47, MsgSyncType.Sync)]
        bool PlaySyncJump(string actXKey, int instanceId, string jumptime);

        /// <summary>
        /// Playing of playback instance confirmation
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Confirms the instance is playing.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(48, MsgSyncType.Sync)]
        bool IsActive(string actXKey, int instanceId);

        /// <summary>
        /// Playback flag acquisition of playback instance
        /// </summary>
        /// <param name="actXKey">actXKey ActiveX management key</param>
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>Playback flag (0:Stop, 1:Play, 2:Jump, 3:Playing, 4:Flight, 5:1/24 Slow)</returns>
        /// <remarks>
        /// Confirms the progress of the instance and returns one of the following numbers.
        /// 0: Stop
        /// 1: Playback trigger 1 data transmit complete
        /// 2: Playback Jump is executed
        /// 3: Playback
        /// 4: Fast-forward
        /// 5: Slow playback 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(49, MsgSyncType.Sync)]
        int PlayFlags(string actXKey, int instanceId);

        /// <summary>
        /// Playback time acquisition for playback instance.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>Current playback time (YYYY/MM/DD HH24:MI:SS or YYYY/MM/DDTHH24:MI:SS)</returns>
        /// <remarks>
        /// Gets the current playback time.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(50, MsgSyncType.Sync)]
        string PlayTime(string actXKey, int instanceId);

        /// <summary>
        /// Playback start time acquisition for playback instance.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>Playback start time (YYYY/MM/DD HH24:MI:SS or YYYY/MM/DDTHH24:MI:SS)</returns>
        /// <remarks>
        /// Acquire playback start time of playback instance.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(51, MsgSyncType.Sync)]
        string GetStartTime(string actXKey, int instanceId);

        /// <summary>
        /// Acquisition of playback terminal time for playback instance
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>Playback terminal time (YYYY/MM/DD HH24:MI:SS or YYYY/MM/DDTHH24:MI:SS)</returns>
        /// <remarks>
        /// Acquire playback terminal time of playback instance.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(52, MsgSyncType.Sync)]
        string GetEndTime(string actXKey, int instanceId);

        /// <summary>
        /// Time at the time of capture confirmation
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>Time at the time of capture (YYYY/MM/DD HH24:MI:SS or YYYY/MM/DDTHH24:MI:SS)</returns>
        /// <remarks>
        /// Things failure (When capture processing is not carried out)  : "FF"
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(53, MsgSyncType.Sync)]
        string GetSnapshotTime(string actXKey, int instanceId);

        /// <summary>
        /// Acquire the frame number at the time of execution of capture on the screen
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instanceId">Instance ID (0/1)</param>
        /// <returns>Frame number at time of capture</returns>
        /// <remarks>
        /// Frame Number at time of snapshot : "-1" 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(54, MsgSyncType.Sync)]
        int GetSnapShotFrameNumber(string actXKey, int instanceId);

        /// <summary>
        /// Start file playback
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param>
        /// <param name="id">Instance ID (0/1)</param>
        /// <param name="requestUri">URI</param>
        /// <param name="filepath">File path</param>
        /// <param name="options">option (0: default, 1: Zoom up function is invalidated)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// File streaming reception start processing. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(55, MsgSyncType.Sync)]
        bool UpStart(string actXKey, int id, string requestUri, string filepath, int options);

        /// <summary>
        /// File stream reception end
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="id">Instance ID (0/1)</param>
        /// <param name="mode">Streaming reception mode (0: normal end / 1: timeout end)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// File streaming reception end processing. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(56, MsgSyncType.Sync)]
        bool UpStop(string actXKey, int id, int mode);

        /// <summary>
        /// File streaming reception status confirmation
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="id">Instance ID (0/1)</param>
        /// <returns>0: being accepted, 1: accepted</returns>
        /// <remarks>
        /// Confirm the file streaming reception status. 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(57, MsgSyncType.Sync)]
        int UpGetStatus(string actXKey, int id);
        /// <summary>
        /// Batch acquisition of child element values in a specified tag I
        /// Return with XMLText when TAG is specified.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="url">Path (URI format) of file to open</param>
        /// <param name="tag">tag</param>
        /// <returns>Metadata information area acquisition</returns>
        /// <remarks>
        /// When specifying TAG, for all child element values in the specified element name(unicode, * wildcard is valid), 
        /// output a string of [element name="element value"] (OR condition), numerical comparison (=, >, <,<=, >=, ==), String match (match, startswith, endswith, contains),　
        /// Can filter with comparison of size (greater, less), and multiple conditions.
        /// Each condition is separated by, BNF is as follows.(refer to GetXMLElement specifications separately)
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(58, MsgSyncType.Sync)]
        string GetXMLElement(string actXKey, string url, string tag);

        /// <summary>
        /// Get a meta list
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="idNo">Instance ID (0/1)</param>
        /// <returns>Character string of meta list</returns>
        /// <remarks>
        /// To get a list of metalists for playback instances .
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(59, MsgSyncType.Sync)]
        string GetMetaList(string actXKey, int idNo);

        /// <summary>
        /// StreamingPortClose
        /// </summary>
        /// <param name="actXKey">actXKey ActiveX management key</param>
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(60, MsgSyncType.Sync)]
        bool StreamingPortClose(string actXKey, int instance_id);

        /// <summary>
        /// StreamingPortOpen
        /// </summary>
        /// <param name="actXKey">actXKey ActiveX management key</param>
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <param name="port_no"> Port in main apparatus:13G (default 451333)　- Port in Sub apparatus:13H (default 45135)</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(61, MsgSyncType.Sync)]
        bool StreamingPortOpen(string actXKey, int instance_id, int port_no);

        /// <summary>
        /// Set or update of standard or result data separated from DDP.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="loginInfo">File path / slot / mode / event file indicating device login / PI starting information</param>
        /// <param name="streamSettings">File path / slot / mode / event file indicating current stream setting</param>
        /// <param name="triggerSettings">Trigger setting indicating file path / slot / mode / event file</param>
        /// <param name="speedTriggerSettings">Speed trigger setting indicating file path / slot / mode / event</param>
        /// <param name="timeSettings">Current time setting indicating file path / slot / mode / event file</param>
        /// <param name="deviceInformation">Setting information indicating file path / slot / mode / event file</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// SVDataIF:Update data (set). 
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(62, MsgSyncType.Sync)]
        bool SetOsdInfo(string actXKey, string loginInfo, string streamSettings, string triggerSettings,
                        string speedTriggerSettings, string timeSettings, string deviceInformation);

        /// <summary>
        /// Wait state in streaming
        /// </summary>
        /// <param name="actXKey">actXKey ActiveX management key</param>
        /// <param name="audio_port1">Audio CH1 monitor RTP port</param>
        /// <param name="audio_port2">Audio CH2 monitor RTP port</param>
        /// <param name="audio_port3">Audio CH3 monitor RTP port</param>
        /// <param name="audio_port4">Audio CH4 monitor RTP port</param>
        /// <param name="video_port1">VIDEO-1 monitor RTP port</param>
        /// <param name="video_port2">VIDEO-2 monitor RTP port</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(63, MsgSyncType.Sync)]
        bool OpenRTP2(string actXKey, int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2);

        /// <summary>
        /// Close
        /// </summary>
        /// <param name="actXKey">actXKey ActiveX management key</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(64, MsgSyncType.Sync)]
        bool Close(string actXKey);

        /// <summary>
        /// Playback instance audio channel selection
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="channel">Audio channel number</param>
        /// <param name="mode">audio play mode (0 monaralReverse audio, 1 stereo reverse audio, 2 dual audio, 3 monophonic single sound, 4 monaral normal sound, 5 All)</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(65, MsgSyncType.Sync)]
        bool SelectAudio(string actXKey, int channel, int mode);

        /// <summary>
        /// Setting the aspect ratio
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="ratio">Aspect ratio</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(66, MsgSyncType.Sync)]
        bool SetAspectRatio(string actXKey, double ratio);

        /// <summary>
        /// Save XML
        /// To save the player settings read by the setting work area as an XML file.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="url">Path (URI format) of file to open</param>
        /// <param name="filename">Character string in Unicide</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(67, MsgSyncType.Sync)]
        bool SaveXML(string actXKey, string url, string filename);

        /// <summary>
        /// File addition
        /// 
        /// [rtsp:--ip:port/main.xml];[rtsp:--ip:port/main_low.mp4];
        /// [rtsp:--ip:port/sub.xml];[rtsp:--ip:port/sub_low.mp4];
        /// [file:c:/MetaData/Streaming/IVS_20190418_211707_2M/xxx_main.xml];[file:c:/MetaData/Streaming/IVS_20190418_211707_2M/xxx_main_low.mp4];
        /// [file:c:/MetaData/Streaming/IVS_20190418_211707_2M/xxx_sub.xml];[file:c:/MetaData/Streaming/IVS_20190418_211707_2M/xxx_sub_low.mp4];
        /// [rtsp:--ip:port/mediapackage/main.mp4]
        ///
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="url">Addition file URI character string</param>
        /// <param name="timeoffset">Local time (difference from 00:00:00: UTC time on 1970/01/01) to GMT.(fixed to GMT+9 with V2.4)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>Instance does not add files being played.　</remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(68, MsgSyncType.Sync)]
        bool OpenURL(string actXKey, string url, string timeoffset);

        /// <summary>
        /// MetaInformation file addition
        /// Additional meta information files.
        /// If axis signals fail, specify the meta information file for the axis file. Can not resume without a meta information file.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="url">Path (URI format) of file to open</param>
        /// <param name="charset">Strings</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>Adds an existing file and sets it back to the playback instance.</remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(69, MsgSyncType.Sync)]
        bool SetMetaFile(string actXKey, string url, string charset);

        /// <summary>
        /// Video channel setting
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="wd">0: Horizontal   1: Vertical</param>
        /// <param name="channel">CH number (0 to 3)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>As a variable for backup backup, use VSPlay backup snap and so on.</remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(70, MsgSyncType.Sync)]
        bool SetVideoChannel(string actXKey, int wd, int channel);

        /// <summary>
        /// Open RTP
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="audio_port1">Audio CH1 monitor RTP port</param>
        /// <param name="audio_port2">Audio CH2 monitor RTP port</param>
        /// <param name="video_port">Video monitor RTP port</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>This is an attempt to reopen the camera image and audio sound from the standby state.</remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(71, MsgSyncType.Sync)]
        bool OpenRTP(string actXKey, int audio_port1, int audio_port2, int video_port);

        /// <summary>
        /// Set Param.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="name">  External Setting Key Name</param>
        /// <param name="value">External Setting Value</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>Sets the key name and value of the external setting at the time of execution ,as the external setting at the time of executionVPU settings that have already been executed are valid.</remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(72, MsgSyncType.Sync)]
        bool VpuEvControl_SetParam(string actXKey, string name, string value);

        /// <summary>
        /// Release of integrated connection with UI
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(73, MsgSyncType.Sync)]
        bool VpuEvControl_EVDisconnect(string actXKey);

        /// <summary>
        /// Checking the integrated connection status with UI
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(74, MsgSyncType.Sync)]
        bool VpuEvControl_EVIsAlive(string actXKey);

        /// <summary>
        /// Sending integrated connection with UI request
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="vaArgs">Array of registered messages (all strings)</param>
        /// <returns>[when UI is alive] There is a request message in the third and subsequent response messages returned from UI as String array.[When UI is not connected] Return  "".[Other than UI exist] Return null.</returns>
        /// <remarks>This operation always calls socket communication with UI. When UI is not alive, you will wait for socket connection. In the case of socket error, the thread(1-3) for socket communication exits. You can not use socket functions after that.
        /// VaArgs[0]:UI character string for response identification -10000 to -10999 or 10000 to 99999
        /// VaArgs[1]:Index string according to attribute specified in VaArgs[0] (0-255) is set If there is no VaArgs[1],"-1" is set
        /// VaArgs[2]:Request message
        /// VaArgs[3 to n]:Value of the character
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(75, MsgSyncType.Sync)]
        object VpuEvControl_EVSendRequest(string actXKey, object[] vaArgs);

        /// <summary>
        /// Sending unconnected integrated notification to UI
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="vaArgs">Array of registered messages (all strings)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// This is an attempt to open a socket communication event and to send a notification to the UI. If there is no processing time limit, you can use it by confirming that UI communication is completed. If there is a processing time limit, receive the return value of this SendNotify, then call CloseUpSocket with a timer 10 seconds later. In addition, SendNotify, SendRequest, SendResponse cannot call other APIs from return until closed.
        /// VaArgs[0]:UI character string for response identification -10000 to -10999 or 10000 to 99999
        /// VaArgs[1]:Index string according to attribute specified in VaArgs[0] (0-255) is set If there is no VaArgs[1],"-1" is set
        /// VaArgs[2]:Request message
        /// VaArgs[3 to n]:Value of the character
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(76, MsgSyncType.Sync)]
        bool VpuEvControl_EVSendNotify(string actXKey, object[] vaArgs);

        /// <summary>
        /// PIOpen Address Request
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>String of PIOpen( IP address ) acquired by EVConnectServer in case of success, otherwise returns the empty character string 
        /// /// </returns>
        /// <remarks>
        /// When the UI side completes UIOpen Address reply to request, both server PI side Open Address
        /// can communicate with each other. EVConnectServer() explained above is operated to request
        /// to UI and obtain its reply when PIOpen Address is calculated.
        /// Return empty character string when EVConnectServer() fails.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(77, MsgSyncType.Sync)]
        string VpuEvControl_GetPIOpenAddr(string actXKey);

        /// <summary>
        /// Closes the PI channel whose communication ID came from EvConnectServerEx. It uses ID 78,
        /// which sits between VpuEvControl_GetPIOpenAddr (77) and EvSendNotifyEx (79). After this
        /// call, that ihandle should not be passed to EvSendNotifyEx, EvSendRequestEx or
        /// EvSendResponseEx.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(78, MsgSyncType.Sync)]
        bool EvDisconnectServerEx(string actXKey, int ihandle);

        /// <summary>
        /// Extended version Notify for PI communication
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="ihandle">communication ID</param>
        /// <param name="vaArgs">Array of registered messages (all strings)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Specify the communication ID obtained by EVConnectServerEx() as an argument and notify the messages in vaArgs array.
        /// Message to be passed as a character string. Multiple messages are sent when multiple messages are passed.
        /// Specify the communication ID of the destination, If the disconnection of the destination cannot be known,
        /// Add timeout to response wait of SendRequest
        /// Communication with PI (When SendRequest, sending port (lower limit) + 30000, PI side response port (upper limit) +
        /// 30000).
        /// Client EVSendNotifyEx () is equivalent.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(79, MsgSyncType.Sync)]
        bool EvSendNotifyEx(string actXKey, int ihandle, object[] vaArgs);

        /// <summary>
        /// Extended version SendRequest for PI communication
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="ihandle">communication ID</param>
        /// <param name="vaArgs">Array of registered messages (all strings)</param>
        /// <returns>String of response acquired from UI in case of success and null in case of failure</returns>
        /// <remarks>
        /// Specify the communication ID obtained by EVConnectServerEx() as an argument and request the messages in vaArgs array.
        /// The messages to be passed are string. Multiple messages are sent when multiple messages are passed.
        /// Specify the communication ID of the destination, If the disconnection of the destination cannot be known,
        /// Add timeout to response wait of SendRequest
        /// Communication with PI (When SendRequest, sending port (lower limit) + 30000, PI side response port (upper limit) +
        /// 30000).
        /// Client EVSendNotifyEx () is equivalent.
        /// Request specification array： Integer character string(0:Request number. More than 1:Message number),
        /// Integer character string(0 to 255 : Index code), Request message character string, Value character string
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(80, MsgSyncType.Sync)]
        object EvSendRequestEx(string actXKey, int ihandle, object[] vaArgs);

        /// <summary>
        /// Extended version SendResponse for PI communication
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="ihandle">communication ID</param>
        /// <param name="code">Response code number</param>
        /// <param name="vaArgs">Array of registered messages (all strings)</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Return terminal Returns comparison Returns comparison Returns comparison Returns comparison evSendResponseEx
        /// Ex (ihandle, code, vaArgs) is called in each operation, and the client notifies and locates the code number
        /// of the code specification argument and the message of the vaArgs array of the argument to which the
        /// acquired Index code returns. Response increase: After sending request request to Request transmission terminal (ihandle), if there is no response within a certain time, it is judged as time-out.
        /// Communication with PI (When SendRequest, sending port (lower limit) + 30000, PI side response port
        /// (upper limit) + 30000).
        /// Response specification array: [Response array[0]=“0”], [Response array[1]=index number], [Response array[2]=Response message]
        /// 0 is the return code and the character string as described above. Locate the message as message 3 or later and spread the structure body further.
        /// If there is no response, return is 0.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(81, MsgSyncType.Sync)]
        bool EvSendResponseEx(string actXKey, int ihandle, int code, object[] vaArgs);

        /// <summary>
        /// Integrated connection with UI
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>
        /// 0 in case of failure (in one line or within socket processing, exit each thread)
        /// Ip address of PIOpen in case of success
        /// Skip if once successful (recall connection check works after the last used channel due to  return abnormality of using recall).
        /// </returns>
        /// <remarks>
        /// Register data transferred by UI in register.xml
        /// Receive register.xml from UI and record it in local storage.
        /// Return only when normal communication is established with UI.
        /// Communication is not possible if VPU and UI are not connected.
        /// For release, call VpuEvControl_EVDisconnect ()
        /// If UI is not within the PC with the same IP address, use  the IP address of PIOpen transmitted from UI.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(82, MsgSyncType.Sync)]
        long VpuEvControl_EVConnectServer(string actXKey);

        /// <summary>
        /// Ending the connection with UI integration
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(83, MsgSyncType.Sync)]
        bool VpuEvControl_EVDisconnectServer(string actXKey);

        /// <summary>
        /// Extended version Connection for PI communication
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="ip">Communication destination IP address</param>
        /// <param name="port_no">Communication destination port number</param>
        /// <param name="systemname">System Name</param>
        /// <returns>
        /// 0 in connection retry failure.
        /// Return communication ID for communication with PI if the connection is successful.
        /// </returns>
        /// <remarks>
        /// Specify IP address of PI with ip
        /// Specify 10101 port number of PI with port_n, VPU specifies 10101 port number of PI if there is no ip and port number.
        /// Use object.EvConnectServerEx to use it.
        /// Connection with up to 60 PI is possible.
        /// When VPU does not know the destination IP address, set ip to null and port_no to 10101 and call the connection server
        /// (EvConnectServerEx).
        /// Discover true destination PI in VPU which does not know true destination IP address (in this case the destination IP
        /// address set in "This connection server (EvConnectServerEx)" is false, that is, unknown), then connect it with tsp.
        /// Thereafter, set the true destination PI IP address with EvConnectServerEx.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(84, MsgSyncType.Sync)]
        int EvConnectServerEx(string actXKey, string ip, int port_no, string systemname);

        /// <summary>
        /// Extended version Disconnect for PI communication
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="handle">communication ID</param>
        /// <returns>True: success, False: failure</returns>
        /// <remarks>
        /// Specify the communication ID to be release with an argument.
        /// Communication with PI No.m is closed when m is specified for Messaging_Poll argument of evReceiver object in VPU.
        /// Multiple ports with PI can be opened by executing consecutively and storing the respective communication IDs.
        /// Use Object.EvDisconnectEx to release.
        /// ThreadName.TransmitThread is used for communication with PI.
        /// Communication with UI is executed on thread 3.
        /// </remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(85, MsgSyncType.Sync)]
        bool EvDisconnectEx(string actXKey, int handle);

        /// <summary>
        /// BWCSnapshot
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <param name="url">URI</param>
        /// <param name="charset">Strings</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(86, MsgSyncType.Sync)]
        bool BWCSnapshot(string actXKey, int instance_id, string url, string charset);

        /// <summary>
        /// Pre-data recording of file write
        /// File Open
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="path">File path</param>
        /// <param name="dataLen">Number of writing data</param>
        /// <returns>FESDK.ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(87, MsgSyncType.Sync)]
        ResultCode FsWriteOpen(string actXKey, string path, out long dataLen);

        /// <summary>
        /// Pre-data recording of file write
        /// File close corresponding to File Open
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="path">File path</param>
        /// <returns>FESDK.ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(88, MsgSyncType.Sync)]
        ResultCode FsWriteClose(string actXKey, string path);

        /// <summary>
        /// Pre-data recording of file write
        /// Data acquisition from ASF file
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="path">File path</param>
        /// <param name="fd">File Descriptor</param>
        /// <param name="len">Data acquisition size</param>
        /// <param name="dataLen">Number of writing data</param>
        /// <returns>FESDK.ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(89, MsgSyncType.Sync)]
        ResultCode FsWrite(string actXKey, string path, int fd, int len, out int dataLen);

        /// <summary>
        /// Pre-data recording of file write
        /// Copying data from ASF file
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="path">File path</param>
        /// <param name="offset">Offset to start of file</param>
        /// <param name="origin">Seek starting point</param>
        /// <returns>Uncopied size or -1 in case of failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(90, MsgSyncType.Sync)]
        long FsWriteSeek(string actXKey, string path, long offset, SeekOrigin origin);

        /// <summary>
        /// VPUNet_CreateVPUNet
        /// </summary>
        /// <param name="clientType">Client type</param>
        /// <param name="actXKey">ActiveX management key</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(91, MsgSyncType.Sync)]
        bool CreateVPUNet(ClientType clientType, string actXKey);

        /// <summary>
        ///     Pre-connection to VPU route
        /// </summary>
        /// <param name="route">Route for which to connect first</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(92, MsgSyncType.Sync)]
        void VPUNet_SetPrecedeVPUConnectRoute(VPUConnectRoute route);

        /// <summary>
        ///     Pre-connection to VPU route
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(93, MsgSyncType.Sync)]
        VPUConnectRoute VPUNet_GetPrecedeVPUConnectRoute();

        /// <summary>
        ///     Connection retry interval in ms
        /// </summary>
        /// <param name="interval">In milli seconds</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(94, MsgSyncType.Sync)]
        void VPUNet_SetConnectRetryInterval(int interval);

        /// <summary>
        ///     Whether to exit when BWC4 control VPU connect retry ends.
        /// </summary>
        /// <param name="flg">Exit</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(95, MsgSyncType.Sync)]
        void VPUNet_SetExitConnectLoop(bool flg);

        /// <summary>
        ///     Connection
        /// </summary>
        /// <param name="evVersion">Register the version of external recorder.</param>
        /// <param name="inIpAddress">IP address to connect（priority is higer）</param>
        /// <param name="port">Port number to connect（priority is higher）</param>
        /// <param name="client">client type</param>
        /// <param name="outIpAddress">IP address to actually connected.Return the IP address when the acquisition fails.</param>
        /// <returns>VPU type that is actually connected.</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(96, MsgSyncType.Sync)]
        VpuType VPUNet_Connect(string evVersion, string inIpAddress, int port, string systemName, ClientType client, out string outIpAddress);

        /// <summary>
        ///     Connection by ASync
        /// </summary>
        /// <param name="authInfo">IoT authentication settings information</param>
        /// <param name="evVersion">Register the version of external recorder.</param>
        /// <param name="inIpAddress">IP address to connect（priority is higer）</param>
        /// <param name="port">Port number to connect（priority is higher）</param>
        /// <param name="client">client type</param>
        /// <param name="isFirstCall">The first time or not. When you connect for the second, you need to call API has been cleared the data because does not call the AIPCreateVPUNet</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(97, MsgSyncType.Async)]
        void VPUNet_ConnectASync(IoTAuthInfoCFG authInfo,string evVersion, string inIpAddress, int port, string systemName, ClientType client, bool isFirstCall);

        /// <summary>
        ///     Disconnect
        /// </summary>
        /// <returns>True or false</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(98, MsgSyncType.Sync)]
        bool VPUNet_Disconnect();

        /// <summary>
        ///     Whether the communication with VPU is valid or not
        /// </summary>
        /// <returns>True or false</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(99, MsgSyncType.Sync)]
        bool VPUNet_IsAlive();

        /// <summary>
        ///     Send request
        /// </summary>
        /// <param name="request">Request parameter list</param>
        /// <returns>Response parameter list</returns>
        /// <remarks>All available requests are in each ANPC (AdaptiveNetworkPeripheral * .cs) instance.</remarks>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(100, MsgSyncType.Sync)]
        string[] VPUNet_SendRequest(string[] request);

        /// <summary>
        ///     Send notify
        /// </summary>
        /// <param name="msg">Registered message</param>
        /// <returns>True or false</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(101, MsgSyncType.Sync)]
        bool VPUNet_SendNotify(string[] msg);

        /// <summary>
        ///     Notify_SGExportLog
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <param name="readDestType">type</param>
        /// <param name="vpuLogType">log</param>
        /// <returns>ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(102, MsgSyncType.Sync)]
        ResultCode Notify_SGExportLog(ClientType client, ModuleReadDestination readDestType, RecorderLogType vpuLogType, out string exportLogFile);

        /// <summary>
        ///     Notify_SGDeleteLog
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <param name="vpuLogType">log</param>
        /// <returns>ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(103, MsgSyncType.Sync)]
        ResultCode Notify_SGDeleteLog(ClientType client, RecorderLogType vpuLogType);

        /// <summary>
        ///     Notify_VSSetBMxxx
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <param name="param">parameter</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(104, MsgSyncType.Sync)]
        ResultCode Notify_VSSetBMxxx(ClientType client, string[] param);

        /// <summary>
        ///     Notify_NWGetNetworkInfo
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <param name="response">Response parameter</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(105, MsgSyncType.Sync)]
        ResultCode Notify_NWGetNetworkInfo(ClientType client, out string[] response);

        /// <summary>
        ///     Notify_UINetLoadAreaPC
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(106, MsgSyncType.Sync)]
        ResultCode Notify_UINetLoadAreaPC(ClientType client);

        /// <summary>
        ///  ok Notify_WaitForPCStartedLive
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(107, MsgSyncType.Sync)]
        ResultCode Notify_WaitForPCStartedLive(ClientType client, out string[] notifyParam);

        /// <summary>
        ///  ok Notify_SGCheckVUPModule
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <param name="vpuVersion">VPU type</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(108, MsgSyncType.Sync)]
        ResultCode Notify_SGCheckVUPModule(ClientType client, VpuType vpuVersion, string vupFile, out string[] param);

        /// <summary>
        ///  ok Notify_SGStartVUP
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <param name="vpuVersion">VPU type</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(109, MsgSyncType.Sync)]
        ResultCode Notify_SGStartVUP(ClientType client, VpuType vpuVersion, string vupFile);

        /// <summary>
        ///  ok Notify_SGGetSystemInfo
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <param name="vpuVersion">VPU type</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(110, MsgSyncType.Sync)]
        ResultCode Notify_SGGetSystemInfo(ClientType client, VpuType vpuVersion, out string[] param);

        /// <summary>
        ///  ok NotifyV25_SGGetSystemInfo
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(111, MsgSyncType.Sync)]
        ResultCode NotifyV25_SGGetSystemInfo(ClientType client, out string[] param);

        /// <summary>
        ///  ok Notify_SGSambaVUP
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(112, MsgSyncType.Sync)]
        ResultCode Notify_SGSambaVUP(ClientType client);

        /// <summary>
        ///  ok Notify_UINetLoadCopyPC
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(113, MsgSyncType.Sync)]
        ResultCode Notify_UINetLoadCopyPC(ClientType client);

        /// <summary>
        ///  ok Notify_UINetLoadRGunPC
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(114, MsgSyncType.Sync)]
        ResultCode Notify_UINetLoadRGunPC(ClientType client);

        /// <summary>
        ///  ok Notify_UINetLoadVUPPC
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(115, MsgSyncType.Sync)]
        ResultCode Notify_UINetLoadVUPPC(ClientType client, out string[] param);

        /// <summary>
        ///     Notify_UINetStartVUPPC
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(116, MsgSyncType.Sync)]
        ResultCode Notify_UINetStartVUPPC(ClientType client, out string[] param);

        /// <summary>
        ///     Notify_UINetLoadOfficerPC
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(117, MsgSyncType.Sync)]
        ResultCode Notify_UINetLoadOfficerPC(ClientType client);

        /// <summary>
        ///     Notify_UINetLoadSourcePC
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(118, MsgSyncType.Sync)]
        ResultCode Notify_UINetLoadSourcePC(ClientType client);

        /// <summary>
        ///     Notify_UINetLoadShiftPC
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(119, MsgSyncType.Sync)]
        ResultCode Notify_UINetLoadShiftPC(ClientType client);

        /// <summary>
        ///     !!V2.5
        ///     NotifyV25_xxUpdatedXML
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(120, MsgSyncType.Sync)]
        ResultCode NotifyV25_xxUpdatedXML(ClientType client, string param, out string arg1);

        /// <summary>
        ///     !!V2.5
        ///     NotifyV25_xxUpdatedExtraConfig
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(121, MsgSyncType.Sync)]
        ResultCode NotifyV25_xxUpdatedExtraConfig(ClientType client, string param);

        /// <summary>
        ///     !!V2.5
        ///     NotifyV25_xxFinishedRemoteUpdate
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(122, MsgSyncType.Sync)]
        ResultCode NotifyV25_xxFinishedRemoteUpdate(ClientType client, string param);

        /// <summary>
        ///     !!V2.5
        ///     NotifyV25_SGSetSysDate
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <returns>ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(123, MsgSyncType.Sync)]
        ResultCode NotifyV25_SGSetSysDate(ClientType client, string strTime);

        /// <summary>
        ///     !!V2.5
        ///     NotifyV25_NWGetNetworkInfo
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <returns>ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(124, MsgSyncType.Sync)]
        ResultCode NotifyV25_NWGetNetworkInfo(ClientType client, out string[] response, out string[] response2);

        /// <summary>
        ///     !!V2.5
        ///     NotifyV25_NWGetNetworkExtraInfo
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <returns>ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(125, MsgSyncType.Sync)]
        ResultCode NotifyV25_NWGetNetworkExtraInfo(ClientType client, out string[] response);

        /// <summary>
        ///     !!V2.5
        ///     NotifyV25_SGGetSysDate
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <returns>ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(126, MsgSyncType.Sync)]
        ResultCode NotifyV25_SGGetSysDate(ClientType client, out string[] param);

        /// <summary>
        ///     !!V2.5
        ///     NotifyV25_SGStartCAMVUP
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <returns>ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(127, MsgSyncType.Sync)]
        ResultCode NotifyV25_SGStartCAMVUP(ClientType client, string clientType, out string ResClientType);

        /// <summary>
        ///  ok Request_VSDeleteRecData
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <param name="vpuVersion">VPU type</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(128, MsgSyncType.Sync)]
        ResultCode Request_VSDeleteRecData(ClientType client, VpuType vpuVersion, string file);

        /// <summary>
        ///     Request_VSCancelToRecover
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(129, MsgSyncType.Sync)]
        ResultCode Request_VSCancelToRecover(ClientType client);

        /// <summary>
        ///     Request_VSDoP2Format
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <returns>ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(130, MsgSyncType.Sync)]
        ResultCode Request_VSDoP2Format(ClientType client, string slot, string formatType);

        /// <summary>
        ///  ok Request_VSDoFormat
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(131, MsgSyncType.Sync)]
        ResultCode Request_VSDoFormat(ClientType client, string slot);

        /// <summary>
        ///  ok Request_UISetBookmarkPC
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(132, MsgSyncType.Sync)]
        ResultCode Request_UISetBookmarkPC(ClientType client, string[] request);

        /// <summary>
        ///     !!V2.5
        ///     Request_VSDeleteRecData
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(133, MsgSyncType.Sync)]
        ResultCode RequestV25_VSDeleteRecData(ClientType client, string file);

        /// <summary>
        ///     !!V2.5
        ///     RequestV25_VSDoFormat
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <returns>ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(134, MsgSyncType.Sync)]
        ResultCode RequestV25_VSDoFormat(ClientType client, string slot);

        /// <summary>
        ///     VPUNet_GetBWCSearchResult
        /// </summary>
        /// <returns>BWCScanInfo response on UDP result acquired later</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(135, MsgSyncType.Sync)]
        BWCScanInfo VPUNet_GetBWCSearchResult();

        /// <summary>
        ///     VPUNet_SetPIScanTimeoutToV25
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(136, MsgSyncType.Sync)]
        bool VPUNet_SetPIScanTimeoutToV25(int timeout);

        /// <summary>
        ///  ok VPUNet_SetIsDispose
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(137, MsgSyncType.Sync)]
        void VPUNet_SetIsDispose(bool flg);

        /// <summary>
        ///     Request_SetIsDispose
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(138, MsgSyncType.Sync)]
        void Request_SetIsDispose(bool flg);

        /// <summary>
        ///     Notify_SetIsDispose
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(139, MsgSyncType.Sync)]
        void Notify_SetIsDispose(bool flg);

        /// <summary>
        /// for finding window targeted by AcitveX to be used by BWCPlayer.
        /// cannot replace by a simple function such as FindWindowEx whose input is simple so I have to get into it.
        /// I cannot use FindWindowEx or something since ActiveX control is located below the host exe on Windows managing window location.
        /// So I need to get through it.
        /// </summary>
        /// <param name="mainHandle">Main window</param>
        /// <param name="subHandle">Sub window</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(140, MsgSyncType.Sync)]
        void GetWindowHandle(out int mainHandle, out int subHandle);

        /// <summary>
        ///     CreateInstanceBWC
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(141, MsgSyncType.Sync)]
        ResultCode CreateInstanceBWC(string actXKey, VpuType vputype, ScreenType screenType, bool force);

        /// <summary>
        ///     ReleaseInstanceBWC
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(142, MsgSyncType.Sync)]
        void ReleaseInstanceBWC(string actXKey);

        /// <summary>
        ///  ok GetFrameRate
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param>
        /// <param name="ch">ch</param>
        /// <returns>Frame rate</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(143, MsgSyncType.Sync)]
        double GetFrameRate(string actXKey, int ch);

        /// <summary>
        /// The file is written of specified file. It is done in the file.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param>
        /// <param name="path">File path</param>
        /// <param name="fd">File Descriptor</param>
        /// <param name="len">Writing data</param>
        /// <param name="callKey">The data acquisition source file recognition key (since the problem occurred acquisition result can not be identified)</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(144, MsgSyncType.Async)]
        void FsWriteASync(string actXKey, string path, int fd, int len, string callKey);

        /// <summary>
        /// To do SetOnMetaEventLog： From PlayerActiveX
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(145, MsgSyncType.Sync)]
        void SetOnMetaEventLogEnabled(string actXKey, bool sw);

        /// <summary>
        /// Intermittent flag setting
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(146, MsgSyncType.Sync)]
        bool SetIntermittentRecord(string actXKey, bool isIntermittentRecord);
        /// <summary>
        /// BWCPlayer requires ActiveX to hide window when started at seekbar mode.
        /// This is because display is not nessesarry: no replacement for receiving image at playback during playback screen not displayed.
        /// If the window has already been hide, selection of MainWindow/SubWindow is irrelevant in case of screen hide: whichever  window to be used is decided by IsDualMonitor which is determined at Initialization.
        /// Screen beyond is hidden as 0x0.
        /// </summary>
        /// <param name="handleId">handleId</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(147, MsgSyncType.Sync)]
        void HideWindow(int handleId);

        /// <summary>
        /// Windows displaying of being hidden in ActiveX side.
        /// </summary>
        /// <param name="handleId">handleId</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(148, MsgSyncType.Sync)]
        void ShowWindow(int handleId);

        /// <summary>
        /// BWCPlayer screen moving to the main window: required since the position is selected among the screen settings and we need to notify the ActiveX side of the selection result.
        /// </summary>
        /// <param name="handleId">handleId</param> 
        /// <param name="x">x</param> 
        /// <param name="y">y</param> 
        /// <param name="width">width</param> 
        /// <param name="height">height</param> 
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(149, MsgSyncType.Sync)]
        void MoveWindow(int handleId, int x, int y, int width, int height);

        /// <summary>
        /// Window Ignore event
        /// </summary>
        /// <param name="isIgnoreEvent">While editing, Windows messaging might occur so this setting enable/disable the messaging.</param> 
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(150, MsgSyncType.Sync)]
        void SetWindowIgnoreEvent(bool isIgnoreEvent);

        /// <summary>
        /// Meta：Jump
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <param name="process_time">Playback time</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(151, MsgSyncType.Sync)]
        bool JumpMP4(string actXKey, int instance_id, string process_time);

        /// <summary>
        /// Meta：Add PlayList
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <param name="file_no">File No.</param>
        /// <param name="file_path">File path(e:/bwcmk4/event/abc_xxx/main_low.alf etc) </param>
        /// <param name="file_start">File start time</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(152, MsgSyncType.Sync)]
        bool AddPlayListMP4(string actXKey, int instance_id, int file_no, string file_path, string file_start);

        /// <summary>
        /// Meta：Save Thumbnail 
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <param name="process_time">Playback time</param>
        /// <param name="file_name">SSave file path</param>
        /// <param name="format">Picture format</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(153, MsgSyncType.Sync)]
        bool SaveThumbnailMP4(string actXKey, int instance_id, string process_time, string file_name, int format);

        /// <summary>
        /// Meta：Playback syncronization Jump 
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <param name="jump_time">Jump time</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(154, MsgSyncType.Sync)]
        bool PlaySyncJumpMP4(string actXKey, int instance_id, string jump_time);

        /// <summary>
        /// Meta：Play start after jumping to specified time 
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <param name="process_time">Playback time</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(155, MsgSyncType.Sync)]
        bool PlayByTimeMP4(string actXKey, int instance_id, string process_time);

        /// <summary>
        /// Meta：Set Play Time Range 
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <param name="play_end">End time</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(156, MsgSyncType.Sync)]
        bool SetPlayTimeRangeMP4(string actXKey, int instance_id, string play_end);

        /// <summary>
        /// Meta：Get Play Time Range
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <returns>Playback start time</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(157, MsgSyncType.Sync)]
        string GetPlayTimeRangeMP4(string actXKey, int instance_id);

        /// <summary>
        /// Meta：Playback time acquisition for playback instance. 
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <returns>Playback time</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(158, MsgSyncType.Sync)]
        string PlayTimeMP4(string actXKey, int instance_id);

        /// <summary>
        /// Meta：Playback start time acquisition for playback instance. 
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <returns>Playback start time</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(159, MsgSyncType.Sync)]
        string GetStartTimeMP4(string actXKey, int instance_id);

        /// <summary>
        /// Meta：Acquisition of playback terminal time for playback instance
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <returns>Playback termination time</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(160, MsgSyncType.Sync)]
        string GetEndTimeMP4(string actXKey, int instance_id);

        /// <summary>
        /// Meta：Time at the time of capture confirmation
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <returns>Time of capture</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(161, MsgSyncType.Sync)]
        string GetSnapShotTimeMP4(string actXKey, int instance_id);

        /// <summary>
        /// Meta：WindowsHandle acquisition processing(For asynchronous processing )
        /// </summary>
        /// <param name="mp4Handle">WindowHandle</param> 
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(162, MsgSyncType.Sync)]
        void GetWindowHandleMP4(out int mp4Handle);

        /// <summary>
        /// Acquisition of BWC4 IP address
        /// </summary>
        /// <returns>BWC4 IP address</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(163, MsgSyncType.Sync)]
        string VPUNet_GetFEIPAddress();

        /// <summary>
        /// Extended scan for PI communication
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="ip">Communication destination IP address</param>
        /// <param name="port_no">Communication destination port number</param>
        /// <param name="systemname">Device type</param>
        /// <returns>Response received</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(164, MsgSyncType.Sync)]
        int EvScanAuthEx(string actXKey, string ip, int port_no, string systemname);

        /// <summary>
        /// Generation of challenge code during authentication
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>challenge code</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(165, MsgSyncType.Sync)]
        string EvGetChallengeCodeEx(string actXKey);

        /// <summary>
        /// Connection with namespace during authentication  
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="ip">IP address</param>
        /// <param name="port_no">Port number</param>
        /// <param name="systemname">Device type</param>
        /// <param name="rcode">Return value of challenge code</param>
        /// <returns>Response received</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(166, MsgSyncType.Sync)]
        int EvConnectServerEx_Auth(string actXKey, string ip, int port_no, string systemname, string rcode);

        /// <summary>
        /// Authentication register processing for extension PI communication 
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="ip">Communication destination IP</param>
        /// <param name="port_no">Destination port numbe</param>
        /// <param name="systemname">Device type</param>
        /// <returns>Response received</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(167, MsgSyncType.Sync)]
        int EvRegisterAuthEx(string actXKey, string ip, int port_no, string systemname);

        /// <summary>
        /// VpuEvControl：Scan for PI communication
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>Response confirmation</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(168, MsgSyncType.Sync)]
        long VpuEvControl_EVScanAuth(string actXKey);

        /// <summary>
        /// VpuEvControl：Acquisition of challenge code
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>Challenge code</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(169, MsgSyncType.Sync)]
        string VpuEvControl_EVGetChallengeCode(string actXKey);

        /// <summary>
        /// VpuEvControl：Recognizing communication with authentication destination
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="rcode">Challenge code</param>
        /// <returns>Response confirmation</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(170, MsgSyncType.Sync)]
        long VpuEvControl_EVConnectServerAuth(string actXKey, string rcode);

        /// <summary>
        /// VpuEvControl：Acquisition of authentication result for registration
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>Response confirmation</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(171, MsgSyncType.Sync)]
        long VpuEvControl_EVRegisterAuth(string actXKey);

        /// <summary>
        /// CreateBWCNet：Create BWC VPU communication library 
        /// </summary>
        /// <param name="clientType">Client type</param>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(172, MsgSyncType.Sync)]
        bool CreateBWCNet(ClientType clientType, string actXKey);

        /// <summary>
        /// BWCNet_SetIsDispose
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(173, MsgSyncType.Sync)]
        void BWCNet_SetIsDispose(bool flg);

        /// <summary>
        /// BWCNet_SearchDevice
        /// </summary>
        /// <param name="authInfo">IoT authentication settings information</param>
        /// <param name="broadCastAddress">broadCastAddress</param>
        /// <param name="piSearchTime">piSearchTime</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(174, MsgSyncType.Sync)]
        void BWCNet_SearchDevice(IoTAuthInfoCFG authInfo,string broadCastAddress, int piSearchTime, bool boNoLog);

        /// <summary>
        /// BWCNet_GetSearchResult
        /// </summary>
        /// <returns>BWCScanInfo</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(175, MsgSyncType.Sync)]
        BWCScanInfo BWCNet_GetSearchResult(bool boNoLog);

        /// <summary>
        /// BWCNet_RegisterAuth
        /// </summary>
        /// <param name="authInfo">IoT authentication settings information</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(176, MsgSyncType.Sync)]
        void BWCNet_RegisterAuth(IoTAuthInfoCFG authInfo);

        /// <summary>
        /// BWCNet_connextV4
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="authInfo">IoT authentication settings information</param>
        /// <returns>BWCPlayer_CONNECT_OK</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(177, MsgSyncType.Sync)]
        VPUNetConnectRetCD BWCNet_Connect(string ipAddress, IoTAuthInfoCFG authInfo);

        /// <summary>
        /// BWCNet_disconecct
        /// </summary>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(178, MsgSyncType.Sync)]
        bool BWCNet_Disconnect();

        /// <summary>
        /// BWCNet_IsAliveBWC
        /// </summary>
        /// <returns>Behavioral condition of BWC（true False）</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(179, MsgSyncType.Sync)]
        bool BWCNet_IsAliveBWC();

        /// <summary>
        /// BWCNet_SendRequest
        /// </summary>
        /// <param name="request">Request parameter list</param>
        /// <returns>Response parameter list</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(180, MsgSyncType.Sync)]
        string[] BWCNet_SendRequest(string[] request);

        /// <summary>
        /// BWCNet_GetFileList
        /// </summary>
        /// <param name="ipAddress">Destination ip address</param>
        /// <returns>list of event (folder) name</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(181, MsgSyncType.Sync)]
        string[] BWCNet_GetFileList(string ipAddress);

        /// <summary>
        /// Fetches the bookmark file named by filename from the given event on the body-worn unit
        /// at ipAddress. The bool result only tells success from failure, so a caller must check it
        /// before reading the file locally.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(182, MsgSyncType.Sync)]
        bool BWCNet_DownloadBookMarkFile(string ipAddress,string eventName,string filename);

        /// <summary>
        /// Reads the stream settings of the body-worn unit at ipAddress and returns them as a
        /// BWCStreamSetting object. Like the other BWCNet getters here, it takes no ActiveX key and
        /// is addressed only by IP.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(183, MsgSyncType.Sync)]
        BWCStreamSetting BWCNet_GetStreamSetting(string ipAddress);

        /// <summary>
        /// Reads the time settings of the body-worn unit at ipAddress and returns them as a
        /// BWCTimeSetting object. It is addressed only by IP, with no ActiveX key.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(184, MsgSyncType.Sync)]
        BWCTimeSetting BWCNet_GetTimeSetting(string ipAddress);

        /// <summary>
        /// Reads the classify tag list of the body-worn unit at ipAddress and returns it as a
        /// ClassifyTagList. This is the last of four IP-addressed getters with IDs 182 to 185.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(185, MsgSyncType.Sync)]
        ClassifyTagList BWCNet_GetClassifyTagList(string ipAddress);

        /// <summary>
        /// NoiseReductionMode:
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(186, MsgSyncType.Sync)]
        bool NoiseReductionMode(string actXKey, int instance_id, int effectMode);

        /// <summary>
        /// MicBFAngle:
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(187, MsgSyncType.Sync)]
        bool MicBFAngle(string actXKey, int instance_id, double dAngleH, double dAngleV, int directionNo);

        /// <summary>
        /// Save final connection VPU type.
        /// Used for disabling connection thread communication when response of VPU communication is late.
        /// </summary>
        /// <param name="lastVPUType">lastVPUType</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(188, MsgSyncType.Sync)]
        void VPUNet_SetLastConnectVPUType(VpuType lastVPUType);

        /// <summary>
        /// Acquisition of final connection VPU type.
        /// Used for disabling connection thread communication when response of VPU communication is late.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(189, MsgSyncType.Sync)]
        VpuType VPUNet_GetLastConnectVPUType();

        /// <summary>
        /// Acquisition of stream setting: P ratio (FORMAT_P_RATIO_50or09or03, FORMAT_P_RATIO_625or597or04)
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="instance_id">Instance ID (0/1)</param>
        /// <returns>True: success, False: failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(190, MsgSyncType.Sync)]
        bool SetStreamFormat(string actXKey, int instance_id, int format);

        /// <summary>
        /// This format request is declared MsgSyncType.Async and returns void, so the result is not
        /// delivered through this call. quick picks the format kind and timeoutSec sets the wait
        /// limit in seconds, while the synchronous Request_VSDoFormat (131) returns a ResultCode.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(191, MsgSyncType.Async)]
        void Request_VSDoFormatASync(ClientType client, string slot, bool quick, int timeoutSec);

        /// <summary>
        /// about SetParams：To set SetParam in sync manner. Return false if corresponding paramer cannot be found.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="aPrmList">List of SetParams</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(192, MsgSyncType.Sync)]
        bool SetParams(string actXKey, List<SetParamData> aPrmList, bool boNoLog);

        /// <summary>
        /// about SetParams：To set VPUEvControl_SetParam in sync manner. Return false if corresponding paramer cannot be found.
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="aPrmList">List of SetParams</param> 
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(193, MsgSyncType.Sync)]
        bool VpuEvControl_SetParams(string actXKey, List<SetParamData> aPrmList, bool boNoLog);

        /// <summary>
        /// BWCNet_GetConfigData
        /// </summary>
        /// <param name="ipAddress">Destination ip address</param>
        /// <returns>List of event (folder) name</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(194, MsgSyncType.Sync)]
        BWCmk4ConfigData BWCNet_GetConfigData(string ipAddress);

        /// <summary>
        /// BWCNet_SendNotify
        /// </summary>
        /// <param name="notifyMsg">Registered message</param>
        /// <returns>True: success, false:Failure</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(195, MsgSyncType.Sync)]
        bool BWCNet_SendNotify(string[] notifyMsg);

        /// <summary>
        /// Sets judgeStatus to whether aUrl names a directory. The bool return is separate from
        /// that answer, so a false return means the check itself failed and judgeStatus should not
        /// be trusted.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(196, MsgSyncType.Sync)]
        bool JudgeNameIsDirectory(string actXKey, string aUrl, out bool judgeStatus);

        /// <summary>
        /// This is the list form of JudgeNameIsDirectory. judgeStatusList is meant to line up index
        /// by index with aUrlList, for example two URLs give two bools. The bool return reports
        /// whether the whole check succeeded.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(197, MsgSyncType.Sync)]
        bool JudgeNameListIsDirectory(string actXKey, List<string> aUrlList, out List<bool> judgeStatusList);

        /// <summary>
        /// Sets judgeStatus to whether the file at aUrl exists. As with JudgeNameIsDirectory, the
        /// return value reports whether the check ran, not whether the file exists.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(198, MsgSyncType.Sync)]
        bool JudgeFileIsExist(string actXKey, string aUrl, out bool judgeStatus);

        /// <summary>
        /// This is the list form of JudgeFileIsExist, with one judgeStatusList entry for each entry
        /// in aUrlList, in the same order. The return value only tells whether the check ran.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(199, MsgSyncType.Sync)]
        bool JudgeFileListIsExist(string actXKey, List<string> aUrlList, out List<bool> judgeStatusList);

        /// <summary>
        /// Reads the file at aUrl and returns its text in xmlText. The bool return reports success,
        /// and xmlText should be used only when it is true.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(200, MsgSyncType.Sync)]
        bool ReadXmlFromFile(string actXKey, string aUrl, out string xmlText);

        /// <summary>
        ///  NotifyV25_SGSetSysDate
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <returns>ResultCode</returns>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(201, MsgSyncType.Sync)]
        ResultCode BWCNotify_SGSetSysDate(ClientType client, string strTime);

        /// <summary>
        /// This is the body-worn counterpart of NotifyV25_xxFinishedRemoteUpdate (122), with the
        /// same ClientType and string param shape. Its ID is 202, next to BWCNotify_SGSetSysDate
        /// (201).
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(202, MsgSyncType.Sync)]
        ResultCode BWCNotify_xxFinishedRemoteUpdate(ClientType client, string param);

        /// <summary>
        ///  BWCRequest_VSDeleteRecData
        /// </summary>
        /// <param name="client">Send request client side ID</param>
        /// <param name="eventId">Event ID</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(203, MsgSyncType.Sync)]
        ResultCode BWCRequest_VSDeleteRecData(ClientType client, string eventId);

        /// <summary>
        /// Sends an SD format request to the body-worn unit, and boForce is passed through as
        /// given. It is synchronous, so the caller waits for the ResultCode, unlike
        /// Request_VSDoFormatASync.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(204, MsgSyncType.Sync)]
        ResultCode BWCRequest_BWSDFormat(ClientType client, bool boForce);

        /// <summary>
        /// Reports upload progress to the body-worn unit. type is a BWCmk4ProgressType and remain
        /// is passed as an int count. The outcome comes back synchronously as a ResultCode.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(205, MsgSyncType.Sync)]
        ResultCode BWCRequest_BWUploadProgress(ClientType client, BWCmk4ProgressType type, int remain);

        /// <summary>
        /// BWCAlive:
        /// </summary>
        /// <param name="aTOmsBEF">before</param>
        /// <param name="aTOmsAFT">after</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(206, MsgSyncType.Sync)]
        bool BWCNet_PIAlive(int aTOmsBEF, int aTOmsAFT, bool noLog);

        /// <summary>
        /// FsReadEx:
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="fd">File Descriptor</param>
        /// <param name="len">Byte number</param>
        /// <param name="readLen">Number of bytes actually acquired</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(207, MsgSyncType.Sync)]
        string FsReadEx(string actXKey, int fd, int len, out int readLen);

        /// <summary>
        /// FsCloseEx:
        /// </summary>
        /// <param name="actXKey">ActiveX management key</param> 
        /// <param name="fd">File Descriptor</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(208, MsgSyncType.Sync)]
        void FsCloseEx(string actXKey, int fd);

        /// <summary>
        /// FsOpenEx:
        /// </summary>
        /// <param name="ipAddress">Target ipAddress</param>
        /// <param name="eventName">Event name</param>
        /// <param name="filename">File name</param>
        /// <param name="openflag">File open flag</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(209, MsgSyncType.Sync)]
        int BWCNet_FsOpen(string ipAddress,string eventName, string filename, int openflag, string carset);

        /// <summary>
        /// Sets the camera view area for the given key. movement is nullable, so a call may leave
        /// it unset. The two bool flags are separate switches, for execution and for view
        /// execution, and this method uses ID 210.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(210, MsgSyncType.Sync)]
        bool SetCameraViewMode(string actXKey, string scrollKey,ViewAreaType viewMode, int? movement,Resolution resolution,bool executionFrag,bool viewExecutionFrag);

        /// <summary>
        /// Reads the current view mode and movement back for either the main view (main true) or
        /// the other view. Unlike the setter, movement comes back as a plain int and not a nullable
        /// one. This is the last ID in the list, 211, so any new method should take the next
        /// number.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(211, MsgSyncType.Sync)]
        bool GetCameraViewMode(bool main, out ViewAreaType viewMode, out int movement);
    }
}
