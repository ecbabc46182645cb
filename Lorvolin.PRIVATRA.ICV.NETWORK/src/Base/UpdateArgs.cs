/*
 * Builds the argument objects that carry update and upload requests, and their results, between
 * this program and a server. Each subclass sets its own notify kind, and the constructor that is
 * called chooses the transaction kind. The camera firmware variant copies the connected cameras
 * into a fixed five-slot array at construction. It also collects the firmware files to fetch and
 * the per-software results the server reports. The VPU, front-end application, user list and
 * permission list variants differ only in which fields their constructors fill. The contents list
 * variant is reused across the phases of a file transfer: each Init method stores its phase in
 * trans with that phase's data, and the matching SetResult method records the outcome only while
 * trans still holds that phase, so each Init must come before its SetResult.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
  /// <summary>
  /// 引数のカメラ用ファーム情報のためのクラス.
  /// </summary>
  /// <remarks>アップロード処理で使用される引数のカメラ用ファーム情報のためのクラスである.
  /// </remarks> 
  public class UploadUpdateArgsOfCameraFirmwareForServer : UploadUpdateArgsOfVersionUpForServer
  {
    /// <summary>
    /// Sets notify and info and rebuilds the camera slots, but assigns neither version nor trans,
    /// so those keep whatever value the base class gives them.
    /// </summary>
    public UploadUpdateArgsOfCameraFirmwareForServer(HardwareInfo info)
    {
      notify = UploadUpdateNotify.RequestOfCameraFirmwareForServer;
      this.info = info;
      // Every camera constructor ends with this call, so CameraHardwareInfo holds a fresh
      // five-element array built from info as soon as construction finishes.
      SetCameraHardwareInfo(info);
    }

    /// <summary>
    /// バージョン情報が有効なコンストラクタ
    /// </summary>
    /// <param name="info">FE情報</param>
    /// <param name="version">バージョン</param>
    public UploadUpdateArgsOfCameraFirmwareForServer(HardwareInfo info, string version)
    {
      notify = UploadUpdateNotify.RequestOfCameraFirmwareForServer;
      this.version = version;
      this.info = info;
      // Chooses the request transaction; the overload that takes a ULErrorID chooses the result
      // transaction instead, so the overload picked decides what kind of message this object
      // represents.
      trans = UploadUpdateTrans.RequestVersionUpModule;
      SetCameraHardwareInfo(info);
    }

    /// <summary>
    /// バージョンアップ終了報告のコンストラクタ
    /// </summary>
    /// <param name="info">FE情報</param>
    /// <param name="version">バージョン</param>
    /// <param name="result">バージョンアップ結果</param>
    public UploadUpdateArgsOfCameraFirmwareForServer(HardwareInfo info, string version, ULErrorID result)
    {
      notify = UploadUpdateNotify.RequestOfCameraFirmwareForServer;
      this.version = version;
      this.info = info;
      // Marks this object as the end-of-update report; the outcome travels in err, not in
      // camUpdaterRslt, which stays empty until SetUpdateResult is called.
      trans = UploadUpdateTrans.ResultUpdate;
      err = result;
      SetCameraHardwareInfo(info);
    }

    /// <summary>
    /// バージョン情報が有効なコンストラクタ
    /// </summary>
    /// <param name="info">FE情報</param>
    /// <param name="version">バージョン</param>
    /// <param name="processflag">バージョンアップ時に手動による処理を行えるようにするフラグを設定する.(0or1)</param>
    public UploadUpdateArgsOfCameraFirmwareForServer(HardwareInfo info, string version, int processflag)
    {
      notify = UploadUpdateNotify.RequestOfCameraFirmwareForServer;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.RequestVersionUpModule;
      // Only this constructor gives ProcessFlag a value, so the other constructors leave it null
      // and a reader can tell an absent flag from 0; the 0-or-1 range in the doc comment is not
      // checked here.
      this.processFlag = processflag;
      SetCameraHardwareInfo(info);
    }
    
    /// <summary>
    /// プロセスフラグ
    /// </summary>
    private int? processFlag = null; //バージョンアップ時にユーザ判断処理を要求するか否か
    /// <summary>
    /// プロセスフラグ
    /// </summary>
    public int? ProcessFlag
    {
      get
      {
        // Read-only: once the constructor has run, the flag cannot change.
        return processFlag;
      }
    }

    /// <summary>
    /// カメラ更新結果
    /// </summary>
    public List<CameraFirmwareResult> camUpdaterRslt = new List<CameraFirmwareResult>();

    /// <summary>
    /// カメラ更新結果を返す
    /// </summary>
    public List<CameraFirmwareResult> CamUpdateResult
    {
      get
      {
        // Returns the field itself, so callers that add to or clear this list change the object's
        // own results.
        return this.camUpdaterRslt;
      }
    }

    /// <summary>
    /// カメラ更新情報一覧
    /// </summary>
    private List<CameraUpdateFirmInfo> camerainfo = new List<CameraUpdateFirmInfo>();

    /// <summary>
    /// カメラ更新情報を返す
    /// </summary>
    public List<CameraUpdateFirmInfo> UpdateFirmInfo
    {
      get
      {
        // Returns the same list that SetUpdateData appends to and ClearUpdateData empties.
        return this.camerainfo;
      }
    }

    /// <summary>
    /// カメラハードウェア情報
    /// </summary>
    private CameraHardwareInfoNT[] cameraHardwareInfo;

    /// <summary>
    /// カメラハードウェア情報を返す
    /// </summary>
    public CameraHardwareInfoNT[] CameraHardwareInfo
    {
      get
      {
        return this.cameraHardwareInfo;
      }
      set
      {
        // Replaces the whole array; the next SetCameraHardwareInfo call overwrites whatever was
        // set here.
        this.cameraHardwareInfo = value;
      }
    }

    /// <summary>
    /// サーバーから受け取ったファームの結果を記録する
    /// </summary>
    public bool SetUpdateResult(int softid, ULErrorID result)
    {
      //result.UpdateResultの関数を使うか迷ったが変数の設定だけしておきたいと思い新規で作成
      CameraFirmwareResult cf = new CameraFirmwareResult();
      // Only the software ID and result are recorded; the camera model is left blank rather than
      // looked up.
      cf.cameraModel = "";
      cf.CameraSoftwareID = softid;
      cf.Result = result;
      // Appends without checking for an existing entry with the same softid, so reporting one ID
      // twice leaves two entries; the method always returns true.
      camUpdaterRslt.Add(cf);
      return true;
    }

    /// <summary>
    /// サーバーから受け取ったファームの結果を記録する - クリア
    /// </summary>
    public bool ClearUpdateResult()
    {
      // Empties the result list in place; always returns true.
      camUpdaterRslt.Clear();
      return true;
    }

    /// <summary>
    /// HardwareInfo が保持するCameraHardwareInfo配列の並びを変えずにCamera用ファーム情報のフォーマットに合わせた CameraHardwareInfoNTを作成する
    /// </summary>
    public bool SetCameraHardwareInfo(HardwareInfo info)
    {
      string[] s = new string[5];

      // The slot count is fixed at five whatever info holds: with three cameras, slots 0 to 2 get
      // copies and slots 3 and 4 get all-null fields; with seven, the cameras at indexes 5 and 6
      // are not copied.
      cameraHardwareInfo = new CameraHardwareInfoNT[5];
      for (int i = 0; i < cameraHardwareInfo.Length; i++)
      {
        // Each slot is built fresh and its port, model, version and filename fields are then
        // overwritten in both branches below.
        cameraHardwareInfo[i] = new CameraHardwareInfoNT(null, s);
        // Requires info.cameraHardwareInfo to be non-null, since its Length is read for every
        // slot; index i of the source always lands in slot i.
        if (info.cameraHardwareInfo.Length >  i) {
          //あれば列挙する
          //ポートが同じ=同じ機器  ここでは配列の並びが違ってもX番ポートになる
          cameraHardwareInfo[i].port = info.cameraHardwareInfo[i].port;
          cameraHardwareInfo[i].cameraModel = info.cameraHardwareInfo[i].cameraModel;
          cameraHardwareInfo[i].fw1Version = info.cameraHardwareInfo[i].fw1Version;
          cameraHardwareInfo[i].fw2Version = info.cameraHardwareInfo[i].fw2Version;
          cameraHardwareInfo[i].fw1Filename = info.cameraHardwareInfo[i].fw1Filename;
          cameraHardwareInfo[i].fw2Filename = info.cameraHardwareInfo[i].fw2Filename;
        }
        else
        {
          //配列の数が足りなければnullに置き換えて補充する
          cameraHardwareInfo[i].port = null;
          cameraHardwareInfo[i].cameraModel = null;
          cameraHardwareInfo[i].fw1Version = null;
          cameraHardwareInfo[i].fw2Version = null;
          cameraHardwareInfo[i].fw1Filename = null;
          cameraHardwareInfo[i].fw2Filename = null;
        }
      }
      // Always returns true; there is no failure path other than an exception.
      return true;
    }

    /// <summary>
    /// ダウンロードするデータを追加する
    /// </summary>
    public bool SetUpdateData(string file, string version, int softid)
    {
      // A null or empty file skips the existence check, so the entry is still added; a non-empty
      // path that does not exist returns false and adds nothing.
      if (!String.IsNullOrEmpty(file))
      {
        if (!System.IO.File.Exists(file))
        {
          return false;
        }
      }
      // There is no duplicate check on softid or file, so each successful call adds exactly one
      // entry.
      CameraUpdateFirmInfo camInfo = new CameraUpdateFirmInfo(file, version, softid);
      camerainfo.Add(camInfo);
      return true;
    }

    /// <summary>
    /// Same check and append as the three-argument overload, but it also records the previous
    /// version and a comment instead of empty strings.
    /// </summary>
    public bool SetUpdateData(string file, string version, int softid, string oldversion, string comment)
    {
      if (!String.IsNullOrEmpty(file))
      {
        if (!System.IO.File.Exists(file))
        {
          return false;
        }
      }
      CameraUpdateFirmInfo camInfo = new CameraUpdateFirmInfo(file, version, softid, oldversion, comment);
      camerainfo.Add(camInfo);
      return true;
    }

    /// <summary>
    /// ダウンロードするデータを追加する　クリア
    /// </summary>
    public bool ClearUpdateData()
    {
      // Empties the download list in place; always returns true.
      camerainfo.Clear();
      return true;
    }
    /// <summary>
    /// カメラファームアップのデータを保管する
    /// </summary>
    public class CameraUpdateFirmInfo
    {
      /// <summary>
      /// Backing fields for the properties below; the parameterless constructor sets the strings to
      /// empty and softid to 0.
      /// </summary>
      private string file;
      private string version;
      private int softid;

      private string oldversion;
      private string comment;

      public string CameraFile
      {
        get
        {
          return this.file;
        }
        set
        {
          this.file = value;
        }
      }

      public string CameraVersion
      {
        get
        {
          return this.version;
        }
        set
        {
          this.version = value;
        }
      }

      public int CameraSoftwareID
      {
        get
        {
          return this.softid;
        }
        set
        {
          this.softid = value;
        }
      }

      public string CameraOldVersion
      {
        get
        {
          return this.oldversion;
        }
        set
        {
          this.oldversion = value;
        }
      }

      public string CameraComment
      {
        get
        {
          return this.comment;
        }
        set
        {
          this.comment = value;
        }
      }
      /// <summary>
      /// Starts every field at an empty string or 0, so no property reads null until a setter
      /// assigns one.
      /// </summary>
      public CameraUpdateFirmInfo()
      {
        this.file = "";
        this.version = "";
        this.softid = 0;
        this.oldversion = "";
        this.comment = "";
      }

      /// <summary>
      /// Used by the three-argument SetUpdateData; oldversion and comment start empty.
      /// </summary>
      public CameraUpdateFirmInfo(string file, string version, int softid)
      {
        this.file = file;
        this.version = version;
        this.softid = softid;
        this.oldversion = "";
        this.comment = "";
      }

      /// <summary>
      /// Stores all five values as given, including null.
      /// </summary>
      public CameraUpdateFirmInfo(string file, string version, int softid, string oldversion, string comment)
      {
        this.file = file;
        this.version = version;
        this.softid = softid;
        this.oldversion = oldversion;
        this.comment = comment;
      }
    }
  }

  /// <summary>
  /// Unlike the camera variant, no constructor here builds camera slots; each fills the base fields
  /// plus, in some overloads, status info, the SSDP flag, a file name or the process flag.
  /// </summary>
  public class UploadUpdateArgsOfVPUConfigForServer : UploadUpdateArgsOfVersionUpForServer
  {
    /// <summary>
    /// Request constructor that also stores status info, which may be null, and the SSDP flag.
    /// </summary>
    public UploadUpdateArgsOfVPUConfigForServer(HardwareInfo info, string version, HardwareStatusInfo? statusInfo, bool ssdpwrcv)
    {
      notify = UploadUpdateNotify.RequestOfVPUConfigForServer;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.RequestVersionUpModule;
      this.statusInfo = statusInfo;
      this.ssdpwrcv = ssdpwrcv;
    }

    /// <summary>
    /// Result report without a file name or SSDP flag; those keep their base class values.
    /// </summary>
    public UploadUpdateArgsOfVPUConfigForServer(HardwareInfo info, string version, ULErrorID result)
    {
      notify = UploadUpdateNotify.RequestOfVPUConfigForServer;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.ResultUpdate;
      err = result;
    }
    /// <summary>
    /// SSDPにBridgeが送信されたかどうかのフラグ付きバージョン
    /// </summary>
    public UploadUpdateArgsOfVPUConfigForServer(HardwareInfo info, string version, ULErrorID result, bool ssdpwrcv)
    {
      // Same as the result constructor above, but also records the SSDP flag.
      notify = UploadUpdateNotify.RequestOfVPUConfigForServer;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.ResultUpdate;
      err = result;
      this.ssdpwrcv = ssdpwrcv;
    }


    /// <summary>
    /// Result report that also names the file the result concerns.
    /// </summary>
    public UploadUpdateArgsOfVPUConfigForServer(HardwareInfo info, string file, string version, ULErrorID result)
    {
      notify = UploadUpdateNotify.RequestOfVPUConfigForServer;
      this.filename = file;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.ResultUpdate;
      err = result;
    }
    /// <summary>
    /// SSDPにBridgeが送信されたかどうかのフラグ付きバージョン
    /// </summary>
    public UploadUpdateArgsOfVPUConfigForServer(HardwareInfo info, string file, string version, ULErrorID result, bool ssdpwrcv)
    {
      notify = UploadUpdateNotify.RequestOfVPUConfigForServer;
      this.filename = file;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.ResultUpdate;
      err = result;
      this.ssdpwrcv = ssdpwrcv;
    }

    /// <summary>
    /// Request constructor carrying the process flag; status info and the SSDP flag are not set.
    /// </summary>
    public UploadUpdateArgsOfVPUConfigForServer(HardwareInfo info, string version, int processflag)
    {
      notify = UploadUpdateNotify.RequestOfVPUConfigForServer;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.RequestVersionUpModule;
      this.processFlag = processflag;
    }

    /// <summary>
    /// ユーザー処理要求とVPUの状態情報
    /// </summary>
    public UploadUpdateArgsOfVPUConfigForServer(HardwareInfo info, string version, int processflag, HardwareStatusInfo statusInfo) : this(info, version, processflag)
    {
      // Runs after the chained constructor, so the object first gets notify, version, info, trans
      // and the process flag, and then the status info.
      this.statusInfo = statusInfo;
    }

    /// <summary>
    /// A separate field from the camera class's flag; null unless one of the process-flag
    /// constructors was used.
    /// </summary>
    private int? processFlag = null; //バージョンアップ時にユーザ判断処理を要求するか否か
    public int? ProcessFlag
    {
      get
      {
        return processFlag;
      }
    }
  }

  /// <summary>
  /// 引数のフロントエンドアプリケーション用ファーム情報のためのクラス.
  /// </summary>
  /// <remarks>アップロード処理で使用される引数のフロントエンドアプリケーション用ファーム情報のためのクラスである.
  /// </remarks> 
  public class UploadUpdateArgsOfFEAppForServer : UploadUpdateArgsOfVersionUpForServer
  {
    /// <summary>
    /// バージョン情報が有効なコンストラクタ
    /// </summary>
    /// <param name="info">FE情報</param>
    /// <param name="version">バージョン</param>
    /// <param name="feip">IPアドレス</param>
    public UploadUpdateArgsOfFEAppForServer(HardwareInfo info, string version, string feip)
    {
      // Request transaction that also carries the front-end IP address; the result constructor
      // below does not set it.
      notify = UploadUpdateNotify.RequestOfFEAppForServer;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.RequestVersionUpModule;
      this.feip = feip;
    }

    /// <summary>
    /// バージョンアップ終了報告のコンストラクタ
    /// </summary>
    /// <param name="info">FE情報</param>
    /// <param name="version">バージョン</param>
    /// <param name="result">バージョンアップ結果</param>
    public UploadUpdateArgsOfFEAppForServer(HardwareInfo info, string version, ULErrorID result)
    {
      // Reports the update outcome in err under the result transaction.
      notify = UploadUpdateNotify.RequestOfFEAppForServer;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.ResultUpdate;
      err = result;
    }
  }
  /// <summary>
  /// 引数のユーザーリスト用ファーム情報のためのクラス.
  /// </summary>
  /// <remarks>アップロード処理で使用される引数のユーザーリスト用ファーム情報のためのクラスである.
  /// </remarks> 
  public class UploadUpdateArgsOfUserListForServer : UploadUpdateArgsOfVersionUpForServer
  {
    /// <summary>
    /// バージョン情報が有効なコンストラクタ
    /// </summary>
    /// <param name="info">FE情報</param>
    /// <param name="version">バージョン</param>
    public UploadUpdateArgsOfUserListForServer(HardwareInfo info, string version)
    {
      // Request constructor with no file name, unlike the result constructor, which records which
      // list file was processed.
      notify = UploadUpdateNotify.RequestOfUserListForServer;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.RequestVersionUpModule;
    }

    /// <summary>
    /// バージョンアップ終了報告のコンストラクタ
    /// </summary>
    /// <param name="info">FE情報</param>
    /// <param name="file">ファイル名</param>
    /// <param name="version">バージョン</param>
    /// <param name="result">バージョンアップ結果</param>
    public UploadUpdateArgsOfUserListForServer(HardwareInfo info, string file, string version, ULErrorID result)
    {
      // Result report: filename, version and the outcome in err are all stored.
      notify = UploadUpdateNotify.RequestOfUserListForServer;
      this.filename = file;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.ResultUpdate;
      err = result;
    }
  }
  
  /// <summary>
  /// 引数のユーザー認証リスト用ファーム情報のためのクラス.
  /// </summary>
  /// <remarks>アップロード処理で使用される引数のユーザー認証リスト用ファーム情報のためのクラスである.
  /// </remarks> 
  public class UploadUpdateArgsOfUserPermissionListForServer : UploadUpdateArgsOfVersionUpForServer
  {
    /// <summary>
    /// バージョン情報が有効なコンストラクタ
    /// </summary>
    /// <param name="info">FE情報</param>
    /// <param name="version">バージョン</param>
    public UploadUpdateArgsOfUserPermissionListForServer(HardwareInfo info, string version)
    {
      // Same shape as the user list request, with its own notify value.
      notify = UploadUpdateNotify.RequestOfUserPermissionListForServer;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.RequestVersionUpModule;
    }
    
    /// <summary>
    /// バージョンアップ終了報告のコンストラクタ
    /// </summary>
    /// <param name="info">FE情報</param>
    /// <param name="file">ファイル名</param>
    /// <param name="version">バージョン</param>
    /// <param name="result">バージョンアップ結果</param>
    public UploadUpdateArgsOfUserPermissionListForServer(HardwareInfo info, string file, string version, ULErrorID result)
    {
      // Result report for the permission list, storing the filename and outcome.
      notify = UploadUpdateNotify.RequestOfUserPermissionListForServer;
      this.filename = file;
      this.version = version;
      this.info = info;
      trans = UploadUpdateTrans.ResultUpdate;
      err = result;
    }
  }
  /// <summary>
  /// 引数のコンテンツリスト用ファーム情報のためのクラス.
  /// </summary>
  /// <remarks>アップロード処理で使用される引数のコンテンツリスト用ファーム情報のためのクラスである.
  /// </remarks> 
  public class UploadUpdateArgsOfContentsListForServer : UploadUpdateArgsOfHardware
  {

    /// <summary>
    /// Filled by the Init methods; single-file phases wrap one name and one size into one-element
    /// arrays, and the cancel phase sets sizelist to null.
    /// </summary>
    protected string[] filelist = null;
    protected long[] sizelist = null;
    protected AddtoLibSrc src = AddtoLibSrc.Nothing;
    /// <summary>
    /// ファイルオフセットを返却する
    /// </summary>
    public long FileOffset
    {
      // Returns pos, which starts at -1 and is assigned only in SetResultForStartingContentsFile,
      // so -1 means no start-of-file result has been recorded yet.
      get
      {
        return this.pos;
      }
    }

    /// <summary>
    /// Assigned only by SetResultForFinishingListofContentsFile; stays Success until then.
    /// </summary>
    protected ULErrorID integrity = ULErrorID.Success;
    /// <summary>
    /// 整合性チェック結果を返却する
    /// </summary>
    public ULErrorID IntegrityCheck
    {
      get
      {
        return this.integrity;
      }
    }

    /// <summary>
    /// ファイル名を返却する
    /// </summary>
    public string[] FileList
    {
      get
      {
        return this.filelist;
      }
    }

    /// <summary>
    /// ファイルサイズを返却する
    /// </summary>
    public long[] FileSizeList
    {
      get
      {
        return this.sizelist;
      }
    }
    
    /// <summary>
    /// 引渡し元を返却する
    /// </summary>
    public AddtoLibSrc AddtoLibrarySource
    {
      get
      {
        return this.src;
      }
    }

    /// <summary>
    /// Not assigned by the MP4 start-of-file Init or by the MP4 list finish and stop methods, so
    /// after those calls it keeps the value from an earlier phase on this instance.
    /// </summary>
    protected string uniqueID = null;
    /// <summary>
    /// 一意なファイルIDを返却する
    /// </summary>
    public string UniqueID
    {
      get
      {
        return this.uniqueID;
      }
    }
    /// <summary>
    /// Only InitForFinishingListofContentsFile assigns this.
    /// </summary>
    protected string dummyUniqueID = null;
    /// <summary>
    /// サーバーの一意なファイルIDを返却する
    /// </summary>
    public string DummyUniqueID
    {
      get
      {
        return this.dummyUniqueID;
      }
    }

    /// <summary>
    /// Shared by Result and ResultOfUploadingFile, which return the same value; the finish-file
    /// Init methods also write the caller's err here before any SetResult call.
    /// </summary>
    protected ULErrorID result = ULErrorID.Success;
    /// <summary>
    /// 処理結果を返却する
    /// </summary>
    public ULErrorID Result
    {
      get
      {
        return this.result;
      }
    }
    /// <summary>
    /// 処理結果を返却する
    /// </summary>
    public ULErrorID ResultOfUploadingFile
    {
      get
      {
        return this.result;
      }
    }
    
    /// <summary>
    /// Stays 0 until a method that takes an entity ID assigns it; the start-list Init methods do
    /// not set it.
    /// </summary>
    protected int entityID;
    /// <summary>
    /// 登録先のエンティティIDを返却する
    /// </summary>
    public int EntityID
    {
      get
      {
        return this.entityID;
      }
    }
    
    /// <summary>
    /// Every Init method turns a null userID into -1, so -1 here means no user was given, matching
    /// the default.
    /// </summary>
    protected int userID = -1;
    /// <summary>
    /// ユーザIDを返却する
    /// </summary>
    public int UserID
    {
      get
      {
        return this.userID;
      }
    }
    
    /// <summary>
    /// Can be set from outside as well as by the Init methods and the start-list result method.
    /// </summary>
    protected string savepath = null;
    /// <summary>
    /// 保存パスを返却する
    /// </summary>
    public string SavePath
    {
      get
      {
        return this.savepath;
      }
      set
      {
        this.savepath = value;
      }
    }

    /// <summary>
    /// ファイル名を返却する
    /// </summary>
    public string FileName
    {
      get
      {
        // A null or empty list gives null; otherwise only the first name is returned, even when
        // the list holds several.
        if (this.filelist == null || this.filelist.Length == 0)
        {
          return null;
        }
        return this.filelist[0];
      }
    }
    /// <summary>
    /// Stays -1 until a start-of-file result supplies a position.
    /// </summary>
    protected long pos = -1;

    /// <summary>
    /// ファイルサイズを返却する
    /// </summary>
    public long FileSize
    {
      get
      {
        // Returns 0 for a null or empty list, which is the state after a cancel, and the first
        // size otherwise.
        if (this.sizelist == null || this.sizelist.Length == 0)
        {
          return 0;
        }
        return this.sizelist[0];
      }
    }

    /// <summary>
    /// Reset to false by the cancel Init; the MP4 stop Init leaves it unchanged.
    /// </summary>
    protected bool onlyUpload = false;
    /// <summary>
    /// アップロードだけするかを返却する
    /// </summary>
    public bool OnlyUpload
    {
      get
      {
        return this.onlyUpload;
      }
    }

    /// <summary>
    /// Not set by any MP4 Init, so those keep the value from an earlier call; the cancel Init
    /// resets it to false.
    /// </summary>
    protected bool dividedFlag = false;
    /// <summary>
    /// 分割フラグを返却する
    /// </summary>
    public bool DividedFlag
    {
      get
      {
        return this.dividedFlag;
      }
    }

    /// <summary>
    /// 整合性チェック用オブジェクト
    /// </summary>
    private object integrityCheckObj;
    /// <summary>
    /// Assigned by the non-MP4 list-finish Init or through this setter; nothing in this class reads
    /// it.
    /// </summary>
    public object IntegrityCheckObject
    {
      get
      {
        return integrityCheckObj;
      }
      set
      {
        integrityCheckObj = value;
      }
    }
    #region MP4関連
    /// <summary>
    /// Written by the MP4 Init methods except the MP4 stop Init; this class declares no accessor
    /// for it.
    /// </summary>
    protected int mp4baseEntityID;
    /// <summary>
    /// Exposed through MP4RequestID; every MP4 Init, including the stop Init, overwrites it.
    /// </summary>
    protected long mp4requestID;
    /// <summary> MP4変換リクエストID
    /// </summary>
    public long MP4RequestID
    {
      get
      {
        return mp4requestID;
      }
      set
      {
        mp4requestID = value;
      }
    }
    /// <summary>
    /// リトライ回数を返却する
    /// </summary>
    public int RetryCtrl
    {
      // Auto-property starting at 0; no method in this class reads or changes it.
      get;
      set;
    }
    #endregion
    /// <summary>
    /// Only notify is set here; the phase in trans is chosen later by an Init method.
    /// </summary>
    public UploadUpdateArgsOfContentsListForServer()
    {
      notify = UploadUpdateNotify.RequestOfContentsListForServer;
    }
    
    ///<summary>ファイルリスト開始用メソッド</summary>
    public bool InitForStartingListofContentsFile(HardwareInfo? info, int? userID, string[] filelist, string uniqueID, long[] sizelist, AddtoLibSrc src, bool onlyUpload, bool divided)
    {
      // Reassigning the nullable parameter lets userID.Value be read below without a second null
      // check.
      if (!userID.HasValue)
      {
        userID = -1;
      }
      // Rejected before any field changes, so a false return leaves the previous phase and its
      // data in place.
      if (filelist == null || filelist.Length == 0)
      {
        return false;
      }
      // Sets the phase that SetResultForStartingListofContentsFile checks for.
      trans = UploadUpdateTrans.StartFileList;
      this.info = info;
      this.userID = userID.Value;
      this.filelist = filelist;
      this.uniqueID = uniqueID;
      // The lengths of filelist and sizelist are not compared; FileSize reads only sizelist[0].
      this.sizelist = sizelist;
      this.src = src;
      this.onlyUpload = onlyUpload;
      this.dividedFlag = divided;
      return true;
    }

    ///<summary>ファイルリスト開始用メソッド</summary>
    public bool InitForStartingListofContentsMP4File(HardwareInfo? info, int? userID, string[] filelist, string uniqueID, long[] sizelist, int mp4baseContentsID, long mp4requestID, bool onlyUpload)
    {
      // Differs from the non-MP4 version by storing the MP4 base ID and request ID instead of src
      // and the divided flag, which keep their earlier values.
      if (!userID.HasValue)
      {
        userID = -1;
      }
      if (filelist == null || filelist.Length == 0)
      {
        return false;
      }
      trans = UploadUpdateTrans.StartFileList;
      this.info = info;
      this.userID = userID.Value;
      this.filelist = filelist;
      this.uniqueID = uniqueID;
      this.sizelist = sizelist;
      this.mp4baseEntityID = mp4baseContentsID;
      this.mp4requestID = mp4requestID;
      this.onlyUpload = onlyUpload;
      return true;
    }

    /// <summary>ファイルリスト開始用メソッド抜け時処理メソッド</summary>
    public bool SetResultForStartingListofContentsFile(ULErrorID result, int entityID, string savePath)
    {
      // Returns false without recording anything when the last Init was for a different phase.
      if (UploadUpdateTrans.StartFileList != trans)
      {
        return false;
      }
      // The three values are stored before validation, so they can be read even when the method
      // returns false.
      this.result = result;
      this.entityID = entityID;
      this.savepath = savePath;
      // Returns true only for Success with an entityID of 0 or more and a non-empty save path; for
      // example, Success with entityID -1 and save path out stores all three values but returns
      // false.
      if (ULErrorID.Success != result)
      {
        return false;
      }
      if (0 > entityID)
      {
        return false;
      }
      if (string.IsNullOrEmpty(savePath))
      {
        return false;
      }
      return true;
    }

    ///<summary>ファイル開始用メソッド</summary>
    public bool InitForStartingContentsFile(HardwareInfo? info, int? userID, int entityID, string savepath, string file, string uniqueID, long size, AddtoLibSrc src, bool onlyUpload, bool divided)
    {
      // Unlike the list Init, no argument is validated here, so this method always returns true.
      if (!userID.HasValue)
      {
        userID = -1;
      }
      trans = UploadUpdateTrans.StartFile;
      this.info = info;
      this.userID = userID.Value;
      this.entityID = entityID;
      this.savepath = savepath;
      // The single file is wrapped in one-element arrays so that FileName and FileSize read it as
      // element 0.
      this.filelist = new string[1] { file };
      this.uniqueID = uniqueID;
      this.sizelist = new long[1] { size };
      this.src = src;
      this.onlyUpload = onlyUpload;
      this.dividedFlag = divided;
      return true;
    }

    ///<summary>ファイル開始用メソッド</summary>
    public bool InitForStartingContentsMP4File(HardwareInfo? info, int? userID, int entityID, string savepath, string file, long size, int mp4baseContentsID, long mp4requestID, bool onlyUpload)
    {
      // MP4 single-file start: sets the MP4 IDs but not uniqueID, src or the divided flag.
      if (!userID.HasValue)
      {
        userID = -1;
      }
      trans = UploadUpdateTrans.StartFile;
      this.info = info;
      this.userID = userID.Value;
      this.entityID = entityID;
      this.savepath = savepath;
      this.filelist = new string[1] { file };
      this.sizelist = new long[1] { size };
      this.mp4baseEntityID = mp4baseContentsID;
      this.mp4requestID = mp4requestID;
      this.onlyUpload = onlyUpload;
      return true;
    }

    /// <summary>ファイル開始用メソッド抜け時処理メソッド</summary>
    public bool SetResultForStartingContentsFile(ULErrorID result, long pos)
    {
      if (UploadUpdateTrans.StartFile != trans)
      {
        return false;
      }
      // The result and position are stored even on failure; only the return value reports the
      // failure.
      this.result = result;
      this.pos = pos;
      if (ULErrorID.Success != result)
      {
        return false;
      }
      return true;
    }

    //ファイル終了用メソッド
    public bool InitForFinishingContentsFile(HardwareInfo? info, int? userID, int entityID, string savePath, string file, string uniqueID, long size, AddtoLibSrc src, bool onlyUpload, bool divided, ULErrorID err)
    {
      if (!userID.HasValue)
      {
        userID = -1;
      }
      // A negative size means unknown, and the size is then read from the file found by joining
      // savePath with the file-name part of file. For example, savePath out and file in\a.mp4 look
      // up out\a.mp4. A missing file, or any exception such as one from a null savePath, gives 0.
      if(size < 0)
      {
        try
        {
          System.IO.FileInfo fi = new System.IO.FileInfo(System.IO.Path.Combine(savePath, System.IO.Path.GetFileName(file)));
          if (fi.Exists)
          {
            size = fi.Length;
          }
          else
          {
            size = 0;
          }
        }
        catch
        {
          size = 0;
        }
      }
      // Set after the size lookup, so a negative size never reaches sizelist.
      trans = UploadUpdateTrans.FinishFile;
      this.info = info;
      this.userID = userID.Value;
      this.savepath = savePath;
      this.filelist = new string[1]{file};
      this.entityID = entityID;
      this.uniqueID = uniqueID;
      this.sizelist = new long[1]{size};
      this.src = src;
      this.onlyUpload = onlyUpload;
      this.dividedFlag = divided;
      // The caller's err becomes the result right away, so Result reflects it even before
      // SetResultForFinishingContentsFile runs.
      result = err;
      return true;
    }

    //ファイル終了用メソッド
    public bool InitForFinishingContentsMP4File(HardwareInfo? info, int? userID, int entityID, int mp4baseContentsID, long mp4requestID, string savePath, string file, string uniqueID, long size, bool onlyUpload, ULErrorID err)
    {
      // MP4 variant of the finish-file Init: it does the same size lookup and adds the MP4 IDs,
      // but does not set src or the divided flag.
      if (!userID.HasValue)
      {
        userID = -1;
      }
      if (size < 0)
      {
        try
        {
          System.IO.FileInfo fi = new System.IO.FileInfo(System.IO.Path.Combine(savePath, System.IO.Path.GetFileName(file)));
          if (fi.Exists)
          {
            size = fi.Length;
          }
          else
          {
            size = 0;
          }
        }
        catch
        {
          size = 0;
        }
      }
      trans = UploadUpdateTrans.FinishFile;
      this.info = info;
      this.userID = userID.Value;
      this.entityID = entityID;
      this.mp4baseEntityID = mp4baseContentsID;
      this.mp4requestID = mp4requestID;
      this.savepath = savePath;
      this.uniqueID = uniqueID;
      this.filelist = new string[1] { file };
      this.sizelist = new long[1] { size };
      this.onlyUpload = onlyUpload;
      result = err;
      return true;
    }

    /// <summary>ファイル終了用メソッド抜け時処理メソッド</summary>
    public bool SetResultForFinishingContentsFile(ULErrorID result)
    {
      // Phase guard: this succeeds only after a finish-file Init.
      if (UploadUpdateTrans.FinishFile != trans)
      {
        return false;
      }
      this.result = result;
      if (ULErrorID.Success != result)
      {
        return false;
      }
      return true;
    }

    //ファイルリスト終了用メソッド
    public bool InitForFinishingListofContentsFile(HardwareInfo? info, int? userID, int entityID, string savePath, string[] filelist, string uniqueID, string dummyUniqueID, long[] sizelist, AddtoLibSrc src, bool onlyUpload, bool divided, object integrityChecker)
    {
      if (!userID.HasValue)
      {
        userID = -1;
      }
      // Both checks return false before any field changes, so trans keeps its earlier phase, and a
      // following SetResultForFinishingListofContentsFile returns false unless that phase was
      // already FinishFileList.
      if (string.IsNullOrEmpty(savePath))
      {
        return false;
      }
      if (filelist == null || filelist.Length == 0)
      {
        return false;
      }
      trans = UploadUpdateTrans.FinishFileList;
      this.info = info;
      this.userID = userID.Value;
      this.entityID = entityID;
      this.savepath = savePath;
      this.filelist = filelist;
      this.uniqueID = uniqueID;
      this.dummyUniqueID = dummyUniqueID;
      this.sizelist = sizelist;
      this.src = src;
      this.onlyUpload = onlyUpload;
      this.dividedFlag = divided;
      // The checker object is only stored; the outcome of the check arrives later through
      // SetResultForFinishingListofContentsFile.
      this.integrityCheckObj = integrityChecker;
      return true;
    }

    /// <summary>ファイルリスト終了用メソッド</summary>
    public bool InitForFinishingListofMP4ContentsFile(HardwareInfo? info, int? userID, int entityID, int mp4baseEntityID, long requestID, string savePath, string[] filelist, long[] sizelist, bool onlyUpload)
    {
      // Same validation as the non-MP4 list finish, but uniqueID, dummyUniqueID, src, the divided
      // flag and the checker object are not assigned.
      if (!userID.HasValue)
      {
        userID = -1;
      }
      if (string.IsNullOrEmpty(savePath))
      {
        return false;
      }
      if (filelist == null || filelist.Length == 0)
      {
        return false;
      }
      trans = UploadUpdateTrans.FinishFileList;
      this.info = info;
      this.userID = userID.Value;
      this.entityID = entityID;
      this.mp4baseEntityID = mp4baseEntityID;
      this.mp4requestID = requestID;
      this.savepath = savePath;
      this.filelist = filelist;
      this.sizelist = sizelist;
      this.onlyUpload = onlyUpload;
      return true;
    }

    /// <summary>ファイルリスト終了用メソッド抜け時処理メソッド</summary>
    public bool SetResultForFinishingListofContentsFile(ULErrorID result, ULErrorID resultIntegrityCheck)
    {
      if (UploadUpdateTrans.FinishFileList != trans)
      {
        return false;
      }
      // Both outcomes are stored before checking, so IntegrityCheck is updated even when result is
      // a failure.
      this.result = result;
      this.integrity = resultIntegrityCheck;
      if (ULErrorID.Success != result)
      {
        return false;
      }
      // Reached only when result is Success; a non-Success integrity outcome then makes the call
      // return false, provided ULErrorUtl.IsSuccess accepts result, so Success with Success gives
      // true and Success with a failed check gives false.
      if (ULErrorUtl.IsSuccess(result) && ULErrorID.Success != resultIntegrityCheck)
      {
        return false;
      }
      return true;
    }

    //ファイルリスト停止用メソッド
    public bool InitForStoppingListofContentsFile(HardwareInfo? info, int? userID, int entityID, string savePath, string[] filelist, string uniqueID, long[] sizelist, AddtoLibSrc src, bool onlyUpload, bool divided)
    {
      // No validation here: a null filelist is accepted, after which FileName returns null.
      if (!userID.HasValue)
      {
        userID = -1;
      }
      trans = UploadUpdateTrans.StopFileList;
      this.info = info;
      this.userID = userID.Value;
      this.entityID = entityID;
      this.savepath = savePath;
      this.filelist = filelist;
      this.uniqueID = uniqueID;
      this.sizelist = sizelist;
      this.src = src;
      this.onlyUpload = onlyUpload;
      this.dividedFlag = divided;
      return true;
    }

    //ファイルリスト停止用メソッド
    public bool InitForStoppingListofMP4ContentsFile(HardwareInfo? info, int? userID, int entityID, long requestID, string savePath, string[] filelist, long[] sizelist)
    {
      // The MP4 stop sets the request ID but not the MP4 base ID, uniqueID, src, onlyUpload or the
      // divided flag.
      if (!userID.HasValue)
      {
        userID = -1;
      }
      trans = UploadUpdateTrans.StopFileList;
      this.info = info;
      this.userID = userID.Value;
      this.entityID = entityID;
      this.mp4requestID = requestID;
      this.savepath = savePath;
      this.filelist = filelist;
      this.sizelist = sizelist;
      return true;
    }

    /// <summary>停止処理メソッド抜け時処理メソッド</summary>
    public bool SetResultForStoppingListofContentsFile(ULErrorID result)
    {
      if (UploadUpdateTrans.StopFileList != trans)
      {
        return false;
      }
      this.result = result;
      if (ULErrorID.Success != result)
      {
        return false;
      }
      return true;
    }

    ///<summary>ファイルキャンセル用メソッド</summary>
    public bool InitForCancelContentsFile(HardwareInfo? info, int? userID, int entityID, string savePath, string file, string uniqueID)
    {
      if (!userID.HasValue)
      {
        userID = -1;
      }
      trans = UploadUpdateTrans.CancelFile;
      this.info = info;
      this.userID = userID.Value;
      this.entityID = entityID;
      this.savepath = savePath;
      this.filelist = new string[1] { file };
      this.uniqueID = uniqueID;
      // Cancel clears the sizes, source and flags, so afterwards FileSize returns 0 and OnlyUpload
      // and DividedFlag read false.
      this.sizelist = null;
      this.src = AddtoLibSrc.Nothing;
      this.onlyUpload = false;
      this.dividedFlag = false;
      return true;
    }

    /// <summary>キャンセル開始用メソッド抜け時処理メソッド</summary>
    public bool SetResultForCancelContentsFile(ULErrorID result)
    {
      // Phase guard for the cancel Init; result is stored only when the guard passes.
      if (UploadUpdateTrans.CancelFile != trans)
      {
        return false;
      }
      this.result = result;
      if (ULErrorID.Success != result)
      {
        return false;
      }
      return true;
    }

    //MP4ファイル変換を表すフラグ(クライアント機でのファイル分岐用)
    public bool IsMP4ConvertFile()
    {
      // Returns true only when info holds a value whose type equals "MP4SVC" exactly, compared
      // case-sensitively; a null info gives false.
      if (info == null)
      {
        return false;
      }
      else if (info.HasValue && info.Value.type == "MP4SVC")
      {
        return true;
      }
      return false;
    }
  }
}
