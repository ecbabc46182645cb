// Stand-in for the native AuthorScript DVD authoring engine (AuthorScript.dll / AuthorScriptManaged.dll, named in
// 014 FE/ConstDefine.cs), whose entry points 001 Module1.cs imports with [DllImport("")] and which is not in the repo.
// It does not author DVDs. It keeps the objects and settings the calls make (projects, sessions, streams, movies,
// tracks, segments, menus...), reports build progress to the project's ProgressHandler and warnings to the
// AlertHandler (the handlers the managed layer keeps in ProjectImpl.m_ProgressHandler and AuthorScriptSD.Handler),
// and writes a plain text listing of the disc in place of the image. There are no recorders: device calls fail.
// Entry points carry the names and signatures of Module1.cs; only those the managed layer calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using AuthorScript.SD;

internal unsafe partial class Module1
{
    /// <summary>An engine object: kind, owner, settings. Handles carry its index in s_Nodes (0 is the null object).</summary>
    private sealed class Node
    {
        public string Kind;
        public int Parent;
        public bool Deleted;
        public Dictionary<string, object> Values = new Dictionary<string, object>();
    }

    private static readonly List<Node> s_Nodes = new List<Node> { new Node { Kind = "Null" } };
    private static readonly string[] s_ErrorLanguages = { "English" };
    private static readonly string[] s_Languages = { "English", "Japanese" };
    /// <summary>The stand-in takes a source file to run at this rate: its duration is its size over the rate.</summary>
    private const double SourceBitsPerSecond = 8000000;
    private const int ErrorGeneric = 1, ErrorNotFound = 2, ErrorIndex = 3, ErrorInvalid = 4, ErrorCancel = 5, ErrorNoDevice = 6;
    private static int s_Error;
    private static string s_Message = "";
    private static string s_AppName;
    private static string s_LogFile;
    private static uint s_ErrorLanguage;

    // ---- runtime helpers -------------------------------------------------------------------------------------

    public static void* @new(uint size)
    {
        byte* block = (byte*)Marshal.AllocHGlobal((int)size);
        for (uint i = 0; i < size; i++) block[i] = 0;
        return block;
    }

    public static void delete(void* block) { Marshal.FreeHGlobal((IntPtr)block); }

    /// <summary>A zeroed native block for one T (C++ "new T").</summary>
    public static T* New<T>() where T : unmanaged { return (T*)@new((uint)sizeof(T)); }

    // ---- engine state ----------------------------------------------------------------------------------------

    private static int Fail(int error, string message)
    {
        s_Error = error;
        s_Message = message;
        Log("error " + error + ": " + message);
        return error;
    }

    private static int Ok() { s_Error = 0; s_Message = ""; return 0; }

    private static void Log(string line)
    {
        if (!String.IsNullOrEmpty(s_LogFile)) File.AppendAllText(s_LogFile, DateTime.Now.ToString("s") + " " + line + Environment.NewLine);
    }

    private static int Add(string kind, int parent, int* id)
    {
        s_Nodes.Add(new Node { Kind = kind, Parent = parent });
        *id = s_Nodes.Count - 1;
        return Ok();
    }

    private static Node N(int id) { return s_Nodes[id]; }

    private static int Set(int id, string key, object value) { N(id).Values[key] = value; return Ok(); }

    private static T Get<T>(int id, string key, T fallback = default(T))
    {
        object value;
        return N(id).Values.TryGetValue(key, out value) ? (T)value : fallback;
    }

    private static List<int> Children(int parent, string kind, Predicate<Node> match = null)
    {
        List<int> ids = new List<int>();
        for (int i = 1; i < s_Nodes.Count; i++)
            if (!s_Nodes[i].Deleted && s_Nodes[i].Parent == parent && s_Nodes[i].Kind == kind && (match == null || match(s_Nodes[i]))) ids.Add(i);
        return ids;
    }

    private static int Count(int parent, string kind, uint* count, Predicate<Node> match = null) { *count = (uint)Children(parent, kind, match).Count; return Ok(); }

    private static int Child(int parent, string kind, uint index, int* id, Predicate<Node> match = null)
    {
        List<int> ids = Children(parent, kind, match);
        if (index >= ids.Count) return Fail(ErrorIndex, kind + " " + index + " does not exist (" + ids.Count + " present)");
        *id = ids[(int)index];
        return Ok();
    }

    private static int Delete(int id)
    {
        N(id).Deleted = true;
        for (int i = 1; i < s_Nodes.Count; i++) if (s_Nodes[i].Parent == id && !s_Nodes[i].Deleted) Delete(i);
        return Ok();
    }

    private static string Str(AS_String* text) { return text == null || text->Buffer == null ? "" : new string(text->Buffer); }

    private static int Out(AS_String* text, string value)
    {
        text->Type = 3;
        text->Length = (uint)value.Length + 1;
        text->Buffer = (char*)Marshal.StringToHGlobalUni(value);
        return 0;
    }

    /// <summary>Frames are counted at the NTSC rate.</summary>
    private static double Seconds(AS_Time* time) { return time->Unit == 1 ? time->Seconds : time->Frames / 29.97; }

    private static int SetTime(AS_Time* time, double seconds) { time->Unit = 1; time->Seconds = seconds; return Ok(); }

    private static int Project(int id) { while (id != 0 && N(id).Kind != "Project") id = N(id).Parent; return id; }

    private static double Duration(int trackOrProgram)
    {
        double seconds = 0;
        if (N(trackOrProgram).Kind == "Track")
        {
            if (N(trackOrProgram).Values.ContainsKey("Duration")) return Get<double>(trackOrProgram, "Duration");
            foreach (int segment in Get<List<int>>(trackOrProgram, "Segments")) seconds += Get<double>(segment, "Duration");
            return seconds;
        }
        foreach (int track in Children(trackOrProgram, "Track", n => (AS_Track.Type)n.Values["Type"] == AS_Track.Type.AS_TRACK_TYPE_VIDEO)) seconds += Duration(track);
        return seconds;
    }

    // ---- engine, languages, errors ---------------------------------------------------------------------------

    public static int AS_Init(AS_String* p0) { s_AppName = Str(p0); Log("init " + s_AppName); return Ok(); }

    public static int AS_Quit()
    {
        for (int i = 1; i < s_Nodes.Count; i++) s_Nodes[i].Deleted = true;
        Log("quit " + s_AppName);
        s_AppName = null;
        return Ok();
    }

    public static int AS_SetLogFile(AS_String* p0) { s_LogFile = Str(p0); return Ok(); }

    public static int AS_SetErrorLanguage(uint p0)
    {
        if (p0 >= s_ErrorLanguages.Length) return Fail(ErrorIndex, "error language " + p0 + " does not exist");
        s_ErrorLanguage = p0;
        return Ok();
    }

    public static int AS_GetErrorLanguageCount(uint* p0) { *p0 = (uint)s_ErrorLanguages.Length; return Ok(); }

    public static int AS_GetErrorLanguageName(uint p0, AS_String* p1)
    {
        if (p0 >= s_ErrorLanguages.Length) return Fail(ErrorIndex, "error language " + p0 + " does not exist");
        return Out(p1, s_ErrorLanguages[p0]);
    }

    public static int AS_GetLanguageCount(uint* p0) { *p0 = (uint)s_Languages.Length; return Ok(); }

