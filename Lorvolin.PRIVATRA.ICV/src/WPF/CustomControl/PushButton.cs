namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Tab-style image button; it shows its images the way FocusButton does.
    /// </summary>
    public class PushButton : FocusButton
    {
    }
}
