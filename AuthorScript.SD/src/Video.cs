/*
 * Wraps a natively allocated video-settings block that belongs either to a project or to one of
 * its streams. The constructor used picks the target, and the stream form first copies the
 * stream's current settings into the block. Each VideoBitrate change writes the block and sends it
 * back to that stream or project. The block is owned by this object until Dispose frees it.
 */
using System;
using AuthorScript.SD.MarshalUtilities;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [CLSCompliant(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisibleAttribute(true)]
    public class Video : IDisposable
    #region Fields
    {
        unsafe private AS_Video* m_Video;
        unsafe private AS_Project* m_Project;
        unsafe private AS_Stream* m_Stream;
        /// <summary>
        /// True only for the stream constructor; it decides which native setter receives the block
        /// when a setting changes.
        /// </summary>
        bool m_bIsStream;
        #endregion

        #region Enums
        public enum Bitrate
        {
            Max = 9000000,
            Min = 1000000
        }
        public enum Quality
        {
            High = 63,
            Medium = 32,
            Low = 0
        }
        #endregion
        #region Class
        /// <summary>
        /// m_Stream stays null and m_bIsStream stays false, so writes go to the project; the block
        /// is not filled from the project here.
        /// </summary>
        unsafe public Video(AS_Project* project)
        {
            m_Video = (AS_Video*)Module1.@new(12);
            m_Project = project;
        }

        /// <summary>
        /// Wraps the video settings of a stream; a change made through them is passed on to the stream.
        /// </summary>
        unsafe public Video(AS_Project* project, AS_Stream* stream)
        {
            m_Video = (AS_Video*)Module1.@new(12);
            m_Project = project;
            m_Stream = stream;
            m_bIsStream = true;
            AuthorScriptException.Check(Module1.AS_Stream_GetVideo(stream, m_Video));
        }
        #endregion
        #region New Delete
        unsafe private void delete()
        {
            Module1.delete(m_Video);
        }
        #endregion

        /// <summary>
        /// The pointer stays owned by this object and must not be used once Dispose has freed it.
        /// </summary>
        unsafe public AS_Video* get_AS_Video()
        {
            return this.m_Video;
        }

        /// <summary>
        /// Gets or sets the video bitrate in bits per second (Bitrate.Min to Bitrate.Max).
        /// </summary>
        unsafe public int VideoBitrate
        {
            get
            {
                return m_Video->Bitrate;
            }
            set
            {
                // The field is written before the native call so that the call sees the new value;
                // if Check throws, the block still holds the new bitrate.
                m_Video->Bitrate = value;
                AuthorScriptException.Check(m_bIsStream ? Module1.AS_Stream_SetVideo(m_Stream, m_Video) : Module1.AS_Project_SetVideo(m_Project, m_Video, true));
            }
        }

        unsafe protected virtual void Dispose(bool c)
        {
            if (c)
            {
                if (m_Video != null)
                    Module1.delete(m_Video);
                // Nulling the pointer makes a second Dispose skip the delete call.
                m_Video = null;
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
