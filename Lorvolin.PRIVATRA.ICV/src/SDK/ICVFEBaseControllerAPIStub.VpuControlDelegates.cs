/*
 * Declares the private delegate types behind ICVFEBaseControllerAPIStub's VpuControl_ calls, with
 * one delegate per call, inside one part of the partial class, and no fields or methods. Names are
 * grouped by prefixes such as ConfigIF_, DVDOpeIF_, LiveOpeIF_ and RestoreIF_, and the list runs
 * roughly in name order. ICVFEBaseUIAPIStub in this document shows how these are used: a delegate
 * of this kind is built over the stub's own method, and its Method property supplies the
 * MethodInfo passed to CreateMessageData. Because of that, each delegate's parameter types, out
 * modifiers and return type must match the method it is built over, or construction fails at
 * compile time. Being private, these types are visible only inside this class's partial parts.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using static Lorvolin.PRIVATRA.ICV.FE.Error;
using FEBase = Lorvolin.PRIVATRA.ICV.SDK.FEBase;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
    {

        #region Delegate Declaration
        
		    /// <summary>
		    /// The parameter type is FEBase.OfficerInfo. In this file the FEBase alias points to
		    /// Lorvolin.PRIVATRA.ICV.SDK.FEBase, not to FESDK as the same alias does in the UI stub
		    /// file, so a method paired with this delegate must take that exact type.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetOfficerInfoDelegate(FEBase.OfficerInfo info);
		    
		    
		    /// <summary>
		    /// PCSetInfo and PCSetInfoVer25 are separate parameter types, so each needs its own
		    /// delegate even though both return ResultCode.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetPCSetInfoDelegate(FESDK.PCSetInfo info);
		    
		    
		    /// <summary>
		    /// Takes FESDK.PCSetInfoVer25, so a method taking plain PCSetInfo cannot be bound to
		    /// this delegate.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetPCSetInfoVer25Delegate(FESDK.PCSetInfoVer25 info);
		    
		    
		    /// <summary>
		    /// Takes two value parameters, the int interval first and the bool switch second, and a
		    /// bound method must declare them in that order.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetPollIntervalDelegate(int pollInterval, bool pollEnabled);
		    
		    
		    /// <summary>
		    /// Has the one-argument, ResultCode-returning shape that most ConfigIF_ setters in this
		    /// list share.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetProgramedRecordInfoDelegate(FESDK.ProgramedRecordInfo info);
		    
		    
		    /// <summary>
		    /// The Ver25 counterpart of the delegate above, differing only in its
		    /// FESDK.ProgramedRecordInfoVer25 parameter.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetProgramedRecordInfoVer25Delegate(FESDK.ProgramedRecordInfoVer25 info);		    
		    
		    /// <summary>
		    /// RadarGunInfo setter; its Ver25 form follows with its own parameter type.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetRadarGunInfoDelegate(FESDK.RadarGunInfo info);
		    
	    /// <summary>
	    /// Takes FESDK.RadarGunInfoVer25 and otherwise matches the delegate above.
	    /// </summary>
	    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetRadarGunInfoVer25Delegate(FESDK.RadarGunInfoVer25 info);
		    
		    
		    /// <summary>
		    /// RecordInfo setter returning ResultCode; its Ver25 form follows.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetRecordInfoDelegate(FESDK.RecordInfo info);
		    
		    
		    /// <summary>
		    /// Takes FESDK.RecordInfoVer25.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetRecordInfoVer25Delegate(FESDK.RecordInfoVer25 info);
		    
		    
		    /// <summary>
		    /// Parameter names such as ssdInfo have no effect on which methods can bind; only the
		    /// types, the modifiers and the return type do.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetSSDInfoDelegate(FESDK.SSDInfo ssdInfo);
		    
		    
		    /// <summary>
		    /// SSLInfo setter with the same one-argument ResultCode shape.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetSSLInfoDelegate(FESDK.SSLInfo sslInfo);
		    
	    /// <summary>
	    /// The address is a plain string, so nothing in this signature restricts its format or
	    /// rules out empty or null.
	    /// </summary>
	    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetServerAddrDelegate(string ipAddress);
		    
		    
		    /// <summary>
		    /// TimeInfo setter; its Ver25 form follows.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetTimeInfoDelegate(FESDK.TimeInfo info);
		    
		    
		    /// <summary>
		    /// Takes FESDK.TimeInfoVer25.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetTimeInfoVer25Delegate(FESDK.TimeInfoVer25 info);
		    
	    /// <summary>
	    /// TriggerFilterInfo setter, which has no Ver25 counterpart in this list.
	    /// </summary>
	    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetTriggerFilterInfoDelegate(FESDK.TriggerFilterInfo info);
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetUDEModeInfoDelegate(FESDK.UDEModeInfo info);
		    
		    
		    /// <summary>
		    /// VideoAllocationInfo setter; its Ver25 form follows.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetVideoAllocationInfoDelegate(FESDK.VideoAllocationInfo info);
		    
		    
		    /// <summary>
		    /// Takes FESDK.VideoAllocationInfoVer25.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetVideoAllocationInfoVer25Delegate(FESDK.VideoAllocationInfoVer25 info);
		    
		    
		    /// <summary>
		    /// eachInfo is an untyped object array passed alongside a FESDK.ConfigApplication, so
		    /// this signature does not fix the element types.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetVpuInfoDelegate(object[] eachInfo, FESDK.ConfigApplication configData);
		    
		    
		    /// <summary>
		    /// WLANInfo setter; its Ver25 form follows.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetWLANInfoDelegate(FESDK.WLANInfo info);
		    
		    
		    /// <summary>
		    /// WLANInfoVer25 is written without the FESDK. prefix its neighbours use and is
		    /// resolved through this file's using directives.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SetWLANInfoVer25Delegate(WLANInfoVer25 info);
		    
		    
		    /// <summary>
		    /// Takes a single bool, named ajustTimeZone, and returns ResultCode.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_ConfigIF_SynchronizeTimeDelegate(bool ajustTimeZone);
        
		    
		    /// <summary>
		    /// Returns a plain int instead of a ResultCode, unlike the DVDOpeIF_LastError delegate
		    /// after it.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate int VpuControl_DVDOpeIF_BurnCountDelegate();
		    
		    
		    /// <summary>
		    /// Parameterless, and it returns a ResultCode rather than taking one.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_DVDOpeIF_LastErrorDelegate();
		    
		    
		    /// <summary>
		    /// Returns nothing; the command arrives as an int, then a string, then an int id, in
		    /// that order.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_ExtendCommandDelegate(int cmd, string param, int id);
		    
		    
		    /// <summary>
		    /// The object-in, object-out form of the extend command, taking only the int command
		    /// and one object.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate object VpuControl_ExtendCommandObjectDelegate(int cmd, object param);
		    
		    
		    /// <summary>
		    /// The address comes back through an out string, while the return value carries the
		    /// ResultCode.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_GetBEServerAddressDelegate(out string uploadServerip);
		    
		    
		    /// <summary>
		    /// Void with a single out List&lt;string&gt;, so any C# method bound to it must assign
		    /// the list before returning.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_GetBWCLastErrorLogDelegate(out List<string> errorlog);
		    
		    
		    /// <summary>
		    /// Returns ResultCode and hands back a BWCNetworkList through out.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_GetBWCNetworkInfoDelegate(out BWCNetworkList bwcNetworkList);
		    
		    
		    /// <summary>
		    /// Returns BWCScanInfo directly, the same type BwcUI_ScanBroadCastAsyncResult in the UI
		    /// stub carries.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate BWCScanInfo VpuControl_GetBWCSearchResultDelegate();
		    
		    
		    /// <summary>
		    /// Twelve out bools: isConnectBwc1 and isConnectBwc2, then isConnectBLEBwc1 through
		    /// isConnectBLEBwc10. A bound method must declare all twelve in this order and assign
		    /// each one.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_GetBWCStateDelegate(out bool isConnectBwc1, out bool isConnectBwc2, out bool isConnectBLEBwc1, out bool isConnectBLEBwc2, out bool isConnectBLEBwc3, out bool isConnectBLEBwc4, out bool isConnectBLEBwc5, out bool isConnectBLEBwc6, out bool isConnectBLEBwc7, out bool isConnectBLEBwc8, out bool isConnectBLEBwc9, out bool isConnectBLEBwc10);
		    
		    
		    /// <summary>
		    /// Parameterless getter of FESDK.FrameRate; the SetViewQuality delegate further down
		    /// takes the same type as its second argument.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate FESDK.FrameRate VpuControl_GetFrameRateDelegate();
		    
		    
		    /// <summary>
		    /// Returns InternalMode, the type that StealthApplication_SetSDKModeASyncResult in the
		    /// UI stub also passes.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate InternalMode VpuControl_GetModeDelegate();
		    
		    
		    /// <summary>
		    /// Read side of the recheck-stop flag; SetRecheckStop further down takes a bool and
		    /// returns nothing.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_GetRecheckStopDelegate();
		    
		    
		    /// <summary>
		    /// RecorderStatus arrives through out, with the ResultCode as the return value.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_GetRecorderStatusDelegate(out RecorderStatus recorderStatus);	    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate SwitchValueDefaultOff VpuControl_GetUploadDuringRecDelegate();
		    
		    
		    /// <summary>
		    /// Read side of the first parameter of the SetViewQuality delegate.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ViewQuality VpuControl_GetViewQualityDelegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate string VpuControl_GetVpuDateInfoDelegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_GetVpuURDelegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate VpuType VpuControl_GetVpuVersionDelegate();
		    
		    
		    /// <summary>
		    /// Two out values of different types, WLAN1Device first and WLAN2Device second.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_GetWirelessDeviceInfoDelegate(out WLAN1Device wlan1Device, out WLAN2Device wlan2Device);
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsOpenFrontLidDelegate();
		    
		    
		    /// <summary>
		    /// From here through IsVpuVerGet every delegate is parameterless and returns bool. They
		    /// share one shape, so any of them could bind any such method; only the names keep each
		    /// call's delegate distinct.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpu4000Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuBackgroundRecDelegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuFiveFieldsDelegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuServerRangDelegate();
		    
		    
		    /// <summary>
		    /// IsVpuVer20_60 is the only Ver20 entry; the Ver30 entries follow.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer20_60Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_100Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_110Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_120Delegate();
		    
		    
		    /// <summary>
		    /// IsVpuVer30_12 is a different name from IsVpuVer30_120 above and sorts after it.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_12Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_130Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_20Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_30Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_40Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_50Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_51Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_60Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_70Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_80Delegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer30_90Delegate();
		    
		    
		    /// <summary>
		    /// The only Ver40 entry in the list.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVer40_20Delegate();
		    
		    
		    /// <summary>
		    /// The last of the parameterless bool queries.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_IsVpuVerGetDelegate();
		    
		    
		    /// <summary>
		    /// Takes an LPRModeType as input and returns the ShutterSpeedValue through out.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_LiveOpeIF_GetCameraSutterSpeedDelegate(LPRModeType mode, out ShutterSpeedValue speed);
		    
		    
		    /// <summary>
		    /// Same mode-in pattern, with an int magnification as the out value.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_LiveOpeIF_GetCameraZoomTargetDelegate(LPRModeType mode, out int magnification);
		    
		    
		    /// <summary>
		    /// Yields LPRModeType through out, the type the two delegates above take as input.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_LiveOpeIF_GetLPRModeDelegate(out LPRModeType lprMode);
		    
		    
		    /// <summary>
		    /// Outputs FEBase.OfficerInfo, resolved through this file's SDK.FEBase alias, which is
		    /// the same type ConfigIF_SetOfficerInfo takes.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_LiveOpeIF_GetOfficerInfoDelegate(out FEBase.OfficerInfo info);
		    
		    
		    /// <summary>
		    /// The out value is a whole ConnectingStatus array rather than a single status.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_LiveOpeIF_GetPhysicalConnectedCameraAudioDelegate(out ConnectingStatus[] cameraStatus);
		    
		    
		    /// <summary>
		    /// Takes streamId by value and yields videoCh through out.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_LiveOpeIF_GetPresetSelectionDelegate(int streamId, out int videoCh);
		    
		    
		    /// <summary>
		    /// Outputs target and then own; the SetRadarGunSpeed delegate below takes the same two
		    /// ints in the same order.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_LiveOpeIF_GetRadarGunSpeedDelegate(out int target, out int own);
		    
		    
		    /// <summary>
		    /// Its only output is a streamId, the value the delegate above takes as input.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_LiveOpeIF_GetStreamSelectionDelegate(out int streamId);
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_LiveOpeIF_IsMainCameraOnDelegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_LiveOpeIF_IsRecordingDelegate();
		    
		    
		    /// <summary>
		    /// Input counterpart of GetRadarGunSpeed, taking target and own as plain ints.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_LiveOpeIF_SetRadarGunSpeedDelegate(int target, int own);
		    
		    
		    /// <summary>
		    /// Bool query of the RestoreIF_ group; StartRestore and StopRestore follow, both
		    /// parameterless and returning ResultCode.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool VpuControl_RestoreIF_IsRestoringDelegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_RestoreIF_StartRestoreDelegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_RestoreIF_StopRestoreDelegate();
		    
		    
		    /// <summary>
		    /// Void setter taking an ArchiveDetailMode.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_SetArchiveModeDetailDelegate(ArchiveDetailMode archiveDetailMode);
		    
		    
		    /// <summary>
		    /// Void setter taking an UploadType.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_SetAutoUploadModeDelegate(UploadType mode);
		    
		    
		    /// <summary>
		    /// Unlike the void setters around it, this one returns ResultCode; brightness is a
		    /// plain int.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_SetBrightnessDelegate(int brightness);
		    
		    
		    /// <summary>
		    /// Void setter whose bool parameter is named CameraIROperation.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_SetCameraIROperationDelegate(bool CameraIROperation);
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_SetExitConnectLoopDelegate(bool value);
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_SetOfficerListDynamicUpdateDelegate(bool dynamic);
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_SetRecheckStopDelegate(bool value);
		    
		    
		    /// <summary>
		    /// Sets ViewQuality and FESDK.FrameRate together, the two values the GetViewQuality and
		    /// GetFrameRate delegates read separately.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_SetViewQualityDelegate(ViewQuality quality, FESDK.FrameRate frameRate);
		    
		    
		    /// <summary>
		    /// The lock and unlock delegates return ResultCode; the skip variant after them returns
		    /// nothing.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_UILockUDEUploadDelegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_UIUnlockUDEUploadDelegate();
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_UIUnlockUDEUploadSkipDelegate();
		    
		    
		    /// <summary>
		    /// Parameterless and returning ResultCode.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate ResultCode VpuControl_UnlockSDKDelegate();
		    
		    
		    /// <summary>
		    /// Width and height as ints; the sub-view delegate below has the same signature but is
		    /// a separate type.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_VideoViewMain_ResizeDelegate(int width, int height);
		    
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void VpuControl_VideoViewSub_ResizeDelegate(int width, int height);
        #endregion Delegate Declaration

       
    }
}
