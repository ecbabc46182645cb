namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Column names of the rows the settings procedures return.
    /// </summary>
    internal static class WordString
    {
        public const string SystemID = "SystemID";
        public const string ValS = "ValS";
        public const string ValB = "ValB";
        public const string ValN = "ValN";
        public const string LoginUser = "LoginUser";
        public const string LoginName = "LoginName";
        public const string InstMachine = "InstMachine";
        public const string AUser = "AUser";
    }
}
