/*
 * Read-only pairing of a child display key with the view type to register under it.
 * NavigatorManager.LoadChildLibrary builds one per ChildViewAttribute, and CreateNavigators adds
 * each to a child Navigator.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    public class ChildDisplayInfo
    {
        private object displayKey;
        private System.Type viewClassType;

        public ChildDisplayInfo(object displayKey, System.Type type)
        {
            this.displayKey = displayKey;
            this.viewClassType = type;
        }

        public object DisplayKey
        {
            get
            {
                return this.displayKey;
            }
        }

        public System.Type ViewClassType
        {
            get
            {
                return this.viewClassType;
            }
        }
    }
}
