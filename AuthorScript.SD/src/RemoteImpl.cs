/*
 * Wraps the native remote-control settings of a project or of a single program, and exposes six
 * button links that each point to a program. Every link property goes through one shared getter
 * and one shared setter, which take the native get or set function as a LinkCall delegate. Reading
 * a link creates a new native program object and wraps it together with the stored project.
 * Writing a link passes the native pointer of the given program. Calling Dispose frees the native
 * remote.
 */
using System;

namespace AuthorScript.SD
{
    internal class RemoteImpl : Remote, IDisposable
    {
        #region private
        /// <summary>
        /// Owned native remote, filled by one of the two constructors.
        /// </summary>
        private unsafe AS_Remote* m_Remote;
        private Project m_Project;

        private unsafe void delete()
        {
            Module1.delete(m_Remote);
            m_Remote = null;
        }
        #endregion

        /// <summary>
        /// Every AS_Remote_Get…Link and AS_Remote_Set…Link function fits this shape, so one
        /// delegate type serves both directions.
        /// </summary>
        private unsafe delegate int LinkCall(AS_Remote* remote, AS_Program* program);

        /// <summary>
        /// Gets the remote of the project.
        /// </summary>
        public unsafe RemoteImpl(Project project)
        {
            m_Project = project;
            m_Remote = Module1.New<AS_Remote>();
            AuthorScriptException.Check(Module1.AS_Project_GetRemote(((ProjectImpl)project).get_AS_Project(), m_Remote));
        }

        /// <summary>
        /// Gets the remote of a program.
        /// </summary>
        public unsafe RemoteImpl(ProgramImpl program)
        {
            // The program's project is kept so that programs returned by the link getters belong
            // to the same project.
            m_Project = program.Project;
            m_Remote = Module1.New<AS_Remote>();
            AuthorScriptException.Check(Module1.AS_Program_GetRemote(program.AS_Program, m_Remote));
        }

        private unsafe Program GetLink(LinkCall call)
        {
            // A new native program is allocated on every read, so two reads of the same link give
            // two separate ProgramImpl objects.
            AS_Program* program = Module1.New<AS_Program>();
            AuthorScriptException.Check(call(m_Remote, program));
            return new ProgramImpl(m_Project, program);
        }

        private unsafe void SetLink(LinkCall call, Program program)
        {
            // The value must be a ProgramImpl: any other Program type throws InvalidCastException,
            // and null throws NullReferenceException when AS_Program is read.
            AuthorScriptException.Check(call(m_Remote, ((ProgramImpl)program).AS_Program));
        }

        /// <summary>
        /// Each property passes its own native pair as method groups, which become LinkCall
        /// delegates.
        /// </summary>
        public virtual unsafe Program TitleLink { get { return GetLink(Module1.AS_Remote_GetTitleLink); } set { SetLink(Module1.AS_Remote_SetTitleLink, value); } }
        public virtual unsafe Program RootLink { get { return GetLink(Module1.AS_Remote_GetRootLink); } set { SetLink(Module1.AS_Remote_SetRootLink, value); } }
        public virtual unsafe Program ChapterLink { get { return GetLink(Module1.AS_Remote_GetChapterLink); } set { SetLink(Module1.AS_Remote_SetChapterLink, value); } }
        public virtual unsafe Program AudioLink { get { return GetLink(Module1.AS_Remote_GetAudioLink); } set { SetLink(Module1.AS_Remote_SetAudioLink, value); } }
        public virtual unsafe Program SubtitleLink { get { return GetLink(Module1.AS_Remote_GetSubtitleLink); } set { SetLink(Module1.AS_Remote_SetSubtitleLink, value); } }
        public virtual unsafe Program AngleLink { get { return GetLink(Module1.AS_Remote_GetAngleLink); } set { SetLink(Module1.AS_Remote_SetAngleLink, value); } }

        /// <summary>
        /// Returns the owned native pointer itself; it must not be used after this wrapper is
        /// disposed.
        /// </summary>
        public virtual unsafe AS_Remote* get_AS_Remote()
        {
            return this.m_Remote;
        }
        /// <summary>
        /// Only disposal with true frees the native remote.
        /// </summary>
        protected virtual void Dispose(bool c)
        {
            if (c)
            {
                delete();
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
