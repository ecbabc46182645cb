namespace AuthorScript.SD 
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Interface for scripting a text object.
	/// This will work with TrackID.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[CLSCompliant(true)]
	public class TextVR : IDisposable
	{
		/// <summary>
		/// A pointer to the unmanaged TrackText structure.
		/// </summary>
		private unsafe AS_PlusVR.Text *m_Text; 
			
		/// <summary> 
		/// Constructs a TrackText on the native heap.
		/// </summary>
		public unsafe TextVR()
		{
			// The 132-byte block holds the charset int at 0, a 64-byte Latin buffer at 4 and a
			// 64-byte buffer at 0x44 (4 + 64 + 64 + 4 = 132). The constructor writes none of these
			// fields.
			m_Text = (AS_PlusVR.Text*) Module1.@new(132u);
		}

		#region IDisposable Members
		protected unsafe virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up unmanaged objects
				Module1.delete((void*)m_Text);
				m_Text = null;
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

		/// <summary>
		/// Gets the unmanaged AS_PlusVR.Text object.
		/// </summary>
		/// <returns>A pointer to the unmanaged AS_PlusVR.Text.</returns>
		public unsafe AS_PlusVR.Text* Get_AS_PlusVR_Text()
		{							
			return m_Text;
		}
		
		/// <summary>
		/// Gets or sets the charset of a track text.
		/// </summary>
		public unsafe PlusVR.Charset Charset
		{
			/// <summary>
			/// Returns the charset.
			/// </summary>
			/// <returns>The charset.</returns>
			get
			{
				// The raw int is cast without checking, so values outside the enum pass through.
				return (PlusVR.Charset) (*(int*) m_Text);
			}
			/// <summary>
			/// Sets the charset.
			/// </summary>
			set
			{
				*(int*) m_Text = (int) value;
			}
		}
		
		/// <summary>
		/// Returns the string for ISO-8859-1 charset.
		/// </summary>
		/// <returns>The Latin string.</returns>
		public unsafe string Latin
		{
			get
			{
				// Reads up to the first zero byte, so the buffer must be terminated within its 64
				// bytes.
				return new string( (sbyte*) ((byte*)m_Text + 4) );
			}
			set
			{				
				// At most 63 characters plus the terminator fit the 64-byte slot, and longer
				// strings are truncated. Each char is narrowed to one byte, so code points above
				// 0xFF lose their high bits. A null value throws at value.Length.
				int length = Math.Min(value.Length, 63);
				for (int i = 0; i < length; ++i) *((sbyte*)((byte*)m_Text + 4) + i) = (sbyte)value[i];
				*((sbyte*)((byte*)m_Text + 4) + length) = 0;
			}
		}

        /// <summary>
        /// Returns the string for KSC-5601 charset.
        /// </summary>
        /// <returns>The KSC-5601 string.</returns>
        public unsafe string Other
        {
            get
            {
				// Offset 0x44 is 68, which is 4 + 64, directly after the Latin buffer.
				return new string( (sbyte*) ((byte*)m_Text + 0x44) );
            }
    		set
			{				
				// The same 63-character limit and one-byte narrowing apply as for Latin.
				int length = Math.Min(value.Length, 63);
				for (int i = 0; i < length; ++i) *((sbyte*)((byte*)m_Text + 0x44) + i) = (sbyte)value[i];
				*((sbyte*)((byte*)m_Text + 0x44) + length) = 0;
			}
        }
    }
}
