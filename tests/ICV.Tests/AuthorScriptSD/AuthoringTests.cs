/*
 * Tests for the AuthorScript SD authoring API. Each test calls Create, which initializes the
 * engine and opens an NTSC video project in a temporary folder owned by that test instance. The
 * test then drives the project and, in a finally block, closes it and calls Quit, so the next test
 * can initialize the engine again. Progress and Alert record every callback as a string so the
 * assertions can see what the engine reported. Source writes the media files that AddMovie
 * imports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AuthorScript.SD;
using Xunit;

namespace ICV.Tests.AuthorScriptSD
{
    /// <summary>
    /// Authors through 001's API with the calls and in the order of 014 FESDK/DVD/DVDConverter (and 006
    /// Base/DVDConverter), against the engine stand-in. The engine is process-wide, so these run in one class.
    /// </summary>
    public class AuthoringTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes. xunit builds one instance per test,
        /// so every test gets its own folder.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "as-test-" + Guid.NewGuid().ToString("N"));

        public AuthoringTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            // The delete is recursive, so the project folder, the sources, the log and the built
            // disc are all removed with it.
            Directory.Delete(m_Folder, true);
        }

        private class Progress : ProgressHandler
        {
            public readonly List<string> Seen = new List<string>();
            public bool OnProgress(double progress, int step, int count, string message)
            {
                // Progress 0, step 1, count 3 and message "Encoding title 1" is recorded as "0 1/3
                // Encoding title 1", the form the build test compares against.
                Seen.Add(progress + " " + step + "/" + count + " " + message);
                return false;
            }
            public void OnUserData(IntPtr userdata) { }
        }

        private class Alert : AlertHandler
        {
            public readonly List<string> Seen = new List<string>();
            public bool OnAlertLevel(AlertHandler.Level alertlevel) { return true; }
            public bool OnAlertType(AlertHandler.Type type) { return true; }
            /// <summary>
            /// Records each message and answers OK. Level and type callbacks return true for every
            /// value.
            /// </summary>
            public AlertHandler.Bttn OnMessage(string message) { Seen.Add(message); return AlertHandler.Bttn.OK; }
        }

        private string Source(string name)
        {
            string path = Path.Combine(m_Folder, name);
            // The file holds one million zero bytes. The test never reads it back; it only needs
            // to exist for ImportMedia.
            File.WriteAllBytes(path, new byte[1000000]);
            return path;
        }

        private Project Create()
        {
            // Initialize must come before CreateProject. Every test pairs it with Quit in its
            // finally block.
            AuthorScript.SD.AuthorScriptSD.Initialize("ICVTest");
            string projectPath = Path.Combine(m_Folder, "ICVTest");
            Directory.CreateDirectory(projectPath);
            return AuthorScript.SD.AuthorScriptSD.CreateProject(projectPath, Project.Type.Video, Project.TV.NTSC);
        }

        /// <summary>014 DVDConverter's loop body for one source file.</summary>
        private static Movie AddMovie(Project project, string source, bool withAudio)
        {
            project.SetMenuAspect(Menu.Aspect.Wide, Menu.DisplayMode.Wide);
            Movie movie = project.CreateMovie();
            foreach (AuthorScript.SD.Stream stream in project.ImportMedia(source).Streams)
            {
                if (stream.StreamType == AuthorScript.SD.Stream.Type.Video)
                {
                    // Takes the whole stream, from zero seconds to its Duration. The bitrate is
                    // set on the stream after the segment is taken.
                    Segment streamSegment = stream.GetStreamSegment(new Seconds(0d), stream.Duration);
                    stream.Video.VideoBitrate = 6000000;
                    movie.VideoTrack.AppendSegment(streamSegment);
                }
                else if (stream.StreamType == AuthorScript.SD.Stream.Type.Audio && withAudio)
                {
                    // Each audio stream gets its own new track, but only when withAudio is true.
                    Track atrack = movie.CreateTrack(Track.Type.Audio);
                    atrack.AppendSegment(stream.GetStreamSegment(new Seconds(0d), stream.Duration));
                }
            }
            return movie;
        }

        [Fact]
        public void BuildToFileReportsProgressAndAlertsToTheHandlersAndWritesTheDisc()
        {
            var progress = new Progress();
            var alert = new Alert();
            string log = Path.Combine(m_Folder, "author.log");
            Project project = Create();
            // Set after Create, because Create calls Initialize, and before any build, so the
            // build's alerts reach this handler.
            AuthorScript.SD.AuthorScriptSD.Handler = alert;
            for (int i = 0; i < AuthorScript.SD.AuthorScriptSD.ErrorLanguages.Count; i++)
            {
                // Picks the language by index. If more than one is named English the last one
                // wins; if none is, the language stays unchanged.
                if (AuthorScript.SD.AuthorScriptSD.ErrorLanguages[i].Name.CompareTo("English") == 0)
                {
                    AuthorScript.SD.AuthorScriptSD.SetErrorLanguage(i);
                }
            }
            AuthorScript.SD.AuthorScriptSD.SetLogFile(log);
            string iso = Path.Combine(m_Folder, "ICVTest", "20261213120000");
            try
            {
                project.SetProgressHandler(progress);
                Movie first = AddMovie(project, Source("a.mpg"), true);
                project.FirstPlay = first;
                // PostLink is set through the Program reference, so the first movie plays on into
                // the second.
                AuthorScript.SD.Program prePra = first;
                Movie second = AddMovie(project, Source("b.mpg"), false);
                prePra.PostLink = second;
                project.Audio.AudioFormat = Audio.Format.AC3;
                project.Audio.Channels = 2;
                project.Audio.Ac3.AudioBitrate = Audio.AC3.Bitrate.Bitrate_128Kbps;
                // The size estimate must be positive before the build runs.
                Assert.True(project.EstimatedSize > 0);
                project.BuildToFile(iso, "20261213120000");
            }
            finally
            {
                // The order is CleanUp, then Close without saving, then Quit.
                project.CleanUp();
                project.Close(false);
                AuthorScript.SD.AuthorScriptSD.Quit();
                // The engine keeps its log file for the process: later tests delete this folder.
                AuthorScript.SD.AuthorScriptSD.SetLogFile("");
            }

            // These checks run after the engine has quit. The only alert comes from the second
            // movie, which was added without audio. Progress starts at step 1 of 3 and ends at
            // 3/3.
            Assert.Equal(new[] { "Title 2 has no audio." }, alert.Seen);
            Assert.Equal("0 1/3 Encoding title 1", progress.Seen[0]);
            Assert.Equal("1 3/3 Done", progress.Seen[progress.Seen.Count - 1]);
            string disc = File.ReadAllText(iso);
            Assert.Contains("a.mpg", disc);
            Assert.Contains("b.mpg", disc);
            // The 128 Kbps AC3 setting shows up in the disc text as 128000 bit/s.
            Assert.Contains("128000 bit/s", disc);
            Assert.Contains("built " + iso, File.ReadAllText(log));
        }

        [Fact]
        public void AnEngineFailureComesOutAsAuthorScriptExceptionWithTheEngineMessage()
        {
            Project project = Create();
            try
            {
                string missing = Path.Combine(m_Folder, "missing.mpg");
                // Importing a file that does not exist throws. The error carries a nonzero code
                // and the path, and the engine's own ErrorCode keeps the same code afterwards.
                var error = Assert.Throws<AuthorScriptException>(() => project.ImportMedia(missing));
                Assert.NotEqual(0, error.ErrorCode);
                Assert.Contains(missing, error.Message);
                Assert.Equal(error.ErrorCode, AuthorScript.SD.AuthorScriptSD.ErrorCode);
            }
            finally
            {
                project.Close(false);
                AuthorScript.SD.AuthorScriptSD.Quit();
            }
        }

        [Fact]
        public void SettingsMadeThroughFreshWrappersReachTheProjectAndTheStream()
        {
            Project project = Create();
            try
            {
                project.Audio.AudioFormat = Audio.Format.PCM;
                project.Audio.Channels = 6;
                project.Audio.Ac3.AudioBitrate = Audio.AC3.Bitrate.Bitrate_448Kbps;
                // Streams[0] is assumed to be the video stream. The read-back goes through
                // Sessions[0], so the import must have made session 0.
                AuthorScript.SD.Stream video = project.ImportMedia(Source("a.mpg")).Streams[0];
                video.Video.VideoBitrate = 4200000;

                // Each property is read again through a new wrapper, which shows the earlier
                // writes reached the engine and not only a cached copy.
                Assert.Equal(Audio.Format.PCM, project.Audio.AudioFormat);
                Assert.Equal(6, project.Audio.Channels);
                Assert.Equal(Audio.AC3.Bitrate.Bitrate_448Kbps, project.Audio.Ac3.AudioBitrate);
                Assert.Equal(4200000, project.Sessions[0].Streams[0].Video.VideoBitrate);
            }
            finally
            {
                project.Close(false);
                AuthorScript.SD.AuthorScriptSD.Quit();
            }
        }

        [Fact]
        public void EnumeratingMoviesWhileOneIsDeletedThrows()
        {
            Project project = Create();
            try
            {
                project.CreateMovie();
                project.CreateMovie();
                var error = Assert.Throws<AuthorScriptException>(() =>
                {
                    // Deleting a movie while project.Movies is being enumerated must throw, not
                    // skip or repeat elements.
                    foreach (Movie movie in project.Movies)
                    {
                        movie.Delete();
                    }
                });
                Assert.Equal("Cannot enumerate collection while elements are deleted from it", error.ErrorMessage);
            }
            finally
            {
                project.Close(false);
                AuthorScript.SD.AuthorScriptSD.Quit();
            }
        }

        [Fact]
        public void DisposingADiscNameTwiceFreesItsBlockOnce()
        {
            var name = new TextVR();
            // The second Dispose must do nothing. If it freed the block again, the two new names
            // below could share one block, and writing "SECOND" would overwrite "FIRST".
            name.Dispose();
            name.Dispose();
            var first = new TextVR();
            var second = new TextVR();
            first.Latin = "FIRST";
            second.Latin = "SECOND";
            Assert.Equal("FIRST", first.Latin);
        }
    }
}
