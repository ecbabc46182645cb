/*
 * Names the dialog button that gets initial focus, with explicit values 0 to 6;
 * default(DefaultButton) is None.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// エラーダイアログで初期フォーカスを持つボタン
    /// </summary>
    public enum DefaultButton : int
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 3,
        No = 4,
        AllYes = 5,
        AllNo = 6,
    }
}