    public static int AS_GetError() { return s_Error; }

    public static int AS_GetErrorMessage(AS_String* p0) { Out(p0, s_Message); return s_Error; }

    // ---- project ---------------------------------------------------------------------------------------------

    public static int AS_CreateProject(AS_String* p0, AS_Project.Type p1, AS_Project.TV p2, AS_Project* p3)
    {
        if (s_AppName == null) return Fail(ErrorGeneric, "the engine is not initialized");
        if (!Directory.Exists(Str(p0))) return Fail(ErrorNotFound, "temp folder not found: " + Str(p0));
        Add("Project", 0, &p3->Id);
        AS_Audio audio = new AS_Audio { Format = (int)Audio.Format.AC3, Channels = 2, Bitrate = 192000, BitsPerSample = 16, SampleRate = 48000 };
        AS_Video video = new AS_Video { Bitrate = 6000000, Quality = 32 };
        Set(p3->Id, "TempPath", Str(p0));
        Set(p3->Id, "Type", p1);
        Set(p3->Id, "TV", p2);
        Set(p3->Id, "Audio", audio);
        Set(p3->Id, "Video", video);
        return Ok();
    }

    public static int AS_OpenProject(AS_String* p0, AS_String* p1, AS_Project* p2) { return Fail(ErrorGeneric, "the stand-in engine cannot open saved projects: " + Str(p1)); }

    public static int AS_Project_Save(AS_Project* p0, AS_String* p1, AS_String* p2, bool p3)
    {
        string file = Path.Combine(Str(p1), Str(p2));
        if (File.Exists(file) && !p3) return Fail(ErrorInvalid, "project file exists: " + file);
        File.WriteAllText(file, Listing(p0->Id, Str(p2)));
        return Ok();
    }

    /// <summary>Deletes the project's work files; the stand-in writes none.</summary>
    public static int AS_Project_Cleanup(AS_Project* p0) { return Ok(); }

    public static int AS_Project_Close(AS_Project* p0, bool p1) { Log("close project " + p0->Id); return Delete(p0->Id); }

    public static int AS_Project_GetError(AS_Project* p0) { return s_Error; }

    public static int AS_Project_GetErrorMessage(AS_Project* p0, AS_String* p1) { Out(p1, s_Message); return s_Error; }

    public static int AS_Project_GetTV(AS_Project* p0, AS_Project.TV* p1) { *p1 = Get<AS_Project.TV>(p0->Id, "TV"); return Ok(); }

    public static int AS_Project_GetType(AS_Project* p0, AS_Project.Type* p1) { *p1 = Get<AS_Project.Type>(p0->Id, "Type"); return Ok(); }

    public static int AS_Project_SetMenuAspect(AS_Project* p0, AS_Menu.Aspect p1, AS_Menu.DisplayMode p2) { Set(p0->Id, "MenuAspect", p1); return Set(p0->Id, "MenuDisplayMode", p2); }

    public static int AS_Project_SetLanguageCode(AS_Project* p0, ushort p1) { return Set(p0->Id, "LanguageCode", p1); }

    public static int AS_Project_SetJacketPicture(AS_Project* p0, AS_Stream* p1) { return Set(p0->Id, "JacketPicture", p1->Id); }

    public static int AS_Project_SetAudio(AS_Project* p0, AS_Audio* p1, bool p2) { Set(p0->Id, "AudioEnabled", p2); return Set(p0->Id, "Audio", *p1); }

    public static int AS_Project_GetAudio(AS_Project* p0, AS_Audio* p1, bool* p2) { *p1 = Get<AS_Audio>(p0->Id, "Audio"); *p2 = Get(p0->Id, "AudioEnabled", true); return Ok(); }

    public static int AS_Project_SetVideo(AS_Project* p0, AS_Video* p1, bool p2) { Set(p0->Id, "VideoEnabled", p2); return Set(p0->Id, "Video", *p1); }

    public static int AS_Project_GetVideo(AS_Project* p0, AS_Video* p1, bool* p2) { *p1 = Get<AS_Video>(p0->Id, "Video"); *p2 = Get(p0->Id, "VideoEnabled", true); return Ok(); }

    public static int AS_Project_SetFirstPlay(AS_Project* p0, AS_Program* p1) { return Set(p0->Id, "FirstPlay", p1->Id); }

    public static int AS_Project_GetFirstPlay(AS_Project* p0, AS_Program* p1) { p1->Id = Get<int>(p0->Id, "FirstPlay"); return Ok(); }

    public static int AS_Project_GetNullProgram(AS_Project* p0, AS_Program* p1) { p1->Id = 0; return Ok(); }

    public static int AS_Project_GetNullStream(AS_Project* p0, AS_Stream* p1) { p1->Id = 0; return Ok(); }

    public static int AS_Project_GetNullSegment(AS_Project* p0, AS_Segment* p1) { p1->Id = 0; return Ok(); }

    public static int AS_Project_GetRemote(AS_Project* p0, AS_Remote* p1) { p1->Id = p0->Id; return Ok(); }

    public static int AS_Project_GetROM(AS_Project* p0, AS_ROM* p1) { p1->Id = p0->Id; return Ok(); }

    /// <summary>Sums, over the video and audio tracks of all titles, segment time at the stream's video bitrate or the project's audio bitrate.</summary>
    public static int AS_Project_EstimateSize(AS_Project* p0, ulong* p1)
    {
        double bits = 0;
        int audioBitrate = Get<AS_Audio>(p0->Id, "Audio").Bitrate;
        foreach (string kind in new[] { "Movie", "Slideshow" })
            foreach (int program in Children(p0->Id, kind))
                foreach (int track in Children(program, "Track"))
                    foreach (int segment in Get<List<int>>(track, "Segments"))
                    {
                        bool video = (AS_Track.Type)N(track).Values["Type"] == AS_Track.Type.AS_TRACK_TYPE_VIDEO;
                        bits += Get<double>(segment, "Duration") * (video ? Get<AS_Video>(Get<int>(segment, "Stream"), "Video").Bitrate : audioBitrate);
                    }
        *p1 = (ulong)(bits / 8);
        return Ok();
    }

    public static int AS_Project_LoadStylesets(AS_Project* p0, AS_String* p1)
    {
        if (!Directory.Exists(Str(p1))) return Fail(ErrorNotFound, "styleset folder not found: " + Str(p1));
        foreach (string file in Directory.GetFiles(Str(p1)))
        {
            int styleset, style;
            Add("Styleset", p0->Id, &styleset);
            Set(styleset, "Name", Path.GetFileNameWithoutExtension(file));
            Add("Style", styleset, &style);
            Set(style, "Name", Path.GetFileNameWithoutExtension(file));
        }
        return Ok();
    }

    public static int AS_Project_GetStylesetCount(AS_Project* p0, uint* p1) { return Count(p0->Id, "Styleset", p1); }

    public static int AS_Project_GetStyleset(AS_Project* p0, uint p1, AS_Styleset* p2) { return Child(p0->Id, "Styleset", p1, &p2->Id); }

    // ---- build -----------------------------------------------------------------------------------------------

    public static int AS_Project_BuildToFile(AS_Project* p0, AS_String* p1, AS_String* p2, AS_LayerPlan* p3) { return Build(p0->Id, Str(p1), Str(p2)); }

