namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Audioの出力信号の種類の列挙型です。
    /// </summary>
    public enum AudioOutputMode
    {
        /// <summary>
        /// Fw4Net1.11対応
        /// AUDIO出力：なし
        /// </summary>
        Off, 
        /// <summary>
        /// AUDIO出力：ヘッドフォン
        /// </summary>
        Left, 
        /// <summary>
        /// AUDIO出力：外部スピーカー(最大4台)
        /// </summary>
        Right,
        /// <summary>
        /// AUDIO出力：マイク
        /// AUDIO出力：リアスピーカー[内蔵＋外付け(最大4台)]
        /// </summary>
        Center,
        // used by the UI (012) (MP4 viewer playback audio)
        Replay,
        ReplayResume,
    }
}
