namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Response codes are strings, so compare against "200", not the number 200. Like the other
    /// constants, they are compiled into the assemblies that use them.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class ResponseDefine
    {
        /// <summary>
        /// Only 200 marks normal completion. The other 2xx codes report interim states.
        /// </summary>
        public const string _200 = "200";           //正常終了
        public const string _201 = "201";           //準備中
        public const string _204 = "204";           //無効な操作
        public const string _210 = "210";           //処理中（フォーマット中など）
        public const string _211 = "211";           //処理中（フォーマット中など）（Success後処理必要）
        public const string _300 = "300";           //TS非対応の状態
        public const string _301 = "301";           //TS予約中（開始中）
        public const string _400 = "400";           //指定された内容エラー
        public const string _401 = "401";           //録画不可（Fatalエラー停止）
        public const string _402 = "402";           //ライブストリーミング不可（RTPポート不正エラー停止）
        public const string _403 = "403";           //ライブストリーミング不可（アップロードなし）
        public const string _404 = "404";           //ライブストリーミング不可（Attribue)
        public const string _405 = "405";           //ライブストリーミング不可（Bookmark)
        public const string _406 = "406";           //ライブストリーミング不可(ビデオ画質変更中)
        public const string _407 = "407";           //Invalid LED Mode

        public const string _408 = "408";           //リアカメラポジションが未確定
        public const string _409 = "409";           //リアカメラモードが撮影モード以外
        public const string _410 = "410";           //リアカメラVUP中
        public const string _421 = "421";           //ｷｬﾝｾﾙ扱い
        public const string _423 = "423";           //ｷｬﾝｾﾙ扱い(フォーマット対象のカードが未挿入)
        public const string _424 = "424";           //ｷｬﾝｾﾙ扱い(記録管理動作中のカードしか挿入されていない)
        public const string _430 = "430";           //無操作によるキャンセル扱い
        public const string _440 = "440";           //エラー「辞書アップデート失敗」
        public const string _441 = "441";           //エラー「リポジトリ再登録指令エラー」
        public const string _442 = "442";           //エラー「リポジトリ再登録コマンド送信失敗」
        public const string _443 = "443";           //エラー「リポジトリ再登録成功の通知失敗」
        public const string _444 = "444";           //エラー「リポジトリ再登録失敗」
        public const string _445 = "445";           //エラー「辞書アップデート失敗」
        public const string _446 = "446";           //エラー「辞書アップデート失敗」
        public const string _447 = "447";           //エラー「リポジトリ再登録中断失敗」(他でlockかかった確率高い)
        public const string _450 = "450";           //エラー「ﾚｰｻﾞｰｶﾞﾝﾀｲﾌﾟ取得失敗」
        public const string _460 = "460";           //エラー「データを送信出来なかった」
        public const string _461 = "461";           //エラー「データを送信せず」
        public const string _470 = "470";           //エラー「Isプログラム起動失敗」
        public const string _471 = "471";           //エラー「strap.VUP起動失敗」
        public const string _498 = "498";           //IPオープン失敗
        public const string _499 = "499";           //他システム利用中のためのエラー
    }
    /// <summary>
    /// This class inherits every code above, so callers can reach all of them through it. Its own
    /// numbers reuse none of the inherited values, and a constant here with an inherited name would
    /// hide the base one.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class NotifyParameter : ResponseDefine
    {
        //待ち状態のMessage番号を通知する
        public const string _422 = "422";           //Response code 200 (FORMATTING) as a result of a period of time was awaited after responding 210 Nakatta, code 200 Take responce (notification of reason of postponing the formatting)
        public const string _427 = "427";           //準備完了状態でもMessage通知したい場合の番号
        public const string _428 = "428";           //FE記録中エラー否定レスポンスの通知されたMessage番号
        public const string _429 = "429";           //FE記録中エラー否定レスポンスの通知されたMessage番号（記録管理中なのでストップできない編）
        public const string _431 = "431";           //DT開始時、LIVEとRECが一緒のカードを開始した場合の開始できないMesssageを通知するときに使う番号
        public const string _432 = "432";           //変換器読込エラー時のエラーコード
        public const string _434 = "434";           //カメラVUP不成功
        public const string _435 = "435";           //リアカメラ録画中にVUP実行した時
        public const string _490 = "490";           //記録管理領域を確保できないメッセージ番号
    }
    
}
