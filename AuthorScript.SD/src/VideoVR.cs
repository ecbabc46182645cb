/*
 * Wraps a natively allocated video block whose ints at byte offsets 0, 4 and 8 hold an MPEG format
 * code, a maximum bitrate and a mean bitrate. Each property reads or writes its int directly in
 * the block. Nothing here checks the bitrates or passes values on to a project. Callers hand the
 * block on through Get_AS_PlusVR_Video, and Dispose frees it.
 */
using System;
using AuthorScript.SD.MarshalUtilities;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisibleAttribute(true)]
    [CLSCompliant(true)]
    public class VideoVR : IDisposable
    {
        #region private
        unsafe private AS_PlusVR.Video* m_Video;
        #endregion
        #region public
        /// <summary>
        /// Each member's value equals the code stored at offset 0, so the mapping in Mpeg is one to
        /// one.
        /// </summary>
        public enum MPEG
        {
            MPEG_2_720x576 = 6,
            MPEG_2_720x480 = 3,
            MPEG_2_352x576 = 5,
            MPEG_2_352x480 = 2,
            MPEG_1_352x288 = 4,
            MPEG_1_352x240 = 1
        }
        public unsafe VideoVR()
        {
            m_Video = (AS_PlusVR.Video*)Module1.@new(12);
        }
        private unsafe void delete()
        {
            Module1.delete(m_Video);
        }
        /// <summary>
        /// The returned pointer remains owned by this instance and must not be used after Dispose.
        /// </summary>
        public unsafe AS_PlusVR.Video* Get_AS_PlusVR_Video()
        {
            return this.m_Video;
        }
        #endregion
        unsafe public VideoVR.MPEG Mpeg
        {
            get
            {
                // A stored code outside 1 to 6, such as 0, reads back as MPEG_1_352x240, so the
                // getter never returns an undefined enum value.
                switch (*(int*)m_Video)
                {
                    case 1:
                        return VideoVR.MPEG.MPEG_1_352x240;
                    case 2:
                        return VideoVR.MPEG.MPEG_2_352x480;
                    case 3:
                        return VideoVR.MPEG.MPEG_2_720x480;
                    case 4:
                        return VideoVR.MPEG.MPEG_1_352x288;
                    case 5:
                        return VideoVR.MPEG.MPEG_2_352x576;
                    case 6:
                        return VideoVR.MPEG.MPEG_2_720x576;
                    default:
                        return VideoVR.MPEG.MPEG_1_352x240;
                }
            }
            set
            {
                // For example, MPEG_2_720x576 writes 6, and the getter maps 6 back to the same
                // member.
                switch (value)
                {
                    case VideoVR.MPEG.MPEG_1_352x240:
                        *(int*)this.m_Video = 1;
                        break;
                    case VideoVR.MPEG.MPEG_2_352x480:
                        *(int*)this.m_Video = 2;
                        break;
                    case VideoVR.MPEG.MPEG_2_720x480:
                        *(int*)this.m_Video = 3;
                        break;
                    case VideoVR.MPEG.MPEG_1_352x288:
                        *(int*)this.m_Video = 4;
                        break;
                    case VideoVR.MPEG.MPEG_2_352x576:
                        *(int*)this.m_Video = 5;
                        break;
                    case VideoVR.MPEG.MPEG_2_720x576:
                        *(int*)this.m_Video = 6;
                        break;
                    // An enum value cast from any other integer leaves the stored code unchanged.
                    default:
                        return;
                }
            }
        }
        unsafe public int MaxBitrate
        {
            get
            {
                // Offset 4 is read as a raw int, so any value the block holds comes back
                // unchecked.
                return *(int*)((byte*)m_Video + 4);
            }
            set
            {
                *(int*)((byte*)m_Video + 4) = value;
            }
        }
        unsafe public int MeanBitrate
        {
            get
            {
                // Offset 8 comes after the maximum bitrate; as with MaxBitrate, any int is
                // accepted and stored as given.
                return *(int*)((byte*)m_Video + 8);
            }
            set
            {
                *(int*)((byte*)m_Video + 8) = value;
            }
        }
        unsafe protected virtual void Dispose(bool c)
        {
            if (c)
            {
                if (m_Video != null)
                {
                    Module1.delete(m_Video);
                    // Clearing the pointer lets repeated Dispose calls skip the delete.
                    m_Video = null;
                }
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