    public static int AS_Project_BuildToFolder(AS_Project* p0, AS_String* p1, AS_String* p2, AS_LayerPlan* p3)
    {
        Directory.CreateDirectory(Str(p1));
        // Under the DVD-Video standard a built disc folder is a VIDEO_TS folder holding IFO, BUP
        // and VOB files. This stub only creates the target folder and writes one text listing
        // named VIDEO_TS.TXT into it; it makes no VIDEO_TS subfolder and no IFO, BUP or VOB files.
        return Build(p0->Id, Path.Combine(Str(p1), "VIDEO_TS.TXT"), Str(p2));
    }

    public static int AS_Project_BuildToDevice(AS_Project* p0, AS_Device* p1, AS_String* p2) { return NoDevice(); }

    /// <summary>
    /// Checks the titles, warns through the alert handler about titles without audio, reports one progress step
    /// per title and one for writing, then writes the listing to file.
    /// </summary>
    private static int Build(int project, string file, string volume)
    {
        List<int> titles = Children(project, "Movie");
        titles.RemoveAll(title => Duration(title) <= 0);
        if (titles.Count == 0) return Fail(ErrorInvalid, "the project has no title with video");
        int count = titles.Count + 1;
        for (int i = 0; i < titles.Count; i++)
        {
            bool hasAudio = Children(titles[i], "Track", n => (AS_Track.Type)n.Values["Type"] == AS_Track.Type.AS_TRACK_TYPE_AUDIO).Exists(track => Get<List<int>>(track, "Segments").Count > 0);
            if (!hasAudio && AuthorScriptSD.Handler != null && AuthorScriptSD.Handler.OnMessage("Title " + (i + 1) + " has no audio.") == AlertHandler.Bttn.Cancel)
                return Fail(ErrorCancel, "build cancelled at the alert");
            if (!Progress(0d, i + 1, count, "Encoding title " + (i + 1))) return Fail(ErrorCancel, "build cancelled by the user");
        }
        if (!Progress(0d, count, count, "Writing " + Path.GetFileName(file))) return Fail(ErrorCancel, "build cancelled by the user");
        File.WriteAllText(file, Listing(project, volume));
        Progress(1d, count, count, "Done");
        Log("built " + file);
        return Ok();
    }

    /// <summary>True to go on; the handler returns true to cancel.</summary>
    private static bool Progress(double progress, int step, int count, string message)
    {
        return ProjectImpl.m_ProgressHandler == null || !ProjectImpl.m_ProgressHandler.OnProgress(progress, step, count, message);
    }

    private static string Listing(int project, string volume)
    {
        StringBuilder text = new StringBuilder();
        AS_Audio audio = Get<AS_Audio>(project, "Audio");
        text.AppendLine("AuthorScript stand-in disc listing (no DVD image)");
        text.AppendLine("Volume: " + volume);
        text.AppendLine("TV: " + Get<AS_Project.TV>(project, "TV") + ", menu aspect: " + Get<AS_Menu.Aspect>(project, "MenuAspect") + ", display: " + Get<AS_Menu.DisplayMode>(project, "MenuDisplayMode"));
        text.AppendLine("Audio: format " + (Audio.Format)audio.Format + ", " + audio.Channels + " channels, " + audio.Bitrate + " bit/s");
        text.AppendLine("First play: " + Get<int>(project, "FirstPlay"));
        foreach (int title in Children(project, "Movie"))
        {
            text.AppendLine("Title " + title + " (" + Duration(title) + " s), post link: " + Get<int>(title, "PostLink"));
            foreach (int track in Children(title, "Track"))
                foreach (int segment in Get<List<int>>(track, "Segments"))
                {
                    int stream = Get<int>(segment, "Stream");
                    text.AppendLine("  " + N(track).Values["Type"] + ": " + Get<string>(N(stream).Parent, "File") + " from " + Get<double>(segment, "Start") + " s for " + Get<double>(segment, "Duration") + " s, video " + Get<AS_Video>(stream, "Video").Bitrate + " bit/s");
                }
        }
        ulong size;
        AS_Project asproject = new AS_Project { Id = project };
        AS_Project_EstimateSize(&asproject, &size);
        text.AppendLine("Estimated size: " + size + " bytes");
        return text.ToString();
    }

    // ---- sessions and streams --------------------------------------------------------------------------------

    /// <summary>A media file gives a motion video stream and an audio stream.</summary>
    public static int AS_Project_ImportMedia(AS_Project* p0, AS_String* p1, AS_Session* p2)
    {
        string file = Str(p1);
        if (!File.Exists(file)) return Fail(ErrorNotFound, "media file not found: " + file);
        double seconds = new FileInfo(file).Length * 8 / SourceBitsPerSecond;
        int video, audio;
        Add("Session", p0->Id, &p2->Id);
        Set(p2->Id, "File", file);
        Add("Stream", p2->Id, &video);
        Set(video, "Type", AS_Stream.Type.MotionVideo);
        Set(video, "Duration", seconds);
        Set(video, "Video", Get<AS_Video>(p0->Id, "Video"));
        Add("Stream", p2->Id, &audio);
        Set(audio, "Type", AS_Stream.Type.Audio);
        Set(audio, "Duration", seconds);
        Set(audio, "Audio", Get<AS_Audio>(p0->Id, "Audio"));
        Log("imported " + file);
        return Ok();
    }

    public static int AS_Project_GetSessionCount(AS_Project* p0, uint* p1) { return Count(p0->Id, "Session", p1); }

    public static int AS_Project_GetSession(AS_Project* p0, uint p1, AS_Session* p2) { return Child(p0->Id, "Session", p1, &p2->Id); }

    public static int AS_Session_Delete(AS_Session* p0) { return Delete(p0->Id); }

    public static int AS_Session_GetFile(AS_Session* p0, AS_String* p1) { return Out(p1, Get<string>(p0->Id, "File")); }

    public static int AS_Session_GetStreamCount(AS_Session* p0, uint* p1) { return Count(p0->Id, "Stream", p1); }

    public static int AS_Session_GetStream(AS_Session* p0, uint p1, AS_Stream* p2) { return Child(p0->Id, "Stream", p1, &p2->Id); }

    public static int AS_Stream_GetType(AS_Stream* p0, AS_Stream.Type* p1) { *p1 = Get(p0->Id, "Type", AS_Stream.Type.Unknown); return Ok(); }

    public static int AS_Stream_GetDuration(AS_Stream* p0, AS_Time* p1) { return SetTime(p1, Get<double>(p0->Id, "Duration")); }

    public static int AS_Stream_GetLegality(AS_Stream* p0, bool* p1) { *p1 = p0->Id != 0; return Ok(); }

    public static int AS_Stream_GetVideo(AS_Stream* p0, AS_Video* p1) { *p1 = Get<AS_Video>(p0->Id, "Video"); return Ok(); }

    public static int AS_Stream_SetVideo(AS_Stream* p0, AS_Video* p1)
    {
        if (Get(p0->Id, "Type", AS_Stream.Type.Unknown) != AS_Stream.Type.MotionVideo) return Fail(ErrorInvalid, "stream " + p0->Id + " is not a video stream");
        return Set(p0->Id, "Video", *p1);
    }

