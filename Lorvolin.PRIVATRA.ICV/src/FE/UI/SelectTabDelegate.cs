namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// SelectTabDelegate
    /// </summary>
    /// <param name="tab">string</param>
    public delegate void SelectTabDelegate(string tab);
}
