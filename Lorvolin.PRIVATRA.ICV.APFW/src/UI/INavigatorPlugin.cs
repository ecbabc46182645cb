namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    /// <summary>
    /// Navigatorのプラグイン (PluginContextのデータ保存キー)
    /// </summary>
    public interface INavigatorPlugin
    {
    }
}
