/*
 * Static factory for the base layer's server-access objects, returned only as their interface
 * types. Every Create method builds a new instance on each call, and nothing is cached or shared
 * between calls. Most methods that take a bool pass it to the new object's constructor.
 * CreateDBAccess instead uses its flag to decide whether to open the connection before returning.
 * It is the only method here that can return null.
 */
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// 基底層Serverアクセス機能のInstance生成用クラス。
    /// </summary>
    public class CreateBaseInstance
    {
        #region 機能提供Managerインスタンス生成メソッド
        /// <summary>
        /// The class has only this private constructor, so outside code cannot create an instance
        /// and has to use the static Create methods.
        /// </summary>
        private CreateBaseInstance() { } // Prevent creation

        /// <summary>
        /// 整合性チェックのインスタンスを返す。
        /// </summary>
        /// <returns>整合性チェックインスタンス</returns>
        public static IIntegrityChecker CreateIntegrityChecker()
        {
            // Unlike the manager factories below, this one takes no flag.
            return new IntegrityChecker();
        }
        /// <summary>
        /// 基底層Serverアクセス機能のインスタンスを返す。
        /// </summary>
        /// <returns>SetManagerインスタンス</returns>
        public static ISetManager CreateSetManager()
        {
            return new SetManager();
        }

        /// <summary>
        /// コンテンツ基底情報管理のインスタンスを返す。
        /// </summary>
        /// <param name="useInfo"></param>
        /// <returns>コンテンツ基底情報管理インスタンス</returns>
        public static IContentsManager CreateContentsManager(bool useInfo)
        {
            return new ContentsManager(useInfo);
        }

        /// <summary>
        /// 基底 ユーザーマネージャーのインスタンスを返す。
        /// </summary>
        /// <returns>ユーザーマネージャーインスタンス</returns>
        public static IUserManager CreateUserManager(bool useInfo)
        {
            return new UserManager(useInfo);
        }

        /// <summary>
        /// 基底 グループマネージャーのインスタンスを返す。
        /// </summary>
        /// <param name="useInfo"></param>
        /// <returns></returns>
        public static IGroupManager CreateGroupManager(bool useInfo)
        {
            return new GroupManager(useInfo);
        }

        /// <summary>
        /// ケースファイルマネージャーのインスタンスを返す。
        /// </summary>
        /// <param name="useInfo"></param>
        /// <returns>ケースファイルマネージャーインスタンス</returns>
        public static ICaseFileManager CreateCaseFileManager(bool useInfo)
        {
            return new CaseFileManager(useInfo);
        }

        /// <summary>
        /// 分類管理用のインスタンスを返す。
        /// </summary>
        /// <param name="useInfo"></param>
        /// <returns>分類管理インスタンス</returns>
        public static IClassifyManager CreateClassifyManager(bool useInfo)
        {
            return new ClassifyManager(true);
        }
        /// <summary>
        /// フリーフィールドマネージャーのインスタンスを返す。
        /// </summary>
        /// <param name="useInfo"></param>
        /// <returns>フリーフィールドマネージャーインスタンス</returns>
        public static IFreeFieldManager CreateFreeFieldManager(bool useInfo)
        {
            return new FreeFieldManager(useInfo);
        }

        /// <summary>
        /// ログマネージャーのインスタンスを返す。
        /// </summary>
        /// <param name="useInfo"></param>
        /// <returns>ログマネージャーインスタンス</returns>
        public static ILogManager CreateLogManager(bool useInfo)
        {
            return new LogManager(useInfo);
        }

        /// <summary>
        /// DB接続管理用のインスタンスを返す。
        /// </summary>
        /// <param name="open">DBアクセスに必要な情報の初期化を行う場合はtrueを指定する</param>
        /// <returns>DBアクセスインスタンス</returns>
        public static IDBAccess CreateDBAccess(bool open)
        {
            // The object starts unopened. With open false it is returned in that state, and the
            // caller must call Open before using it.
            IDBAccess DBAccess = new DBAccess();
            if (open)
            {
                // IsSuccess checks the result code that Open returns, and a failure code is
                // handled in the block below.
                if (!BesErrorUtl.IsSuccess(DBAccess.Open()))
                {
                    // On a failed Open the object is closed and disposed here, so the caller never
                    // receives a half-initialised connection that still needs releasing.
                    DBAccess.Close();
                    DBAccess.Dispose();
                    // This is the null return, so callers passing open as true must check for null
                    // before use. When an instance comes back, the caller owns it and must dispose
                    // it.
                    DBAccess = null;
                }
            }
            return DBAccess;
        }

        /// <summary>
        /// サーバ設定管理のインスタンスを返す。
        /// </summary>
        /// <param name="useInfo"></param>
        /// <returns></returns>
        public static ISettingsManager CreateSettingsManager(bool useInfo)
        {
            return new ServerSetting(useInfo);
        }



        /// <summary>
        /// Managerインスタンスを生成する。
        /// </summary>
        /// <param name="userInfo">ユーザー情報</param>　
        /// <returns>Managerのインスタンス</returns>
        public static IMachineManager CreateMachineSetting(bool userInfo)
            {
                return new MachineManager(userInfo);

            }

        /// <summary>
        /// 動画変換のインスタンスを返す。
        /// </summary>
        /// <returns>動画変換インスタンス</returns>
        public static IVideoConverter CreateVideoConverter()
        {
            return new VideoConverter();
        }
        /// <summary>
        /// 動画DVD変換のインスタンスを返す。
        /// </summary>
        /// <returns>動画DVD変換インスタンス</returns>
        public static IDVDConverter CreateDVDConverter()
        {
            return new DVDConverter();
        }

        /// <summary>
        /// アクティブディレクトリのインスタンスを返す。
        /// </summary>
        /// <returns>アクティブディレクトリインスタンス</returns>
        public static IActiveDirectory CreateActiveDirectory()
        {
            return new ActiveDirectory();
        }

        /// <summary>
        /// WCam管理用のインスタンスを返す。
        /// </summary>
        /// <param name="useInfo"></param>
        /// <returns></returns>
        public static IWCamManager CreateWCamManager(bool useInfo)
        {
            return new WCamManager(useInfo);
        }

        #endregion
    }
}
