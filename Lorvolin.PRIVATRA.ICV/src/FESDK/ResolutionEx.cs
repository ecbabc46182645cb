/*
 * Maps Resolution values to decoder dimensions and compares them by area. Widths match the first
 * number in the value's name, while heights are fixed larger values per group; for example,
 * 1920x1080 gives 1920 by 1536 and 1280x720 gives 1280 by 1024. Any value not listed gives 0 for
 * both.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public static class ResolutionEx
    {
        /// <summary>
        /// True when param2's decoded area is strictly larger than param1's.
        /// IsLarge(Resolution_1280x720, Resolution_1920x1080) compares 1280*1024 = 1310720 with
        /// 1920*1536 = 2949120 and returns true. Equal areas, such as 1280x960 against 1280x720,
        /// return false.
        /// </summary>
        public static bool IsLarge(this Resolution param1, Resolution param2)
        {
            return (param1.GetDecWidth() * param1.GetDecHeight()) < (param2.GetDecWidth() * param2.GetDecHeight());
        }

        public static int GetDecWidth(this Resolution param)
        {
            int width = 0;
            switch (param)
            {
                case Resolution.Resolution_3840x1080:
                    width = 3840;
                    break;

                case Resolution.Resolution_2560x720:
                    width = 2560;
                    break;

                case Resolution.Resolution_1920x1080:
                    width = 1920;
                    break;

                case Resolution.Resolution_1280x960:
                case Resolution.Resolution_1280x720:
                    width = 1280;
                    break;

                case Resolution.Resolution_640x480:
                case Resolution.Resolution_640x360:
                    width = 640;
                    break;

                case Resolution.Resolution_320x240:
                case Resolution.Resolution_320x180:
                    width = 320;
                    break;

                default:
                    break;
            }
            return width;
        }

        /// <summary>
        /// 3840x1080 and 1920x1080 share 1536, and 2560x720 and both 1280 sizes share 1024.
        /// </summary>
        public static int GetDecHeight(this Resolution param)
        {
            int height = 0;
            switch (param)
            {
                case Resolution.Resolution_3840x1080:
                case Resolution.Resolution_1920x1080:
                    height = 1536;
                    break;

                case Resolution.Resolution_2560x720:
                    height = 1024;
                    break;

                case Resolution.Resolution_1280x960:
                case Resolution.Resolution_1280x720:
                    height = 1024;
                    break;

                case Resolution.Resolution_640x480:
                case Resolution.Resolution_640x360:
                    height = 512;
                    break;

                case Resolution.Resolution_320x240:
                case Resolution.Resolution_320x180:
                    height = 256;
                    break;

                default:
                    break;
            }
            return height;
        }
    }
}
