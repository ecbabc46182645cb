using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    #region COM_DEFINITION
    #endregion

    #region	COM_INTERFACE
    //*****************************************************************************
    //***** WMFORMAT.DLL I/F
    //*****************************************************************************
    [ComImport]
    [ComVisible(true)]
    [Guid("96406BDB-2B2B-11D3-B36B-00C04F6108FF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWMProfile
    {
        //*************************************************************************
        //***** IWMProfile method table
        //*************************************************************************
        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int GetVersion([Out]IntPtr pdwVersion);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int GetName([Out] StringBuilder pwszName, [In, Out] ref int pcchName);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int SetName([In] String pwszName);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int GetDescription([Out] StringBuilder pwszDescription, [In, Out] ref int pcchDescription);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int SetDescription([In] String pwszDescription);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int GetStreamCount(out int pcStreams);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int GetStream([In]int dwStreamIndex, [Out]IntPtr ppConfig);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int GetStreamByNumber([In]Int16 wStreamNum, out IntPtr ppConfig);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int RemoveStream([In]IntPtr pConfig);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int RemoveStreamByNumber([In]Int16 wStreamNum);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int AddStream([In]IntPtr pConfig);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int ReconfigStream([In]IntPtr pConfig);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int CreateNewStream([In] [MarshalAs(UnmanagedType.LPStruct)] Guid guidStreamType, out IntPtr ppConfig);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int GetMutualExclusionCount(out Int32 pcME);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int GetMutualExclusion([In]Int32 dwMEIndex, out IntPtr ppME);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int RemoveMutualExclusion([In]IntPtr pME);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int AddMutualExclusion([In]IntPtr pME);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int CreateNewMutualExclusion(out IntPtr ppME);
    }
    #endregion

    #region	COM_INTERFACE
    //*****************************************************************************
    //***** WMFORMAT.DLL I/F
    //*****************************************************************************
    /// <summary>
    /// IWMProfileManager Interface
    /// </summary>
    //-----------------------------------------------------------------------------
    [ComImport]
    [ComVisible(true)]
    [Guid("D16679F2-6CA0-472D-8D31-2F5D55AEE155")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWMProfileManager
    {
        //*************************************************************************
        //***** IWMProfileManager method table
        //*************************************************************************
        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int CreateEmptyProfile([In]IntPtr dwVersion, out IWMProfile ppProfile);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int LoadProfileByID([In] [MarshalAs(UnmanagedType.LPStruct)] Guid guidProfile, out IWMProfile ppProfile);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int LoadProfileByData([In] String pwszProfile, out IWMProfile ppProfile);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int SaveProfile([In]IWMProfile pIWMProfile, [Out] StringBuilder pwszProfile, [In] [Out] ref int pdwLength);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int GetSystemProfileCount(out Int32 pcProfiles);

        /// <returns>HRESULT</returns>
        //---------------------------------------------------------------
        [PreserveSig]
        int LoadSystemProfile([In]Int32 dwProfileIndex, out IWMProfile ppProfile);
    }
    #endregion
}
