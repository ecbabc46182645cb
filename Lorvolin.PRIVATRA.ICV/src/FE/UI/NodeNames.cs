namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// Node names of the controller APIs for ICVApplication.GetApi: both are served by the
    /// controller process.
    /// </summary>
    public static class NodeNames
    {
        public const string CONTROLLERAPI = "ControllerProcess";
        public const string ARCHIVECTRLAPI = "ControllerProcess";
    }
}
