/*
 * Tests that event file and folder names split into serial, times, index, channel, split, data
 * type, slot and root folder. They also check that the extension alone separates two stream types
 * and that malformed names are refused.
 */
using System;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Xunit;

namespace ICV.Tests.EventPathLib
{
    public class EventPathTests
    {
        [Fact]
        public void EventFileNameIsParsedIntoItsFields()
        {
            // The file name carries the event ID, trigger time, start time, indices and a type
            // letter. The assertions give each field's parsed value, including a start time five
            // seconds after the trigger.
            var info = new EventFileInfo("/DATA/ab12cd34_20200102030405e1/ab12cd34_20200102030405e1_20200102030410_01_002v.av3");
            Assert.Equal("ab12cd34", info.VpuSerial);
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), info.TriggerTime);
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 10), info.StartTime);
            Assert.Equal(1, info.Index);
            Assert.Equal(1, info.Channel);
            Assert.Equal(2, info.Split);
            Assert.Equal(DataType.Video, info.DataType);
            Assert.Equal("ab12cd34_20200102030405e1", info.EventId);
        }

        [Fact]
        public void Bwc4Mp4AndBwc2Av3AreTellApartByExtension()
        {
            // These two names differ only in extension, and that alone decides between Bwc4Stream
            // and Bwc2Stream.
            Assert.Equal(DataType.Bwc4Stream, new EventFileInfo("ab12cd34_20200102030405e1_20200102030410_01_002w.mp4").DataType);
            Assert.Equal(DataType.Bwc2Stream, new EventFileInfo("ab12cd34_20200102030405e1_20200102030410_01_002w.av3").DataType);
        }

        [Fact]
        public void EventFolderNameIsParsedIntoItsFields()
        {
            var exact = new EventFolderInfo("/slot2/VPU/DATA/ab12cd34_20200102030405E3");
            Assert.Equal(2, exact.SlotNumber);
            Assert.Equal("DATA", exact.RootFolder);
            Assert.Equal("ab12cd34", exact.VpuSerial);
            Assert.Equal(3, exact.Index);
            Assert.Equal("ab12cd34_20200102030405E3", exact.EventId);

            // With false, a drive path with no slot folder is still accepted. SlotNumber comes
            // back as -1, and the folder above the event becomes RootFolder.
            var loose = new EventFolderInfo(@"D:\BKGR\ab12cd34_20200102030405B1", false);
            Assert.Equal(-1, loose.SlotNumber);
            Assert.Equal("BKGR", loose.RootFolder);
        }

        [Fact]
        public void MalformedNamesAreRefused()
        {
            // This name has too few parts and the wrong time length, so it is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new EventFileInfo("ab12cd34_2020_e1.av3"));
            Assert.False(EventFileInfo.IsEventFile("readme.txt"));
            // The pattern takes fourteen digits, but month 13 is not a date.
            Assert.ThrowsAny<Exception>(() => new EventFileInfo("ab12cd34_20201302030405e1_20200102030410_01_002v.av3"));
            // Default parsing wants the slot and VPU folders, so a path starting at DATA is
            // refused.
            Assert.Throws<ArgumentException>(() => new EventFolderInfo("/DATA/ab12cd34_20200102030405E3"));
            // Unlike the exact path above, this one has no VPU folder between the slot and DATA,
            // and it is not counted as an event folder.
            Assert.False(EventFolderInfo.IsEventFolder(@"\slot1\DATA\ab12cd34_20200102030405E3"));
        }
    }
}
