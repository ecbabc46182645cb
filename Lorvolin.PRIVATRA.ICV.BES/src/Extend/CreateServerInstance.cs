using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Instance작성 클래스
    /// </summary>
    public class CreateServerInstance
    {
        #region 서버 인스턴스
        /// <summary>
        /// 서버 인스턴스
        /// </summary>
        static BEServer server = null;
        /// <summary>
        /// BEC 서버 인스턴스
        /// </summary>
        static ServiceForBEC serviceForBEC = null;
        /// <summary>
        /// 원격 업데이트(BEC에게) 인스턴스
        /// </summary>
        static RemoteUpdateServForBEC remoteForBEC = null;
        /// <summary>
        /// Admin DownUp Thread 인스턴스
        /// </summary>
        static FileDownloadUpdate downUp = null;
        /// <summary>
        /// 스트리밍 서버 인스턴스
        /// </summary>
        static StreamingServer streaming = null;
        /// <summary>
        /// 스케쥴러간섭 서버 인스턴스
        /// </summary>
        static Scheduler scheduler = null;
        /// <summary>
        /// HTTP 서버 인스턴스
        /// </summary>
        static HttpServer httpServer = null;
        /// <summary>
        /// 벤더 원격 업데이트(VPU) 서버 인스턴스
        /// </summary>
        static BESRemoteUpdateVPU remoteForVPU = null;
        /// <summary>
        /// 벤더 원격 업데이트(BWC) 서버 인스턴스
        /// </summary>
        static BESRemoteUpdateBwc remoteForBWC = null;

        /// <summary>
        /// BE서버 인스턴스 반환
        /// </summary>
        public static IBEServer Server
        {
            get
            {
                return server;
            }
        }

        /// <summary>
        /// BEC용 서비스 인스턴스 반환
        /// </summary>
        public static IServiceForBEC ServiceForBEC
        {
            get
            {
                return serviceForBEC;
            }
        }

        /// <summary>
        /// BEC용 원격 업데이트 인스턴스 반환
        /// </summary>
        public static IRemoteUpdateServForBEC RemoteForBEC
        {
            get
            {
                return remoteForBEC;
            }
        }

        /// <summary>
        /// AdminProcess + IFileDownloadUpdate
        /// </summary>
        public static IFileDownloadUpdate DownUpdate
        {
            get
            {
                return downUp;
            }
        }
        
        #endregion

        /// <summary>
        ///  생성자
        /// </summary>
        private CreateServerInstance(){}

        /// <summary>
        /// BE서버 인스턴스 작성
        /// </summary>
        /// <returns></returns>
        public static IBEServer CreateServer()
        {
            // Lazily creates one shared BEServer; later calls return the same instance until
            // Dispose(object) clears the field. There is no locking, so two threads calling this
            // at once may each create an instance.
            if (Server == null)
            {
                server = new BEServer();
            }

            return Server;
        }

        /// <summary>
        /// BEC작성 서버 인스턴스 작성
        /// </summary>
        /// <returns></returns>
        public static IServiceForBEC CreateServiceForBEC()
        {
            // Same lazy single-instance rule as CreateServer: a new ServiceForBEC is built only
            // after the previous one was passed to Dispose(object).
            if (ServiceForBEC == null)
            {
                serviceForBEC = new ServiceForBEC();
            }

            return ServiceForBEC;
        }

        /// <summary>
        /// BE에서 호출하는 AdminProcess + IFileDownloadUpdate
        /// </summary>
        /// <returns></returns>
        public static IFileDownloadUpdate CreateFileDownloadUpdate()
        {
            // Returns the cached FileDownloadUpdate; only Dispose(object) with this same instance
            // resets it to null.
            if (downUp == null)
            {
                downUp = new FileDownloadUpdate();
            }
            return downUp;
        }

        /// <summary>
        /// BEC 원격 업데이트 서버 인스턴스 작성
        /// </summary>
        /// <returns></returns>
        public static IRemoteUpdateServForBEC CreateRemoteUpdateServerFocBEC()
        {
            // Lazily creates the single RemoteUpdateServForBEC shared by every caller.
            if (remoteForBEC == null)
            {
                remoteForBEC = new RemoteUpdateServForBEC();
            }

            return remoteForBEC;
        }

        /// <summary>
        /// 스트리밍 서버 인스턴스 작성
        /// </summary>
        /// <returns></returns>
        public static IStreamingServer CreateStreamingServer()
        {
            // BEServer calls this from both init threads and from StopProc, so the cached instance
            // is what ties creation and disposal together.
            if (streaming == null)
            {
                streaming = new StreamingServer();
            }

            return streaming;
        }

        /// <summary>
        /// 스케쥴러간섭 서버 인스턴스 작성
        /// </summary>
        /// <returns></returns>
        public static IScheduler CreateScheduler()
        {
            // One Scheduler per process; a second call before disposal returns the running
            // instance rather than a fresh one.
            if (scheduler == null)
            {
                scheduler = new Scheduler();
            }

            return scheduler;
        }

        /// <summary>
        /// HTTP 서버 인스턴스 작성
        /// </summary>
        /// <returns></returns>
        public static IHttpServer CreateHttpServer()
        {
            // Lazily creates the single HttpServer instance.
            if (httpServer == null)
            {
                httpServer = new HttpServer();
            }

            return httpServer;
        }

        /// <summary>
        /// 벤더 원격 업데이트 서버(For VPU) 인스턴스 작성
        /// </summary>
        /// <returns></returns>
        public static IRemoteUpdateVPU CreateRemoteUpdateForVPU()
        {
            // Lazily creates the single BESRemoteUpdateVPU instance.
            if (remoteForVPU == null)
            {
                remoteForVPU = new BESRemoteUpdateVPU();
            }

            return remoteForVPU;
        }

        /// <summary>
        /// 벤더 원격 업데이트 서버(For BWC) 인스턴스 작성
        /// </summary>
        /// <returns></returns>
        public static IRemoteUpdateVPU CreateRemoteUpdateForBWC()
        {
            // Both vendor update servers are returned as IRemoteUpdateVPU, so callers see the BWC
            // instance through the VPU interface.
            if (remoteForBWC == null)
            {
                remoteForBWC = new BESRemoteUpdateBwc();
            }

            return remoteForBWC;
        }

        /// <summary>
        /// 인스턴스 파기
        /// </summary>
        /// <param name="disp"></param>
        public static void Dispose(object disp)
        {
            // Passing null does nothing.
            if (disp == null)
            {
                return;
            }

            try
            {
                // The argument is matched against each cached instance in turn, and only the first
                // match is disposed and cleared. An object that is not one of the cached instances
                // is ignored without error.
                if (Server != null && Server.Equals(disp))
                {
                    server.Dispose();
                    // Clearing the field lets the next Create call build a new instance instead of
                    // returning a disposed one.
                    server = null;
                }
                else if (ServiceForBEC != null && ServiceForBEC.Equals(disp))
                {
                    serviceForBEC.Dispose();
                    serviceForBEC = null;
                }
                else if (RemoteForBEC != null && RemoteForBEC.Equals(disp))
                {
                    remoteForBEC.Dispose();
                    remoteForBEC = null;
                }
                else if (downUp != null && downUp.Equals(disp))
                {
                    downUp.Dispose();
                    downUp = null;
                }
                else if (streaming != null && streaming.Equals(disp))
                {
                    streaming.Dispose();
                    streaming = null;
                }
                else if (scheduler != null && scheduler.Equals(disp))
                {
                    scheduler.Dispose();
                    scheduler = null;
                }
                else if (httpServer != null && httpServer.Equals(disp))
                {
                    httpServer.Dispose();
                    httpServer = null;
                }
                else if (remoteForVPU != null && remoteForVPU.Equals(disp))
                {
                    remoteForVPU.Dispose();
                    remoteForVPU = null;
                }
                else if (remoteForBWC != null && remoteForBWC.Equals(disp))
                {
                    remoteForBWC.Dispose();
                    remoteForBWC = null;
                }
            }
            catch (Exception e)
            {
                // An exception from an instance's Dispose is only logged and not rethrown. When
                // that happens the field was never set to null, so the disposed object stays
                // cached.
                Local.BesOutputLog.OutputError(e.Message);
            }
        }
    }

    /// <summary>
    /// Instance작성 클래스
    /// </summary>
    public class CreateClientInstance
    {

        /// <summary>
        /// 생성자
        /// </summary>
        private CreateClientInstance() { }

        /// <summary>
        /// RemoteUpdateBEClient 인스턴스 작성
        /// </summary>
        /// <returns></returns>
        public static IRemoteUpdateBEClient CreateRemoteUpdateBEClient()
        {
            // Unlike CreateServerInstance, each call here returns a new object that the caller
            // owns and must release through Dispose.
            return new RemoteUpdateBEClient();
        }

        /// <summary>
        /// 매뉴얼인포트 작성
        /// </summary>
        /// <returns></returns>
        public static IManualImport CreateImport()
        {
            return new BESImport();
        }

        /// <summary>
        /// 자동 드라이브 체크 인스턴스 작성
        /// </summary>
        /// <returns></returns>
        public static IAutoCheckDrive CreateAutoCheckDrive()
        {
            return new BESAutoCheckDrive();
        }

        /// <summary>
        /// 스트리밍 클라이언트 인스턴스 작성
        /// </summary>
        /// <returns></returns>
        public static IStreamingClient CreateStreamingClient()
        {
            return new StreamingClient();
        }

        /// <summary>
        /// 인스턴스 파기
        /// </summary>
        /// <param name="disp"></param>
        public static void Dispose(object disp)
        {
            // The argument is cast to BesDisposable, so passing any other type throws
            // InvalidCastException. Null is ignored.
            if (disp != null)
            {
                ((Local.BesDisposable)disp).Dispose();
            }
        }
    }
}
