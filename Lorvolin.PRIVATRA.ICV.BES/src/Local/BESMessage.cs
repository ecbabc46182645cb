namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// Messages of the BES by name: the "&lt;RES&gt;" strings of ICVResource.
    /// </summary>
    internal class BESMessage
    {
        private static readonly BESMessage instance = new BESMessage();

        public static BESMessage Instance
        {
            get { return instance; }
        }

        private BESMessage()
        {
        }

        public string GetMessage(string name)
        {
            return ICVResource.GetString("<RES>" + name);
        }
    }
}
