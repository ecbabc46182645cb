using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Video converter機能スーパークラス
    /// </summary>
    public interface IVideoConverter : System.IDisposable
    {
        #region プロパティ
        /// <summary>
        /// 変換処理が動いているか
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// 進捗状況のパーセント
        /// </summary>
        int Progress { get; }
        /// <summary>
        /// OSD  情報の入力
        /// </summary>
        string AppendString { set; }
        #endregion

        #region メソッド
        #region Converter処理
        /// <summary>
        /// Avi->Wmvの変換を開始
        /// </summary>
        /// <param name="info">WMVコンバート情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID StartConvertFromAvToWMV(WMVInfo info, ManagerWorkingProgressHandler working);

        /// <summary>
        /// avi->wmvの変換の停止
        /// </summary>
        /// <returns>処理結果ID</returns>
        BesErrorID StopConvert();

        #endregion

        #region OSD 処理

        /// <summary>
        /// OSDサーバーを起動する
        /// </summary>
        /// <param name="info">OSDサーバー起動に必要なパラメータ</param>
        /// <returns>処理結果ID</returns>
        BesErrorID StartOSD(OSDInfo info);

        /// <summary>
        /// OSDサーバーを停止する
        /// </summary>
        /// <returns>処理結果ID</returns>
        BesErrorID StopOSD();

        /// <summary>
        /// OSDで利用するデータを登録する
        /// </summary>
        /// <param name="osddatalist">OSDに表示するデータ</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SetOsdDataInfo(List<OSDDataInfo> osddatalist);

        /// <summary>
        /// OSDの表示フォントを登録する
        /// </summary>
        /// <param name="fontNo">OSDの表示フォント</param>
        /// <param name="updateView">OSDの表示更新するか（0：更新しない、0以外：更新する）</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SetOsdFontInfo(int fontNo,bool updateView);

        
        /// <summary>
        /// OSD表示の座標を登録する
        /// </summary>
        /// <param name="pos">OSD表示座標</param>
        /// <param name="updateView">OSD表示を即時更新するか（0：更新しない、0以外：更新する）</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SetOsdPosition(OSDPosition pos,bool updateView);

        /// <summary>
        /// OSDで表示するデータを切り替える
        /// </summary>
        /// <param name="select">切り替えるデータのインデックス</param>
        /// <param name="updateView">OSDの表示更新するか（0：更新しない、0以外：更新する）</param>
        /// <returns>処理結果ID</returns>
        BesErrorID ChangeVideo(int select, bool updateView);

        /// <summary>
        /// wndowsメッセージを伝達させるためのメソッド
        /// </summary>
        void NotifyOwnerMessage(int hwnd, int uMsg, int wParam, int lParam);

        /// <summary>
        /// OSDを起動する[W:H指定版)
        /// </summary>
        /// <param name="info">OSD情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID StartOSDWH(OSDInfoWH info);

        #endregion

        #endregion
    }
}
