namespace AuthorScript.SD 
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Interface for scripting a time object.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[CLSCompliant(true)]
	public class Time :  IDisposable
	{
		/// <summary>
		/// The underlying unmanaged time object.
		/// </summary>
		private unsafe AS_Time *m_Time;  

		/// <summary> 
		/// Enumeration defining which Time unit to get/set.
		/// </summary>
		public enum Unit 
		{
			/// <summary> 
			/// Specify the Time to be/is in seconds. 
			/// </summary>
			Seconds,
			/// <summary> 
			/// Specify the Time to be/is in frames. 
			/// </summary>
			Frames
		};
		
		/// <summary>
		/// Constructor using frame value.
		/// </summary>
		/// <param name="frames">The frames to create with.</param>
		public unsafe Time( ulong frames )
		{
			// Allocates a 16-byte native block with a unit tag int at offset 0 and the value at
			// offset 8. Tag 0 marks frames, and the frame count is stored as a long.
			AS_Frames* nativeFrames = (AS_Frames*) Module1.@new(16u);
			// If the allocation returns null, no fields are written and m_Time is left null.
			if (nativeFrames != null)
			{
				*(int*)nativeFrames = 0;
				*(long*)((byte*)nativeFrames + 8) = (long) frames;
			}
			m_Time = (AS_Time*) nativeFrames;
		}

		/// <summary> 
		/// Constructor using seconds value.
		/// </summary>
		public unsafe Time( double seconds )
		{
			// Uses the same 16-byte layout as the frames constructor. Tag 1 marks seconds, and the
			// value is stored as a double at offset 8.
			AS_Seconds* nativeSeconds = (AS_Seconds*) Module1.@new(16u);
			if (nativeSeconds != null)
			{
				*(int*)nativeSeconds = 1;
				*(double*)((byte*)nativeSeconds + 8) = seconds;
			}
			m_Time = (AS_Time*) nativeSeconds;
		}
		
		/// <summary>
		/// Constructor using native AS_Time object.
		/// @note Should never be called from script.
		/// </summary>
		/// <param name="time">The native AS_Time.</param>
		public unsafe Time(  AS_Time *time )
		{
			// Wraps the pointer exactly as given; this constructor allocates nothing.
			m_Time = time;
		}

		/// <summary>
		/// Gets pointer to native (unmanaged) AS_Time object wrapped by this managed object.
		/// </summary>
		public unsafe AS_Time* get_AS_Time()
		{
			return m_Time;
		}
	
		/// <summary>
		/// Gets/sets the time unit of the underlying AS_Time object. 
		/// </summary>
		public unsafe Unit TimeUnit
		{
			/// <summary>
			/// Gets the time Unit.
			/// <value> Current Unit (see Time.Unit) of the underlying AS_Time object. </value>
			/// </summary>
			get
			{
				// Only tag 1 reads as Seconds, so tag 0 and any other value both report Frames.
				return *(int*)m_Time != 1 ? Unit.Frames : Unit.Seconds;
			}
			/// <summary>
			/// Sets the time Unit to the specified Unit type.
			/// <value> The new Unit type to set the time to. </value>
			/// </summary>
			set
			{
				// Only the tag at offset 0 is rewritten; the 8 value bytes are not converted.
				// Seconds and Frames always read the same slot, as a double and as a long.
				if ( value == Unit.Seconds)
				{
					*(int*)m_Time = 1;
				}
				else
				{
					*(int*)m_Time = 0;
				}
			}
		}
		
		/// <summary>
		/// Gets the underlying AS_Time as seconds. 
		/// </summary>
		public unsafe double Seconds
		{
			/// <summary>
			/// Gets the time in seconds. 
			/// <value> The underlying AS_Time in seconds. </value>
			/// </summary>
			get
			{
				// Index 1 of a double pointer is byte offset 8, the value slot. The tag is not
				// checked.
				return ((double*)(void*)m_Time)[1];
			}
		}
		
		/// <summary>
		/// Gets the underlying AS_Time as frames. 
		/// </summary>
		public unsafe ulong Frames
		{
			/// <summary>
			/// Gets the time in frames. 
			/// </summary>
			/// <value> The underlying AS_Time in frames. </value>
			get
			{
				// Reads the same offset-8 slot as a signed long and casts it to ulong.
				return (ulong) ((long*)(void*)m_Time)[1];
			}
		}

		#region IDisposable Members
		/// <summary>
		/// Disposes this object.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> [disposing].</param>
		protected unsafe virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			// Neither path releases the native block held in m_Time.
			if (disposing)
			{
				// Clean up managed objects
				/* Empty */ 
			}
		}

		/// <summary>
		/// Disposes this object.
		/// </summary>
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
