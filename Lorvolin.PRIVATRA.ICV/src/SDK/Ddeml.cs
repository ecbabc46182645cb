using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class Ddeml
    {
        #region Constants

        /// <summary>
        /// MAX_STRING_SIZE
        /// </summary>
        public const int MAX_STRING_SIZE = 1024;
        /// <summary>
        /// CP_WINANSI
        /// </summary>
        public const int CP_WINANSI = 1004;
        /// <summary>
        /// CP_WINUNICODE
        /// </summary>
        public const int CP_WINUNICODE = 1200;

        /// <summary>
        /// CF_TEXT
        /// </summary>
        public const int CF_TEXT = 1;

        /// <summary>
        /// XTYP_EXECUTE
        /// </summary>
        public const int XTYP_EXECUTE = 16464; 	// defined as (0x0050 | XCLASS_NOTIFICATION | XCLASS_FLAGS)

        /// <summary>
        /// APPCMD_CLIENTONLY
        /// </summary>
        public const int APPCMD_CLIENTONLY = 16;

        #endregion

        /// <summary>
        /// These imports use the wide entry points, which is why string handles below are created
        /// with CP_WINUNICODE.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr DdeClientTransaction(byte[] pData, int cbData, IntPtr hConv, IntPtr hszItem, int wFmt, int wType, int dwTimeout, ref int pdwResult);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr DdeConnect(Int32 idInst, IntPtr hszService, IntPtr hszTopic, IntPtr pCC);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr DdeCreateStringHandle(int idInst, string psz, int iCodePage);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern bool DdeDisconnect(IntPtr hConv);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern bool DdeFreeStringHandle(int idInst, IntPtr hsz);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int DdeGetLastError(int idInst);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 DdeInitialize(ref Int32 pidInst, DdeCallback pfnCallback, int afCmd, int ulRes);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern bool DdeUninitialize(int idInst);
        /// <summary>
        /// The instance must keep a reference to any delegate passed to DdeInitialize for as long
        /// as DDE is initialized, or the collector may free it while native code still calls it.
        /// </summary>
        public delegate IntPtr DdeCallback(int uType, int uFmt, IntPtr hConv, IntPtr hsz1, IntPtr hsz2, IntPtr hData, IntPtr dwData1, IntPtr dwData2);
    }

    /// <summary>
    /// Handles DDE communications between two applications
    /// </summary>
    public class DdeClient : IDisposable
    {
        /// <summary>
        /// DDE Instance ID
        /// </summary>
        private Int32 id;
        /// <summary>
        /// DDE callback delegate
        /// </summary>
        private Ddeml.DdeCallback pfnCallback;
        /// <summary>
        /// DDE open handle member variable
        /// </summary>
        private IntPtr openHandle = IntPtr.Zero;

        #region Management

        /// <summary>
        /// DDE class destructor
        /// </summary>
        public void Dispose()
        {
            // Disconnect must run before Uninitialize, because Disconnect does nothing once
            // pfnCallback is cleared. Errors are swallowed so disposing never throws.
            try
            {
                this.Disconnect();
                this.Uninitialize();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Start DDE communication
        /// </summary>
        /// <param name="afCmd">Flag indicating application behavior</param>
        /// <returns>true:success false:failure</returns>
        public bool Initialize(int afCmd)
        {
            // pfnCallback doubles as the "initialized" flag, so a second call on the same instance
            // fails instead of creating a second DDE instance.
            if (this.pfnCallback != null)
                return false;

            int idInst = 0;
            this.pfnCallback = new Ddeml.DdeCallback(callback);

            //DDEの初期化
            Ddeml.DdeInitialize(ref idInst, this.pfnCallback, afCmd, 0);
            // A zero instance id means initialization failed; the flag is cleared so Connect and
            // Execute keep refusing to run.
            if (idInst == 0)
            {
                this.pfnCallback = null;
                return false;
            }

            this.id = idInst;
            return true;
        }

        #endregion

        #region DDE functions

        /// <summary>
        /// Connect to external Application
        /// </summary>
        /// <param name="service">External Application</param>
        /// <param name="topic">DDE topic name</param>
        /// <returns>true:success false:failure</returns>
        public bool Connect(string service, string topic)
        {
            // Only one conversation per instance; a second Connect while a handle is open returns
            // false.
            if (this.pfnCallback == null || this.openHandle != IntPtr.Zero)
                return false;

            Int32 id = this.id;

            //DDEの初期化
            IntPtr hszService = Ddeml.DdeCreateStringHandle(id, service, Ddeml.CP_WINUNICODE);
            IntPtr hszTopic = Ddeml.DdeCreateStringHandle(id, topic, Ddeml.CP_WINUNICODE);
            // The string handles are needed only for the connect call and are freed right after,
            // whether or not it succeeded.
            IntPtr hConv = Ddeml.DdeConnect(id, hszService, hszTopic, IntPtr.Zero);

            //DDEの解放
            Ddeml.DdeFreeStringHandle(id, hszTopic);
            Ddeml.DdeFreeStringHandle(id, hszService);

            if (hConv == IntPtr.Zero)
            {
                int err = Ddeml.DdeGetLastError(this.id);
                // A failed connect throws rather than returning false; callers that retry depend
                // on catching this.
                throw new Exception(string.Format("DdeConnect() error={0}", err));
            }
            this.openHandle = hConv;
            return true;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        /// <param name="command">Command string</param>
        public void Execute(string command)
        {
            try
            {
                // This overload hides every error, including a false result, so callers cannot
                // tell whether the command ran.
                Execute(command, 1000); //timeout 1sec.
            }
            catch
            {
            }
        }

        /// <summary>
        /// Execute command
        /// </summary>
        /// <param name="command">Command string</param>
        /// <param name="timeout">Timeout</param>
        /// <returns>true:success false:failure</returns>
        public bool Execute(string command, int timeout)
        {
            if (this.pfnCallback == null || this.openHandle == IntPtr.Zero)
                return false;

            // The limit is in characters, checked before the terminator is added, so up to 1025
            // UTF-16 characters are sent.
            if (command.Length > Ddeml.MAX_STRING_SIZE)
                return false;

            if (timeout <= 0)
                return false;

            // The command is sent as UTF-16 with a trailing null, so the byte count is (length +
            // 1) × 2. Example: "[A]" is sent as 8 bytes.
            byte[] ary = System.Text.Encoding.Unicode.GetBytes(command + "\0");  //\0終端
            int result = 0;

            //---Execute---
            if (Ddeml.DdeClientTransaction(ary, ary.Length, this.openHandle, IntPtr.Zero, Ddeml.CF_TEXT, Ddeml.XTYP_EXECUTE, timeout, ref result) == IntPtr.Zero)
            {
                // The error code is read but not returned; callers only see false.
                int err = Ddeml.DdeGetLastError(this.id);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Disconnect communications between applications
        /// </summary>
        /// <returns>true:success false:failure</returns>
        public bool Disconnect()
        {
            // openHandle is reset after disconnecting, so a later Connect on this instance
            // can open a new conversation.
            if (this.pfnCallback == null || this.openHandle == IntPtr.Zero)
                return false;

            //---Disconnect---
            Ddeml.DdeDisconnect(this.openHandle);
            this.openHandle = IntPtr.Zero;
            return true;
        }

        /// <summary>
        /// Finish DDE communication
        /// </summary>
        public void Uninitialize()
        {
            if (this.pfnCallback != null)
            {
                // Finalize DDE
                Ddeml.DdeUninitialize(this.id);
                this.pfnCallback = null;
            }
        }

        /// <summary>
        /// callback function
        /// </summary>
        /// <param name="uType"></param>
        /// <param name="uFmt"></param>
        /// <param name="hConv"></param>
        /// <param name="hsz1"></param>
        /// <param name="hsz2"></param>
        /// <param name="hData"></param>
        /// <param name="dwData1"></param>
        /// <param name="dwData2"></param>
        /// <returns></returns>
        private static IntPtr callback(int uType, int uFmt, IntPtr hConv, IntPtr hsz1, IntPtr hsz2,
            IntPtr hData, IntPtr dwData1, IntPtr dwData2)
        {
            // Returning zero tells DDEML that no transaction is handled; this client only sends
            // commands and needs no server notifications.
            return IntPtr.Zero;
        }

        #endregion

    }
}
