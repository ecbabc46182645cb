/*
 * Static helpers that turn the text fields of event names into DateTime, RecType and DataType
 * values, group rec and data types into families, and match event folders against each other or
 * against a file, using EventFolderInfo for folder names and EventFileInfo for file names.
 */
using System;
using System.Linq;

namespace Lorvolin.PRIVATRA.ICV.EventPathLib
{
    public class EventPathUtility
    {
        /// <summary>
        /// Reads the fixed positions yyyyMMddHHmmss and ignores anything past 14 characters; a
        /// shorter string, a non-digit or an impossible date throws instead of returning a value.
        /// </summary>
        public static DateTime ParseDateTime(string data)
        {
            int year = int.Parse(data.Substring(0, 4));
            int month = int.Parse(data.Substring(4, 2));
            int day = int.Parse(data.Substring(6, 2));
            int hour = int.Parse(data.Substring(8, 2));
            int min = int.Parse(data.Substring(10, 2));
            int sec = int.Parse(data.Substring(12, 2));
            DateTime result = new DateTime(year, month, day, hour, min, sec);
            return result;
        }

        /// <summary>
        /// Compares the whole string ignoring case, so only a single matching character is
        /// recognised and anything else, including "EE", gives Undefined; data must not be null.
        /// </summary>
        public static RecType ParseRecType(string data)
        {
            if (data.Equals("E", StringComparison.OrdinalIgnoreCase))           // 為替(リアル録画)
                return RecType.Event;
            else if (data.Equals("B", StringComparison.OrdinalIgnoreCase))      // 為替(バックグランドイベント)
                    return RecType.Background;
            else if (data.Equals("&", StringComparison.OrdinalIgnoreCase))      // 為替(手動)※BWC2.0
                return RecType.Recording;
            else if (data.Equals("$", StringComparison.OrdinalIgnoreCase))      // 為替(レスト) ※BWC2.0
                return RecType.Restraition;
            else if (data.Equals("#", StringComparison.OrdinalIgnoreCase))      // 為替(記録失敗)
                return RecType.RestFail;
            else if (data.Equals("C", StringComparison.OrdinalIgnoreCase))      // 為替(分割リアル録画)
                return RecType.DividedEvent;
            else if (data.Equals("R", StringComparison.OrdinalIgnoreCase))      // 為替(分割記録失敗)
                return RecType.DividedRestFail;
            else
                return RecType.Undefined;
        }

        /// <summary>
        /// Expects a type letter, a dot and an extension, as in "v.av3"; the letter picks the type,
        /// and only for w does the extension decide: "w.mp4" gives Bwc4Stream, "w.av3" or "w.jpg"
        /// Bwc2Stream.
        /// </summary>
        public static DataType ParseDataType(string data)
        {
            string header = data.Substring(0, 1);
            // Substring(2) needs at least two characters in data.
            bool bMp = data.Substring(2).StartsWith("mp", StringComparison.OrdinalIgnoreCase);
            if (header.Equals("v", StringComparison.OrdinalIgnoreCase))             // 映像
                return DataType.Video;
            else if (header.Equals("a", StringComparison.OrdinalIgnoreCase))        // マイク音声
                return DataType.MicAudio;
            else if (header.Equals("x", StringComparison.OrdinalIgnoreCase))        // カメラ音声
                return DataType.CamAudio;
            else if (header.Equals("m", StringComparison.OrdinalIgnoreCase))        // メタ
                return DataType.Meta;
            else if (header.Equals("b", StringComparison.OrdinalIgnoreCase))        // ブックマーク
                return DataType.Bookmark;
            else if (header.Equals("w", StringComparison.OrdinalIgnoreCase))        // WAVE (BWC2.0)
            {
                if (false == bMp)
                    return DataType.Bwc2Stream;
                else
                    return DataType.Bwc4Stream;
            }
            else if (header.Equals("p", StringComparison.OrdinalIgnoreCase))        // スナップショット(BWC2.0)
                return DataType.Snapshot;
            else if (header.Equals("t", StringComparison.OrdinalIgnoreCase))        // スナップショットサムネイル(BWC2.0)
                return DataType.SnapshotThumbnail;
            return DataType.Undefined;
        }

        public static bool IsDividedRecType(RecType type)
        {
            if (RecType.DividedEvent == type ||
                RecType.DividedRestFail == type)
                return true;
            return false;
        }
        /// <summary>
        /// Counts both the plain and the divided rest-fail types.
        /// </summary>
        public static bool IsRestFailRecType(RecType type)
        {
            if (RecType.RestFail == type ||
                RecType.DividedRestFail == type)
                return true;

            return false;
        }
        public static bool IsAudio(DataType type)
        {
            if (DataType.CamAudio == type ||
                DataType.MicAudio == type)
                return true;

            return false;
        }
        /// <summary>
        /// Rec type is ignored, so folders with the same serial, trigger time and index match even
        /// when one is e and the other c; serials compare ignoring case, and a path that isn't an
        /// event folder gives false.
        /// </summary>
        public static bool IsSameEventIdExceptRecType(string folder1, string folder2)
        {
            if (false == EventFolderInfo.IsEventFolder(folder1) ||
                false == EventFolderInfo.IsEventFolder(folder2))
                return false;
            EventFolderInfo info1 = new EventFolderInfo(folder1);
            EventFolderInfo info2 = new EventFolderInfo(folder2);
            if (info1.VpuSerial.Equals(info2.VpuSerial, StringComparison.OrdinalIgnoreCase) &&
                info1.TriggerTime.Equals(info2.TriggerTime) &&
                info1.Index.Equals(info2.Index))
                return true;
            return false;
        }

        public static bool IsValidFolderFile(string path, bool exact)
        {
            // The same path is checked as a folder through EventFolderInfo and as a file through
            // EventFileInfo, which looks only at its last component.
            if (false == EventFolderInfo.IsEventFolder(path, exact))
                return false;
            EventFolderInfo folder = new EventFolderInfo(path, exact);
            // レスト失敗フォルダはここでOKと判定
            if (IsRestFailRecType(folder.RecType))
                return true;
            if (false == EventFileInfo.IsEventFile(path))
                return false;

            //イベントIDが一致しているか確認
            EventFileInfo info = new EventFileInfo(path);
            // When a divided folder meets a file with rec type Event, their rec letters differ, so
            // serial, trigger time and index are compared in place of EventId.
            if (RecType.DividedEvent == folder.RecType &&
                RecType.Event == info.RecType)
            {
                if (folder.VpuSerial.Equals(info.VpuSerial, StringComparison.OrdinalIgnoreCase) &&
                    folder.TriggerTime.Equals(info.TriggerTime) &&
                    folder.Index.Equals(info.Index))
                    return true;
                return false;
            }
            // Otherwise the EventIds must match ignoring case, rec letter included.
            return folder.EventId.Equals(info.EventId, StringComparison.OrdinalIgnoreCase);
        }
    }
}
