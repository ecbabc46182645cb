using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    /// <summary>
    /// Text class that you can add track text data to
    /// </summary>
    internal class TextDataImpl : TextData, IDisposable
    {
        [ComVisible(false)]
        private Project m_Project;

        /// <summary>
        /// Released with FreeHGlobal, so whatever sets this pointer must have allocated it with
        /// AllocHGlobal.
        /// </summary>
        [ComVisible(false)]
        private unsafe AS_Textdata* m_Textdata;

        /// <summary>
        /// Maps the managed charset to the native one. Only ASCII, UTF16, UTF16BE and UTF8 have
        /// native counterparts here. Every language charset and any unknown value keeps the initial
        /// ASCII, for example GREEK gives AS_TEXTDATA_CHARSET_ASCII.
        /// </summary>
        private static AS_Textdata.Charset ConvertCharset(TextData.Charset charset)
        {
            // Fallback for every case below that breaks without assigning.
            AS_Textdata.Charset value = AS_Textdata.Charset.AS_TEXTDATA_CHARSET_ASCII;
            switch (charset)
            {
                case TextData.Charset.ASCII:
                    value = AS_Textdata.Charset.AS_TEXTDATA_CHARSET_ASCII;
                    break;
                case TextData.Charset.ALBANIAN:
                    break;
                case TextData.Charset.BULGARIAN:
                    break;
                case TextData.Charset.CROATIAN:
                    break;
                case TextData.Charset.DUTCH:
                    break;
                case TextData.Charset.GERMAN:
                    break;
                case TextData.Charset.GREEK:
                    break;
                case TextData.Charset.HUNGARIAN:
                    break;
                case TextData.Charset.PORTUGUESE:
                    break;
                case TextData.Charset.ROMAN:
                    break;
                case TextData.Charset.ROMANIAN:
                    break;
                case TextData.Charset.RUSSIAN:
                    break;
                case TextData.Charset.SERBIAN:
                    break;
                case TextData.Charset.SLOVENIAN:
                    break;
                case TextData.Charset.SPANISH:
                    break;
                case TextData.Charset.UTF16:
                    value = AS_Textdata.Charset.AS_TEXTDATA_CHARSET_UTF16;
                    break;
                case TextData.Charset.UTF16BE:
                    value = AS_Textdata.Charset.AS_TEXTDATA_CHARSET_UTF16BE;
                    break;
                case TextData.Charset.UTF8:
                    value = AS_Textdata.Charset.AS_TEXTDATA_CHARSET_UTF8;
                    break;
                default:
                    break;
            }
            
            return value;
        }

        [ComVisible(false)]
        private unsafe void Finalize()
        {
            // Frees the native text data; Dispose(true) also ends up here.
            Marshal.FreeHGlobal((IntPtr)m_Textdata);
            m_Textdata = null;
        }

        /// <summary>
        /// Gets the movie's text data for code and charset; the engine creates it when missing.
        /// </summary>
        public unsafe TextDataImpl(Movie movie, UInt16 code, TextData.Charset charset)
        {
            m_Project = ((MovieImpl)movie).Project;
            m_Textdata = Module1.New<AS_Textdata>();
            AuthorScriptException.Check(Module1.AS_Movie_GetTextdata(((MovieImpl)movie).AS_Movie, code, ConvertCharset(charset), m_Textdata));
        }

        /// <summary>
        /// Gets the track's text data for code and charset; the engine creates it when missing.
        /// </summary>
        public unsafe TextDataImpl(Project project, Track track, UInt16 code, TextData.Charset charset)
        {
            m_Project = project;
            m_Textdata = Module1.New<AS_Textdata>();
            AuthorScriptException.Check(Module1.AS_Track_GetTextdata(((TrackImpl)track).get_AS_Track(), code, ConvertCharset(charset), m_Textdata));
        }

        public virtual unsafe void Delete()
        {
            AuthorScriptException.Check(Module1.AS_Textdata_Delete(m_Textdata));
        }

        public virtual unsafe void SetText(Byte idcd, String text)
        {
            fixed (char* chars = text)
            {
                AS_String astext = MarshalUtilities.ASString.From(chars, text);
                AuthorScriptException.Check(Module1.AS_Textdata_SetText(m_Textdata, idcd, &astext));
            }
        }

        /// <summary>
        /// Gets the textdata
        /// </summary>
        [ComVisible(false)]
        public virtual unsafe AS_Textdata* get_AS_Textdata()
        {
            // Raw native pointer; it must not be used after Dispose.
            return m_Textdata;
        }

        [ComVisible(false)]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool Dispose)
        {
            // Explicit disposal goes through Finalize, so both release paths free the block the
            // same way.
            if (Dispose)
            {
                // Dispose.
                Finalize();
            }
        }

        /// <summary>
        /// Destroys the textdata object.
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

}
