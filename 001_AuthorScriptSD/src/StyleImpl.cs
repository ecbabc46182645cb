namespace AuthorScript.SD 
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary> 
	/// AS implementation of Style. 
	/// </summary>
    internal class StyleImpl : Style, IDisposable
    {
		private Project m_Project;
		private unsafe AS_Style *m_Style;
		
		#region IDisposable Members
		protected unsafe virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{	// Clean up unmanaged objects
				// m_Style is freed only on the disposing path. m_Project is not touched.
				NativeHeap.Delete((void*)m_Style);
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

		#region IStyle Members
		public virtual Project get_Project()
		{
			return m_Project;
		}

		public virtual unsafe AS_Style *get_AS_Style()
		{
			// The pointer is valid only until Dispose deletes it.
			return m_Style;
		}
		#endregion
	}
}
