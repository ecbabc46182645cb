using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    /// <summary>
    /// Represents Audio track data of a stream.
    /// </summary>
    /// <remarks>
    /// The audio class provides a common interface 
    /// for the audio types supported by AuthorScript, It cannot be instantiated directly.
    /// </remarks>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [CLSCompliant(true)]
    public class Audio : IDisposable
    {
        /// <summary>
        /// Defines audio compression format.
        /// </summary>
        /// <remarks>This determines how the audio is compressed.</remarks>
        public enum Format
        {
            /// <summary>
            /// PCM format (linear) <see cref="PCM"/></summary>
            PCM = 3,
            /// <summary>MPG format <see cref="MPG"/></summary>
            MPG = 2,
            /// <summary>
            /// Ac3 format (digital, Dolby)<see cref="Ac3"/>
            /// </summary>
            AC3 = 1,
        }

        /// <summary>
        /// Represents PCM audio data.
        /// </summary>
        /// <remarks>
        /// The PCM class provides a common interface 
        /// for the PCM audio type supported by AuthorScript. It cannot be instantiated directly.
        /// </remarks>
        public class PCM : IDisposable
        {
            /// <summary>
            /// Gets or sets the bit-depth.
            /// </summary>
            /// <remarks>This determines the number of bits per sample.</remarks>
            public enum BitDepth
            {
                /// <summary>
                /// 24 bit sample size.
                /// </summary>
                BitDepth_24 = 24,
                /// <summary>
                /// 20 bit sample size.
                /// </summary>
                BitDepth_20 = 20,
                /// <summary>
                /// 16 bit sample size.
                /// </summary>
                BitDepth_16 = 16,

            };

            /// <summary>
            /// Gets or sets the sample rate.
            /// </summary>
            /// <remarks>This determines the number of samples per second.</remarks>
            public enum SampleRate
            {
                /// <summary>
                /// 96 kHz sample rate.
                /// </summary>
                SampleRate_96KHz = 96000,
                /// <summary>
                /// 48 kHz sample rate.
                /// </summary>
                SampleRate_48KHz = 48000,
            }

            /// <summary>
            /// Native audio block shared with the enclosing Audio and its AC3 and MPG views; this
            /// class never frees it, the owning Audio does.
            /// </summary>
            [ComVisible(false)]
            private unsafe AS_Audio* m_PCM_Audio;

            /// <summary>
            /// Borrowed project pointer; nothing in this class releases it.
            /// </summary>
            [ComVisible(false)]
            private unsafe AS_Project* m_Project;

            [ComVisible(false)]
            private unsafe AS_Stream* m_Stream;

            /// <summary>
            /// True only when built through the stream constructor; otherwise it stays false and
            /// m_Stream stays null.
            /// </summary>
            [ComVisible(false)]
            private bool m_bIsStream;

            /// <summary>
            /// Create a new PCM instance from a stream.
            /// </summary>
            public unsafe PCM(AS_Project* project, AS_Audio* asaudio, AS_Stream* stream)
            {
                // Pointers are stored as given, with no null check and no copy of the native data.
                m_PCM_Audio = asaudio;
                m_Project = project;

                m_Stream = stream;
                m_bIsStream = true;
            }

            /// <summary>
            /// Create a new PCM instance.
            /// </summary>
            public unsafe PCM(AS_Project* project, AS_Audio* asaudio)
            {
                // Leaves m_Stream null and m_bIsStream false.
                m_PCM_Audio = asaudio;
                m_Project = project;
            }

            [ComVisible(false)]
            private void Finalize()
            {
            }

            /// <summary>
            /// Intentionally empty: the audio block belongs to the enclosing Audio, so disposing
            /// this view leaves the shared block usable by the sibling views.
            /// </summary>
            [ComVisible(false)]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool Dispose)
            {
            }

            /// <summary>
            /// Release referenced memory.
            /// </summary>
            public void Dispose()
            {
                // Do not make this method virtual.
                // A derived class should not be able to override this method.
                Dispose(true);
                // This object will be cleaned up by the Dispose method.
                // Therefore, you should call GC.SupressFinalize to
                // take this object off the finalization queue
                // and prevent finalization code for this object
                // from executing a second time.
                GC.SuppressFinalize(this);
            }

        }

        /// <summary>
        /// Represents AC3 audio data.
        /// </summary>
        /// <remarks>
        /// The AC3 class provides a common interface 
        /// for the AC3 audio type supported by AuthorScript, there is normally no need to instantiate these directly.
        /// </remarks>
        public class AC3 : IDisposable
        {
            /// <summary>
            /// Gets or sets the bitrate.
            /// </summary>
            /// <remarks>This determines the rate at which the audio is encoded.</remarks>
            public enum Bitrate
            {
                /// <summary>
                /// 640000 bit/s.
                /// </summary>
                Bitrate_Max = 640000,
                /// <summary>
                /// 64000 bit/s.
                /// </summary>
                Bitrate_Min = 64000,
                /// <summary>
                /// 640 kbit/s.
                /// </summary>
                Bitrate_640Kbps = 640000,
                /// <summary>
                /// 448 kbit/s.
                /// </summary>
                Bitrate_448Kbps = 448000,
                /// <summary>
                /// 384 kbit/s.
                /// </summary>
                Bitrate_384Kbps = 384000,
                /// <summary>
                /// 320 kbit/s.
                /// </summary>
                Bitrate_320Kbps = 320000,
                /// <summary>
                /// 256 kbit/s.
                /// </summary>
                Bitrate_256Kbps = 256000,
                /// <summary>
                /// 224 kbit/s.
                /// </summary>
                Bitrate_224Kbps = 224000,
                /// <summary>
                /// 192 kbit/s.
                /// </summary>
                Bitrate_192Kbps = 192000,
                /// <summary>
                /// 160 kbit/s.
                /// </summary>
                Bitrate_160Kbps = 160000,
                /// <summary>
                /// 128 kbit/s.
                /// </summary>
                Bitrate_128Kbps = 128000,
                /// <summary>
                /// 112 kbit/s.
                /// </summary>
                Bitrate_112Kbps = 112000,
                /// <summary>
                /// 96 kbit/s.
                /// </summary>
                Bitrate_96Kbps = 96000,
                /// <summary>
                /// 80 kbit/s.
                /// </summary>
                Bitrate_80Kbps = 80000,
                /// <summary>
                /// 64 kbit/s.
                /// </summary>
                Bitrate_64Kbps = 64000,
            };

            /// <summary>
            /// Bitrate values are bits per second, for example 448000 for 448 kbit/s. Bitrate_Max
            /// and Bitrate_640Kbps are both 640000, and Bitrate_Min and Bitrate_64Kbps are both
            /// 64000, so each pair compares equal.
            /// </summary>
            [ComVisible(false)]
            private unsafe AS_Audio* m_AC3_Audio;

            /// <summary>
            /// Borrowed project pointer; nothing in this class releases it.
            /// </summary>
            [ComVisible(false)]
            private unsafe AS_Project* m_Project;

            [ComVisible(false)]
            private unsafe AS_Stream* m_Stream;

            /// <summary>
            /// True only when built through the stream constructor.
            /// </summary>
            [ComVisible(false)]
            private bool m_bIsStream;

            /// <summary>
            /// Create a new AC3 instance from a stream.
            /// </summary>
            public unsafe AC3(AS_Project* project, AS_Audio* asaudio, AS_Stream* stream)
            {
                m_AC3_Audio = asaudio;
                m_Project = project;
                m_Stream = stream;

                m_bIsStream = true;

            }

            /// <summary>
            /// Create a new AC3 instance.
            /// </summary>
            public unsafe AC3(AS_Project* project, AS_Audio* asaudio)
            {
                // Leaves m_Stream null and m_bIsStream false.
                m_AC3_Audio = asaudio;
                m_Project = project;
            }

            /// <summary>
            /// Gets or sets the bitrate.
            /// </summary>
            public unsafe Bitrate AudioBitrate
            {
                get
                {
                    return (Bitrate)m_AC3_Audio->Bitrate;
                }
                set
                {
                    m_AC3_Audio->Bitrate = (int)value;
                    Audio.Apply(m_Project, m_Stream, m_bIsStream, m_AC3_Audio);
                }
            }

            [ComVisible(false)]
            private void Finalize()
            {
            }

            /// <summary>
            /// Empty because the enclosing Audio owns the audio block; disposing this view frees
            /// nothing.
            /// </summary>
            [ComVisible(false)]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool Dispose)
            {
            }

            /// <summary>
            /// Release referenced memory.
            /// </summary>
            public void Dispose()
            {
                // Do not make this method virtual.
                // A derived class should not be able to override this method.
                Dispose(true);
                // This object will be cleaned up by the Dispose method.
                // Therefore, you should call GC.SupressFinalize to
                // take this object off the finalization queue
                // and prevent finalization code for this object
                // from executing a second time.
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Represents MPG audio data.
        /// </summary>
        /// <remarks>
        /// The MPG class provides a common interface 
        /// for the MPG audio type supported by AuthorScript, there is normally no need to instantiate these directly.
        /// </remarks>
        public class MPG : IDisposable
        {
            /// <summary>
            /// Gets or sets the bitrate.
            /// </summary>
            /// <remarks>This determines the rate at which the audio is encoded.</remarks>
            public enum Bitrate
            {
                /// <summary>
                ///  384 kbit/s for stereo.
                /// </summary>
                Max_Stereo = 384000,
                /// <summary>
                /// 192 kbit/s for mono.
                /// </summary>
                Max_Mono = 192000,
                /// <summary>
                /// 64 kbit/s.
                /// </summary>
                Min = 64000,
            };

            /// <summary>
            /// Shares the single audio block with the PCM and AC3 views. MPG bitrate limits are
            /// bits per second: at most 384000 for stereo and 192000 for mono, and at least 64000.
            /// </summary>
            [ComVisible(false)]
            private unsafe AS_Audio* m_MPG_Audio;

            [ComVisible(false)]
            private unsafe AS_Project* m_Project;

            [ComVisible(false)]
            private unsafe AS_Stream* m_Stream;

            /// <summary>
            /// True only when built through the stream constructor.
            /// </summary>
            [ComVisible(false)]
            private bool m_bIsStream;

            /// <summary>
            /// Create a new MPG instance from a stream.
            /// </summary>
            public unsafe MPG(AS_Project* project, AS_Audio* asaudio, AS_Stream* stream)
            {
                m_MPG_Audio = asaudio;
                m_Project = project;

                m_Stream = stream;
                m_bIsStream = true;
            }

            /// <summary>
            /// Create a new MPG instance.
            /// </summary>
            public unsafe MPG(AS_Project* project, AS_Audio* asaudio)
            {
                // Leaves m_Stream null and m_bIsStream false.
                m_MPG_Audio = asaudio;
                m_Project = project;
            }

            [ComVisible(false)]
            private void Finalize()
            {
            }

            /// <summary>
            /// Empty because the enclosing Audio owns the audio block.
            /// </summary>
            [ComVisible(false)]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool Dispose)
            {
            }

            /// <summary>
            /// Release referenced memory.
            /// </summary>
            public void Dispose()
            {
                // Do not make this method virtual.
                // A derived class should not be able to override this method.
                Dispose(true);
                // This object will be cleaned up by the Dispose method.
                // Therefore, you should call GC.SupressFinalize to
                // take this object off the finalization queue
                // and prevent finalization code for this object
                // from executing a second time.
                GC.SuppressFinalize(this);
            }

        }

        /// <summary>
        /// Owned by this object. It is allocated once in each constructor and released by
        /// Dispose(true) or Finalize.
        /// </summary>
        [ComVisible(false)]
        private unsafe AS_Audio* m_Audio;

        /// <summary>
        /// m_PCM, m_AC3 and m_MPG all wrap the same m_Audio, so a track has one native block
        /// whatever its format.
        /// </summary>
        [ComVisible(false)]
        private PCM m_PCM;

        [ComVisible(false)]
        private AC3 m_AC3;

        [ComVisible(false)]
        private MPG m_MPG;

        [ComVisible(false)]
        private unsafe AS_Project* m_Project;

        [ComVisible(false)]
        private unsafe AS_Stream* m_Stream;

        /// <summary>
        /// Set only by the stream constructor; the project-only constructor leaves it false.
        /// </summary>
        [ComVisible(false)]
        private bool m_bIsStream;

        /// <summary>
        /// Gets the PCM instance associated with this track.
        /// </summary>
        /// <remarks>
        /// You will lose sync if you modify this object and use it to update the associated
        /// audio track. Refer to <see cref="Project"/> for the manual <see cref="Audio"/> 
        /// track update functions.
        /// </remarks>
        /// <seealso cref="PCM"/>
        public PCM Pcm
        {
            get
            {
                // Returns the same instance on every call, so changes made through it reach the
                // shared audio block.
                return m_PCM;
            }
        }

        /// <summary>
        /// Gets the AC3 instance associated with this track.
        /// </summary>
        /// <remarks>
        /// You will lose sync if you modify this object and use it to update the associated
        /// audio track. Refer to <see cref="Project"/> for the manual <see cref="Audio"/> 
        /// track update functions.
        /// </remarks>
        /// <seealso cref="Ac3"/>
        public AC3 Ac3
        {
            get
            {
                return m_AC3;
            }
        }

        /// <summary>
        /// Gets the MPG instance associated with this track.
        /// </summary>
        /// <remarks>
        /// You will lose sync if you modify this object and use it to update the associated
        /// audio track. Refer to <see cref="Project"/> for the manual <see cref="Audio"/> 
        /// track update functions.
        /// </remarks>
        /// <seealso cref="Mpg"/>
        public MPG Mpg
        {
            get
            {
                return m_MPG;
            }
        }

        /// <summary>
        /// Create a new Audio instance from a stream.
        /// </summary>
        public unsafe Audio(AS_Project* project, AS_Stream* stream)
        {
            // m_Stream is set before the three views are built because they receive it. m_Project
            // (set below) must also precede the AC3 and MPG lines, which read the field; assigning
            // it later would hand them null.
            m_bIsStream = true;
            m_Stream = stream;
            // AllocHGlobal gives sizeof(AS_Audio) bytes that are not zeroed and throws
            // OutOfMemoryException on failure.
            m_Audio = (AS_Audio*)Marshal.AllocHGlobal(sizeof(AS_Audio));
            m_Project = project;
            // All three views point at the same m_Audio, so a write through one is seen by the
            // others.
            m_PCM = new PCM(project, m_Audio, m_Stream);
            m_AC3 = new AC3(m_Project, m_Audio, m_Stream);
            m_MPG = new MPG(m_Project, m_Audio, m_Stream);
        }

        /// <summary>
        /// Create a new Audio instance.
        /// </summary>
        public unsafe Audio(AS_Project* project)
        {
            // m_Project must be assigned before the views below read it.
            m_Project = project;
            m_Audio = (AS_Audio*)Marshal.AllocHGlobal(sizeof(AS_Audio));
            m_PCM = new PCM(m_Project, m_Audio);
            m_AC3 = new AC3(m_Project, m_Audio);
            m_MPG = new MPG(m_Project, m_Audio);
        }

        [ComVisible(false)]
        private unsafe void Finalize()
        {
            // Frees the block allocated in the constructor.
            Marshal.FreeHGlobal((IntPtr)m_Audio);
        }

        /// <summary>
        /// only for internal use
        /// </summary>
        [ComVisible(false)]
        public unsafe AS_Audio* get_AS_Audio()
        {
            // Returns the raw native pointer. Ownership stays with this Audio, and the pointer
            // must not be used after Dispose.
            return m_Audio;
        }

        [ComVisible(false)]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool Dispose)
        {
            // Only an explicit dispose frees here; Dispose(false) does nothing and leaves the
            // release to Finalize.
            if (Dispose)
            {
                // Dispose.
                Marshal.FreeHGlobal((IntPtr)m_Audio);
                m_Audio = null;
            }
        }

        /// <summary>
        /// Release referenced memory.
        /// </summary>
        public void Dispose()
        {
            // Do not make this method virtual.
            // A derived class should not be able to override this method.
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets or sets the compression format.
        /// </summary>
        public unsafe Format AudioFormat
        {
            get
            {
                return (Format)m_Audio->Format;
            }
            set
            {
                m_Audio->Format = (int)value;
                Apply(m_Project, m_Stream, m_bIsStream, m_Audio);
            }
        }

        /// <summary>
        /// Gets or sets the number of channels.
        /// </summary>
        public unsafe int Channels
        {
            get
            {
                return m_Audio->Channels;
            }
            set
            {
                m_Audio->Channels = value;
                Apply(m_Project, m_Stream, m_bIsStream, m_Audio);
            }
        }

        /// <summary>
        /// Passes changed settings on to the stream, or for project audio to the project.
        /// </summary>
        private static unsafe void Apply(AS_Project* project, AS_Stream* stream, bool isStream, AS_Audio* audio)
        {
            AuthorScriptException.Check(isStream ? Module1.AS_Stream_SetAudio(stream, audio) : Module1.AS_Project_SetAudio(project, audio, true));
        }
    }
}
