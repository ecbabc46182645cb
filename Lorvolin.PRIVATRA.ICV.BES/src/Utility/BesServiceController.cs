/*
 * Stops a Windows service through ServiceController and reports whether it is stopped afterwards.
 * The parameterless overload targets the local machine and waits up to 60 seconds.
 */
using Lorvolin.PRIVATRA.ICV.BES.Local;
using System;
using System.Reflection;
using System.ServiceProcess;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// BesServiceControllerを扱うクラス
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")] // 機密情報を含むため、難読化させる
    public class BesServiceController
    {
        /// <summary>
        /// "." is ServiceController's name for the local computer.
        /// </summary>
        private const string DEFAULT_MACHINE_NAME = ".";
        private const string SERVICE_NAME = "Arbitrator360-Back-EndServer";
        private const int DEFAULT_TIMEOUT_SECONDS = 60;
        /// <summary>
        /// サーバプログラムの停止を行う優先度が高くないことが確認されているので、簡素化。
        /// </summary>
        public static bool StopService()
        {
            return StopService(DEFAULT_MACHINE_NAME, DEFAULT_TIMEOUT_SECONDS);
        }
        public static bool StopService(string machineName, int timeoutSec)
        {
            var sc = new ServiceController(SERVICE_NAME, machineName);
            try
            {
                if (ServiceControllerStatus.Stopped == sc.Status)
                {
                    return true;
                }
                // Only a Running service is asked to stop; pending or paused states fall through
                // to false without waiting.
                if (ServiceControllerStatus.Running == sc.Status)
                {
                    sc.Stop();
                    // If the timeout passes, WaitForStatus throws
                    // System.ServiceProcess.TimeoutException. The catch absorbs it, as it does an
                    // unknown service name, and the method returns false.
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, timeoutSec));
                    if (ServiceControllerStatus.Stopped != sc.Status)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch
            {
                // 処理を継続する
            }
            return false;
        }
    }
}