    public static int AS_Stream_GetAudio(AS_Stream* p0, AS_Audio* p1) { *p1 = Get<AS_Audio>(p0->Id, "Audio"); return Ok(); }

    public static int AS_Stream_SetAudio(AS_Stream* p0, AS_Audio* p1)
    {
        if (Get(p0->Id, "Type", AS_Stream.Type.Unknown) != AS_Stream.Type.Audio) return Fail(ErrorInvalid, "stream " + p0->Id + " is not an audio stream");
        return Set(p0->Id, "Audio", *p1);
    }

    public static int AS_Stream_GetMetadata(AS_Stream* p0, AS_Metadata* p1) { p1->Id = p0->Id; return Ok(); }

    public static int AS_Stream_GetSegment(AS_Stream* p0, AS_Time* p1, AS_Time* p2, AS_Segment* p3)
    {
        double start = Seconds(p1), duration = Seconds(p2), length = Get<double>(p0->Id, "Duration");
        if (start < 0 || duration < 0 || start + duration > length + 0.001) return Fail(ErrorInvalid, "segment " + start + " s + " + duration + " s is outside the stream (" + length + " s)");
        Add("Segment", 0, &p3->Id);
        Set(p3->Id, "Stream", p0->Id);
        Set(p3->Id, "Start", start);
        return Set(p3->Id, "Duration", duration);
    }

    // ---- programs, movies, tracks ----------------------------------------------------------------------------

    private static int CreateProgram(int project, string kind, int* id)
    {
        Add(kind, project, id);
        int track;
        return kind == "Movie" || kind == "Menu" ? AddTrack(*id, AS_Track.Type.AS_TRACK_TYPE_VIDEO, &track) : Ok();
    }

    private static int AddTrack(int program, AS_Track.Type type, int* id)
    {
        Add("Track", program, id);
        Set(*id, "Type", type);
        return Set(*id, "Segments", new List<int>());
    }

    public static int AS_Project_CreateMovie(AS_Project* p0, AS_Movie* p1) { return CreateProgram(p0->Id, "Movie", &p1->Id); }

    public static int AS_Project_GetMovieCount(AS_Project* p0, uint* p1) { return Count(p0->Id, "Movie", p1); }

    public static int AS_Project_GetMovie(AS_Project* p0, uint p1, AS_Movie* p2) { return Child(p0->Id, "Movie", p1, &p2->Id); }

    public static int AS_Movie_Delete(AS_Movie* p0) { return Delete(p0->Id); }

    public static int AS_Movie_GetDuration(AS_Movie* p0, AS_Time* p1) { return SetTime(p1, Duration(p0->Id)); }

    public static int AS_Movie_AddSeamyBreak(AS_Movie* p0, bool p1)
    {
        List<double> breaks = Get(p0->Id, "Breaks", new List<double>());
        breaks.Add(Duration(p0->Id));
        Set(p0->Id, "Breaks", breaks);
        if (!p1) return Ok();
        AS_Time time;
        AS_Chapter chapter;
        SetTime(&time, Duration(p0->Id));
        return AS_Movie_AddChapter(p0, &time, &chapter);
    }

    public static int AS_Movie_SetLine21Data(AS_Movie* p0, AS_String* p1, AS_String* p2) { Set(p0->Id, "Line21First", Str(p1)); return Set(p0->Id, "Line21Second", Str(p2)); }

    public static int AS_Movie_AddChapter(AS_Movie* p0, AS_Time* p1, AS_Chapter* p2)
    {
        Add("Chapter", p0->Id, &p2->Id);
        return Set(p2->Id, "Time", Seconds(p1));
    }

    public static int AS_Movie_GetChapterCount(AS_Movie* p0, uint* p1) { return Count(p0->Id, "Chapter", p1); }

    public static int AS_Movie_GetChapter(AS_Movie* p0, uint p1, AS_Chapter* p2) { return Child(p0->Id, "Chapter", p1, &p2->Id); }

    public static int AS_Chapter_Delete(AS_Chapter* p0) { return Delete(p0->Id); }

    public static int AS_Chapter_GetTime(AS_Chapter* p0, AS_Time* p1) { return SetTime(p1, Get<double>(p0->Id, "Time")); }

    private static int Textdata(int owner, ushort code, AS_Textdata.Charset charset, int* id)
    {
        List<int> found = Children(owner, "Textdata", n => (ushort)n.Values["Code"] == code && (AS_Textdata.Charset)n.Values["Charset"] == charset);
        if (found.Count > 0) { *id = found[0]; return Ok(); }
        Add("Textdata", owner, id);
        Set(*id, "Code", code);
        return Set(*id, "Charset", charset);
    }

    public static int AS_Movie_GetTextdata(AS_Movie* p0, ushort p1, AS_Textdata.Charset p2, AS_Textdata* p3) { return Textdata(p0->Id, p1, p2, &p3->Id); }

    public static int AS_Track_GetTextdata(AS_Track* p0, ushort p1, AS_Textdata.Charset p2, AS_Textdata* p3) { return Textdata(p0->Id, p1, p2, &p3->Id); }

    public static int AS_Textdata_SetText(AS_Textdata* p0, byte p1, AS_String* p2) { return Set(p0->Id, "Text" + p1, Str(p2)); }

    public static int AS_Textdata_Delete(AS_Textdata* p0) { return Delete(p0->Id); }

    public static int AS_Program_GetType(AS_Program* p0, AS_Program.Type* p1)
    {
        AS_Program.Type type;
        *p1 = Enum.TryParse(N(p0->Id).Kind, out type) ? type : AS_Program.Type.Unknown;
        return Ok();
    }

    public static int AS_Program_Compare(AS_Program* p0, AS_Program* p1, bool* p2) { *p2 = p0->Id == p1->Id; return Ok(); }

    public static int AS_Program_SetPostLink(AS_Program* p0, AS_Program* p1) { return Set(p0->Id, "PostLink", p1->Id); }

    public static int AS_Program_GetPostLink(AS_Program* p0, AS_Program* p1) { p1->Id = Get<int>(p0->Id, "PostLink"); return Ok(); }

    public static int AS_Program_SetColor(AS_Program* p0, uint p1, AS_Color* p2)
    {
        if (p1 > 15) return Fail(ErrorIndex, "palette entry " + p1 + " is outside 0 to 15");
        return Set(p0->Id, "Color" + p1, *p2);
    }

    public static int AS_Program_GetColor(AS_Program* p0, uint p1, AS_Color* p2)
    {
        if (p1 > 15) return Fail(ErrorIndex, "palette entry " + p1 + " is outside 0 to 15");
        *p2 = Get<AS_Color>(p0->Id, "Color" + p1);
        return Ok();
    }

    public static int AS_Program_GetMetadata(AS_Program* p0, AS_Metadata* p1) { p1->Id = p0->Id; return Ok(); }

    public static int AS_Program_GetRemote(AS_Program* p0, AS_Remote* p1) { p1->Id = p0->Id; return Ok(); }

    public static int AS_Program_CreateTrack(AS_Program* p0, AS_Track.Type p1, AS_Track* p2) { return AddTrack(p0->Id, p1, &p2->Id); }

    public static int AS_Program_GetTrackCount(AS_Program* p0, AS_Track.Type p1, uint* p2) { return Count(p0->Id, "Track", p2, n => (AS_Track.Type)n.Values["Type"] == p1); }

