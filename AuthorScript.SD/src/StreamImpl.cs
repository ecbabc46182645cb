namespace AuthorScript.SD 
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary> 
	/// AS Implementation of Stream. 
	/// </summary>
    internal class StreamImpl : Stream,  IDisposable
    {
        private Project m_Project;
		private unsafe AS_Stream *m_Stream;
		
		/// <summary>
		/// This object owns stream and deletes it on Dispose. project is kept for building Metadata
		/// and Video.
		/// </summary>
		public unsafe StreamImpl( Project project, AS_Stream *stream )      
		{
			m_Project = project;
			m_Stream = stream;
		}

		/// <summary>
		/// Wraps the session's stream at index.
		/// </summary>
		public unsafe StreamImpl( Project project, Session session, int index )
		{
			m_Project = project;
			m_Stream = Module1.New<AS_Stream>();
			AuthorScriptException.Check( Module1.AS_Session_GetStream( ((SessionImpl)session).get_AS_Session(), (uint)index, m_Stream ) );
		}
		
		#region IDisposable Members
		protected unsafe virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up unmanaged objects
				Module1.delete((void*)m_Stream);
				m_Stream = null;
			}
		}		
		
		public void Dispose()
		{
			// Take this object off the finalize queue 
			// Important these statements are in this order.
			Dispose(true);			
			System.GC.SuppressFinalize(this);
		}
		#endregion

		#region IStream Members
		
		/// <summary> Gets the underlying AS_Stream. </summary>
		public virtual unsafe AS_Stream * get_AS_Stream()
		{
			return m_Stream;
		}

		/// <summary> 
		/// Gets a new Metadata object for the underlying AS_Stream. 
		/// @note Will never return null.
		/// </summary>
		public virtual Metadata Metadata
		{
			get		
			{
				// A new object is built on every read, so results are never shared between calls.
				return new MetadataImpl(m_Project, (Stream)this);
			}
		}
		
		/// <summary> Gets a new Video object for the underlying AS_Stream. </summary>
		public virtual unsafe Video Video
		{
			get
			{
				// The cast throws InvalidCastException unless m_Project is a ProjectImpl. The
				// Video shares m_Stream, which is freed when this object is disposed.
				return new Video(((ProjectImpl)m_Project).get_AS_Project(), m_Stream);
			}
			set
			{
				AuthorScriptException.Check( Module1.AS_Stream_SetVideo( m_Stream, value.get_AS_Video() ) );
			}
		}
		#endregion

		/// <summary> Gets the segment covering the whole stream. </summary>
		public virtual Segment GetStreamSegment()
		{
			return GetStreamSegment( new Seconds(), Duration );
		}

		/// <summary> Gets the segment of duration from start. </summary>
		public virtual unsafe Segment GetStreamSegment( Time start, Time duration )
		{
			AS_Segment* segment = Module1.New<AS_Segment>();
			AuthorScriptException.Check( Module1.AS_Stream_GetSegment( m_Stream, start.get_AS_Time(), duration.get_AS_Time(), segment ) );
			return new SegmentImpl( segment );
		}

		public virtual unsafe Stream.Type StreamType
		{
			get
			{
				AS_Stream.Type type;
				AuthorScriptException.Check( Module1.AS_Stream_GetType( m_Stream, &type ) );
				return (Stream.Type)type;
			}
		}

		public virtual unsafe Time Duration
		{
			get
			{
				AS_Time* time = Module1.New<AS_Time>();
				AuthorScriptException.Check( Module1.AS_Stream_GetDuration( m_Stream, time ) );
				return new Time( time );
			}
		}

		public virtual unsafe bool Legal
		{
			get
			{
				bool legal;
				AuthorScriptException.Check( Module1.AS_Stream_GetLegality( m_Stream, &legal ) );
				return legal;
			}
		}

		/// <summary> Gets the stream's audio settings; a change made through them is passed on to the stream. </summary>
		public virtual unsafe Audio Audio
		{
			get
			{
				Audio audio = new Audio( ((ProjectImpl)m_Project).get_AS_Project(), m_Stream );
				AuthorScriptException.Check( Module1.AS_Stream_GetAudio( m_Stream, audio.get_AS_Audio() ) );
				return audio;
			}
			set
			{
				AuthorScriptException.Check( Module1.AS_Stream_SetAudio( m_Stream, value.get_AS_Audio() ) );
			}
		}
	}
}
