using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lorvolin.PRIVATRA.ICV.MP4Converter;
using Xunit;

namespace ICV.Tests.FE
{
    /// <summary>
    /// 014's MP4 conversion: MP4ConverterXMLParamFileCreater writes the job file, MP4ConverterInvoker
    /// starts MP4Converter.exe from the program folder (here the test output folder, where the
    /// stand-in build/app/MP4Converter comes through the test project's reference) and hands its
    /// "STS=, ERR=, PRG=" lines to the caller's callback.
    /// </summary>
    public class MP4ConverterTests
    {
        private sealed class Job : IDisposable
        {
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "mp4conv_" + Guid.NewGuid().ToString("N"));
            public readonly List<string> Statuses = new List<string>();

            public Job()
            {
                Directory.CreateDirectory(Dir);
            }

            public void OnStatus(int status, int errcode, int progress, out bool isAbort)
            {
                isAbort = false;
                lock (Statuses)
                {
                    Statuses.Add(status + " " + errcode + " " + progress);
                }
            }

            public void Dispose()
            {
                Directory.Delete(Dir, true);
            }
        }

        [Fact]
        public void ConverterRunsWithTheWrittenJobFileAndItsProgressReachesTheCallback()
        {
            using (var job = new Job())
            {
                string source = Path.Combine(job.Dir, "event.av");
                var data = new byte[300000];
                new Random(1).NextBytes(data);
                File.WriteAllBytes(source, data);
                string destination = Path.Combine(job.Dir, "out", "event.mp4");

                string xml;
                Assert.True(MP4ConverterXMLParamFileCreater.CreateTranscodeInfoXML_MK2(job.Dir, destination, source,
                    MP4ConvertVideoCH.Main, new List<MP4ConvertAudioCH> { MP4ConvertAudioCH.Ch1 }, out xml));
                var invoker = new MP4ConverterInvoker(xml, job.OnStatus);
                Assert.True(invoker.ExecuteSync());

                Assert.Equal(0, invoker.CommandReturnValue);
                Assert.Equal("0 0 0", job.Statuses.First());
                Assert.Equal("2 0 100", job.Statuses.Last());
                List<int> progress = job.Statuses.Where(s => s.StartsWith("1 0 ")).Select(s => int.Parse(s.Substring(4))).ToList();
                Assert.NotEmpty(progress);
                Assert.Equal(progress.OrderBy(p => p), progress);
                Assert.Equal(data, File.ReadAllBytes(destination));
            }
        }

        /// <summary>
        /// A conversion that fails gives its status, error code and "no progress" (-1) to the
        /// callback and its exit code to CommandReturnValue; without a job file or a callback the
        /// converter is not started.
        /// </summary>
        [Fact]
        public void FailedConversionReportsItsErrorAndMissingInputsStartNothing()
        {
            using (var job = new Job())
            {
                string xml;
                Assert.True(MP4ConverterXMLParamFileCreater.CreateTranscodeInfoXML_MK2(job.Dir, Path.Combine(job.Dir, "event.mp4"),
                    Path.Combine(job.Dir, "missing.av"), MP4ConvertVideoCH.Main, null, out xml));
                var invoker = new MP4ConverterInvoker(xml, job.OnStatus);
                Assert.True(invoker.ExecuteSync());
                Assert.Equal(new[] { "9 2 -1" }, job.Statuses);
                Assert.Equal(2, invoker.CommandReturnValue);

                Assert.False(new MP4ConverterInvoker(Path.Combine(job.Dir, "none.xml"), job.OnStatus).ExecuteSync());
                Assert.False(new MP4ConverterInvoker(xml, null).ExecuteSync());
                Assert.Single(job.Statuses);
            }
        }

        /// <summary>
        /// The job file names what the converter is to take: for the older recorder (MK2) the
        /// sub camera is video channel 2 and the audio channels are numbered from 0; for VPU4.0 (MK4)
        /// video with audio is AudioVideo with the audio mode only, and audio alone lists its files.
        /// </summary>
        [Fact]
        public void JobFileNamesTheChannelsAndTheMode()
        {
            using (var job = new Job())
            {
                string xml;
                Assert.True(MP4ConverterXMLParamFileCreater.CreateTranscodeInfoXML_MK2(job.Dir, "out.mp4", "in.av", MP4ConvertVideoCH.Sub,
                    new List<MP4ConvertAudioCH> { MP4ConvertAudioCH.Ch1, MP4ConvertAudioCH.Ch3 }, out xml));
                XElement root = XDocument.Load(xml).Root;
                Assert.Equal("MK2", (string)root.Element("FileType"));
                Assert.Equal("in.av", (string)root.Element("SourceFilePath"));
                Assert.Equal("Ch2", (string)root.Element("Video").Element("ChannelNo"));
                Assert.Equal(new[] { "0", "2" }, root.Element("Audio").Elements("OutputChannel").Select(e => e.Value));

                var audio = new List<List<string>> { new List<string> { "a1.av3", "a2.av3" } };
                Assert.True(MP4ConverterXMLParamFileCreater.CreateTranscodeInfoXML_MK4(job.Dir, "out.mp4", "event", new List<string> { "v.av3" }, audio, out xml));
                root = XDocument.Load(xml).Root;
                Assert.Equal("VPU40", (string)root.Element("FileType"));
                Assert.Equal("AudioVideo", (string)root.Element("TranscodeMode"));
                Assert.Equal("WMP", (string)root.Element("Audio").Element("Mode"));
                Assert.Null(root.Element("Audio").Element("StreamFile"));

                Assert.True(MP4ConverterXMLParamFileCreater.CreateTranscodeInfoXML_MK4(job.Dir, "out.mp4", "event", null, audio, out xml));
                root = XDocument.Load(xml).Root;
                Assert.Equal("Audio", (string)root.Element("TranscodeMode"));
                Assert.Null(root.Element("Video"));
                Assert.Equal(new[] { "a1.av3", "a2.av3" }, root.Element("Audio").Element("StreamFile").Elements("FileName").Select(e => e.Value));
            }
        }
    }
}