    public static int AS_Program_GetTrack(AS_Program* p0, AS_Track.Type p1, uint p2, AS_Track* p3) { return Child(p0->Id, "Track", p2, &p3->Id, n => (AS_Track.Type)n.Values["Type"] == p1); }

    public static int AS_Track_Delete(AS_Track* p0) { return Delete(p0->Id); }

    public static int AS_Track_GetType(AS_Track* p0, AS_Track.Type* p1) { *p1 = Get<AS_Track.Type>(p0->Id, "Type"); return Ok(); }

    /// <summary>A video track takes segments of video streams, an audio track those of audio streams.</summary>
    public static int AS_Track_AppendSegment(AS_Track* p0, AS_Segment* p1)
    {
        AS_Stream.Type stream = Get(Get<int>(p1->Id, "Stream"), "Type", AS_Stream.Type.Unknown);
        AS_Track.Type track = Get<AS_Track.Type>(p0->Id, "Type");
        if ((track == AS_Track.Type.AS_TRACK_TYPE_VIDEO) != (stream == AS_Stream.Type.MotionVideo || stream == AS_Stream.Type.StillVideo) || (track == AS_Track.Type.AS_TRACK_TYPE_AUDIO) != (stream == AS_Stream.Type.Audio))
            return Fail(ErrorInvalid, "a " + stream + " segment cannot go on a " + track + " track");
        Get<List<int>>(p0->Id, "Segments").Add(p1->Id);
        return Ok();
    }

    public static int AS_Track_GetDuration(AS_Track* p0, AS_Time* p1) { return SetTime(p1, Duration(p0->Id)); }

    public static int AS_Track_SetDuration(AS_Track* p0, AS_Time* p1) { return Set(p0->Id, "Duration", Seconds(p1)); }

    public static int AS_Track_GetLanguageCode(AS_Track* p0, ushort* p1) { *p1 = Get<ushort>(p0->Id, "LanguageCode"); return Ok(); }

    public static int AS_Track_SetLanguageCode(AS_Track* p0, ushort p1) { return Set(p0->Id, "LanguageCode", p1); }

    public static int AS_Track_SetSubtitleDisplayMode(AS_Track* p0, AS_Track.DisplayMode p1) { return Set(p0->Id, "SubtitleDisplayMode", p1); }

    public static int AS_Track_InsertSubtitle(AS_Track* p0, AS_Layout* p1, AS_String* p2, AS_Time* p3, AS_Time* p4, bool p5)
    {
        List<string> subtitles = Get(p0->Id, "Subtitles", new List<string>());
        subtitles.Add(Seconds(p3) + "+" + Seconds(p4) + " " + Str(p2));
        return Set(p0->Id, "Subtitles", subtitles);
    }

    // ---- slideshows ------------------------------------------------------------------------------------------

    public static int AS_Project_CreateSlideshow(AS_Project* p0, AS_Slideshow* p1) { return CreateProgram(p0->Id, "Slideshow", &p1->Id); }

    public static int AS_Project_GetSlideshowCount(AS_Project* p0, uint* p1) { return Count(p0->Id, "Slideshow", p1); }

    public static int AS_Project_GetSlideshow(AS_Project* p0, uint p1, AS_Slideshow* p2) { return Child(p0->Id, "Slideshow", p1, &p2->Id); }

    public static int AS_Slideshow_Delete(AS_Slideshow* p0) { return Delete(p0->Id); }

    public static int AS_Slideshow_GetDuration(AS_Slideshow* p0, AS_Time* p1) { return SetTime(p1, Get<double>(p0->Id, "Duration")); }

    public static int AS_Slideshow_SetDuration(AS_Slideshow* p0, AS_Time* p1) { return Set(p0->Id, "Duration", Seconds(p1)); }

    public static int AS_Slideshow_AppendSlide(AS_Slideshow* p0, AS_Stream* p1, AS_Slide* p2) { Add("Slide", p0->Id, &p2->Id); return Set(p2->Id, "Stream", p1->Id); }

    public static int AS_Slideshow_GetSlideCount(AS_Slideshow* p0, uint* p1) { return Count(p0->Id, "Slide", p1); }

    public static int AS_Slideshow_GetSlide(AS_Slideshow* p0, uint p1, AS_Slide* p2) { return Child(p0->Id, "Slide", p1, &p2->Id); }

    public static int AS_Slide_Delete(AS_Slide* p0) { return Delete(p0->Id); }

    public static int AS_Slide_GetDuration(AS_Slide* p0, AS_Time* p1) { return SetTime(p1, Get<double>(p0->Id, "Duration")); }

    public static int AS_Slide_SetDuration(AS_Slide* p0, AS_Time* p1) { return Set(p0->Id, "Duration", Seconds(p1)); }

    // ---- menus and buttons -----------------------------------------------------------------------------------

    public static int AS_Project_CreateMenu(AS_Project* p0, AS_Menu* p1) { return CreateProgram(p0->Id, "Menu", &p1->Id); }

    public static int AS_Project_GetMenuCount(AS_Project* p0, uint* p1) { return Count(p0->Id, "Menu", p1); }

    public static int AS_Project_GetMenu(AS_Project* p0, uint p1, AS_Menu* p2) { return Child(p0->Id, "Menu", p1, &p2->Id); }

    public static int AS_Menu_Delete(AS_Menu* p0) { return Delete(p0->Id); }

    public static int AS_Menu_SetColorset(AS_Menu* p0, AS_Menu.Colorset.Type p1, AS_Menu.Colorset* p2) { return Set(p0->Id, "Colorset" + p1, *p2); }

    public static int AS_Menu_GetColorset(AS_Menu* p0, AS_Menu.Colorset.Type p1, AS_Menu.Colorset* p2) { *p2 = Get<AS_Menu.Colorset>(p0->Id, "Colorset" + p1); return Ok(); }

    public static int AS_Menu_SetBackground(AS_Menu* p0, AS_Stream* p1) { return Set(p0->Id, "Background", p1->Id); }

    public static int AS_Menu_SetBackgroundOffset(AS_Menu* p0, AS_Time* p1, bool p2) { Set(p0->Id, "BackgroundBrightest", p2); return Set(p0->Id, "BackgroundOffset", Seconds(p1)); }

    public static int AS_Menu_SetIntro(AS_Menu* p0, AS_Segment* p1, AS_Segment* p2) { Set(p0->Id, "IntroVideo", p1->Id); return Set(p0->Id, "IntroAudio", p2->Id); }

    public static int AS_Menu_SetSubpicture(AS_Menu* p0, AS_Stream* p1) { return Set(p0->Id, "Subpicture", p1->Id); }

    public static int AS_Menu_SetDefaultSelect(AS_Menu* p0, byte p1) { return Set(p0->Id, "DefaultSelect", p1); }

    public static int AS_Menu_GetDefaultSelect(AS_Menu* p0, byte* p1) { *p1 = Get<byte>(p0->Id, "DefaultSelect"); return Ok(); }

    public static int AS_Menu_SetForcedActivation(AS_Menu* p0, byte p1, AS_Time* p2) { Set(p0->Id, "ForcedButton", p1); return Set(p0->Id, "ForcedTimeout", Seconds(p2)); }

