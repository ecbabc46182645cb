/*
 * Checks that every meta file and AV file listed in an EventData can be sized, and replaces the
 * event's stored size lists with the sizes it measured. CheckVPUSSDFile gets each size from the
 * supplied IVpuControl and rejects files of zero length. CheckLocalFile reads sizes from the local
 * file system and accepts empty files. Both run the meta list first and then the AV list through
 * the shared CheckFile loop, and both stop at the first failure.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.SDK;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public class EventDataChecker
    {
        /// <summary>
        /// Returns false as soon as any path in either list cannot be sized through control or
        /// reports a size of zero or less. A null control is passed through unchanged, which makes
        /// CheckFile use the local file system instead.
        /// </summary>
        public static bool CheckVPUSSDFile(EventData eventData, IVpuControl control)
        {
            List<Int64> file_size = new List<long>(0);

            if (!CheckFile(eventData.MetaFilePath, control, out file_size))
            {
                return false;
            }

            // This is assigned before the AV list is checked. If the AV check then fails, the
            // method returns false with MetaFileSize already replaced and Av3FileSize left as it
            // was.
            eventData.MetaFileSize = file_size;
            if (!CheckFile(eventData.Av3FilePath, control, out file_size))
            {
                return false;
            }

            eventData.Av3FileSize = file_size;


            return true;
        }

        public static bool CheckLocalFile(EventData eventData)
        {
            List<Int64> file_size = new List<long>(0);

            // A null control together with allowZero true means sizes come from getFileSize and
            // zero-length files are accepted.
            if (!CheckFile(eventData.MetaFilePath, null, true, out file_size))
            {
                return false;
            }

            eventData.MetaFileSize = file_size;
            if (!CheckFile(eventData.Av3FilePath, null, true, out file_size))
            {
                return false;
            }

            eventData.Av3FileSize = file_size;

            return true;
        }

        /// <summary>
        /// Returns -1 when the file is missing or cannot be opened for reading with shared reads
        /// allowed, because any exception from File.Open is swallowed. Otherwise it returns the
        /// FileInfo length, which can be 0.
        /// </summary>
        private static Int64 getFileSize(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return -1;
            }

            bool existFlag = false;
            try
            {
                FileStream fs = null;
                if ((fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read)) != null)
                {
                    fs.Close();
                    fs = null;
                    existFlag = true;
                }
            }
            catch
            { }

            if (existFlag == false)
            {
                return -1;
            }

            FileInfo fileInfo = new FileInfo(filePath);

            return fileInfo.Length;
        }

        private static bool CheckFile(List<string> pathList, IVpuControl control, out List<Int64> sizeList)
        { 
            return CheckFile(pathList, control, false, out  sizeList); 
        }
            
        /// <summary>
        /// sizeList is built in the same order as pathList. On the first failure the method logs,
        /// returns false and leaves sizeList holding only the sizes gathered so far. An empty
        /// pathList yields true with an empty list.
        /// </summary>
        private static bool CheckFile(List<string> pathList, IVpuControl control, bool allowZero, out List<Int64> sizeList)
        {
            sizeList = new List<Int64>();

            for (int i = 0; i < pathList.Count; i++)
            {
                Int64 size;

                if (control == null)
                {
                    size = getFileSize(pathList[i]);

                    if (size < 0)
                    {
                        if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("Get file size error: " + pathList[i]); }
                        return false;
                    }
                }
                else
                {

                    //File Size
                    ResultCode ret = control.GetFileSize(pathList[i], out size);
                    if (ret != ResultCode.SUCCESS)
                    {

                        if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("Get file size error: " + ret); }
                        return false;
                    }
                }
                
                // With allowZero false, a size of 0 from either source rejects the file.
                if (!allowZero && size <= 0)
                {
                    if (FESDK.GetLogging() != null) { FESDK.GetLogging().OutputErrLogging("file size is zero: " + pathList[i]); }
                    return false;
                }

                //Add Size
                sizeList.Add(size);
            }

            return true;
        }
    }
}
