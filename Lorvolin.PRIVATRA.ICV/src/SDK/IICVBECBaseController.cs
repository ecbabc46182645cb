using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.BEC;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>ベースコントローラAPI</summary>
    [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
    [ICVApplicationAPIAttribute]
    public interface IICVBECBaseControllerAPI
    {
        /// <summary>ログイン</summary>
        [ICVAPIAttribute(0, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        bool Login(bool adminMode, string userName, string password, string hostName, int port);
        
        /// <summary>ログアウト</summary>
        [ICVAPIAttribute(1, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void Logout();

        /// <summary>区分情報取得</summary>
        [ICVAPIAttribute(2, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        List<string> GetClassifyInfo();

        /// <summary>自由項目情報取得</summary>
        [ICVAPIAttribute(3, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        FreeFieldInfo GetFreeFieldInfo();

        /// <summary>ログインパスワード変更</summary>
        [ICVAPIAttribute(4, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        string EditPassword(string chgPasswd, string retypePasswd);

        /// <summary>ログインパスワード変更キャンセル</summary>
        [ICVAPIAttribute(5, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void CancelPassword();

        /// <summary>ログインサーバリスト取得要求</summary>
        [ICVAPIAttribute(6, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        List<string> GetLoginServerList();

        /// <summary>ログインユーザ名リスト取得要求</summary>
        [ICVAPIAttribute(7, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        List<string> GetLoginUserNameList();

        /// <summary>画面切り替え</summary>
        [ICVAPIAttribute(8, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        ShowErrorInfo ScreenChange(ScreenType type);

        /// <summary>自動取込み処理のチェック</summary>
        [ICVAPIAttribute(9, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        bool CheckAutoImportIsProcessing();

        /// <summary>OSユーザー情報取得</summary>
        [ICVAPIAttribute(10, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        bool GetOSUserInfo(string userName, out string outPasswd, out string outName);

        /// <summary>BWC情報取得</summary>
        [ICVAPIAttribute(11, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void GetBWCInfos();

        // #頼10421 OSD行切替見直し ADD 2022/11/10 -------------->
        /// <summary>OSD設定取得</summary>
        [ICVAPIAttribute(12, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        MP4OSDConfigInfo GetOSDConfigSettings();
        // #頼10421 OSD行切替見直し ADD 2022/11/10 <--------------

        /// <summary>解錠失敗したバックアップSSDのダイアログ表示</summary>
        [ICVAPIAttribute(13, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void GetUnlockFailedSSD();
    }

    /// <summary>ベースUI通知API</summary>
    [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
    [ICVApplicationAPIAttribute]
    public interface IICVBECBaseUIAPI
    {
        /// <summary>ログイン完了通知</summary>
        [ICVAPIAttribute(0, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void LoginEnd(string ErrorResID, string DBErrorResID, string DBErrorID, LoginUserDetailInfo info, ShowErrorInfo errinfo);


        /// <summary> 要求キャンセル通知 </summary>
        [ICVAPIAttribute(1, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void LoginCancel();

        /// <summary>パスワード画面表示通知</summary>
        [ICVAPIAttribute(2, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void PasswordShow();

        /// <summary>ログインビューの表示</summary>
        [ICVAPIAttribute(3, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ShowLoginForm();

        /// <summary>BWC情報通知</summary>
        [ICVAPIAttribute(4, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void DetectBWCMk2(BWCInfo4BEC bwcInfo);

        /// <summary>BWC取り外し通知</summary>
        [ICVAPIAttribute(5, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void UnmountBWCMk2(string serial);

        /// <summary>BWC情報取得通知(取得情報にローカル情報は含まない)</summary>
        [ICVAPIAttribute(6, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void GetBWCInfosResult(BWCInfo4BEC[] result);
    }
}
