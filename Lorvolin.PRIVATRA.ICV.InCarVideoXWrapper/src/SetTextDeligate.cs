namespace Lorvolin.PRIVATRA.ICV.InCarVideoXWrapper
{
    /// <summary>
    /// ログ出力の書き込み用デリゲート(DebugOutput, DebugWindow)。
    /// IInCarVideoInterface.cs(ビルド対象外の未使用のインタフェース)にあるものと同じ。
    /// </summary>
    internal delegate void SetTextDeligate(string text);
}
