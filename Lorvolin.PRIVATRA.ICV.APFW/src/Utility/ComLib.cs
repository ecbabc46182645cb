namespace Lorvolin.PRIVATRA.ICV.APFW.Utility
{
    /// <summary>
    /// Common log texts of the framework.
    /// </summary>
    public static class ComLib
    {
        /// <summary>
        /// Fixed log messages.
        /// </summary>
        public static class MessageId
        {
            /// <summary>Logged on entering a function.</summary>
            public const string COMLOG_FUNCIN = "FUNCIN";
        }
    }
}
