// Part of the player control stand-ins: the image they write for a snapshot or thumbnail, and the
// number of its frame. Nothing is decoded here, so the frame is a blank (black) image of the
// control's picture size.
namespace InCarVideoControls
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    internal static class BlankFrame
    {
        private const int Width = 640;
        private const int Height = 480;

        /// <summary>Writes a blank frame to the file in the format given (0 BMP, 1 PNG, 2 JPEG); false when it can't be written.</summary>
        public static bool Save(string fileName, int format)
        {
            ImageFormat imageFormat = format == 1 ? ImageFormat.Png : format == 2 ? ImageFormat.Jpeg : ImageFormat.Bmp;
            try
            {
                using (Bitmap bitmap = new Bitmap(Width, Height))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.Clear(Color.Black);
                    }
                    bitmap.Save(fileName, imageFormat);
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is System.Runtime.InteropServices.ExternalException)
            {
                return false;
            }
        }

        /// <summary>Number of the frame at a time within its second.</summary>
        public static int FrameOf(DateTime time, int frameRate)
        {
            return time.Millisecond * frameRate / 1000;
        }

        /// <summary>
        /// The time some frames on from a time: the first whole millisecond of the frame reached,
        /// whose number FrameOf gives (a step of 1/frameRate s in whole milliseconds falls short).
        /// </summary>
        public static DateTime StepFrames(DateTime time, int frames, int frameRate)
        {
            long frame = time.Ticks / TimeSpan.TicksPerSecond * frameRate + FrameOf(time, frameRate) + frames;
            return new DateTime(frame / frameRate * TimeSpan.TicksPerSecond
                + (frame % frameRate * 1000 + frameRate - 1) / frameRate * TimeSpan.TicksPerMillisecond, time.Kind);
        }

        /// <summary>The format of a file name's extension (.png, .jpg/.jpeg, else BMP), as Save takes it.</summary>
        public static int FormatOf(string fileName)
        {
            string ext = (Path.GetExtension(fileName) ?? "").ToLowerInvariant();
            return ext == ".png" ? 1 : (ext == ".jpg" || ext == ".jpeg") ? 2 : 0;
        }
    }
}
