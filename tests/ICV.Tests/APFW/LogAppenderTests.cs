/*
 * Drives ICVDateFileRollingFileAppender with a stepping clock and a 100-byte size limit, writing
 * twenty lines, then counts what is left. The open file keeps .log and closed files end in .logE.
 * OutputDirTotalFiles limits how many closed files stay, unless IsForAnalyze keeps the ones within
 * ForAnalyzeDays.
 */
using System;
using System.IO;
using System.Linq;
using log4net.Core;
using log4net.Layout;
using Lorvolin.PRIVATRA.ICV.APFW.Log.Appender;
using Xunit;

namespace ICV.Tests.APFW
{
    public class LogAppenderTests
    {
        /// <summary>A clock that moves one second on every reading, so each file gets its own name.</summary>
        private class StepClock : IDateTime
        {
            /// <summary>
            /// A fixed start with one-second steps keeps every reading within one day, which the
            /// ForAnalyzeDays = 1 cases rely on.
            /// </summary>
            private DateTime now = new DateTime(2024, 5, 6, 7, 8, 9);

            public DateTime Now
            {
                // Advances before returning, so no two readings are equal.
                get { now = now.AddSeconds(1); return now; }
            }
        }

        private static string WriteLines(bool isForAnalyze, string prefix = "T_")
        {
            string dir = Path.Combine(Path.GetTempPath(), "icvlog_" + Guid.NewGuid().ToString("N"));
            var appender = new ICVDateFileRollingFileAppender
            {
                DirBase = dir,
                FilePrefix = prefix,
                FileSuffix = ".log",
                Layout = new PatternLayout("%message%newline"),
                OutputDirTotalFiles = "3",
                IsForAnalyze = isForAnalyze,
                ForAnalyzeDays = 1,
            };
            appender.LogFileLimitSizeValue = 100;
            // Set before ActivateOptions so that the stepping clock is in place when the first
            // file opens.
            appender.DateTimeStrategy = new StepClock();
            appender.ActivateOptions();
            // 61 bytes a line: every file is closed after its second line.
            for (int i = 0; i < 20; i++)
            {
                // Each message is a two-digit index plus 58 x's, so at two lines per file a file's
                // first two characters tell which line opened it: 00, 02, ... 18.
                appender.DoAppend(new LoggingEvent(typeof(LogAppenderTests), null, "t", Level.Info, i.ToString("D2") + new string('x', 58), null));
            }
            appender.Close();
            return dir;
        }

        [Fact]
        public void FullFilesAreClosedAsLogEAndOnlyTheNewestClosedFilesAreKept()
        {
            string dir = WriteLines(false);
            string[] closed = Directory.GetFiles(dir, "*.logE").OrderBy(f => f).ToArray();
            string[] open = Directory.GetFiles(dir, "*.log");

            Assert.Single(open);
            Assert.Equal("18", File.ReadAllText(open[0]).Substring(0, 2));
            Assert.Equal(2, closed.Length);
            Assert.Equal(new[] { "14", "16" }, closed.Select(f => File.ReadAllText(f).Substring(0, 2)));
            Assert.All(closed, f => Assert.Equal(2, File.ReadAllLines(f).Length));
        }

        [Fact]
        public void ClosedFilesWithinTheAnalyzeDaysAreNotDeleted()
        {
            string dir = WriteLines(true);
            Assert.Equal(9, Directory.GetFiles(dir, "*.logE").Length);
        }

        [Fact]
        public void ClosedFilesWithinTheAnalyzeDaysAreNotDeletedWhenThePrefixHasAHyphen()
        {
            // Same as above, with a hyphen in the prefix that must not change which files count.
            string dir = WriteLines(true, "T-");
            Assert.Equal(9, Directory.GetFiles(dir, "*.logE").Length);
        }
    }
}
