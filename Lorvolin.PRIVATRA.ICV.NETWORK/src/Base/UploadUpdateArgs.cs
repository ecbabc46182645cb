/*
 * These classes carry the requests and results of upload and update exchanges between a client
 * side and a server side. The root class holds a notify kind and a transaction kind. Each subclass
 * adds its own payload: hardware info, a version, a file name, file and size lists, or a result
 * code. Request-specific subclasses fix the notify kind in their constructors, so a receiver can
 * tell which request it holds. The Set* methods fill the payload after construction and return a
 * bool, false when a precondition fails. Fields are protected, so deeper subclasses write their
 * parents' fields directly instead of going through setters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorvolin.PRIVATRA.ICV.COMMON.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.LOG;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>
    /// Root of every args class below. Notify and transaction are read-only from outside. A
    /// parameterless construction leaves both at their enum types' default values until a subclass
    /// constructor assigns them.
    /// </summary>
    public class FileUploadUpdateArgs
    {
        /// <summary>
        /// Request or result kind. Each request-specific subclass assigns it in its own constructor
        /// body, after the empty base constructors have run.
        /// </summary>
        protected UploadUpdateNotify notify;

        
        /// <summary>
        /// Transaction kind. In this file only the server-side constructors near the end assign it;
        /// every other object keeps the enum default.
        /// </summary>
        protected UploadUpdateTrans trans;

        public UploadUpdateNotify Notify
        {
            get { return notify; }
        }

        public UploadUpdateTrans UploadUpdateTransaction
        {
            get { return trans; }
        }





        /// <summary>
        /// Leaves notify and trans at their defaults; subclasses that care overwrite them.
        /// </summary>
        public FileUploadUpdateArgs()
        { }
        /// <summary>
        /// Sets only the notify kind; trans stays at its default.
        /// </summary>
        public FileUploadUpdateArgs(UploadUpdateNotify notify)
        {
            this.notify = notify;
        }
        /// <summary>
        /// Sets both kinds at once, for callers that need a specific transaction as well as a
        /// notify kind.
        /// </summary>
        public FileUploadUpdateArgs(UploadUpdateNotify notify, UploadUpdateTrans trans)
        {
            this.notify = notify;
            this.trans = trans;
        }



    }



    /// <summary>
    /// 更新結果（それぞれのモジュールは飛ばしたＩＤと返ってきた結果を返す）
    /// </summary>
    public class UploadUpdateResult : FileUploadUpdateArgs
    {

        /// <summary>
        /// Starts as Success, so an instance whose result is never assigned reports success through
        /// ULErrorUtl.IsSuccess.
        /// </summary>
        protected ULErrorID result = ULErrorID.Success;

        /// <summary>
        /// Stays at the enum default when a constructor without an id is used.
        /// </summary>
        protected UploadUpdateID id;

        //サーバから送られたデータを返す（リストとか）
        protected object obj;

        /// <summary>
        /// Version string sent back with the result. SetResult can later replace it.
        /// </summary>
        protected string version;

        /// <summary>
        /// Free slot that any holder of the object can replace through the Param setter.
        /// </summary>
        protected object param;

        /// <summary>
        /// Read-only here; after construction only SetResult changes it.
        /// </summary>
        public ULErrorID Result
        {
            get { return result; }
        }

        /// <summary>
        /// Payload returned with the result, typed as object, so the receiver must cast it to the
        /// type it expects.
        /// </summary>
        public object UploadUpdateObject
        {
            get { return obj; }
        }

        /// <summary>
        /// Returns whatever the constructor or SetResult stored, which may be null.
        /// </summary>
        public string Version
        {
            get { return version; }
        }


        /// <summary>
        /// Default enum value unless one of the constructors taking an id was used.
        /// </summary>
        public UploadUpdateID ID
        {
            get { return id; }
        }


        /// <summary>
        /// 追加のパラメータ。使わない可能性もある。Versionアップ時に使う。
        /// </summary>
        public object Param
        {
            // Plain pass-through with no validation; a null value is stored as is.
            get { return param; }
            // Writable after construction, unlike the other result fields.
            set { param = value; }
        }


        /// <summary>
        /// Every constructor that takes arguments marks the object with notify Result, so a
        /// receiver can separate results from requests by Notify alone.
        /// </summary>
        public UploadUpdateResult(ULErrorID result, UploadUpdateID id, object obj, string version)
        {
            this.notify = UploadUpdateNotify.Result;
            this.result = result;
            this.obj = obj;
            this.version = version;
            this.id = id;
        }

        /// <summary>
        /// Same as the full constructor except id, which keeps its default.
        /// </summary>
        public UploadUpdateResult(ULErrorID result, object obj, string version)
        {
            this.notify = UploadUpdateNotify.Result;
            this.result = result;
            this.obj = obj;
            this.version = version;
        }


        /// <summary>
        /// For results that carry no payload: obj and version stay null.
        /// </summary>
        public UploadUpdateResult(ULErrorID result, UploadUpdateID id)
        {
            this.notify = UploadUpdateNotify.Result;
            this.result = result;
            this.id = id;
        }

        /// <summary>
        /// Minimal result. obj, version and id all keep their defaults.
        /// </summary>
        public UploadUpdateResult(ULErrorID result)
        {
            this.notify = UploadUpdateNotify.Result;
            this.result = result;
        }


        /// <summary>
        /// Unlike the other constructors this one assigns nothing, so notify keeps its default and
        /// result keeps Success from the field initializer.
        /// </summary>
        public UploadUpdateResult() { }


        /// <summary>
        /// Replaces result and version only; notify, id, obj and param keep their current values.
        /// </summary>
        public void SetResult(ULErrorID result, string version)
        {
            // Overwrites any result given at construction.
            this.result = result;
            // A null version is stored as is.
            this.version = version;
        }
    }



    /// <summary>
    /// 更新結果（それぞれのモジュールは飛ばしたＩＤと返ってきた結果を返す）
    /// </summary>
    public class UploadUpdateForCam : UploadUpdateResult
    {
        /// <summary>
        /// A public list created empty for each instance, so callers can Add to it without a null
        /// check. It is separate from UploadUpdateObject.
        /// </summary>
        public  List<CameraFirmwareResult> camUpdateResult = new List<CameraFirmwareResult>();
    }

    /// <summary>
    /// 「UploadUpdateNotify.RequestOffieldname, RequestOfVPUFirmvare, RequestOfCameraFirmvare」
    /// コールすると、ハードウェア情報が入手できる
    /// </summary>
    public class UploadUpdateArgsOfHardware : FileUploadUpdateArgs
    {
        /// <summary>
        /// Nullable: null means no hardware info was supplied. The client-side setters below reject
        /// null while their useHDinfo flag is true.
        /// </summary>
        protected HardwareInfo? info;

        /// <summary>
        /// 型指定
        /// </summary>
        public HardwareInfo? Hardware
        {
            // Returns null when no hardware info has been set.
            get { return info; }
            // Writable from outside, so it can replace a value set through a Set* method.
            set { info = value; }
        }
    }


    /// <summary>
    /// 通知タイプ
    /// </summary>
    public class UploadUpdateArgsForVersionUpObject : UploadUpdateArgsOfHardware
    {
        /// <summary>
        /// 通知オブジェクト
        /// </summary>
        protected object obj;
        
        /// <summary>
        /// バージョン
        /// </summary>
        public string Version
        {
            // Returns the empty string until a subclass setter assigns it, because the field
            // initializer below runs before any constructor body, wherever it is declared.
            get { return version; }
        }

        /// <summary>
        /// 通知オブジェクト
        /// </summary>
        public object UpdateObject
        {
            // Null until UploadUpdateArgsOfVersionUpObjectForServer.SetUpdateData stores an
            // object.
            get { return obj; }
        }
        /// <summary>
        /// Declared after its property, but as a field initializer it is still applied before
        /// construction finishes.
        /// </summary>
        protected string version = string.Empty;


        /// <summary>
        /// ダミーコンストラクタ
        /// </summary>
        public UploadUpdateArgsForVersionUpObject()
        {

        }

    }

    /// <summary>
    /// 「UploadUpdateNotify.VersionUpConfigForServer」を利用したいとき。
    /// クライアントキャラクタ
    /// </summary>
    public class UploadUpdateArgsOfVersionUpObjectForClient : UploadUpdateArgsForVersionUpObject
    {

        /// <summary>
        /// Starts true, so SetParamForUpdate refuses a hardware info without a value.
        /// </summary>
        protected bool useHDinfo = true;


        /// <summary>
        /// ダミーコンストラクタ
        /// </summary>
        public UploadUpdateArgsOfVersionUpObjectForClient()
        {

        }

        /// <summary>
        /// 汎用用パラメータのセット
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        /// <param name="version">バージョン</param>
        /// <returns>成功した場合はTrue</returns>
        public bool SetParamForUpdate(HardwareInfo? info, string version)
        {

            //汎用なので
            if (this.useHDinfo && !info.HasValue)
                return false;

            // Reached only after the check passed, so a rejected call leaves every field
            // unchanged.
            this.info = info;
            // The version is not checked; null or empty is stored as given.
            this.version = version;

            // True whenever the hardware-info check passed.
            return true;
        }
    }

    /// <summary>
    /// 「UploadUpdateNotify.VersionUpConfigForServer」を利用したいとき。
    /// サーバキャラクタ
    /// </summary>
    public class UploadUpdateArgsOfVersionUpObjectForServer : UploadUpdateArgsForVersionUpObject
    {

    

        /// <summary>
        /// ダミーコンストラクタ
        /// </summary>
        public UploadUpdateArgsOfVersionUpObjectForServer()
        {

        }

        /// <summary>
        /// 更新データのセット
        /// </summary>
        /// <param name="obj">通知オブジェクト</param>
        /// <param name="version">バージョン</param>
        public bool SetUpdateData(object obj, string version)
        {
            // No checks here: a null obj is stored too, and IsVersionUp then reports false.
            this.obj = obj;
            // Replaces the version even when obj is null.
            this.version = version;

            // Always true; callers learn whether there is an update only from IsVersionUp.
            return true;
        }

        /// <summary>
        /// 通知オブジェクトがあるかどうか
        /// </summary>
        /// <returns>通知オブジェクトがある場合はTrue</returns>
        public bool IsVersionUp()
        {
            // Looks only at obj; the version string plays no part in the answer.
            if (obj != null)
                return true;
            else
                return false;
        }
    }



    /// <summary>
    /// ダウンロード・アップロード用引数
    /// </summary>
    public class UploadUpdateArgsForVersionUp : UploadUpdateArgsOfHardware
    {

		/// <summary>
		/// ハードウェア詳細情報（ストレージ情報）
		/// </summary>
		protected HardwareStatusInfo? statusInfo;

        /// <summary>
        /// バージョン
        /// </summary>
        protected string version = string.Empty;

		/// <summary>
		/// ダウンロードを行うファイル名
		/// </summary>
        protected string filename = string.Empty;

        /// <summary>
        /// SSDPwRcvフラグ
        /// </summary>
        protected bool ssdpwrcv;

        /// <summary>
        /// FE IPアドレス
        /// </summary>
        protected string feip;



        /// <summary>
        /// バージョン
        /// </summary>
        public string Version
        {
            // Empty string until a subclass setter assigns it.
            get { return version; }
        }

		/// <summary>
		/// ダウンロードを行うファイル名
		/// </summary>
        public string DownloadFileName
        {
            // A file name on the client side; on the server side SetUpdateData expects a full path
            // and checks that it exists.
            get { return filename; }
        }

		/// <summary>
		/// ハードウェア詳細情報（ストレージ情報）
		/// </summary>
        public HardwareStatusInfo? HardwareStatus
        {
			// Null unless the four-argument client setter was given a value.
			get { return statusInfo; }
        }

        /// <summary>
        /// SSDPwRcvフラグ
        /// </summary>
        public bool SSDPwRcv
        {
            // Returned as stored in the field; no setter in this file assigns it.
            get { return ssdpwrcv; }
        }

        /// <summary>
        /// FE IPアドレス
        /// </summary>
        public string FEIPAddress
        {
            // Returned as stored in the field; no setter in this file assigns it.
            get { return feip; }
        }



        /// <summary>
        /// ダミーコンストラクタ
        /// </summary>
        public UploadUpdateArgsForVersionUp()
        {

        }
    }



    /// <summary>
    /// 「UploadUpdateNotify.RequestOfFieldNameOfVersionUp」を利用したいとき。
    /// サーバから送信されてきたデータ群をまとめたクラス
    /// </summary>
    public class UploadUpdateArgsOfVersionUpForClient : UploadUpdateArgsForVersionUp
    {


		/// <summary>
		/// Separate field from the one in UploadUpdateArgsOfVersionUpObjectForClient, with the same
		/// role. Starting true, it makes SetParamForUpdate require hardware info.
		/// </summary>
		protected bool useHDinfo = true;



        /// <summary>
        /// ダミーコンストラクタ
        /// </summary>
        public UploadUpdateArgsOfVersionUpForClient()
        {

        }

		/// <summary>
		/// 汎用用パラメータのセット
		/// </summary>
		/// <param name="info">ハードウェア情報</param>
		/// <param name="file">ファイル名</param>
		/// <param name="version">バージョン</param>
		/// <param name="statusInfo">ハードウェア詳細情報（ストレージ情報）</param>
		/// <returns>成功した場合はTrue</returns>
        public bool SetParamForUpdate(HardwareInfo? info, string file, string version, HardwareStatusInfo? statusInfo)
		{
			
            //汎用なので
            if (useHDinfo && !info.HasValue)
                return false;
            // A null or empty file name fails after the hardware check, so either failure leaves
            // all fields untouched.
            if (string.IsNullOrEmpty(file))
                return false;


			// All four fields are replaced together only after both checks pass. Version and
			// statusInfo are not validated.
			this.info = info;
            // Stored as given; unlike the server-side setter, no existence check is made on this
            // side.
            this.filename = file;
			this.version = version;
			// A null argument overwrites any status info stored earlier.
			this.statusInfo = statusInfo;

			// True means both the hardware info and the file name were accepted.
			return true;
        }


		/// <summary>
		/// 汎用用パラメータのセット
		/// </summary>
		/// <param name="info">ハードウェア情報</param>
		/// <param name="file">ファイル名</param>
		/// <param name="version">バージョン</param>
		/// <returns>成功した場合はTrue</returns>
		public bool SetParamForUpdate(HardwareInfo? info, string file, string version)
        {
			// Delegates with a null status, so calling this overload also clears any
			// HardwareStatus set before. Example: info set, "a.bin", "2.0" stores those three and
			// leaves HardwareStatus null.
			return SetParamForUpdate(info, file , version , null);
		}




    }



    /// <summary>
    /// 「UploadUpdateNotify.RequestOfFieldNameOfVersionUp」を利用したいとき。
    /// サーバから送信されてきたデータ群をまとめたクラス
    /// </summary>
    public class UploadUpdateArgsOfVersionUpForServer : UploadUpdateArgsForVersionUp
    {

        /// <summary>
        /// サーバ内での結果
        /// </summary>
        protected ULErrorID err;

        /// <summary>
        /// サーバ内での結果
        /// </summary>
        public ULErrorID UpdateResult
        {
            // The enum default until the result constructor of a subclass assigns it.
            get { return err; }
        }

        /// <summary>
        /// ダミーコンストラクタ
        /// </summary>
        public UploadUpdateArgsOfVersionUpForServer()
        {

        }

        /// <summary>
        /// 更新データのセット
        /// </summary>
        /// <param name="file">ファイル名(フルパス)</param>
        /// <param name="version">バージョン</param>
        public bool SetUpdateData(string file, string version)
        {
            // Only a non-empty path that does not exist is rejected. Null or empty is accepted and
            // stored, so SetUpdateData(null, "1.0") returns true and IsVersionUp then returns
            // false. A path to a missing file returns false and keeps the old values.
            if (!string.IsNullOrEmpty(file) && !System.IO.File.Exists(file))
                return false;

            // Overwrites the file name even with null or empty, as allowed by the check above.
            this.filename = file;
            // The version is stored without validation.
            this.version = version;

            // True means the path was empty or named an existing file.
            return true;
        }

        /// <summary>
        /// ファイルがあるかどうか
        /// </summary>
        /// <returns>グローバル変数filepathのファイルがローカルマシン上に存在する場合はTrue、当該マシン上に見つからなかった場合はFalse</returns>
        public bool IsVersionUp()
        {
            // Checks the file again at call time, so a file removed after SetUpdateData makes this
            // return false.
            if (!string.IsNullOrEmpty(this.filename) && System.IO.File.Exists(this.filename))
                return true;
            else
                return false;
        }
    }



    /// <summary>
    /// 「UploadUpdateNotify.RequestOfFieldName」を利用したいとき。
    /// サーバ情報を取得するための引数
    /// </summary>
    public class UploadUpdateArgsOfFieldNameForClient : UploadUpdateArgsOfVersionUpForClient
    {


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UploadUpdateArgsOfFieldNameForClient()
        {
            // Base constructors leave notify at its default, so this assignment is what marks the
            // object as a field-name request.
            this.notify = UploadUpdateNotify.RequestOfFieldName;
        }

    }


    /// <summary>
    /// 「UploadUpdateNotify.RequestOfContentsListTotal」を利用したいとき。
    /// ハードウェア情報のみのクラス
    /// </summary>
    public class UploadUpdateArgsOfContentsListTotal : UploadUpdateArgsOfHardware
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UploadUpdateArgsOfContentsListTotal()
        {
            // Marks the object as a contents-list-total request. The hardware info is set
            // afterwards through the inherited Hardware property.
            this.notify = UploadUpdateNotify.RequestOfContentsListTotal;
        }


		
		/// <summary>
		/// Starts at 1 and is set directly. Unlike the FileListNum properties below, it does not
		/// count an array.
		/// </summary>
		protected int listnum = 1;
		/// <summary>
		/// コンテンツ送信数
		/// </summary>
		public int FileListNum
		{
			// Returns the stored count, whatever was last assigned.
			get { return this.listnum; }
			// No range check; zero or negative values are stored as given.
			set { listnum = value; }
		}

    }



    /// <summary>
    /// Carries one contents upload: hardware info, a unique ID, file and size lists, and mode
    /// options. Three setters cover the normal, streaming and MP4 cases. Each replaces only the
    /// fields of its own case, so values from an earlier call on the same object can remain.
    /// </summary>
    public class UploadUpdateArgsOfContentsListForClient : UploadUpdateArgsOfHardware
    {

        /// <summary>
        /// ファイルのリスト
		/// 値を扱いやすくするため限定的ではあるが、書込み可能にした。
        /// </summary>
        protected string[] filelist;

        /// <summary>
        /// このために生成したユニークＩＤ
        /// </summary>
        protected string uniqID;
        
        /// <summary>
        /// ファイルサイズのリスト
        /// </summary>
        protected long[] sizelist;

        /// <summary>
        /// ストリームモードに使うハンドラ
        /// </summary>
        protected SendStreamDataHandler handler;
        /// <summary>
        /// 追加先
        /// </summary>
        protected AddtoLibSrc src = AddtoLibSrc.IngestArea;

        /// <summary>
        /// アップロードのみ
        /// </summary>
        protected bool onlyUpload;

        /// <summary>
        /// Set only by SetParamForUpload and SetParamForUploadByStreaming; the MP4 setter leaves it
        /// as it was.
        /// </summary>
        protected bool dividedFlag;


	    /// <summary>
	    /// 再送回数カウント
	    /// </summary>
	    public int RetryCnt { get; set; }

        /// <summary>
        /// ファイルのリストを扱いやすくするため限定的ではあるが、書込み可能にした。
        /// </summary>
        public string[] FileList
        {
            // Reads the live array, not a copy.
            get { return this.filelist; }
            // Replacing the array also changes FileListNum, which is computed from it.
            set { this.filelist = value; }
        }


        /// <summary>
        /// ユニークＩＤ取得
        /// </summary>
        public string UniqueID
        {
            // Null until one of the three setters assigns it.
            get { return uniqID; }
        }

        /// <summary>
        /// ファイルサイズのリストを扱いやすくするため限定的ではあるが、書込み可能にした。
        /// </summary>
        public long[] FileSizeList
        {
            // Reads the live array, not a copy.
            get { return this.sizelist; }
            // Assigned separately from FileList, so the two arrays can be replaced independently.
            set { this.sizelist = value; }
        }

        /// <summary>
        /// ファイル件数
        /// </summary>
        public int FileListNum
        {
            // Derived on every read: a null list gives 0, otherwise the array length, so three
            // names give 3.
            get {
                // The null check lets callers read the count before any list is set.
                if (filelist != null)
                    return filelist.Length;
                else
                    return 0;
            }
        }

        /// <summary>
        /// 追加先
        /// </summary>
        public AddtoLibSrc AddtoLibrarySource
        {
            // IngestArea unless a setter or this property changed it; the MP4 setter does not
            // touch it.
            get { return this.src; }
            // Writable outside the setters, so it can override the value given to
            // SetParamForUpload.
            set { this.src = value; }
        }

        /// <summary>
        /// ストリームモードに使うハンドラ
        /// </summary>
        public SendStreamDataHandler SendHandler
        {
            // Null unless SetParamForUploadByStreaming or this setter assigned it.
            get { return this.handler; }
            // Replaces the handler directly, without the other upload fields.
            set { this.handler = value; }
        }

        /// <summary>
        /// アップロードのみ
        /// </summary>
        public bool OnlyUpload
        {
            // False by default.
            get { return this.onlyUpload; }
            // Writable outside the setters as well.
            set { this.onlyUpload = value; }
        }

        public bool DividedFlag
        {
            // Read-only; changed only by the normal and streaming setters.
            get { return this.dividedFlag; }
        }

        /// <summary>
        /// Zero unless SetParamForUploadByMP4 was called.
        /// </summary>
        protected int mp4baseContentsID;
        /// <summary>
        /// Read-only outside the class.
        /// </summary>
        public int MP4BaseContentsID
        {
            // Returns zero until the MP4 setter stores a value.
            get { return this.mp4baseContentsID; }
        }

        /// <summary>
        /// Zero unless SetParamForUploadByMP4 was called.
        /// </summary>
        protected long mp4requestID;
        /// <summary>
        /// Read-only outside the class.
        /// </summary>
        public long MP4RequestID
        {
            // Returns zero until the MP4 setter stores a value.
            get { return this.mp4requestID; }
        }

        /// <summary>
        /// コンストラクタ
        /// 必要な要素のみを扱う
        /// </summary>
        public UploadUpdateArgsOfContentsListForClient()
        {
            // Marks every instance as a contents-list request; the setters below fill in the rest.
            this.notify = UploadUpdateNotify.RequestOfContentsList;
        }




        /// <summary>
        /// 通常の送信時にセットする
        /// </summary>
        public bool SetParamForUpload(HardwareInfo info, string uniqID, string[] filelist, long[] sizelist, AddtoLibSrc src, bool onlyUpload, bool divided)
        {
            // The non-nullable HardwareInfo converts to a nullable with a value, so Hardware has a
            // value after any of the three setters.
            this.info = info;
            this.uniqID = uniqID;
            // Stores the caller's array itself; later changes the caller makes to it show through
            // FileList.
            this.filelist = filelist;
            this.sizelist = sizelist;
            this.src = src;
            this.onlyUpload = onlyUpload;
            // The handler is not touched, so one left by an earlier streaming call stays in
            // SendHandler.
            this.dividedFlag = divided;
            // Always true; none of the arguments are validated.
            return true;
        }

        /// <summary>
        /// ストリーム送信時にセットする
        /// </summary>
        public bool SetParamForUploadByStreaming(HardwareInfo info, string uniqID, string[] filelist, long[] sizelist, AddtoLibSrc src, bool onlyUpload, bool divided, SendStreamDataHandler handler)
        {
            // Same fields as SetParamForUpload plus the handler. The stored values are overwritten
            // in the same order.
            this.info = info;
            this.uniqID = uniqID;
            this.filelist = filelist;
            this.sizelist = sizelist;
            this.src = src;
            this.onlyUpload = onlyUpload;
            this.dividedFlag = divided;
            // Null is accepted and clears any earlier handler.
            this.handler = handler;
            // Always true; no argument is checked.
            return true;
        }

        /// <summary>
        /// MP4分割時にセットする
        /// </summary>
        public bool SetParamForUploadByMP4(HardwareInfo info, string uniqID, int mp4baseContentsID, long mp4requestID, string[] filelist, long[] sizelist, bool onlyUpload)
        {
            // MP4 case: src, dividedFlag and handler are left as they were, so on a fresh object
            // they are IngestArea, false and null.
            this.info = info;
            this.uniqID = uniqID;
            this.filelist = filelist;
            this.sizelist = sizelist;
            // These two IDs are assigned only by this method.
            this.mp4baseContentsID = mp4baseContentsID;
            this.mp4requestID = mp4requestID;
            this.onlyUpload = onlyUpload;
            // Always true; no argument is checked.
            return true;
        }
    }



    /// <summary>
    /// 「UploadUpdateNotify.RequestOfLogList」を利用したいとき。
    /// 取り込んだファイルのログリストを欲しいとき。
    /// </summary>
    public class UploadUpdateArgsOfLogListForClient : UploadUpdateArgsOfHardware
    {
        /// <summary>
        /// 取り込んだファイルのリスト
        /// </summary>
        protected string[] filelist;
        /// <summary>
        /// 取り込んだファイルのサイズ
        /// </summary>
        protected long[] sizelist;


        /// <summary>
        /// 取り込んだファイルのリスト
        /// </summary>
        public string[] FileList
        {
            // Null until SetParamForUpload is called.
            get { return this.filelist; }
        }

        /// <summary>
        /// 取り込んだファイルのサイズのリスト
        /// </summary>
        public long[] SizeList
        {
            // Null until SetParamForUpload is called.
            get { return this.sizelist; }
        }

        /// <summary>
        /// 取り込んだファイルの件数
        /// </summary>
        public int FileListNum
        {
            // Derived on every read: 0 for a null list, otherwise its length.
            get {
                // The null check lets the count be read before any list is set.
                if (filelist != null)
                    return filelist.Length;
                else
                    return 0;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UploadUpdateArgsOfLogListForClient()
        {
            // Marks every instance as a log-list request.
            this.notify = UploadUpdateNotify.RequestOfLogList;
        }


        /// <summary>
        /// 通常送信時の受信の場合
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        /// <param name="filelist">ファイル一覧</param>
        /// <param name="sizelist">ファイルサイズ一覧</param>
        public bool SetParamForUpload(HardwareInfo info, string[] filelist , long[] sizelist)
        {
            // Replaces the hardware info and both lists together.
            this.info = info;
            this.filelist = filelist;
            this.sizelist = sizelist;
            // Always true; no argument is checked.
            return true;
        }

    }


    /// <summary>
    /// 「UploadUpdateNotify.RequestOfUserList」を利用したいとき。
    /// </summary>
    public class UploadUpdateArgsOfUserListForClient : UploadUpdateArgsOfVersionUpForClient
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UploadUpdateArgsOfUserListForClient()
        {
            // Reuses the version-up client payload and only changes the request kind.
            this.notify = UploadUpdateNotify.RequestOfUserList;
        }


    }

    /// <summary>
    /// Same payload as UploadUpdateArgsOfVersionUpForClient, marked as a user-permission-list
    /// request.
    /// </summary>
    public class UploadUpdateArgsOfUserPermissionListForClient : UploadUpdateArgsOfVersionUpForClient
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UploadUpdateArgsOfUserPermissionListForClient()
        {
            // The only difference from its base class is this request kind.
            this.notify = UploadUpdateNotify.RequestOfUserPermissionList;

        }

    }


    /// <summary>
    /// ゴミ箱送信時に利用
    /// </summary>
    public class UploadUpdateArgsOfTrashListForClient : UploadUpdateArgsOfHardware
    {
        /// <summary>
        /// ファイルのリスト
        /// </summary>
        protected string[] filelist;
        /// <summary>
        /// ファイルサイズのリスト
        /// </summary>
        protected long[] sizelist;


        /// <summary>
        /// ファイルのリスト
        /// </summary>
        public string[] FileList
        {
            // Null until SetParamForUpload is called.
            get { return this.filelist; }
        }

        /// <summary>
        /// ファイル件数
        /// </summary>
        public int FileListNum
        {
            // Derived on every read, like the other FileListNum properties.
            get
            {
                // A null list counts as 0 files.
                if (filelist != null)
                    return filelist.Length;
                else
                    return 0;
            }
        }


        /// <summary>
        /// ファイルサイズのリスト
        /// </summary>
        public long[] SizeList
        {
            // Null until SetParamForUpload is called.
            get { return this.sizelist; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UploadUpdateArgsOfTrashListForClient()
        {
            // Marks every instance as a trash-list request.
            this.notify = UploadUpdateNotify.RequestOfTrashList;
        }


        /// <summary>
        /// 通常送信時の受信の場合
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        /// <param name="filelist">ファイル一覧</param>
        /// <param name="sizelist">ファイルサイズ一覧</param>
        public bool SetParamForUpload(HardwareInfo info, string[] filelist, long[] sizelist)
        {
            // Replaces the hardware info and both lists together.
            this.info = info;
            this.filelist = filelist;
            this.sizelist = sizelist;
            // Always true; no argument is checked.
            return true;
        }

    }

    /// <summary>
    /// 「UploadUpdateNotify.RequestOfVPUFirmware」を利用したいとき。
    /// サーバから送信されてきたデータ群をまとめたクラス
    /// </summary>
    public class UploadUpdateArgsOfVPUFirmwareForClient : UploadUpdateArgsOfVersionUpForClient 
    {


        /// <summary>
        /// ダミーコンストラクタ
        /// </summary>
        public UploadUpdateArgsOfVPUFirmwareForClient()
        {
            // The payload comes from SetParamForUpdate in the base class; only the request kind is
            // fixed here.
            this.notify = UploadUpdateNotify.RequestOfVPUFirmware;
        }

    }


    /// <summary>
    /// 「UploadUpdateNotify.RequestOfCameraFirmware」を利用したいとき。
    /// サーバから送信されてきたデータ群をまとめたクラス
    /// </summary>
    public class UploadUpdateArgsOfCameraFirmwareForClient : UploadUpdateArgsOfVersionUpForClient
    {

        /// <summary>
        /// ダミーコンストラクタ
        /// </summary>
        public UploadUpdateArgsOfCameraFirmwareForClient()
        {
            // Same pattern: base payload, camera-firmware request kind.
            this.notify = UploadUpdateNotify.RequestOfCameraFirmware;
        }
    }


    /// <summary>
    /// 「UploadUpdateNotify.RequestOfVPUConfig」を利用したいとき。
    /// サーバから送信されてきたデータ群をまとめたクラス
    /// </summary>
    public class UploadUpdateArgsOfVPUConfigForClient : UploadUpdateArgsOfVersionUpForClient
    {

        /// <summary>
        /// ダミーコンストラクタ
        /// </summary>
        public UploadUpdateArgsOfVPUConfigForClient()
        {
            // Same pattern: base payload, VPU-config request kind.
            this.notify = UploadUpdateNotify.RequestOfVPUConfig;

        }
    }


    /// <summary>
    /// 「UploadUpdateNotify.RequestOfFEApp」を利用したいとき。
    /// サーバから送信されてきたデータ群をまとめたクラス
    /// </summary>
    public class UploadUpdateArgsOfFEAppForClient : UploadUpdateArgsOfVersionUpForClient
    {

        /// <summary>
        /// ダミーコンストラクタ
        /// </summary>
        public UploadUpdateArgsOfFEAppForClient()
        {
            // Same pattern: base payload, FE-app request kind.
            this.notify = UploadUpdateNotify.RequestOfFEApp;

        }
    }




















    /// <summary>
    /// Both constructors use the same notify kind, and trans tells a request
    /// (RequestVersionUpModule) apart from a result (ResultUpdate).
    /// </summary>
    public class UploadUpdateArgsOfFieldNameForServer : UploadUpdateArgsOfVersionUpForServer
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
		/// <param name="version">バージョン</param>
		public UploadUpdateArgsOfFieldNameForServer(HardwareInfo info, string version)
        {
            // Set after the empty base constructors have run, so it decides the kind.
            this.notify = UploadUpdateNotify.RequestOfFieldNameForServer;
			// Writes the protected base field directly, without SetUpdateData.
			this.version = version;
            this.info = info;
            // Marks this object as the request half of the exchange.
            this.trans = UploadUpdateTrans.RequestVersionUpModule;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        public UploadUpdateArgsOfFieldNameForServer(HardwareInfo info, string file, string version, ULErrorID result)
        {
            // Result form of the same notify kind.
            this.notify = UploadUpdateNotify.RequestOfFieldNameForServer;
            // Stored directly, so the existence check of SetUpdateData is not applied here.
            this.filename = file;
			this.version = version;
            this.info = info;
            // ResultUpdate, together with err, makes this a result rather than a request.
            this.trans = UploadUpdateTrans.ResultUpdate;
            // Exposed as UpdateResult.
            this.err = result;

        }

    }





    /// <summary>
    /// 「UploadUpdateNotify.RequestOfVPUFirmwareForServer」を利用したいとき。
    /// </summary>
    public class UploadUpdateArgsOfVPUFirmwareForServer : UploadUpdateArgsOfVersionUpForServer
    {

        
        /// <summary>
        /// Null unless the constructor taking processflag is used.
        /// </summary>
        private int? processFlag;

        /// <summary>
        /// Lets a receiver tell the three constructors' request forms apart: a value is present
        /// only for the processflag form.
        /// </summary>
        public int? ProcessFlag
        {
            // Null for the first two constructors.
            get { return processFlag; }
        }

        /// <summary>
        /// Request form without a process flag.
        /// </summary>
        public UploadUpdateArgsOfVPUFirmwareForServer(HardwareInfo info, string version)
        {
            // The same notify kind is used by all three constructors.
            this.notify = UploadUpdateNotify.RequestOfVPUFirmwareForServer;
            this.version = version;
            this.info = info;
            // Request transaction, as in the field-name server request.
            this.trans = UploadUpdateTrans.RequestVersionUpModule;
        }

        /// <summary>
        /// Result form: trans is ResultUpdate and err holds the outcome.
        /// </summary>
        public UploadUpdateArgsOfVPUFirmwareForServer(HardwareInfo info, string version, ULErrorID result)
        {
            this.notify = UploadUpdateNotify.RequestOfVPUFirmwareForServer;
            this.version = version;
            this.info = info;
            this.trans = UploadUpdateTrans.ResultUpdate;
            // Exposed as UpdateResult.
            this.err = result;
        }



        /// <summary>
        /// Request form that also carries a process flag.
        /// </summary>
        public UploadUpdateArgsOfVPUFirmwareForServer(HardwareInfo info, string version, int processflag)
        {
            this.notify = UploadUpdateNotify.RequestOfVPUFirmwareForServer;
            this.version = version;
            this.info = info;
            // Same transaction kind as the first constructor; only ProcessFlag differs.
            this.trans = UploadUpdateTrans.RequestVersionUpModule;
            // The int converts to a nullable with a value, so ProcessFlag is non-null here.
            this.processFlag = processflag;
        }

    }





}