    public static int AS_Menu_GetForcedActivation(AS_Menu* p0, byte* p1, AS_Time* p2) { *p1 = Get<byte>(p0->Id, "ForcedButton"); return SetTime(p2, Get<double>(p0->Id, "ForcedTimeout")); }

    public static int AS_Menu_SetMotion(AS_Menu* p0, AS_Time* p1, bool p2, bool p3) { Set(p0->Id, "MotionDuration", Seconds(p1)); Set(p0->Id, "MotionBackground", p2); return Set(p0->Id, "MotionThumbnails", p3); }

    public static int AS_Menu_GetMotion(AS_Menu* p0, AS_Time* p1, bool* p2, bool* p3) { *p2 = Get<bool>(p0->Id, "MotionBackground"); *p3 = Get<bool>(p0->Id, "MotionThumbnails"); return SetTime(p1, Get<double>(p0->Id, "MotionDuration")); }

    public static int AS_Menu_GetMainProgram(AS_Menu* p0, AS_Program* p1) { p1->Id = p0->Id; return Ok(); }

    public static int AS_Menu_CreateButton(AS_Menu* p0, AS_Rect* p1, AS_Button* p2)
    {
        uint count;
        Count(p0->Id, "Button", &count);
        if (count >= 36) return Fail(ErrorInvalid, "a menu holds at most 36 buttons");
        Add("Button", p0->Id, &p2->Id);
        Set(p2->Id, "Number", (byte)(count + 1));
        Set(p2->Id, "Rect", *p1);
        return ButtonName(p2);
    }

    private static int ButtonName(AS_Button* button)
    {
        byte[] name = Encoding.ASCII.GetBytes("Button " + Get<byte>(button->Id, "Number"));
        for (int i = 0; i < name.Length; i++) button->Name[i] = (sbyte)name[i];
        button->Name[name.Length] = 0;
        return Ok();
    }

    public static int AS_Menu_GetButtonCount(AS_Menu* p0, uint* p1) { return Count(p0->Id, "Button", p1); }

    public static int AS_Menu_GetButton(AS_Menu* p0, uint p1, AS_Button* p2) { int rc = Child(p0->Id, "Button", p1, &p2->Id); return rc != 0 ? rc : ButtonName(p2); }

    public static int AS_Button_Delete(AS_Button* p0) { return Delete(p0->Id); }

    public static int AS_Button_GetNumber(AS_Button* p0, byte* p1) { *p1 = Get<byte>(p0->Id, "Number"); return Ok(); }

    public static int AS_Button_GetRect(AS_Button* p0, AS_Rect* p1) { *p1 = Get<AS_Rect>(p0->Id, "Rect"); return Ok(); }

    public static int AS_Button_SetThumb(AS_Button* p0, AS_Rect* p1) { return Set(p0->Id, "Thumb", *p1); }

    public static int AS_Button_GetThumb(AS_Button* p0, AS_Rect* p1) { *p1 = Get<AS_Rect>(p0->Id, "Thumb"); return Ok(); }

    public static int AS_Button_SetThumbOffset(AS_Button* p0, AS_Time* p1, bool p2) { Set(p0->Id, "ThumbBrightest", p2); return Set(p0->Id, "ThumbOffset", Seconds(p1)); }

    public static int AS_Button_SetAdjacent(AS_Button* p0, AS_Button.Adjacent p1, byte p2) { return Set(p0->Id, "Adjacent" + p1, p2); }

    public static int AS_Button_GetAdjacent(AS_Button* p0, AS_Button.Adjacent p1, byte* p2) { *p2 = Get<byte>(p0->Id, "Adjacent" + p1); return Ok(); }

    public static int AS_Button_SetColorGroup(AS_Button* p0, byte p1) { return Set(p0->Id, "ColorGroup", p1); }

    public static int AS_Button_GetColorGroup(AS_Button* p0, byte* p1) { *p1 = Get<byte>(p0->Id, "ColorGroup"); return Ok(); }

    public static int AS_Button_SetLink(AS_Button* p0, AS_Program* p1) { return Set(p0->Id, "Link", p1->Id); }

    public static int AS_Button_GetLink(AS_Button* p0, AS_Program* p1) { p1->Id = Get<int>(p0->Id, "Link"); return Ok(); }

    public static int AS_Button_SetAutoAction(AS_Button* p0, bool p1) { return Set(p0->Id, "AutoAction", p1); }

    public static int AS_Button_SetOutro(AS_Button* p0, AS_Segment* p1, AS_Segment* p2) { Set(p0->Id, "OutroVideo", p1->Id); return Set(p0->Id, "OutroAudio", p2->Id); }

    // ---- style menus, stylesets, styles ----------------------------------------------------------------------

    public static int AS_Project_CreateStylemenu(AS_Project* p0, AS_Style* p1, AS_Stylemenu* p2) { CreateProgram(p0->Id, "Stylemenu", &p2->Id); return Set(p2->Id, "Style", p1->Id); }

    public static int AS_Project_GetStylemenuCount(AS_Project* p0, uint* p1) { return Count(p0->Id, "Stylemenu", p1); }

    public static int AS_Project_GetStylemenu(AS_Project* p0, uint p1, AS_Stylemenu* p2) { return Child(p0->Id, "Stylemenu", p1, &p2->Id); }

    public static int AS_Stylemenu_Delete(AS_Stylemenu* p0) { return Delete(p0->Id); }

    public static int AS_Stylemenu_GetStyle(AS_Stylemenu* p0, AS_Style* p1) { p1->Id = Get<int>(p0->Id, "Style"); return Ok(); }

    public static int AS_Stylemenu_SetStyle(AS_Stylemenu* p0, AS_Style* p1) { return Set(p0->Id, "Style", p1->Id); }

    public static int AS_Stylemenu_SetTitle(AS_Stylemenu* p0, AS_String* p1) { return Set(p0->Id, "Title", Str(p1)); }

    public static int AS_Stylemenu_GetTitle(AS_Stylemenu* p0, AS_String* p1) { return Out(p1, Get(p0->Id, "Title", "")); }

    public static int AS_Stylemenu_SetBackground(AS_Stylemenu* p0, AS_Stream* p1) { return Set(p0->Id, "Background", p1->Id); }

    public static int AS_Stylemenu_SetMotion(AS_Stylemenu* p0, AS_Time* p1, bool p2, bool p3) { Set(p0->Id, "MotionDuration", Seconds(p1)); Set(p0->Id, "MotionBackground", p2); return Set(p0->Id, "MotionThumbnails", p3); }

    public static int AS_Stylemenu_GetMotion(AS_Stylemenu* p0, AS_Time* p1, bool* p2, bool* p3) { *p2 = Get<bool>(p0->Id, "MotionBackground"); *p3 = Get<bool>(p0->Id, "MotionThumbnails"); return SetTime(p1, Get<double>(p0->Id, "MotionDuration")); }

    public static int AS_Stylemenu_LinkProgram(AS_Stylemenu* p0, AS_Program* p1, uint* p2)
    {
        int button;
        Count(p0->Id, "Button", p2);
        Add("Button", p0->Id, &button);
        return Set(button, "Link", p1->Id);
    }

    public static int AS_Stylemenu_GetButtonCount(AS_Stylemenu* p0, uint* p1) { return Count(p0->Id, "Button", p1); }

