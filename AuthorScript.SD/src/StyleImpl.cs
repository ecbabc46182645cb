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

		/// <summary> Wraps the style of a style menu. </summary>
		public unsafe StyleImpl( Project project, StyleMenu stylemenu )
		{
			m_Project = project;
			m_Style = Module1.New<AS_Style>();
			AuthorScriptException.Check( Module1.AS_Stylemenu_GetStyle( ((StyleMenuImpl)stylemenu).AS_Stylemenu, m_Style ) );
		}

		/// <summary> Wraps the styleset's style at index. </summary>
		public unsafe StyleImpl( Project project, Styleset styleset, int index )
		{
			m_Project = project;
			m_Style = Module1.New<AS_Style>();
			AuthorScriptException.Check( Module1.AS_Styleset_GetStyle( ((StylesetImpl)styleset).get_AS_Styleset(), (uint)index, m_Style ) );
		}

		public virtual unsafe String Name
		{
			get
			{
				AS_String name;
				AuthorScriptException.Check( Module1.AS_Style_GetName( m_Style, &name ) );
				return MarshalUtilities.ASString.ToManaged( &name );
			}
		}
		
		#region IDisposable Members
		protected unsafe virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{	// Clean up unmanaged objects
				// m_Style is freed only on the disposing path. m_Project is not touched.
				Module1.delete((void*)m_Style);
				m_Style = null;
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
