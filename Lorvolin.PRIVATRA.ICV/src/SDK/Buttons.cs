/*
 * Names the button sets an error dialog can show, with explicit values 0 to 7; default(Buttons) is
 * None.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// エラーダイアログに表示するボタンの組み合わせ
    /// </summary>
    public enum Buttons : int
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        OKCancel = 3,
        YesNo = 4,
        YesNoCancel = 5,
        YesNoAllYesAllNo = 6,
        YesNoAllYesAllNoCancel = 7,
    }
}