    public static int AS_Styleset_Install(AS_Styleset* p0, AS_String* p1)
    {
        if (!File.Exists(Str(p1))) return Fail(ErrorNotFound, "styleset file not found: " + Str(p1));
        return Set(p0->Id, "Installed", Str(p1));
    }

    public static int AS_Styleset_GetName(AS_Styleset* p0, AS_String* p1) { return Out(p1, Get(p0->Id, "Name", "")); }

    public static int AS_Styleset_GetStyleCount(AS_Styleset* p0, uint* p1) { return Count(p0->Id, "Style", p1); }

    public static int AS_Styleset_GetStyle(AS_Styleset* p0, uint p1, AS_Style* p2) { return Child(p0->Id, "Style", p1, &p2->Id); }

    public static int AS_Style_GetName(AS_Style* p0, AS_String* p1) { return Out(p1, Get(p0->Id, "Name", "")); }

    // ---- remote, ROM data, metadata --------------------------------------------------------------------------

    public static int AS_Remote_SetTitleLink(AS_Remote* p0, AS_Program* p1) { return Set(p0->Id, "TitleLink", p1->Id); }
    public static int AS_Remote_GetTitleLink(AS_Remote* p0, AS_Program* p1) { p1->Id = Get<int>(p0->Id, "TitleLink"); return Ok(); }
    public static int AS_Remote_SetRootLink(AS_Remote* p0, AS_Program* p1) { return Set(p0->Id, "RootLink", p1->Id); }
    public static int AS_Remote_GetRootLink(AS_Remote* p0, AS_Program* p1) { p1->Id = Get<int>(p0->Id, "RootLink"); return Ok(); }
    public static int AS_Remote_SetChapterLink(AS_Remote* p0, AS_Program* p1) { return Set(p0->Id, "ChapterLink", p1->Id); }
    public static int AS_Remote_GetChapterLink(AS_Remote* p0, AS_Program* p1) { p1->Id = Get<int>(p0->Id, "ChapterLink"); return Ok(); }
    public static int AS_Remote_SetAudioLink(AS_Remote* p0, AS_Program* p1) { return Set(p0->Id, "AudioLink", p1->Id); }
    public static int AS_Remote_GetAudioLink(AS_Remote* p0, AS_Program* p1) { p1->Id = Get<int>(p0->Id, "AudioLink"); return Ok(); }
    public static int AS_Remote_SetSubtitleLink(AS_Remote* p0, AS_Program* p1) { return Set(p0->Id, "SubtitleLink", p1->Id); }
    public static int AS_Remote_GetSubtitleLink(AS_Remote* p0, AS_Program* p1) { p1->Id = Get<int>(p0->Id, "SubtitleLink"); return Ok(); }
    public static int AS_Remote_SetAngleLink(AS_Remote* p0, AS_Program* p1) { return Set(p0->Id, "AngleLink", p1->Id); }
    public static int AS_Remote_GetAngleLink(AS_Remote* p0, AS_Program* p1) { p1->Id = Get<int>(p0->Id, "AngleLink"); return Ok(); }

    private static List<KeyValuePair<string, string>> Entries(int rom) { List<KeyValuePair<string, string>> entries = Get<List<KeyValuePair<string, string>>>(rom, "ROM"); if (entries == null) Set(rom, "ROM", entries = new List<KeyValuePair<string, string>>()); return entries; }

    public static int AS_ROM_AddEntry(AS_ROM* p0, AS_String* p1, AS_String* p2)
    {
        if (!File.Exists(Str(p1)) && !Directory.Exists(Str(p1))) return Fail(ErrorNotFound, "ROM entry not found: " + Str(p1));
        Entries(p0->Id).Add(new KeyValuePair<string, string>(Str(p1), Str(p2)));
        return Ok();
    }

    public static int AS_ROM_GetEntryCount(AS_ROM* p0, AS_String* p1, uint* p2) { string folder = Str(p1); *p2 = (uint)Entries(p0->Id).FindAll(e => e.Value == folder).Count; return Ok(); }

    public static int AS_ROM_GetEntry(AS_ROM* p0, AS_String* p1, uint p2, AS_ROM.Entry* p3)
    {
        string folder = Str(p1);
        List<KeyValuePair<string, string>> entries = Entries(p0->Id).FindAll(e => e.Value == folder);
        if (p2 >= entries.Count) return Fail(ErrorIndex, "ROM entry " + p2 + " does not exist in " + folder);
        string path = entries[(int)p2].Key;
        p3->Folder = Directory.Exists(path);
        p3->Size = p3->Folder ? 0 : (ulong)new FileInfo(path).Length;
        Out(&p3->ROMPath, Path.Combine(folder, Path.GetFileName(path)));
        return Out(&p3->Path, path);
    }

    public static int AS_ROM_DeleteEntry(AS_ROM* p0, AS_String* p1)
    {
        string path = Str(p1);
        return Entries(p0->Id).RemoveAll(e => e.Key == path) > 0 ? Ok() : Fail(ErrorNotFound, "ROM entry not found: " + path);
    }

    /// <summary>search also looks in the owning objects when the name is not set on this one.</summary>
    private static int GetMeta<T>(int id, sbyte* name, bool search, T* value) where T : unmanaged
    {
        object found = null;
        string key = "Metadata." + new string(name);
        for (int owner = id; found == null && owner != 0; owner = search ? N(owner).Parent : 0) N(owner).Values.TryGetValue(key, out found);
        if (found == null) return Fail(ErrorNotFound, "metadata not found: " + new string(name));
        *value = (T)found;
        return Ok();
    }

    private static int GetMetaString(int id, sbyte* name, bool search, AS_String* value)
    {
        object found = null;
        string key = "Metadata." + new string(name);
        for (int owner = id; found == null && owner != 0; owner = search ? N(owner).Parent : 0) N(owner).Values.TryGetValue(key, out found);
        if (found == null) return Fail(ErrorNotFound, "metadata not found: " + new string(name));
        return Out(value, (string)found);
    }

    private static int SetMeta(int id, sbyte* name, object value) { return Set(id, "Metadata." + new string(name), value); }

