namespace AuthorScript.SD 
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary> 
	/// AS implentation of Segment. 
	/// </summary>
	internal class SegmentImpl : Segment,  IDisposable
	{
		private unsafe AS_Segment *m_Segment;

		/// <summary>
		/// Dispose(true) deletes this segment from the native heap, so this object owns it once it
		/// is passed in.
		/// </summary>
		public unsafe SegmentImpl( AS_Segment *segment )
		{
			m_Segment = segment;
		}

		#region IDisposable Members
		protected unsafe virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up unmanaged objects
				Module1.delete((void*)m_Segment);
				m_Segment = null;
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

		#region Segment Members

		/// <summary> Gets the underlying AS_Segment. </summary>
		/// <returns> The underlying AS_Segment. </returns>
		public virtual unsafe AS_Segment * get_AS_Segment()
		{
			// The pointer is valid only until Dispose deletes it.
			return m_Segment;
		}
		#endregion
	}
}
