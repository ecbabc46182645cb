namespace AuthorScript.SD 
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Unused right now.
	/// </summary>
    internal class MediaImpl : Media, IDisposable
    {
		#region IDisposable Members
		/// <summary>
		/// The class has no fields, so neither path has anything to release.
		/// </summary>
		protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up managed objects
				/* Empty */ 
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
	}
}
