/*
 * Defines the application class that the ApfwDomain tests run, plus a small API for calls between
 * processes. TestApfwApp records each framework callback in static lists that the runner reads in
 * the same AppDomain. AppMain blocks on termEvent until AppTerm sets it. ITestCalcAPI is declared
 * three times: as an interface, as a stub that turns each call into a message through
 * ICVAPISender, and as a receiver that does the work. All three carry the same API numbers and
 * sync types.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace ICV.Tests.APFW
{
    /// <summary>
    /// Test-only application class: records the framework's calls; AppMain runs until AppTerm.
    /// Config key TestCancel=true makes AppInit cancel the start.
    /// </summary>
    public class TestApfwApp : ICVFWAppBase
    {
        /// <summary>
        /// Static, so the runner in the same AppDomain can read it. Each ApfwDomain makes a new
        /// AppDomain, so the list starts empty for every test.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();
        /// <summary>
        /// Locked both here and where ExitedChildren() copies it.
        /// </summary>
        public static readonly List<KeyValuePair<string, int>> ExitedChildren = new List<KeyValuePair<string, int>>();
        private readonly ManualResetEvent termEvent = new ManualResetEvent(false);

        public override void AppInit(ICVAppInitEventArgs args)
        {
            Calls.Add("AppInit");
            // Read from the configuration file that ApfwDomain.NewDomain wrote for this AppDomain.
            if (ConfigurationManager.AppSettings["TestCancel"] == "true")
            {
                args.Cancel = true;
                args.ExitCode = ICVAppExitCode.Error;
            }
        }

        public override void AppMain(ICVAppEventArgs args)
        {
            Calls.Add("AppMain");
            // Holds AppMain until AppTerm sets the event.
            termEvent.WaitOne();
        }

        public override void AppTerm(ICVAppEventArgs args)
        {
            Calls.Add("AppTerm");
            termEvent.Set();
        }

        public override bool OnSubProcessExitedPre(string uniqueID, int exitCode)
        {
            lock (ExitedChildren)
            {
                // The ActiveX test expects a single entry, ("ActiveXProcess", 0).
                ExitedChildren.Add(new KeyValuePair<string, int>(uniqueID, exitCode));
            }
            return false;
        }
    }

    /// <summary>
    /// Test-only API definition, with its sender (stub) and receiver (skeleton) in the style of the SDK's.
    /// </summary>
    [ICVApplicationAPI]
    public interface ITestCalcAPI
    {
        [ICVAPI(0, MsgSyncType.Sync)]
        int Divide(int a, int b, out int remainder, out string text);

        [ICVAPI(1, MsgSyncType.Async)]
        void Remember(string value);

        [ICVAPI(2, MsgSyncType.Sync)]
        string Recall();
    }

    public class TestCalcAPIStub : ICVAPISender, ITestCalcAPI
    {
        /// <summary>
        /// These delegates match the methods' signatures, so new XDelegate(Method).Method yields
        /// each MethodInfo, out parameters included, for the message.
        /// </summary>
        private delegate int DivideDelegate(int a, int b, out int remainder, out string text);
        private delegate void RememberDelegate(string value);
        private delegate string RecallDelegate();

        public TestCalcAPIStub(string processId) : base(processId) { }

        [ICVAPI(0, MsgSyncType.Sync)]
        public int Divide(int a, int b, out int remainder, out string text)
        {
            // C# requires out parameters to be assigned before a normal return, so they start at
            // defaults and then take the reply's values.
            remainder = 0;
            text = null;
            MethodInfo mi = new DivideDelegate(Divide).Method;
            var response = SMsg(CreateMessageData(new object[] { a, b }, mi));
            // The out values come back in declaration order: remainder, then text.
            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            remainder = (int)outValues[0];
            text = (string)outValues[1];
            return (int)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        [ICVAPI(1, MsgSyncType.Async)]
        public void Remember(string value)
        {
            MethodInfo mi = new RememberDelegate(Remember).Method;
            // The call is async and its reply goes unused, so the receiver may not have run yet,
            // which is why Remembered exists.
            SMsg(CreateMessageData(new object[] { value }, mi));
        }

        [ICVAPI(2, MsgSyncType.Sync)]
        public string Recall()
        {
            MethodInfo mi = new RecallDelegate(Recall).Method;
            var response = SMsg(CreateMessageData(new object[] { }, mi));
            return (string)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }
    }

    public class TestCalcAPIImpl : ICVAPIReceiver, ITestCalcAPI
    {
        /// <summary>
        /// Set once Remember has stored a value. It is never reset, so later waits in the same
        /// AppDomain return at once.
        /// </summary>
        public static readonly ManualResetEvent Remembered = new ManualResetEvent(false);
        /// <summary>
        /// Static, so Recall sees the value whichever receiver instance handled Remember.
        /// </summary>
        private static string memory;

        public int Divide(int a, int b, out int remainder, out string text)
        {
            // Integer arithmetic: 17 and 5 give remainder 2 and quotient 3. With b = 0 this line
            // throws DivideByZeroException.
            remainder = a % b;
            text = string.Format("{0}/{1}", a, b);
            return a / b;
        }

        public void Remember(string value)
        {
            memory = value;
            Remembered.Set();
        }

        public string Recall()
        {
            return memory;
        }
    }
}