    public static int AS_Metadata_GetBool(AS_Metadata* p0, sbyte* p1, bool* p2, bool p3) { return GetMeta(p0->Id, p1, p3, p2); }
    public static int AS_Metadata_SetBool(AS_Metadata* p0, sbyte* p1, bool p2) { return SetMeta(p0->Id, p1, p2); }
    public static int AS_Metadata_GetInteger(AS_Metadata* p0, sbyte* p1, int* p2, bool p3) { return GetMeta(p0->Id, p1, p3, p2); }
    public static int AS_Metadata_SetInteger(AS_Metadata* p0, sbyte* p1, int p2) { return SetMeta(p0->Id, p1, p2); }
    public static int AS_Metadata_GetFloat(AS_Metadata* p0, sbyte* p1, double* p2, bool p3) { return GetMeta(p0->Id, p1, p3, p2); }
    public static int AS_Metadata_SetFloat(AS_Metadata* p0, sbyte* p1, double p2) { return SetMeta(p0->Id, p1, p2); }
    public static int AS_Metadata_GetDate(AS_Metadata* p0, sbyte* p1, AS_Metadata.Date* p2, bool p3) { return GetMeta(p0->Id, p1, p3, p2); }
    public static int AS_Metadata_SetDate(AS_Metadata* p0, sbyte* p1, AS_Metadata.Date* p2) { return SetMeta(p0->Id, p1, *p2); }
    public static int AS_Metadata_GetTime(AS_Metadata* p0, sbyte* p1, AS_Metadata.Time* p2, bool p3) { return GetMeta(p0->Id, p1, p3, p2); }
    public static int AS_Metadata_SetTime(AS_Metadata* p0, sbyte* p1, AS_Metadata.Time* p2) { return SetMeta(p0->Id, p1, *p2); }
    public static int AS_Metadata_GetTimeDate(AS_Metadata* p0, sbyte* p1, AS_Metadata.TimeDate* p2, bool p3) { return GetMeta(p0->Id, p1, p3, p2); }
    public static int AS_Metadata_SetTimeDate(AS_Metadata* p0, sbyte* p1, AS_Metadata.TimeDate* p2) { return SetMeta(p0->Id, p1, *p2); }
    public static int AS_Metadata_GetString(AS_Metadata* p0, sbyte* p1, AS_String* p2, bool p3) { return GetMetaString(p0->Id, p1, p3, p2); }
    public static int AS_Metadata_SetString(AS_Metadata* p0, sbyte* p1, AS_String* p2) { return SetMeta(p0->Id, p1, Str(p2)); }
    public static int AS_Metadata_GetStringset(AS_Metadata* p0, sbyte* p1, AS_String* p2, bool p3) { return GetMetaString(p0->Id, p1, p3, p2); }
    public static int AS_Metadata_SetStringset(AS_Metadata* p0, sbyte* p1, AS_String* p2) { return SetMeta(p0->Id, p1, Str(p2)); }

    // ---- recorders: there are none here ----------------------------------------------------------------------

    private static int NoDevice() { return Fail(ErrorNoDevice, "no recorder is attached"); }

    public static int AS_SelectDevice(uint p0, AS_Device* p1) { return NoDevice(); }
    public static int AS_Device_GetError(AS_Device* p0) { return s_Error; }
    public static int AS_Device_GetErrorMessage(AS_Device* p0, AS_String* p1) { Out(p1, s_Message); return s_Error; }
    public static int AS_Device_Deselect(AS_Device* p0) { return NoDevice(); }
    public static int AS_Device_EjectMedia(AS_Device* p0) { return NoDevice(); }
    public static int AS_Device_EraseMedia(AS_Device* p0) { return NoDevice(); }
    public static int AS_Device_LockMedia(AS_Device* p0, bool p1) { return NoDevice(); }
    public static int AS_Device_GetCaps(AS_Device* p0, AS_Device.Caps* p1) { return NoDevice(); }
    public static int AS_Device_GetType(AS_Device* p0, AS_Device.Type* p1) { return NoDevice(); }
    public static int AS_Device_GetState(AS_Device* p0, uint p1, AS_Device.State* p2) { return NoDevice(); }
    public static int AS_Device_GetName(AS_Device* p0, AS_String* p1) { return NoDevice(); }
    public static int AS_Device_GetIDStrings(AS_Device* p0, AS_String* p1, AS_String* p2, AS_String* p3) { return NoDevice(); }
    public static int AS_Device_GetSpeedCount(AS_Device* p0, uint* p1) { return NoDevice(); }
    public static int AS_Device_GetSpeedValue(AS_Device* p0, uint p1, uint* p2) { return NoDevice(); }
    public static int AS_Device_SetSpeed(AS_Device* p0, uint p1) { return NoDevice(); }
    public static int AS_Device_SetCopyCount(AS_Device* p0, uint p1) { return NoDevice(); }
    public static int AS_Device_SetMediaEdit(AS_Device* p0, AS_Device.Edit p1) { return NoDevice(); }
    public static int AS_Device_SetMediaErase(AS_Device* p0, bool p1) { return NoDevice(); }
    public static int AS_Device_SetMediaEject(AS_Device* p0, bool p1) { return NoDevice(); }
    public static int AS_Device_SetTestMode(AS_Device* p0, bool p1) { return NoDevice(); }
    public static int AS_Device_GetMediaAttrs(AS_Device* p0, AS_Media.Attrs* p1) { return NoDevice(); }
    public static int AS_Device_GetMediaCapacity(AS_Device* p0, ulong* p1) { return NoDevice(); }
    public static int AS_Device_GetMediaState(AS_Device* p0, AS_Media.State* p1) { return NoDevice(); }
    public static int AS_Device_GetMediaType(AS_Device* p0, AS_Media.Type* p1) { return NoDevice(); }
    public static int AS_Device_CreatePlusVR(AS_Device* p0, AS_Project.TV p1, AS_PlusVR* p2) { return NoDevice(); }
    public static int AS_Device_OpenPlusVR(AS_Device* p0, AS_PlusVR* p1) { return NoDevice(); }
    public static int AS_PlusVR_GetError(AS_PlusVR* p0) { return s_Error; }
    public static int AS_PlusVR_GetErrorMessage(AS_PlusVR* p0, AS_String* p1) { Out(p1, s_Message); return s_Error; }
    public static int AS_PlusVR_PrepareRecording(AS_PlusVR* p0, AS_PlusVR.Video* p1, uint p2, AS_PlusVR.Audio* p3) { return NoDevice(); }
    public static int AS_PlusVR_StartRecording(AS_PlusVR* p0) { return NoDevice(); }
    public static int AS_PlusVR_StopRecording(AS_PlusVR* p0, uint* p1) { return NoDevice(); }
    public static int AS_PlusVR_FinishRecording(AS_PlusVR* p0) { return NoDevice(); }
    public static int AS_PlusVR_Write(AS_PlusVR* p0, void* p1, uint p2) { return NoDevice(); }
    public static int AS_PlusVR_Update(AS_PlusVR* p0) { return NoDevice(); }
    public static int AS_PlusVR_Close(AS_PlusVR* p0, AS_PlusVR.Close p1) { return NoDevice(); }
    public static int AS_PlusVR_GetDiscFinalized(AS_PlusVR* p0, bool* p1) { return NoDevice(); }
    public static int AS_PlusVR_GetDiscName(AS_PlusVR* p0, AS_PlusVR.Text* p1) { return NoDevice(); }
    public static int AS_PlusVR_SetDiscName(AS_PlusVR* p0, AS_PlusVR.Text* p1) { return NoDevice(); }
    public static int AS_PlusVR_GetVolumeName(AS_PlusVR* p0, AS_String* p1) { return NoDevice(); }
    public static int AS_PlusVR_SetVolumeName(AS_PlusVR* p0, AS_String* p1) { return NoDevice(); }
    public static int AS_PlusVR_GetFreeSpace(AS_PlusVR* p0, ulong* p1) { return NoDevice(); }
    public static int AS_PlusVR_GetTVSystem(AS_PlusVR* p0, AS_Project.TV* p1) { return NoDevice(); }
    public static int AS_PlusVR_GetRecordingCount(AS_PlusVR* p0, uint* p1) { return NoDevice(); }
    public static int AS_PlusVR_SetMenuStyle(AS_PlusVR* p0, AS_Style* p1) { return NoDevice(); }
    public static int AS_PlusVR_SetStreamOverride(AS_PlusVR* p0, AS_PlusVR.Override p1) { return NoDevice(); }
}
