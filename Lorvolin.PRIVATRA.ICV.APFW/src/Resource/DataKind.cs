namespace Lorvolin.PRIVATRA.ICV.APFW.Resource
{
    /// <summary>
    /// リソースの種類 (resTbl.Kind)
    /// </summary>
    public enum DataKind
    {
        Text = 0,
        Image = 1,
        RGB = 2,
    }
}
