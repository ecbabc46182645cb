/*
 * Gives each plugin one storage slot. Save overwrites what the plugin stored before. Load returns
 * default(T) when nothing is stored, and the cast throws InvalidCastException when the stored
 * value is not a T.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    using System.Collections.Generic;

    public class PluginContext
    {
        private readonly Dictionary<INavigatorPlugin, object> storage = new Dictionary<INavigatorPlugin, object>();

        public PluginContext()
        {

        }

        public void Save<T>(INavigatorPlugin plugin, T data)
        {
            storage[plugin] = data;
        }

        public T Load<T>(INavigatorPlugin plugin)
        {
            if (!storage.ContainsKey(plugin))
            {
                return default(T);
            }

            return (T)storage[plugin];
        }
    }
}
