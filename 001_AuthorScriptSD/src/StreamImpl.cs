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
		
		#region IDisposable Members
		protected unsafe virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up unmanaged objects
				NativeHeap.Delete((void*)m_Stream);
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
		}
		#endregion
	}
}
