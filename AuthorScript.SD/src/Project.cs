/*
 * Root authoring object. It creates movies, slideshows, menus and style menus, imports media into
 * sessions, and sets FirstPlay and remote links. It builds the result to a folder, a file or a
 * Device. Progress arrives through the ProgressHandler set here, and ErrorCode and ErrorMessage
 * expose failures from its void methods.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Project
    {
        enum TV
        {
            NTSC = 1,
            PAL = 2,
        }

        enum Type
        {
            /// <summary>
            /// Video and VideoDVD are aliases that equal DVD (1). With duplicate values, ToString
            /// and Enum.GetName may return any of the three names, so compare values, not names.
            /// </summary>
            DVD = 1,
            VCD = 2,
            SVCD = 3,
            // Names the DVDConverters use.
            Video = DVD,
            VideoDVD = DVD,
        }

        void Save(String path, String name, [MarshalAs(UnmanagedType.U1)] bool overwrite);
        void CleanUp();
        void Close([MarshalAs(UnmanagedType.U1)] bool erase);

        void LoadStylesets(String stylesetFolder);

        /// <summary>
        /// The three overloads take separate video and audio files, one file with a flag for its
        /// audio, or nothing.
        /// </summary>
        Movie CreateMovie(String videofile, String audiofile);
        Movie CreateMovie(String filepath, [MarshalAs(UnmanagedType.U1)] bool useAudio);
        Movie CreateMovie();

        Slideshow CreateSlideshow();
        Menu CreateMenu();
        StyleMenu CreateStyleMenu(Style style);
        Session ImportMedia(String filepath);

        Program GetNullProgram();
        Stream GetNullStream();
        Segment GetNullSegment();

        void SetMenuAspect(Menu.Aspect aspectratio, Menu.DisplayMode displaymode);

        void BuildToFolder(String folder, String volname);
        void BuildToFile(String file, String volname);
        void BuildToDevice(Device device, String discname);

        void SetJacketPicture(Stream stream);
        void SetLanguageCode(UInt16 code);
        void SetProgressHandler(ProgressHandler handler);

        TV TVSystem { get; }

        Program FirstPlay { get; set; }

        Remote Remote { get; }

        int ErrorCode { get; }
        String ErrorMessage { get; }
        ulong EstimatedSize { get; }
        Type ProjectType { get; }
        ROMData ROM { get; }
        Video Video { get; set; }
        Audio Audio { get; set; }

        MovieCollection Movies { get; }
        SlideshowCollection Slideshows { get; }
        StylesetCollection Stylesets { get; }
        StyleMenuCollection StyleMenus { get; }
        MenuCollection Menus { get; }
        SessionCollection Sessions { get; }
    }
}
