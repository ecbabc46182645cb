/*
 * Each upgrade script is a string property that looks up the entry of the same name through one
 * ResourceManager, created on first use, with Culture as the lookup culture.
 */
using System.Globalization;
using System.Resources;

namespace Lorvolin.PRIVATRA.ICV.BESDK.Properties
{
    /// <summary>
    /// The library's resources: the database upgrade scripts that UpdateDataBase runs, one per
    /// phase, read from the embedded "Lorvolin.PRIVATRA.ICV.BESDK.Properties.Resources" resources.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name must match the embedded .resources name in this assembly;
                    // otherwise every getter throws MissingManifestResourceException.
                    resourceMan = new ResourceManager("Lorvolin.PRIVATRA.ICV.BESDK.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Null unless set, in which case GetString uses the thread's current UI culture; a key
        /// with no entry returns null.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Every access reads the resource again; only the manager itself is kept between calls.
        /// </summary>
        internal static string Phase2PGDB { get { return ResourceManager.GetString("Phase2PGDB", Culture); } }
        internal static string Phase3PGDB { get { return ResourceManager.GetString("Phase3PGDB", Culture); } }
        internal static string Phase3dot1PGDB { get { return ResourceManager.GetString("Phase3dot1PGDB", Culture); } }
        internal static string Phase5PGDB { get { return ResourceManager.GetString("Phase5PGDB", Culture); } }
        internal static string Phase6PGDB { get { return ResourceManager.GetString("Phase6PGDB", Culture); } }
        internal static string Phase7PGDB { get { return ResourceManager.GetString("Phase7PGDB", Culture); } }
        internal static string Phase8PGDB { get { return ResourceManager.GetString("Phase8PGDB", Culture); } }
        internal static string Phase9PGDB { get { return ResourceManager.GetString("Phase9PGDB", Culture); } }
        internal static string Phase9XPGDB { get { return ResourceManager.GetString("Phase9XPGDB", Culture); } }
        internal static string Phase10PGDB { get { return ResourceManager.GetString("Phase10PGDB", Culture); } }
    }
}
