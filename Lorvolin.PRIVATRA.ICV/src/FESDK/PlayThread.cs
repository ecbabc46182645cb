/*
 * PlayThread holds a playback component, its key, a start time and an optional log. Play takes no
 * arguments, so it can be handed to a thread as its start method. Play asks the component to play
 * from that time and logs the time only when the call fails.
 */
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// アーカイブ再生の開始を別スレッドで行う。呼出し側はその間ウィンドウメッセージを処理し続ける。
    /// </summary>
    internal class PlayThread
    {
        private IICVActiveXAPI inCarVideoX;
        private string actXKey;
        private string specifiedTime;
        private ICVLoggingForFE log;

        /// <param name="inCarVideoX">再生コンポーネント</param>
        /// <param name="actXKey">ActiveX識別子</param>
        /// <param name="specifiedTime">再生を始める時刻</param>
        /// <param name="log">ログ</param>
        public PlayThread(IICVActiveXAPI inCarVideoX, string actXKey, string specifiedTime, ICVLoggingForFE log)
        {
            this.inCarVideoX = inCarVideoX;
            this.actXKey = actXKey;
            this.specifiedTime = specifiedTime;
            this.log = log;
        }

        /// <summary>
        /// 全再生モジュールを指定時刻から再生する
        /// </summary>
        public void Play()
        {
            // Module index 0 is passed here. A false return is the only failure signal, and when
            // log is null that failure goes unrecorded.
            if (!inCarVideoX.PlayByTime(actXKey, 0, specifiedTime) && log != null)
            {
                log.OutputErrLogging("PlayByTime Failed:" + specifiedTime);
            }
        }
    }
}
