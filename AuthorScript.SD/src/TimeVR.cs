namespace AuthorScript.SD 
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Interface for scripting a time object that is associated with the Timestamp track and
	/// will get imported and exported with it, even though TimeVR meets the spec the underlying AS_PlusVR struct is
	/// in actuality specifically formated to support where data is represented like it does in the Track.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[CLSCompliant(true)]
	public class TimeVR : IDisposable
	{
		/// <summary>
		/// The underlying unmanaged Time object.
		/// </summary>
		private unsafe AS_PlusVR.Time *m_Time;  
	
		/// <summary>
		/// Constructor; takes no parameters.
		/// </summary>
		public unsafe TimeVR()
		{
			// The 12-byte block holds the year as a ushort at 0, then month, day, hour, minute,
			// second and zone bytes at 2 to 7, and flag bytes at 8, 9 and 10. Byte 11 is never
			// read. This class has no setters, so the fields are filled only through
			// Get_AS_PlusVR_Time.
			m_Time = (AS_PlusVR.Time*) Module1.@new(12u);
		}
		
		#region IDisposable Members

		protected unsafe virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up unmanaged objects
				Module1.delete((void*)m_Time);
				m_Time = null;
			}
		}		
		
		public void Dispose()
		{
			// Take this object off the finalize queue 
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion

		/// <summary>
		/// Gets the underlying AS_PlusVR.Time object.
		/// </summary>
		/// <returns>A pointer to the unmanaged AS_PlusVR.Time.</returns>
		public unsafe AS_PlusVR.Time* Get_AS_PlusVR_Time()
		{							
			// Native code writes the fields through this pointer. The pointer is freed on Dispose.
			return m_Time;
		}

		/// <summary>
		/// Gets the year component of the Time object.
		/// </summary>
		public unsafe uint Year
		{
			get
			{
				// Two bytes in native byte order, widened to uint.
				return *((ushort*)m_Time + 0);
			}
		}

		/// <summary>
		/// Gets the month component of the Time object.
		/// </summary>
		public unsafe uint Month
		{
			get
			{
				return *((byte*)m_Time + 2);
			}
		}

		/// <summary>
		/// Gets the day component of the Time object.
		/// </summary>
		public unsafe uint Day
		{
			get
			{
				return *((byte*)m_Time + 3);
			}
		}
		
		/// <summary>
		/// Gets the hour component of the Time object.
		/// </summary>
		public unsafe uint Hour
		{
			get
			{
				return *((byte*)m_Time + 4);
			}
		}

		/// <summary>
		/// Gets the minute component of the Time object.
		/// </summary>
		public unsafe uint Minute
		{
			get
			{
				return *((byte*)m_Time + 5);
			}
		}

		/// <summary>
		/// Gets the seconds component of the Time object.
		/// </summary>
		public unsafe uint Second
		{
			get
			{
				return *((byte*)m_Time + 6);
			}
		}

		/// <summary>
		/// Gets the Time Zone offset
		/// </summary>
		public unsafe uint Zone
		{
			get
			{
				// The raw byte is returned with no sign or unit applied.
				return *((byte*)m_Time + 7);
			}
		}

		/// <summary>
		/// Gets the Time Zone offset flag.
		/// </summary>
		public unsafe bool Zone2
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Any nonzero byte reads as true, and the same holds for West and Dst.
				return *((byte*)m_Time + 8) == 0 ? false : true;
			}
		}
		
		/// <summary>
		/// Gets the state of where noon is relative to the Greenwich Meantime (GMT)
		/// or 0 degrees longitude.
		/// </summary>
		public unsafe bool West
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
            {
				return *((byte*)m_Time + 9) == 0 ? false : true;
			}
		}
		
		/// <summary>
		/// Gets the daylight savings time state of the Time object.
		/// </summary>
		public unsafe bool Dst
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return *((byte*)m_Time + 10) == 0 ? false : true;
			}
		}
	}
}
