/*
 * Turns each call on the main controller API interface into a message sent through the inherited
 * ICVAPISender, so a client can drive the controller as if it were calling local methods. Every
 * public method takes the same path: it makes a trace call, gets its own MethodInfo through a
 * private delegate, packs its parameters into an object array in declaration order, builds a
 * message with CreateMessageData and sends it with SMsg. Methods with a return value convert the
 * reply's ApiReturn with DataContractUtil.toObject, using the method's declared return type.
 * Methods with out parameters also pass the reply's ApiOutData through CreateResponseOutParam and
 * read the out values back by position. The nested API class supplies the integer ids used in each
 * method's ICVAPIAttribute, and the stub adds no instance fields of its own.
 */
#pragma warning disable 1591

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Diagnostics;
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.Util;
    using Lorvolin.PRIVATRA.ICV.BEC;
    
    /// <summary>
    /// Client-side stub for the main controller API. Each public method packs its arguments into an
    /// object array, builds a message from its own MethodInfo, and sends it through SMsg. The
    /// ICVAPIAttribute on each method carries the API id and the sync type (MST_WAIT or
    /// MST_NOWAIT).
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVBECMainControllerAPIStub : ICVAPISender, IICVBECMainControllerAPI
    {
        /// <summary>
        /// API番号（API.csのICVBECMainControllerAPIの順）
        /// </summary>
        private static class API
        {
            /// <summary>
            /// Each constant casts a member of the ICVBECMainControllerAPI enum to int. Casting an
            /// enum constant gives a constant expression, so these values can be used as arguments
            /// of the ICVAPIAttribute lines below, which accept only constants. The id a method
            /// carries therefore follows the enum member's value, not the position of the constant
            /// in this list, so reordering these lines changes nothing.
            /// </summary>
            public const int API_GetSearchName = (int)ICVBECMainControllerAPI._GetSearchName;
            public const int API_GetSearchDetailInfo = (int)ICVBECMainControllerAPI._GetSearchDetailInfo;
            public const int API_Search = (int)ICVBECMainControllerAPI._Search;
            public const int API_SimpleSearch = (int)ICVBECMainControllerAPI._SimpleSearch;
            public const int API_GetThumbnail = (int)ICVBECMainControllerAPI._GetThumbnail;
            public const int API_GetDataArchiverInformation = (int)ICVBECMainControllerAPI._GetDataArchiverInformation;
            public const int API_GetDriveList = (int)ICVBECMainControllerAPI._GetDriveList;
            public const int API_GetContentsDetInfo = (int)ICVBECMainControllerAPI._GetContentsDetInfo;
            public const int API_GetCntrlDisplayInfo = (int)ICVBECMainControllerAPI._GetCntrlDisplayInfo;
            public const int API_HistoryClear = (int)ICVBECMainControllerAPI._HistoryClear;
            public const int API_RuleAdd = (int)ICVBECMainControllerAPI._RuleAdd;
            public const int API_RuleAllDelete = (int)ICVBECMainControllerAPI._RuleAllDelete;
            public const int API_RuleDelete = (int)ICVBECMainControllerAPI._RuleDelete;
            public const int API_ShortcutChange = (int)ICVBECMainControllerAPI._ShortcutChange;
            public const int API_ShortcutUpdate = (int)ICVBECMainControllerAPI._ShortcutUpdate;
            public const int API_ShortcutNew = (int)ICVBECMainControllerAPI._ShortcutNew;
            public const int API_ShortcutDelete = (int)ICVBECMainControllerAPI._ShortcutDelete;
            public const int API_Property = (int)ICVBECMainControllerAPI._Property;
            public const int API_PropertyFile = (int)ICVBECMainControllerAPI._PropertyFile;
            public const int API_GetLoginHistoryInfo = (int)ICVBECMainControllerAPI._GetLoginHistoryInfo;
            public const int API_AdvApply = (int)ICVBECMainControllerAPI._AdvApply;
            public const int API_CaseFileEditCheck = (int)ICVBECMainControllerAPI._CaseFileEditCheck;
            public const int API_CaseFileAdd = (int)ICVBECMainControllerAPI._CaseFileAdd;
            public const int API_CaseFileDelete = (int)ICVBECMainControllerAPI._CaseFileDelete;
            public const int API_GetUserPermissionInfo = (int)ICVBECMainControllerAPI._GetUserPermissionInfo;
            public const int API_PlayVideo = (int)ICVBECMainControllerAPI._PlayVideo;
            public const int API_PlayVideoCancel = (int)ICVBECMainControllerAPI._PlayVideoCancel;
            public const int API_DeleteVideo = (int)ICVBECMainControllerAPI._DeleteVideo;
            public const int API_DeleteVideoCancel = (int)ICVBECMainControllerAPI._DeleteVideoCancel;
            public const int API_Verify = (int)ICVBECMainControllerAPI._Verify;
            public const int API_VerifyStart = (int)ICVBECMainControllerAPI._VerifyStart;
            public const int API_VerifyCancel = (int)ICVBECMainControllerAPI._VerifyCancel;
            public const int API_Archive = (int)ICVBECMainControllerAPI._Archive;
            public const int API_ArchiveCancel = (int)ICVBECMainControllerAPI._ArchiveCancel;
            public const int API_SendMagazineMail = (int)ICVBECMainControllerAPI._SendMagazineMail;
            public const int API_MainStart = (int)ICVBECMainControllerAPI._MainStart;
            public const int API_GetUserIDList = (int)ICVBECMainControllerAPI._GetUserIDList;
            public const int API_ExportExecute = (int)ICVBECMainControllerAPI._ExportExecute;
            public const int API_GetLastSearchItemList = (int)ICVBECMainControllerAPI._GetLastSearchItemList;
            public const int API_DVDBurnExecute = (int)ICVBECMainControllerAPI._DVDBurnExecute;
            public const int API_WMVExecute = (int)ICVBECMainControllerAPI._WMVExecute;
            public const int API_MP4Execute = (int)ICVBECMainControllerAPI._MP4Execute;
            public const int API_SearchDetail = (int)ICVBECMainControllerAPI._SearchDetail;
            public const int API_ThumbnailCancel = (int)ICVBECMainControllerAPI._ThumbnailCancel;
            public const int API_MainClosed = (int)ICVBECMainControllerAPI._MainClosed;
            public const int API_GetHistoryList = (int)ICVBECMainControllerAPI._GetHistoryList;
            public const int API_ScreenChange = (int)ICVBECMainControllerAPI._ScreenChange;
            /// <summary>
            /// The constant keeps the SeachClear spelling of the enum member _SeachClear it is cast
            /// from. Renaming it means changing the enum member as well as the method and delegate
            /// that use the same spelling.
            /// </summary>
            public const int API_SeachClear = (int)ICVBECMainControllerAPI._SeachClear;
            public const int API_AVViewerExit = (int)ICVBECMainControllerAPI._AVViewerExit;
            public const int API_CaseFileAddEx = (int)ICVBECMainControllerAPI._CaseFileAddEx;
            public const int API_CaseFileDeleteEx = (int)ICVBECMainControllerAPI._CaseFileDeleteEx;
            public const int API_ClassifyEditCheck = (int)ICVBECMainControllerAPI._ClassifyEditCheck;
            public const int API_ChangeThumbnailOffset = (int)ICVBECMainControllerAPI._ChangeThumbnailOffset;
            public const int API_Sort = (int)ICVBECMainControllerAPI._Sort;
            public const int API_RedactPublishExecute = (int)ICVBECMainControllerAPI._RedactPublishExecute;
            public const int API_JudgeDAContents = (int)ICVBECMainControllerAPI._JudgeDAContents;
            /// <summary>
            /// GetCFNRule is the last id listed here. A new API follows the same pattern as every
            /// entry: an enum member, a constant in this class, a method carrying ICVAPIAttribute
            /// with that constant, and a matching private delegate at the end of the class.
            /// </summary>
            public const int API_GetCFNRule = (int)ICVBECMainControllerAPI._GetCFNRule;
        }

        /// <summary>
        /// The processId is passed unchanged to ICVAPISender. This class keeps no state of its own,
        /// so every call depends only on its arguments and the base sender.
        /// </summary>
        public ICVBECMainControllerAPIStub( String processId )
            : base( processId )
        {
        }

        /// <summary>
        /// This is the simplest shape in the class: no arguments, no out data and no use of the
        /// reply. The method returns as soon as SMsg returns.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetSearchName, MsgSyncType.MST_NOWAIT )]
        public void GetSearchName(
        )
        {
            // The trace call comes before any message work, so it is made even when building or
            // sending the message throws later on.
            ICVApplication.AppLogger.Trace( "" );
            // The MethodInfo comes from a delegate bound to this same method, not from a name
            // lookup. Renaming the method therefore cannot break the link to its ICVAPIAttribute.
            // The matching delegate at the end of the class must keep the same signature, or this
            // line will not compile.
            MethodInfo methodInfo = new GetSearchNameDelegate( GetSearchName ).Method;
            // The array is empty because the method has no parameters. Its length, zero, matches
            // the parameter count of the MethodInfo taken above.
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            // MST_NOWAIT. The response is ignored and nothing is returned, so the caller gets no
            // result or error status from this call.
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// This is the basic MST_WAIT shape: one input argument, a result converted from ApiReturn,
        /// and no out data.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetSearchDetailInfo, MsgSyncType.MST_WAIT )]
        public SearchDetailInfo GetSearchDetailInfo(
            String shortcutname
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            // This is an MST_WAIT call. The return value is rebuilt from the reply's ApiReturn,
            // using the declared return type of this method.
            MethodInfo methodInfo = new GetSearchDetailInfoDelegate( GetSearchDetailInfo ).Method;
            Object[] apiInData = new Object[]{
                shortcutname,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            // The cast depends on toObject producing a SearchDetailInfo. If the method's return
            // type changes, the delegate and this cast must change with it.
            return (SearchDetailInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// Search takes the same single shortcut-name string as GetSearchDetailInfo, but it is
        /// MST_NOWAIT with a void return. Nothing from any reply reaches the caller.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_Search, MsgSyncType.MST_NOWAIT )]
        public void Search(
            String shortcutname
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new SearchDelegate( Search ).Method;
            // The shortcut name fills the only slot. Nothing here checks it, so a null or empty
            // name is placed in the array as it is.
            Object[] apiInData = new Object[]{
                shortcutname,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// The stub places the SimpleCondition object in the array without checking it and does not
        /// wait. A problem with the condition cannot be reported back through this method.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_SimpleSearch, MsgSyncType.MST_NOWAIT )]
        public void SimpleSearch(
            SimpleCondition condinfo
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new SimpleSearchDelegate( SimpleSearch ).Method;
            Object[] apiInData = new Object[]{
                condinfo,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// Although the name reads like a getter, this method is MST_NOWAIT and void, so no
        /// thumbnail data comes back through this call.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetThumbnail, MsgSyncType.MST_NOWAIT )]
        public void GetThumbnail(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new GetThumbnailDelegate( GetThumbnail ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// Like GetThumbnail, this method sends no arguments as MST_NOWAIT and returns nothing.
        /// Whatever the receiver produces for it is not delivered through this method.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetDataArchiverInformation, MsgSyncType.MST_NOWAIT )]
        public void GetDataArchiverInformation(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new GetDataArchiverInformationDelegate( GetDataArchiverInformation ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// This is an MST_WAIT call with one Int16 argument. The SelectDriveList result is
        /// converted from the reply's ApiReturn using methodInfo.ReturnType.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetDriveList, MsgSyncType.MST_WAIT )]
        public SelectDriveList GetDriveList(
            Int16 getAttribute
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new GetDriveListDelegate( GetDriveList ).Method;
            Object[] apiInData = new Object[]{
                getAttribute,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            // The Int16 getAttribute value is boxed into the object array as it is. It is not
            // converted, so the receiver sees the same width.
            return (SelectDriveList)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// The two value-type inputs have different types, a signed Int32 and an unsigned UInt32,
        /// and each is boxed into its own slot. A load value such as 4000000000 stays a UInt32 in
        /// the array and is not narrowed to Int32, because the array holds the boxed value
        /// unchanged.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetContentsDetInfo, MsgSyncType.MST_WAIT )]
        public ContentsDetInfo GetContentsDetInfo(
            Int32 entityID,
            UInt32 load
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new GetContentsDetInfoDelegate( GetContentsDetInfo ).Method;
            // The arguments are placed in declaration order, entityID first and then load.
            // CreateMessageData receives the same MethodInfo, so the array order must match the
            // parameter order.
            Object[] apiInData = new Object[]{
                entityID,
                load,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            // The ContentsDetInfo cast throws InvalidCastException if toObject returns an object
            // of another type. It yields null if toObject returns null, since casting null to a
            // reference type succeeds.
            return (ContentsDetInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// The whole id list goes out as one argument in one message, not one message per id. An
        /// empty list still produces a single message with an empty list in position 0.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetCntrlDisplayInfo, MsgSyncType.MST_WAIT )]
        public CntrlDisplayInfo GetCntrlDisplayInfo(
            List<String> contentsidList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new GetCntrlDisplayInfoDelegate( GetCntrlDisplayInfo ).Method;
            Object[] apiInData = new Object[]{
                contentsidList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            return (CntrlDisplayInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// MST_WAIT even though nothing is returned. The caller blocks until the reply arrives but
        /// discards it.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_HistoryClear, MsgSyncType.MST_WAIT )]
        public void HistoryClear(
            String Tag
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new HistoryClearDelegate( HistoryClear ).Method;
            Object[] apiInData = new Object[]{
                Tag,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// RuleAdd, RuleAllDelete and RuleDelete all wait for the reply and return a ShowErrorInfo
        /// converted from ApiReturn. Whatever outcome the receiver reports for a rule change
        /// reaches the caller as that returned object.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_RuleAdd, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo RuleAdd(
            AddDetailCondition addCond
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new RuleAddDelegate( RuleAdd ).Method;
            Object[] apiInData = new Object[]{
                addCond,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            return (ShowErrorInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_RuleAllDelete, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo RuleAllDelete(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new RuleAllDeleteDelegate( RuleAllDelete ).Method;
            // The empty array still goes through CreateMessageData. With no arguments, the message
            // for this call differs from other parameterless MST_WAIT calls such as ScreenChange
            // only through the attribute on its own MethodInfo.
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            return (ShowErrorInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_RuleDelete, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo RuleDelete(
            List<Int32> selectedIdxList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new RuleDeleteDelegate( RuleDelete ).Method;
            // The indexes travel as a List<Int32> in the single slot. An empty list, or indexes
            // that are out of range on the receiver's side, are not caught here and are sent as
            // they are.
            Object[] apiInData = new Object[]{
                selectedIdxList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            return (ShowErrorInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// ShortcutChange and JudgeDAContents are the two methods here that return Boolean. Both
        /// unbox the object that toObject returns for typeof(Boolean).
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_ShortcutChange, MsgSyncType.MST_WAIT )]
        public Boolean ShortcutChange(
            String shortcutname
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new ShortcutChangeDelegate( ShortcutChange ).Method;
            Object[] apiInData = new Object[]{
                shortcutname,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            // The result is unboxed to Boolean. If toObject returns null here, the cast throws
            // instead of producing false.
            return (Boolean)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// ShortcutUpdate and ShortcutNew take the same arguments. Only the API id in the attribute
        /// decides which operation the receiver carries out.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_ShortcutUpdate, MsgSyncType.MST_NOWAIT )]
        public void ShortcutUpdate(
            String shortcutname,
            SearchDetailInfo.ContentsStatus contStatus
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new ShortcutUpdateDelegate( ShortcutUpdate ).Method;
            // The array order, name first and then status, follows the parameter list. Swapping
            // the two entries would still compile, because both go into the same Object array, but
            // they would then no longer line up with the MethodInfo's parameters.
            Object[] apiInData = new Object[]{
                shortcutname,
                contStatus,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_ShortcutNew, MsgSyncType.MST_NOWAIT )]
        public void ShortcutNew(
            String shortcutname,
            SearchDetailInfo.ContentsStatus contStatus
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new ShortcutNewDelegate( ShortcutNew ).Method;
            Object[] apiInData = new Object[]{
                shortcutname,
                contStatus,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// Unlike ShortcutUpdate and ShortcutNew, deletion is MST_WAIT and returns a ShowErrorInfo,
        /// so the caller blocks until the controller replies and can inspect the outcome.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_ShortcutDelete, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo ShortcutDelete(
            String shortcutname
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new ShortcutDeleteDelegate( ShortcutDelete ).Method;
            Object[] apiInData = new Object[]{
                shortcutname,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            return (ShowErrorInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// Property is the only method with two out parameters. It shows in full the path that
        /// every method with out data uses: placeholders in the array, SMsg,
        /// CreateResponseOutParam, indexed casts, and then conversion of ApiReturn.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_Property, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo Property(
            List<String> contentsidList,
            out List<String> filenameList,
            out PropertyInfo pinfo
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            // Out parameters must be assigned before use in C#. These placeholder instances fill
            // the out slots of the argument array so that its length and order match the full
            // parameter list.
            filenameList = new List<String>();
            pinfo = new PropertyInfo();
            MethodInfo methodInfo = new PropertyDelegate( Property ).Method;
            // The array holds every parameter, out parameters included, in declaration order:
            // contentsidList, filenameList, pinfo.
            Object[] apiInData = new Object[]{
                contentsidList,
                filenameList,
                pinfo,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            // The response is kept in a variable because two parts of it are used: the out data
            // and the return value.
            ICVAPIResponse response = this.SMsg( msg );
            // CreateResponseOutParam gets the same MethodInfo, and its result is indexed by out
            // parameters only. Index 0 is filenameList and index 1 is pinfo; the in parameter
            // contentsidList takes no slot.
            Object[] apiOutData = this.CreateResponseOutParam( response.ApiOutData, methodInfo );
            // This replaces the placeholder list with whatever came back in the reply. The
            // instance created earlier is not filled in place.
            filenameList = (List<String>)apiOutData[0];
            pinfo = (PropertyInfo)apiOutData[1];
            // The out parameters are assigned before the return value is converted. If that
            // conversion throws, the caller still sees no out values, because the method exits by
            // exception.
            return (ShowErrorInfo)DataContractUtil.toObject( response.ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// This is the single-item counterpart of Property. It takes one String instead of a
        /// List&lt;String&gt; and sends back only a PropertyInfo, with no filename list.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_PropertyFile, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo PropertyFile(
            String contentsID,
            out PropertyInfo pinfo
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            pinfo = new PropertyInfo();
            MethodInfo methodInfo = new PropertyFileDelegate( PropertyFile ).Method;
            Object[] apiInData = new Object[]{
                contentsID,
                pinfo,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            ICVAPIResponse response = this.SMsg( msg );
            // There is one out parameter, so pinfo is at index 0 even though it is the second
            // argument.
            Object[] apiOutData = this.CreateResponseOutParam( response.ApiOutData, methodInfo );
            pinfo = (PropertyInfo)apiOutData[0];
            return (ShowErrorInfo)DataContractUtil.toObject( response.ApiReturn, methodInfo.ReturnType );
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetLoginHistoryInfo, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo GetLoginHistoryInfo(
            String contentsID,
            out List<PropertyAdv.LoginInfo> infolist
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            // This is a placeholder that only occupies the out slot. The list the caller finally
            // receives is the one taken from the response.
            infolist = new List<PropertyAdv.LoginInfo>();
            MethodInfo methodInfo = new GetLoginHistoryInfoDelegate( GetLoginHistoryInfo ).Method;
            Object[] apiInData = new Object[]{
                contentsID,
                infolist,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            ICVAPIResponse response = this.SMsg( msg );
            Object[] apiOutData = this.CreateResponseOutParam( response.ApiOutData, methodInfo );
            // The cast assumes the reply's first out value is a List of PropertyAdv.LoginInfo. Any
            // other type throws InvalidCastException.
            infolist = (List<PropertyAdv.LoginInfo>)apiOutData[0];
            return (ShowErrorInfo)DataContractUtil.toObject( response.ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// The PropertyAdv object is an input here, sent alongside the contents ID. Unlike
        /// GetLoginHistoryInfo, this method reads no out data, and only the ShowErrorInfo comes
        /// back.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_AdvApply, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo AdvApply(
            String contentsID,
            PropertyAdv pAdv
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new AdvApplyDelegate( AdvApply ).Method;
            Object[] apiInData = new Object[]{
                contentsID,
                pAdv,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            return (ShowErrorInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// This is a check-style call: MST_WAIT with a single String, returning only ShowErrorInfo.
        /// ClassifyEditCheck further down has the same shape but a different API id and delegate.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_CaseFileEditCheck, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo CaseFileEditCheck(
            String contentsID
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new CaseFileEditCheckDelegate( CaseFileEditCheck ).Method;
            Object[] apiInData = new Object[]{
                contentsID,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            return (ShowErrorInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// CaseFileAdd and CaseFileDelete return only ShowErrorInfo. Their Ex variants further down
        /// take the same inputs plus a PropertyCF out parameter that is read from the reply.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_CaseFileAdd, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo CaseFileAdd(
            String contentsID,
            String InCFN
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new CaseFileAddDelegate( CaseFileAdd ).Method;
            Object[] apiInData = new Object[]{
                contentsID,
                InCFN,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            return (ShowErrorInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_CaseFileDelete, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo CaseFileDelete(
            String contentsID,
            List<String> selCFNList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new CaseFileDeleteDelegate( CaseFileDelete ).Method;
            // selCFNList sits in the second slot, matching its parameter position. A null list is
            // placed in the array as null, because nothing here checks it.
            Object[] apiInData = new Object[]{
                contentsID,
                selCFNList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            return (ShowErrorInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetUserPermissionInfo, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo GetUserPermissionInfo(
            String contentsID,
            Int32 userID,
            out EvaluateInfo evInfo
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            // The placeholder is built before the MethodInfo is taken, because the array below
            // needs a value in every position.
            evInfo = new EvaluateInfo();
            MethodInfo methodInfo = new GetUserPermissionInfoDelegate( GetUserPermissionInfo ).Method;
            // userID is boxed as an Int32 between the two reference entries. The order contentsID,
            // userID, evInfo follows the parameter list that the MethodInfo describes.
            Object[] apiInData = new Object[]{
                contentsID,
                userID,
                evInfo,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            ICVAPIResponse response = this.SMsg( msg );
            Object[] apiOutData = this.CreateResponseOutParam( response.ApiOutData, methodInfo );
            // EvaluateInfo is the only out parameter, so it sits at index 0 whatever its position
            // among the arguments.
            evInfo = (EvaluateInfo)apiOutData[0];
            return (ShowErrorInfo)DataContractUtil.toObject( response.ApiReturn, methodInfo.ReturnType );
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_PlayVideo, MsgSyncType.MST_NOWAIT )]
        public void PlayVideo(
            List<String> contentsIDList,
            String controlkey
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new PlayVideoDelegate( PlayVideo ).Method;
            // The contents list comes first and controlkey second, in the same order as in
            // PlayVideoDelegate and the method signature.
            Object[] apiInData = new Object[]{
                contentsIDList,
                controlkey,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            // Playback and the other long operations below are sent as MST_NOWAIT. Any outcome has
            // to arrive through some channel other than this return.
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// Cancel requests carry no arguments, so a cancel cannot name which operation it targets.
        /// PlayVideoCancel, DeleteVideoCancel, VerifyCancel, ArchiveCancel and ThumbnailCancel all
        /// send an empty array as MST_NOWAIT.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_PlayVideoCancel, MsgSyncType.MST_NOWAIT )]
        public void PlayVideoCancel(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new PlayVideoCancelDelegate( PlayVideoCancel ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// Deletion is sent as MST_NOWAIT with no return, so the caller cannot learn from this call
        /// which entries, if any, were deleted.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_DeleteVideo, MsgSyncType.MST_NOWAIT )]
        public void DeleteVideo(
            List<String> contentsidList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new DeleteVideoDelegate( DeleteVideo ).Method;
            Object[] apiInData = new Object[]{
                contentsidList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_DeleteVideoCancel, MsgSyncType.MST_NOWAIT )]
        public void DeleteVideoCancel(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new DeleteVideoCancelDelegate( DeleteVideoCancel ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// Verify carries the contents list, while VerifyStart and VerifyCancel carry nothing. The
        /// stub holds no state between calls, so it imposes no order on them, and any required
        /// sequence has to be kept by the caller or the receiver.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_Verify, MsgSyncType.MST_NOWAIT )]
        public void Verify(
            List<String> contentsidList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new VerifyDelegate( Verify ).Method;
            Object[] apiInData = new Object[]{
                contentsidList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_VerifyStart, MsgSyncType.MST_NOWAIT )]
        public void VerifyStart(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new VerifyStartDelegate( VerifyStart ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_VerifyCancel, MsgSyncType.MST_NOWAIT )]
        public void VerifyCancel(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new VerifyCancelDelegate( VerifyCancel ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// driveID is sent as a plain Int32. Nothing in this class checks it against the list that
        /// GetDriveList returns, so any Int32 value passes through unchanged.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_Archive, MsgSyncType.MST_NOWAIT )]
        public void Archive(
            List<String> contentsidList,
            Int32 driveID
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new ArchiveDelegate( Archive ).Method;
            Object[] apiInData = new Object[]{
                contentsidList,
                driveID,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_ArchiveCancel, MsgSyncType.MST_NOWAIT )]
        public void ArchiveCancel(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new ArchiveCancelDelegate( ArchiveCancel ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// This is the only method that takes a List&lt;DAMailInfo&gt;. The list goes into the
        /// single slot as it is, without the wait for a reply.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_SendMagazineMail, MsgSyncType.MST_NOWAIT )]
        public void SendMagazineMail(
            List<DAMailInfo> contentsList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new SendMagazineMailDelegate( SendMagazineMail ).Method;
            Object[] apiInData = new Object[]{
                contentsList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// MainStart and MainClosed are both parameterless MST_NOWAIT calls. The stub keeps no flag
        /// recording that start was sent, so calling MainClosed first, or either one twice, is
        /// passed straight through.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_MainStart, MsgSyncType.MST_NOWAIT )]
        public void MainStart(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new MainStartDelegate( MainStart ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetUserIDList, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo GetUserIDList(
            out List<PropertyRules.UserInfo> idList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            // This method takes no in parameters, so the argument array holds only the out
            // placeholder.
            idList = new List<PropertyRules.UserInfo>();
            MethodInfo methodInfo = new GetUserIDListDelegate( GetUserIDList ).Method;
            Object[] apiInData = new Object[]{
                idList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            ICVAPIResponse response = this.SMsg( msg );
            Object[] apiOutData = this.CreateResponseOutParam( response.ApiOutData, methodInfo );
            // idList is replaced with the deserialized list from the reply.
            idList = (List<PropertyRules.UserInfo>)apiOutData[0];
            // The ShowErrorInfo is converted after idList is assigned, and both come from the same
            // response object, so they describe the same reply.
            return (ShowErrorInfo)DataContractUtil.toObject( response.ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// ExportExecute, DVDBurnExecute, WMVExecute and MP4Execute share one shape: a single
        /// List&lt;String&gt; sent as MST_NOWAIT with no result. Only the attribute on each
        /// method's own MethodInfo tells these requests apart.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_ExportExecute, MsgSyncType.MST_NOWAIT )]
        public void ExportExecute(
            List<String> contentsidList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new ExportExecuteDelegate( ExportExecute ).Method;
            Object[] apiInData = new Object[]{
                contentsidList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetLastSearchItemList, MsgSyncType.MST_WAIT )]
        public void GetLastSearchItemList(
            SearchDetailInfo.RuleID id,
            out List<String> items
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            // This method is MST_WAIT with a void return. Only the out data of the response is
            // read, and ApiReturn is ignored.
            items = new List<String>();
            MethodInfo methodInfo = new GetLastSearchItemListDelegate( GetLastSearchItemList ).Method;
            Object[] apiInData = new Object[]{
                id,
                items,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            ICVAPIResponse response = this.SMsg( msg );
            Object[] apiOutData = this.CreateResponseOutParam( response.ApiOutData, methodInfo );
            // There is no return statement after this assignment because the method is void. The
            // out list is the only result.
            items = (List<String>)apiOutData[0];
        }

        /// <summary>
        /// Same body as ExportExecute. Taking the MethodInfo through the DVDBurnExecute method
        /// group is what ties this message to API_DVDBurnExecute.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_DVDBurnExecute, MsgSyncType.MST_NOWAIT )]
        public void DVDBurnExecute(
            List<String> contentsidList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new DVDBurnExecuteDelegate( DVDBurnExecute ).Method;
            Object[] apiInData = new Object[]{
                contentsidList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// Same shape as ExportExecute, bound to API_WMVExecute through its own method group.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_WMVExecute, MsgSyncType.MST_NOWAIT )]
        public void WMVExecute(
            List<String> contentsidList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new WMVExecuteDelegate( WMVExecute ).Method;
            Object[] apiInData = new Object[]{
                contentsidList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// Same shape as ExportExecute, bound to API_MP4Execute through its own method group.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_MP4Execute, MsgSyncType.MST_NOWAIT )]
        public void MP4Execute(
            List<String> contentsidList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new MP4ExecuteDelegate( MP4Execute ).Method;
            Object[] apiInData = new Object[]{
                contentsidList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// SearchDetail sends only a ContentsStatus. This is the same type that ShortcutUpdate and
        /// ShortcutNew send together with a shortcut name.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_SearchDetail, MsgSyncType.MST_NOWAIT )]
        public void SearchDetail(
            SearchDetailInfo.ContentsStatus contStatus
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new SearchDetailDelegate( SearchDetail ).Method;
            Object[] apiInData = new Object[]{
                contStatus,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// Both this call and GetThumbnail are MST_NOWAIT. The stub does not track whether a
        /// GetThumbnail request is outstanding, so a cancel is sent whenever it is called.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_ThumbnailCancel, MsgSyncType.MST_NOWAIT )]
        public void ThumbnailCancel(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new ThumbnailCancelDelegate( ThumbnailCancel ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_MainClosed, MsgSyncType.MST_NOWAIT )]
        public void MainClosed(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new MainClosedDelegate( MainClosed ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetHistoryList, MsgSyncType.MST_WAIT )]
        public void GetHistoryList(
            String tag,
            out List<String> historyList
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            // Like GetLastSearchItemList, this method returns void, and only historyList is read
            // from the response.
            historyList = new List<String>();
            MethodInfo methodInfo = new GetHistoryListDelegate( GetHistoryList ).Method;
            Object[] apiInData = new Object[]{
                tag,
                historyList,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            ICVAPIResponse response = this.SMsg( msg );
            Object[] apiOutData = this.CreateResponseOutParam( response.ApiOutData, methodInfo );
            // If the reply holds null at index 0, the caller gets null rather than the empty
            // placeholder list, because the placeholder has already been replaced by this
            // assignment.
            historyList = (List<String>)apiOutData[0];
        }

        /// <summary>
        /// This is a parameterless MST_WAIT call whose only result is the ShowErrorInfo converted
        /// from ApiReturn.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_ScreenChange, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo ScreenChange(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new ScreenChangeDelegate( ScreenChange ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            return (ShowErrorInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// The method is spelled SeachClear to match API.API_SeachClear and SeachClearDelegate. All
        /// three names must stay in sync.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_SeachClear, MsgSyncType.MST_WAIT )]
        public void SeachClear(
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new SeachClearDelegate( SeachClear ).Method;
            Object[] apiInData = new Object[]{
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            // MST_WAIT. The call blocks until the controller replies, but the reply is not used.
            return;
        }

        /// <summary>
        /// exitcode is sent as a boxed Int32, and any value, negative included, passes unchanged.
        /// As an MST_NOWAIT call, nothing comes back to confirm that the receiver handled it.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_AVViewerExit, MsgSyncType.MST_NOWAIT )]
        public void AVViewerExit(
            Int32 exitcode
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new AVViewerExitDelegate( AVViewerExit ).Method;
            Object[] apiInData = new Object[]{
                exitcode,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_CaseFileAddEx, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo CaseFileAddEx(
            String contentsID,
            String InCFN,
            out PropertyCF pinfo
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            // The placeholder PropertyCF only fills the third position. The result comes from
            // apiOutData[0].
            pinfo = new PropertyCF();
            MethodInfo methodInfo = new CaseFileAddExDelegate( CaseFileAddEx ).Method;
            Object[] apiInData = new Object[]{
                contentsID,
                InCFN,
                pinfo,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            ICVAPIResponse response = this.SMsg( msg );
            Object[] apiOutData = this.CreateResponseOutParam( response.ApiOutData, methodInfo );
            pinfo = (PropertyCF)apiOutData[0];
            // ShowErrorInfo and pinfo are both read from the one response object, so the returned
            // error information and the PropertyCF describe the same reply.
            return (ShowErrorInfo)DataContractUtil.toObject( response.ApiReturn, methodInfo.ReturnType );
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_CaseFileDeleteEx, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo CaseFileDeleteEx(
            String contentsID,
            List<String> selCFNList,
            out PropertyCF cfinfo
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            // Here the out slot is named cfinfo, unlike pinfo in CaseFileAddEx. Only position
            // matters for the message.
            cfinfo = new PropertyCF();
            MethodInfo methodInfo = new CaseFileDeleteExDelegate( CaseFileDeleteEx ).Method;
            Object[] apiInData = new Object[]{
                contentsID,
                selCFNList,
                cfinfo,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            ICVAPIResponse response = this.SMsg( msg );
            Object[] apiOutData = this.CreateResponseOutParam( response.ApiOutData, methodInfo );
            // A null at index 0 leaves cfinfo null for the caller, since the placeholder has
            // already been replaced.
            cfinfo = (PropertyCF)apiOutData[0];
            return (ShowErrorInfo)DataContractUtil.toObject( response.ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// Same shape as CaseFileEditCheck: one String in, ShowErrorInfo out, MST_WAIT. The two
        /// differ only in API id and delegate.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_ClassifyEditCheck, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo ClassifyEditCheck(
            String contentsID
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new ClassifyEditCheckDelegate( ClassifyEditCheck ).Method;
            Object[] apiInData = new Object[]{
                contentsID,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            return (ShowErrorInfo)DataContractUtil.toObject( this.SMsg( msg ).ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// MST_WAIT with no return value. This call, and Sort below, block the caller until the
        /// controller acknowledges.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_ChangeThumbnailOffset, MsgSyncType.MST_WAIT )]
        public void ChangeThumbnailOffset(
            Int32 index
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new ChangeThumbnailOffsetDelegate( ChangeThumbnailOffset ).Method;
            // index is boxed as an Int32. A negative or out-of-range offset is not caught here and
            // reaches the receiver as it is.
            Object[] apiInData = new Object[]{
                index,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// Neither argument is checked, so any Int32 sort order, such as -1 or 2, and any column
        /// string, null included, are sent as they are. The array keeps sortOrder first and column
        /// second.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_Sort, MsgSyncType.MST_WAIT )]
        public void Sort(
            Int32 sortOrder,
            String column
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new SortDelegate( Sort ).Method;
            Object[] apiInData = new Object[]{
                sortOrder,
                column,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// This follows the ...Execute pattern, with a second String, recver, placed after the
        /// list. It is MST_NOWAIT, so the caller gets no result.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_RedactPublishExecute, MsgSyncType.MST_NOWAIT )]
        public void RedactPublishExecute(
            List<String> contentsidList,
            String recver
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            MethodInfo methodInfo = new RedactPublishExecuteDelegate( RedactPublishExecute ).Method;
            Object[] apiInData = new Object[]{
                contentsidList,
                recver,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            this.SMsg( msg );
            return;
        }

        /// <summary>
        /// This is the only method that both returns Boolean and has an out parameter. The bool and
        /// resInfo come from the same response.
        /// </summary>
        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_JudgeDAContents, MsgSyncType.MST_WAIT )]
        public Boolean JudgeDAContents(
            String contentsID,
            out JudgeDAContentsResult resInfo
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            // A placeholder result object is used so the argument array has a value at the out
            // position.
            resInfo = new JudgeDAContentsResult();
            MethodInfo methodInfo = new JudgeDAContentsDelegate( JudgeDAContents ).Method;
            Object[] apiInData = new Object[]{
                contentsID,
                resInfo,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            ICVAPIResponse response = this.SMsg( msg );
            Object[] apiOutData = this.CreateResponseOutParam( response.ApiOutData, methodInfo );
            // The out value is assigned before the Boolean return is unboxed.
            resInfo = (JudgeDAContentsResult)apiOutData[0];
            return (Boolean)DataContractUtil.toObject( response.ApiReturn, methodInfo.ReturnType );
        }

        [Obfuscation( Exclude = false, Feature = "-rename" )]
        [ICVAPIAttribute( API.API_GetCFNRule, MsgSyncType.MST_WAIT )]
        public ShowErrorInfo GetCFNRule(
            out FEBase.CFNRule cfnrule
        )
        {
            ICVApplication.AppLogger.Trace( "" );
            // Unlike the other out parameters, this one is set to null rather than a new instance.
            // The array then carries a null in the out slot.
            cfnrule = null;
            MethodInfo methodInfo = new GetCFNRuleDelegate( GetCFNRule ).Method;
            Object[] apiInData = new Object[]{
                cfnrule,
            };
            ICVAPIMessage msg = this.CreateMessageData( apiInData, methodInfo );
            ICVAPIResponse response = this.SMsg( msg );
            Object[] apiOutData = this.CreateResponseOutParam( response.ApiOutData, methodInfo );
            // If the reply carries no value at index 0, cfnrule stays null after this cast,
            // because casting null to a reference type succeeds.
            cfnrule = (FEBase.CFNRule)apiOutData[0];
            return (ShowErrorInfo)DataContractUtil.toObject( response.ApiReturn, methodInfo.ReturnType );
        }

        /// <summary>
        /// Private delegates, one per API method, that exist only so each method can get its own
        /// MethodInfo. Each signature, including out modifiers, must match its method exactly, or
        /// the delegate construction in that method will not compile.
        /// </summary>
        private delegate void AVViewerExitDelegate( Int32 exitcode );
        /// <summary>
        /// The delegates are sorted by name, not by API id. Their order has no effect, because each
        /// one is referred to only by name inside its own method.
        /// </summary>
        private delegate ShowErrorInfo AdvApplyDelegate( String contentsID, PropertyAdv pAdv );
        private delegate void ArchiveCancelDelegate();
        private delegate void ArchiveDelegate( List<String> contentsidList, Int32 driveID );
        private delegate ShowErrorInfo CaseFileAddDelegate( String contentsID, String InCFN );
        private delegate ShowErrorInfo CaseFileAddExDelegate( String contentsID, String InCFN, out PropertyCF pinfo );
        private delegate ShowErrorInfo CaseFileDeleteDelegate( String contentsID, List<String> selCFNList );
        private delegate ShowErrorInfo CaseFileDeleteExDelegate( String contentsID, List<String> selCFNList, out PropertyCF cfinfo );
        private delegate ShowErrorInfo CaseFileEditCheckDelegate( String contentsID );
        private delegate void ChangeThumbnailOffsetDelegate( Int32 index );
        private delegate ShowErrorInfo ClassifyEditCheckDelegate( String contentsID );
        private delegate void DVDBurnExecuteDelegate( List<String> contentsidList );
        private delegate void DeleteVideoCancelDelegate();
        private delegate void DeleteVideoDelegate( List<String> contentsidList );
        private delegate void ExportExecuteDelegate( List<String> contentsidList );
        /// <summary>
        /// The out modifier is part of the signature. It must match GetCFNRule, or the method group
        /// cannot be converted to this delegate.
        /// </summary>
        private delegate ShowErrorInfo GetCFNRuleDelegate( out FEBase.CFNRule cfnrule );
        /// <summary>
        /// A delegate's return type must also be compatible with its method's. The
        /// methodInfo.ReturnType used for conversion is read from the bound method itself, which
        /// for GetCntrlDisplayInfo is CntrlDisplayInfo, the type toObject is asked to produce.
        /// </summary>
        private delegate CntrlDisplayInfo GetCntrlDisplayInfoDelegate( List<String> contentsidList );
        private delegate ContentsDetInfo GetContentsDetInfoDelegate( Int32 entityID, UInt32 load );
        private delegate void GetDataArchiverInformationDelegate();
        /// <summary>
        /// The parameter must stay Int16. A method group taking Int16 does not convert to a
        /// delegate taking Int32, because value-type parameters must match exactly.
        /// </summary>
        private delegate SelectDriveList GetDriveListDelegate( Int16 getAttribute );
        private delegate void GetHistoryListDelegate( String tag, out List<String> historyList );
        private delegate void GetLastSearchItemListDelegate( SearchDetailInfo.RuleID id, out List<String> items );
        private delegate ShowErrorInfo GetLoginHistoryInfoDelegate( String contentsID, out List<PropertyAdv.LoginInfo> infolist );
        private delegate SearchDetailInfo GetSearchDetailInfoDelegate( String shortcutname );
        private delegate void GetSearchNameDelegate();
        private delegate void GetThumbnailDelegate();
        private delegate ShowErrorInfo GetUserIDListDelegate( out List<PropertyRules.UserInfo> idList );
        private delegate ShowErrorInfo GetUserPermissionInfoDelegate( String contentsID, Int32 userID, out EvaluateInfo evInfo );
        private delegate void HistoryClearDelegate( String Tag );
        /// <summary>
        /// The Boolean return and the out parameter both mirror JudgeDAContents. The out parameter
        /// is the only way its result object reaches the caller.
        /// </summary>
        private delegate Boolean JudgeDAContentsDelegate( String contentsID, out JudgeDAContentsResult resInfo );
        private delegate void MP4ExecuteDelegate( List<String> contentsidList );
        private delegate void MainClosedDelegate();
        private delegate void MainStartDelegate();
        private delegate void PlayVideoCancelDelegate();
        private delegate void PlayVideoDelegate( List<String> contentsIDList, String controlkey );
        /// <summary>
        /// Two out parameters. Their order here must match Property, since the out data is read
        /// back by index.
        /// </summary>
        private delegate ShowErrorInfo PropertyDelegate( List<String> contentsidList, out List<String> filenameList, out PropertyInfo pinfo );
        /// <summary>
        /// One out parameter of type PropertyInfo, the same type that Property returns as the
        /// second of its two out parameters.
        /// </summary>
        private delegate ShowErrorInfo PropertyFileDelegate( String contentsID, out PropertyInfo pinfo );
        private delegate void RedactPublishExecuteDelegate( List<String> contentsidList, String recver );
        private delegate ShowErrorInfo RuleAddDelegate( AddDetailCondition addCond );
        private delegate ShowErrorInfo RuleAllDeleteDelegate();
        private delegate ShowErrorInfo RuleDeleteDelegate( List<Int32> selectedIdxList );
        private delegate ShowErrorInfo ScreenChangeDelegate();
        /// <summary>
        /// This delegate keeps the SeachClear spelling used by the method it binds to.
        /// </summary>
        private delegate void SeachClearDelegate();
        private delegate void SearchDelegate( String shortcutname );
        private delegate void SearchDetailDelegate( SearchDetailInfo.ContentsStatus contStatus );
        private delegate void SendMagazineMailDelegate( List<DAMailInfo> contentsList );
        private delegate Boolean ShortcutChangeDelegate( String shortcutname );
        private delegate ShowErrorInfo ShortcutDeleteDelegate( String shortcutname );
        /// <summary>
        /// ShortcutNewDelegate and ShortcutUpdateDelegate have identical signatures, so either
        /// delegate type could bind either method. It is the method group passed in, not the
        /// delegate type, that decides which MethodInfo, and so which attribute, is used.
        /// </summary>
        private delegate void ShortcutNewDelegate( String shortcutname, SearchDetailInfo.ContentsStatus contStatus );
        private delegate void ShortcutUpdateDelegate( String shortcutname, SearchDetailInfo.ContentsStatus contStatus );
        private delegate void SimpleSearchDelegate( SimpleCondition condinfo );
        private delegate void SortDelegate( Int32 sortOrder, String column );
        private delegate void ThumbnailCancelDelegate();
        private delegate void VerifyCancelDelegate();
        private delegate void VerifyDelegate( List<String> contentsidList );
        private delegate void VerifyStartDelegate();
        /// <summary>
        /// This is the last delegate. Each new API method needs a matching delegate in this list so
        /// that it can take its MethodInfo the same way.
        /// </summary>
        private delegate void WMVExecuteDelegate( List<String> contentsidList );
    }
}

#pragma warning restore 1591
