using System;
using System.IO;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    public class AvgProc
    {
        /// <summary>
        /// Return
        /// </summary>
        public enum AvgReturn
        {
            /// <summary>
            /// Process succeeded
            /// </summary>
            Success = 0,
            /// <summary>
            /// Argument error
            /// </summary>
            Err_Argument,
            /// <summary>
            /// No bookmark folder
            /// </summary>
            Err_NoFolder,
            /// <summary>
            /// No bookmark file
            /// </summary>
            Err_NoBookmark,
            /// <summary>
            /// Other error
            /// </summary>
            Err_Others
        }

        /// <summary>
        /// Create AVG file
        /// </summary>
        /// <param name="bookmarkFile">Bookmark file name</param>
        /// <param name="bookmarkFullPath">Bookmark folder full path</param>
        /// <param name="mode">Mode</param>
        /// <param name="AvgFile">AVG file name (out)</param>
        /// <returns></returns>
        public static AvgReturn CreateAvgFile(string bookmarkFile, string bookmarkFullPath, int mode, out string AvgFile)
        {
            // Initialize outputs
            AvgFile = null;
            // Check folder exists
            if (!Directory.Exists(bookmarkFullPath))
            {
                return AvgReturn.Err_NoFolder;
            }
            // Check file exists
            if (!File.Exists(Path.Combine(bookmarkFullPath, bookmarkFile)))
            {
                return AvgReturn.Err_NoBookmark;
            }
            // Create AVG file path
            string avgFilePath = Path.ChangeExtension(bookmarkFullPath, ".avg");
            // Read bookmark
            StreamReader stReader = new StreamReader(Path.Combine(bookmarkFullPath, bookmarkFile), Encoding.GetEncoding("UTF-8"));
            // The whole bookmark is read as UTF-8 into memory before any tag check, so a missing
            // or unreadable file throws out of this method rather than returning an error code.
            string strBookmark = stReader.ReadToEnd();
            stReader.Close();
            // Check bookmark contents
            if (strBookmark.IndexOf("<FileList>") <= 0 || strBookmark.IndexOf("</FileList>") <= 0)
            {
                // IndexOf returns 0 when the tag starts the file, so a bookmark that begins with
                // "<FileList>" is also rejected here.
                return AvgReturn.Err_Others;
            }
            // Split bookmark contents
            string[] strArray1 = strBookmark.Split(new string[] { "<FileList>" }, StringSplitOptions.None);
            string[] strArray2;
            // Initial setting
            string strAvgContents = "<GENERAL>\n<EVENTINFO>\n<FileList>";
            // Every later element is expected to contain a closing tag; text after it up to the
            // next opening tag is dropped.
            strArray2 = strArray1[1].Split(new string[] { "</FileList>" }, StringSplitOptions.None);
            strAvgContents += strArray2[0];
            strAvgContents += "</FileList>\n</EVENTINFO>\n";
            bool isContinue = true;
            // Index 1 is written above, so the loop starts by moving to index 2. Example: three
            // "<FileList>" blocks give four elements and the loop writes indexes 2 and 3.
            int i = 1;    // This program continue from index 1.
            while (isContinue)
            {
                // Increment
                i++;
                // Blocks without a closing tag after the opening one are skipped silently instead
                // of failing the whole conversion.
                if (strArray1.Length > i)
                {
                    // Check string
                    if (strArray1[i].IndexOf("</FileList>") > 0)
                    {
                        // Append file list
                        strAvgContents += "<EVENTINFO>\n<FileList>";
                        strArray2 = strArray1[i].Split(new string[] { "</FileList>" }, StringSplitOptions.None);
                        strAvgContents += strArray2[0];
                        strAvgContents += "</FileList>\n</EVENTINFO>\n";
                    }
                }
                else
                {
                    // Break the loop
                    isContinue = false;
                }
            }
            // Termination tag
            strAvgContents += "</GENERAL>\n";
            // Write file
            try
            {
                // The output goes next to the folder, with ".avg" replacing the folder's
                // extension, not into it; an existing file of that name is overwritten.
                using (StreamWriter stWriter = new StreamWriter(avgFilePath))
                {
                    stWriter.Write(strAvgContents);
                    stWriter.Close();
                }
            }
            catch
            {
                // Any write failure is reported as Err_Others and leaves AvgFile null.
                return AvgReturn.Err_Others;
            }
            // Set outputs
            AvgFile = Path.GetFileName(avgFilePath);
            
            // AvgFile holds only the file name; callers must combine it with the parent of
            // bookmarkFullPath to find the file.
            return AvgReturn.Success;
        }        
    }
}
