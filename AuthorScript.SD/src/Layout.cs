namespace AuthorScript.SD 
{
	using System;
	using System.Runtime.InteropServices;
	using System.Drawing;

	/// <summary>
	/// Interface for scripting a layout object.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[CLSCompliant(true)]
	public class Layout :  IDisposable
	{
		/// <summary> 
		/// The underlying unmanaged AS_Layout.
		/// </summary>
		protected unsafe AS_Layout *m_Layout;

		/// <summary>
		/// Represents an alignment of a layout.
		/// </summary>
		public enum Alignment
		{
			/// <summary> Align the layout to the left. </summary>
			Left = 1,
			/// <summary> Align layout to center. </summary>
			Center = 2,
			/// <summary> Align the layout to right. </summary>
			Right = 3,
			/// <summary> Align the layout to maximum bounds of context. </summary>
			Full = 4
		} 

		/// <summary>
		/// The three colour objects and the Font all wrap the same m_Layout pointer. They never
		/// free it and must not be used after this Layout is disposed.
		/// </summary>
		private Layout.BackColor m_backColor;
		private Layout.BodyColor m_bodyColor;
		private Layout.OutlineColor m_outlineColor;
		/// <summary>
		/// m_Rect lives only in managed memory. Bounds is never written into the native block.
		/// </summary>
		private Rectangle m_Rect;
		private Font m_Font;

		/// <summary> 
		/// Creates a default Layout.
		/// </summary>
		public unsafe Layout()
		{
			// The 40-byte block holds font size at 4, font style at 8, alignment at 28, and
			// index/alpha byte pairs at 32-33 (back), 34-35 (body) and 36-37 (outline).
			void *layout = Module1.@new(40u);
			// Defaults written next: uint index 7 is byte 28, set to alignment 2 (Center). Size is
			// 0x14 = 20, style is 0 (Normal), back alpha is 0, and body and outline alpha are 15.
			// The colour index bytes 32, 34 and 36 are not written.
			m_Layout = (AS_Layout*) layout;

			*((&((uint*)layout)[7])) = 2u;
			*((uint*) ((byte*)layout + 4)) = 0x14;
			*((uint*) ((byte*)layout + 8)) = 0;
			*(((byte*)layout + 33)) = 0;
			*(((byte*)layout + 35)) = 15;
			*(((byte*)layout + 37)) = 15;


			// The cast from layout and m_Layout are the same pointer.
			m_backColor = new Layout.BackColor((AS_Layout*) layout);
			m_bodyColor = new Layout.BodyColor(m_Layout);

			m_outlineColor = new Layout.OutlineColor(m_Layout);

			Font font = new Font(m_Layout);
			m_Font = font;

			// The name is kept only in the Font's managed field; no native bytes change.
			font.Name = "";
		}

		/// <summary>
		/// Gets the underlying AS_Layout object.
		/// </summary>
		/// <returns>
		/// Underlying AS_Layout object.
		/// </returns>
		public unsafe AS_Layout * get_AS_Layout()
		{
			return m_Layout;
		}

		/// <summary> Gets the Background color associated with this Layout. </summary>
		public Layout.BackColor Background 
		{
			get
			{
				return m_backColor;
			}
		}

		/// <summary> Gets the Body color associated with this Layout. </summary>
		public Layout.BodyColor Body 
		{
			get
			{
				return m_bodyColor;
			}
		}

		/// <summary> Gets the Outline color associated with this Layout. </summary>
		public Layout.OutlineColor Outline 
		{
			get
			{
				return m_outlineColor;
			}
		}

		/// <summary> Gets the Font object associated with this Layout. </summary>
		public Font Font 
		{
			get
			{
				return m_Font;
			}
		}
		
		/// <summary> 
		/// The layout's rectangular visible area.
		/// </summary>
		public Rectangle Bounds 
		{
			get 
			{
				return m_Rect;
			}
			set 
			{
				m_Rect = value;
			}
		}
		
		/// <summary> 
		/// The layout's alignment.
		/// </summary>
		public unsafe Layout.Alignment Align
		{
			get 
			{
				// Offset 28 normally holds 1 to 4. Any other value reads as Center, the same
				// default the setter writes.
				switch (*((uint*) ((byte*)m_Layout + 28))) 
				{
				case 1:
					return Layout.Alignment.Left;
				case 2:
					return Layout.Alignment.Center;
				case 3:
					return Layout.Alignment.Right;
				case 4:
					return Layout.Alignment.Full;
				default:
					return Layout.Alignment.Center;
				}
			}
			
			set 
			{
				switch (value) 
				{
				case Layout.Alignment.Left:
					*((uint*) ((byte*)m_Layout + 28)) = 1;
					break;
				case Layout.Alignment.Center:
					*((uint*) ((byte*)m_Layout + 28)) = 2;
					break;
				case Layout.Alignment.Right:
					*((uint*) ((byte*)m_Layout + 28)) = 3;
					break;
				case Layout.Alignment.Full:
					*((uint*) ((byte*)m_Layout + 28)) = 4;
					break;
				// Undefined enum values, such as cast integers, are stored as 2, which is Center.
				default:
					*((uint*) ((byte*)m_Layout + 28)) = 2;
					break;
				}
			}
		}

		#region IDisposable Members
		/// <summary>
		/// Freeing the block leaves Background, Body, Outline and Font holding the same pointer.
		/// </summary>
		protected unsafe virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up unmanaged objects
				Module1.delete((void*)m_Layout);
				m_Layout = null;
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
		/// Class that dictates coloring of a layout's back color.
		/// </summary>
		public class BackColor :  IDisposable
		{
			/// <summary> Underlying AS_Layout object. </summary>
			private unsafe AS_Layout *m_Layout_Color;
            
			/// <summary> Constructor wrapping underlying AS_Layout. </summary>
			/// <param name="aslayout"> The AS_Layout object to wrap. </param>
			public unsafe BackColor( AS_Layout *aslayout )
			{
				// Borrows the pointer; this object's Dispose frees nothing.
				m_Layout_Color = aslayout;
			}
			
			/// <summary> 
			/// The index of a color in the palette to use for back color.
			/// </summary>
			public unsafe byte ColorIndex
			{ 
				get 
				{
					// The back colour index is byte 32 and its alpha is byte 33.
					return *(byte*)((byte*)m_Layout_Color + 32);
				}
				set 
				{
					// Only 0 to 15 is accepted. 16 or more throws and leaves the stored byte
					// unchanged.
					if (value > 15)
					{
						throw new System.IndexOutOfRangeException("Color index must be a value from 0 to 15");
					}
					*(byte*)((byte*)m_Layout_Color + 32) = value;
				}
			}

			/// <summary> 
			/// The alpha level to let Video to show through at this color.
			/// </summary>
			public unsafe byte Alpha
			{ 
				get
				{
					return *(byte*)((byte*)m_Layout_Color + 33);
				}
				set 
				{
					if (value > 15)
					{
						// Alpha rejections throw FormatException, while ColorIndex rejections
						// throw IndexOutOfRangeException.
						throw new System.FormatException("Alpha must be a value from 0 to 15");
					}

					*(byte*)((byte*)m_Layout_Color + 33) = value;
				}
			}
            
			#region IDisposable Members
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

		/// <summary> Class that dictates coloring of a layout's body color. </summary>
		public class BodyColor :  IDisposable
		{
			/// <summary> Underlying AS_Layout object. </summary>
			private unsafe AS_Layout *m_Layout_Color;
            
			/// <summary> Constructor wrapping underlying AS_Layout. </summary>
			/// <param name="aslayout"> The AS_Layout object to wrap. </param>
			public unsafe BodyColor( AS_Layout *aslayout )
			{
				// Borrows the pointer; this object's Dispose frees nothing.
				m_Layout_Color = aslayout;
			}
			
			/// <summary> 
			/// The index of a color in the palette to use for body color.
			/// </summary>
			public unsafe byte ColorIndex
			{ 
				get 
				{
					// The body colour index is byte 34 and its alpha is byte 35.
					return *(byte*)((byte*)m_Layout_Color + 34);
				}
				set 
				{
					// Only 0 to 15 is accepted. Larger values throw and leave the byte unchanged.
					if (value > 15)
					{
						throw new System.IndexOutOfRangeException("Color index must be a value from 0 to 15");
					}
					*(byte*)((byte*)m_Layout_Color + 34) = value;
				}
			}

			/// <summary> 
			/// The alpha level to let Video to show through at this color.
			/// </summary>
			public unsafe byte Alpha
			{ 
				get
				{
					return *(byte*)((byte*)m_Layout_Color + 35);
				}
				set 
				{
					if (value > 15)
					{
						throw new System.FormatException("Alpha must be a value from 0 to 15");
					}
					*(byte*)((byte*)m_Layout_Color + 35) = value;
				}
			}
			
			#region IDisposable Members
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
		
		/// <summary> Class that dictates coloring of a layout's outline color. </summary>
		public class OutlineColor :  IDisposable
		{
			/// <summary> Underlying AS_Layout object. </summary>
			private unsafe AS_Layout *m_Layout_Color;
            
			/// <summary> Constructor wrapping underlying AS_Layout. </summary>
			/// <param name="aslayout"> The AS_Layout object to wrap. </param>
			public unsafe OutlineColor( AS_Layout *aslayout )
			{
				// Borrows the pointer; this object's Dispose frees nothing.
				m_Layout_Color = aslayout;
			}
			
			/// <summary> 
			/// The index of a color in the palette to use for outline color.
			/// </summary>
			public unsafe byte ColorIndex
			{ 
				get 
				{
					// The outline colour index is byte 36 and its alpha is byte 37.
					return *(byte*)((byte*)m_Layout_Color + 36);
				}
				set 
				{
					// Only 0 to 15 is accepted. Larger values throw and leave the byte unchanged.
					if (value > 15)
					{
						throw new System.IndexOutOfRangeException("Color index must be a value from 0 to 15");
					}
					*(byte*)((byte*)m_Layout_Color + 36) = value;
				}
			}

			/// <summary> 
			/// The alpha level to let Video to show through at this color.
			/// </summary>
			public unsafe byte Alpha
			{ 
				get
				{
					return *(byte*)((byte*)m_Layout_Color + 37);
				}
				set 
				{
					if (value > 15)
					{
						throw new System.FormatException("Alpha must be a value from 0 to 15");
					}
					*(byte*)((byte*)m_Layout_Color + 37) = value;
				}
			}
			#region IDisposable Members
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

	/// <summary>
	/// Class that dictates how the Font will be treated.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[CLSCompliant(true)]
	public class Font :  IDisposable
	{
		/// <summary> Underlying AS_Layout object. </summary>
		private unsafe AS_Layout *m_Layout_Font;
		/// <summary>
		/// Held only in managed memory and never copied into the native block.
		/// </summary>
		private string name;

		/// <summary>
		/// Font Styles
		/// </summary>

		public enum Style
		{
			/// <summary> Normal font style </summary>
			Normal = 0,
			/// <summary> Bold font style </summary>
			Bold = 1,
			/// <summary> Italic font style </summary>
			Italic = 2,
			/// <summary> Underline font style </summary>
			Underline = 4,
			/// <summary> Mask used for determining current style </summary>
			Mask = 7
		}
        
		/// <summary> Constructor wrapping underlying AS_Layout. </summary>
		/// <param name="aslayout"> The AS_Layout object to wrap. </param>
		public unsafe Font( AS_Layout *aslayout )
		{
			// Borrows the layout pointer; Dispose here frees nothing.
			m_Layout_Font = aslayout;
		}
		
		/// <summary> 
		/// The name of font to use.
		/// </summary>
		public string Name
		{ 
			get 
			{
				return this.name;
			}
			set 
			{
				name = value;
			}
		}

		/// <summary> 
		/// The size of the font in pixels.
		/// </summary>
		public unsafe int Size
		{ 
			get
			{
				// The size is at offset 4. Any int is accepted, and Layout starts it at 20.
				return *(int*)((byte*)m_Layout_Font + 4);
			}
			set 
			{
				*(int*)((byte*)m_Layout_Font + 4) = value;
			}
		}

		/// <summary> 
		/// The styling of the font.
		/// </summary>
		public unsafe Font.Style FontStyle
		{ 
			get
			{
				// Only the exact values 0, 1, 2, 4 and 7 map. A combination such as 3 (Bold and
				// Italic) reads back as Normal.
				switch (*(int*)((byte*)m_Layout_Font + 8)) 
				{
				case 0:
					return Style.Normal;
				case 1:
					return Style.Bold;
				case 2:
					return Style.Italic;
				case 4:
					return Style.Underline;
				case 7:
					return Style.Mask;
				}
				return Style.Normal;
			}
			set 
			{
				// A combined value such as 3 matches no case and leaves the stored style
				// unchanged.
				switch (value) 
				{
				case Style.Normal:
					*(int*)((byte*)m_Layout_Font + 8) = 0;
					break;
				case Style.Bold:
					*(int*)((byte*)m_Layout_Font + 8) = 1;
					break;
				case Style.Italic:
					*(int*)((byte*)m_Layout_Font + 8) = 2;
					break;
				case Style.Underline:
					*(int*)((byte*)m_Layout_Font + 8) = 4;
					break;
				case Style.Mask:
					*(int*)((byte*)m_Layout_Font + 8) = 7;
					break;
				}
			}

		}
		#region IDisposable Members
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
