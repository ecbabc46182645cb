using System;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.SDK;
using System.Threading;

namespace Lorvolin.PRIVATRA.ICV
{
    /// <summary>
    /// 警報発生クラス
    /// </summary>
    public class BeepSound
    {
        /// <summary>
        /// 用途別警報パターン列挙型
        /// </summary>
        public enum SoundType
        {
            /// <summary>
            /// 単音
            /// </summary>
            One,
            
            /// <summary>
            /// 2音
            /// </summary>
            Two
        }

        /// <summary>
        /// 警報発生間隔(ms)
        /// </summary>
        private int interval;
        /// <summary>
        /// 種別
        /// </summary>
        private SoundType soundType;

        /// <summary>
        /// 連続アラーム音を鳴らすスレッド
        /// </summary>
        private Thread playThread;

        /// <summary>
        /// 連続フラグ
        /// </summary>
        private bool isRunning;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="msec">警報発生間隔(ms)</param>
        /// <param name="type">警報パターンの種別</param>
        public BeepSound(int msec, SoundType type)
        {
            this.soundType = type;
            this.interval = msec;
        }

        /// <summary>
        /// 警報の連続発生を開始する
        /// </summary>
        public void Start()
        {
            if (playThread != null && playThread.IsAlive)
            {
                return;
            }

            playThread = new Thread(new ThreadStart(ConstantPlay));
            ICVUtil.SetupThreadCultureInfo(playThread);
            playThread.IsBackground = true;
            isRunning = true;
            playThread.Start();
        }

        /// <summary>
        /// 警報発生を停止する
        /// </summary>
        public void Stop()
        {
            this.isRunning = false;

            if (playThread != null)
            {
                // Join waits for the current beep and the next 10 ms check before returning.
                playThread.Join();
            }
        }
                
        /// <summary>
        /// 警報を一定間隔で鳴らす
        /// </summary>
        private void ConstantPlay()
        {
            // The flag is set in Start before this thread runs, so a Stop that runs early is
            // not overwritten and the loop ends.

            if (interval == 0)
            {
                isRunning = false;
                return;
            }

            // TickCount is masked to its non-negative range, and the difference of two such values
            // is masked the same way, so elapsed time stays correct across a wrap.
            int start = (System.Environment.TickCount & Int32.MaxValue);
            
            do
            {
                // The interval is checked every 10 ms, so beeps can come up to about 10 ms late;
                // an interval of 500 sounds every 500 to 510 ms plus the beep length.
                Thread.Sleep(10);
                if ((((System.Environment.TickCount & Int32.MaxValue) - start) & Int32.MaxValue) >= interval)
                {
                    this.BeepOut();
                    // Restarting after the beep makes the period the interval plus the beep time,
                    // not the interval alone.
                    start = (System.Environment.TickCount & Int32.MaxValue);
                }
            } while (isRunning);
        }

        /// <summary>
        /// 警報を鳴らす
        /// </summary>
        private void BeepOut()
        {
            if (soundType == SoundType.One)
            {
                Console.Beep();
            }
            else if (soundType == SoundType.Two)
            {
                for (int i = 0; i < 2; i++)
                {
                    Console.Beep(800, 100);

                    if (i == 0)
                    {
                        // Pause only between the two tones, not after the second.
                        Thread.Sleep(40);
                    }
                }
            }
        }
    }
}
