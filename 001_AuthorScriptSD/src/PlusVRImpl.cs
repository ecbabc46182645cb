namespace AuthorScript.SD 
{
	using System;
	using System.Runtime.InteropServices;

	internal class PlusVRImpl : PlusVR, IDisposable
    {
		private unsafe AS_PlusVR *m_PlusVR;
		private Device m_Device;
		/// <summary>
		/// Static, so a single handler is shared by every instance.
		/// </summary>
		public static ProgressHandler m_ProgressHandler;
		
		#region IDisposable Members
		protected unsafe virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			// m_PlusVR is deleted only on explicit Dispose.
			if (disposing)
			{
				// Clean up unmanaged objects
				NativeHeap.Delete((void*)m_PlusVR);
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

		#region IPlusVR Members
		public virtual unsafe RecordingCollection Recordings
		{
			get
			{
				// Each read makes a new collection over the same native pointer. It must not be
				// used after this object is disposed.
				return new RecordingCollection(m_PlusVR);
			}
		}
		#endregion
	}
}
