namespace AuthorScript.SD 
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary> 
	/// AS Implementation of interface MetadataDate. 
	/// </summary>
	internal class MetadataDateImpl : MetadataDate, IDisposable
	{
		private short year;
		private byte month;
		private byte day;
	
		/// <summary>
		/// Values are stored as given, with no range check on month or day.
		/// </summary>
		public MetadataDateImpl( short theYear, byte theMonth, byte theDay)
		{
			year = theYear;
			month = theMonth;
			day = theDay;
		}
	
		#region MetadataDate Members

		/// <summary> The year of the date. </summary>
		public virtual short Year
		{
				get {return year;}
				set {year = value;}
		}

		/// <summary> The month of the date. </summary>
		public virtual byte Month
		{
				get { return month; }
				set { month = value; }
		}

		/// <summary> The day of the date. </summary>
		public virtual byte Day
		{	
				get { return day; }
				set { day = value; }
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// All fields are plain values, so neither path has anything to release.
		/// </summary>
		protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up managed objects
				/* Empty */ 
			}
			else
			{
				// Clean up unmanaged objects
				/* Empty */
			}
		}		
		
		public void Dispose()
		{
			// Take this object off the finalize queue 
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
	}

	/// <summary> 
	/// AS Implementation of interface MetadataTime. 
	/// </summary>
    internal class MetadataTimeImpl : MetadataTime, IDisposable
	{
       private byte hour;
       private byte minute;
       private byte second;
       private byte ticks;
	
        /// <summary>
        /// Values are stored as given, with no range check on any component.
        /// </summary>
        public MetadataTimeImpl(byte theHour, byte theMinute, byte theSecond, byte theTicks)      {
			hour = theHour;
			minute = theMinute;
			second = theSecond;
			ticks = theTicks;
		}
		
		/// <summary>
		/// Every field keeps its default of zero.
		/// </summary>
		public MetadataTimeImpl() 
		{
		}

		#region IMetadataTime Members
    
	    /// <summary> The hour of the time. </summary>
	    public virtual byte Hour { get { return hour; }	set { hour = value; } }
	    
	    /// <summary> The minute of the time. </summary>
	    public virtual byte Minute { get { return minute; } set { minute = value; } }
	    
	    /// <summary> The second of the time. </summary>
	    public virtual byte Second { get { return second; } set { second = value; } }
	    
	    /// <summary> The ticks of the time. </summary>
	    public virtual byte Ticks { get { return ticks; } set { ticks = value; } }

		#endregion 

		#region IDisposable Members
		protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up managed objects
				/* Empty */ 
			}
			else
			{
				// Clean up unmanaged objects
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

	/// <summary> 
	/// AS implementation of interface MetadataTimeDate. 
	/// </summary>
    internal class MetadataTimeDateImpl : MetadataTimeDate, IDisposable
	{
       private short year;
       private byte month;
       private byte day;
       private byte hour;
       private byte minute;
       private byte second;
       private byte ticks;
       // The number of hours the time zone is later than Greenwich Mean Time (GMT)
       private byte hoursLaterThanGMT;
       // The number of minutes the time zone is later than GMT
       private byte minutesLaterThanGMT;
       // True if 12:00 is west of GMT(0 degrees longitude)
       private bool west;
       // True if daylight savings time
       private bool dst;
		
		/// <summary>
		/// Parameters come time first, then date, then zone. Positional callers must follow this
		/// list, not the order in which the fields are assigned.
		/// </summary>
		public MetadataTimeDateImpl(byte theHour, byte theMinute, byte theSecond, byte theTicks,
		short theYear, byte theMonth, byte theDay, byte theHoursLaterThanGMT, byte theMinutesLaterThanGMT,
		[MarshalAs(UnmanagedType.U1)] bool theWest, [MarshalAs(UnmanagedType.U1)] bool theDst)
		{
			year = theYear;
			month = theMonth;
			day = theDay;
			
			hour = theHour;
			minute = theMinute;
			second = theSecond;
			ticks = theTicks;
			
			hoursLaterThanGMT = theHoursLaterThanGMT;
			minutesLaterThanGMT = theMinutesLaterThanGMT;
			west = theWest;
			dst = theDst;
		}

		#region IMetadataTimeDate Members

	    /// <summary> The hour of the time. </summary>
	    public virtual byte Hour { get { return hour; }	set { hour = value; } }
	    
	    /// <summary> The minute of the time. </summary>
	    public virtual byte Minute { get { return minute; } set { minute = value; } }
	    
	    /// <summary> The second of the time. </summary>
	    public virtual byte Second { get { return second; } set { second = value; } }
	    
	    /// <summary> The ticks of the time. </summary>
	    public virtual byte Ticks { get { return ticks; } set { ticks = value; } }
	  
        /// <summary> The year of the date. </summary>
        public virtual short Year { get {return year;} set {year = value;} }
        
        /// <summary> The month of the date. </summary>
        public virtual byte Month { get { return month; } set { month = value; } }
        
        /// <summary> The day of the date. </summary>
        public virtual byte Day { get { return day; } set { day = value; } }

	    /// <summary> The number of hours the time is later than GMT. </summary>
	    public virtual byte HoursLaterThanGMT { get { return hoursLaterThanGMT;}
	    									set { hoursLaterThanGMT = value;}}

	    /// <summary> The number of minutes the time is later than GMT. </summary>
	    public virtual byte MinutesLaterThanGMT { get { return minutesLaterThanGMT; }
	    										  set { minutesLaterThanGMT = value; }}
	    
	    /// <summary> True if the time is west of GMT (i.e. Noon is occurring in the Eastern
	    /// United States); false if not. </summary>
	    public virtual bool West { [return: MarshalAs(UnmanagedType.U1)]
	    							get { return west; }
	    							[param: MarshalAs(UnmanagedType.U1)]
				      				set { west = value; }}
	    
	    /// <summary> True if daylight savings is or will have been in effect; false
	    /// if not. </summary>
	    public virtual bool Dst { [return: MarshalAs(UnmanagedType.U1)]
	    							get {return dst;}
	    							[param: MarshalAs(UnmanagedType.U1)]
	    					   		set {dst = value;} }

		#endregion

		#region IDisposable Members
		protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up managed objects
				/* Empty */ 
			}
			else
			{
				// Clean up unmanaged objects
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

	/// <summary> 
	/// AS Implementation of interface Metadata. 
	/// </summary>
    internal class MetadataImpl : Metadata, IDisposable
    {
     	/// <summary>
     	/// These public fields are set directly by callers; this class assigns neither of them.
     	/// </summary>
     	public Project m_Project;
    	public unsafe AS_Metadata *m_Metadata; 

		/// <summary> Gets the metadata of a program. </summary>
		public unsafe MetadataImpl( Program program )
		{
			m_Project = ((ProgramImpl)program).Project;
			m_Metadata = Module1.New<AS_Metadata>();
			AuthorScriptException.Check( Module1.AS_Program_GetMetadata( ((ProgramImpl)program).AS_Program, m_Metadata ) );
		}

		/// <summary> Gets the metadata of a stream. </summary>
		public unsafe MetadataImpl( Project project, Stream stream )
		{
			m_Project = project;
			m_Metadata = Module1.New<AS_Metadata>();
			AuthorScriptException.Check( Module1.AS_Stream_GetMetadata( ((StreamImpl)stream).get_AS_Stream(), m_Metadata ) );
		}

		/// <summary> The engine takes metadata names as null-terminated 8-bit strings. </summary>
		private static sbyte[] Ansi( string name )
		{
			return (sbyte[])(object)System.Text.Encoding.Default.GetBytes( name + "\0" );
		}

		/// <summary> search also looks in the parent objects when the name is not set here. </summary>
		public virtual unsafe bool GetBool( string name, bool search )
		{
			bool value;
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_GetBool( m_Metadata, n, &value, search ) );
			return value;
		}

		public virtual unsafe void SetBool( string name, bool value )
		{
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_SetBool( m_Metadata, n, value ) );
		}

		public virtual unsafe MetadataDate GetDate( string name, bool search )
		{
			AS_Metadata.Date date;
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_GetDate( m_Metadata, n, &date, search ) );
			return new MetadataDateImpl( date.Year, date.Month, date.Day );
		}

		public virtual unsafe void SetDate( string name, MetadataDate value )
		{
			AS_Metadata.Date date = ToDate( value.Year, value.Month, value.Day );
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_SetDate( m_Metadata, n, &date ) );
		}

		public virtual unsafe double GetFloat( string name, bool search )
		{
			double value;
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_GetFloat( m_Metadata, n, &value, search ) );
			return value;
		}

		public virtual unsafe void SetFloat( string name, double value )
		{
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_SetFloat( m_Metadata, n, value ) );
		}

		public virtual unsafe int GetInteger( string name, bool search )
		{
			int value;
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_GetInteger( m_Metadata, n, &value, search ) );
			return value;
		}

		public virtual unsafe void SetInteger( string name, int value )
		{
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_SetInteger( m_Metadata, n, value ) );
		}

		public virtual unsafe string GetString( string name, bool search )
		{
			AS_String value;
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_GetString( m_Metadata, n, &value, search ) );
			return MarshalUtilities.ASString.ToManaged( &value );
		}

		public virtual unsafe void SetString( string name, string value )
		{
			fixed( sbyte* n = Ansi( name ) )
			fixed( char* chars = value )
			{
				AS_String asvalue = MarshalUtilities.ASString.From( chars, value );
				AuthorScriptException.Check( Module1.AS_Metadata_SetString( m_Metadata, n, &asvalue ) );
			}
		}

		public virtual unsafe string GetStringset( string name, bool search )
		{
			AS_String value;
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_GetStringset( m_Metadata, n, &value, search ) );
			return MarshalUtilities.ASString.ToManaged( &value );
		}

		public virtual unsafe void SetStringset( string name, string value )
		{
			fixed( sbyte* n = Ansi( name ) )
			fixed( char* chars = value )
			{
				AS_String asvalue = MarshalUtilities.ASString.From( chars, value );
				AuthorScriptException.Check( Module1.AS_Metadata_SetStringset( m_Metadata, n, &asvalue ) );
			}
		}

		public virtual unsafe MetadataTime GetTime( string name, bool search )
		{
			AS_Metadata.Time time;
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_GetTime( m_Metadata, n, &time, search ) );
			return new MetadataTimeImpl( time.Hour, time.Minute, time.Second, time.Ticks );
		}

		public virtual unsafe void SetTime( string name, MetadataTime value )
		{
			AS_Metadata.Time time = ToTime( value.Hour, value.Minute, value.Second, value.Ticks );
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_SetTime( m_Metadata, n, &time ) );
		}

		public virtual unsafe MetadataTimeDate GetTimeDate( string name, bool search )
		{
			AS_Metadata.TimeDate td;
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_GetTimeDate( m_Metadata, n, &td, search ) );
			return new MetadataTimeDateImpl( td.Time.Hour, td.Time.Minute, td.Time.Second, td.Time.Ticks, td.Date.Year, td.Date.Month, td.Date.Day,
											td.HoursLaterThanGMT, td.MinutesLaterThanGMT, td.West, td.Dst );
		}

		public virtual unsafe void SetTimeDate( string name, MetadataTimeDate value )
		{
			AS_Metadata.TimeDate td;
			td.Time = ToTime( value.Hour, value.Minute, value.Second, value.Ticks );
			td.Date = ToDate( value.Year, value.Month, value.Day );
			td.HoursLaterThanGMT = value.HoursLaterThanGMT;
			td.MinutesLaterThanGMT = value.MinutesLaterThanGMT;
			td.West = value.West;
			td.Dst = value.Dst;
			fixed( sbyte* n = Ansi( name ) )
				AuthorScriptException.Check( Module1.AS_Metadata_SetTimeDate( m_Metadata, n, &td ) );
		}

		private static AS_Metadata.Date ToDate( short year, byte month, byte day )
		{
			AS_Metadata.Date date;
			date.Year = year;
			date.Month = month;
			date.Day = day;
			return date;
		}

		private static AS_Metadata.Time ToTime( byte hour, byte minute, byte second, byte ticks )
		{
			AS_Metadata.Time time;
			time.Hour = hour;
			time.Minute = minute;
			time.Second = second;
			time.Ticks = ticks;
			return time;
		}

		#region IDisposable Members
		/// <summary>
		/// m_Metadata is not deleted on either path.
		/// </summary>
		protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up managed objects
				/* Empty */ 
			}
			else
			{
				// Clean up unmanaged objects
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

		#region IMetadata Members

		/// <summary> Gets the underlying AS_Metadata. </summary>
		/// <returns> The underlying AS_Metadata. </returns>
		public virtual unsafe AS_Metadata * get_AS_Metadata()
		{
			// Returns null unless a caller has assigned m_Metadata.
			return m_Metadata;
		}

		/// <summary> 
		/// Gets the time metadata. 
		/// @note Cannot set readonly metadata although this metadata is not readonly so that
		/// we may query for the data.
		/// </summary>
		public virtual MetadataTime Time 
		{
			// Each read builds a new zeroed object that is not read from m_Metadata. Setting its
			// fields changes nothing here, and the next read returns zeros again.
			get
			{
				// Create an empty MetadataTime
			    return new MetadataTimeImpl();
			}
		}

		/// <summary> 
		/// Gets the date metadata.
		/// @note Cannot set readonly metadata although this metadata is not readonly so that
		/// we may query for the data.
		/// </summary>
		public virtual MetadataDate Date 
		{
			get
			{
				// The result is always year 0, month 0 and day 0, whatever m_Metadata holds.
				return new MetadataDateImpl((short)0, (byte)0, (byte)0);	
			}
		}

		/// <summary> 
		/// Gets the timedate metadata.
		/// @note Cannot set readonly metadata although this metadata is not readonly so that
		/// we may query for the data.
		/// </summary>
		public virtual MetadataTimeDate TimeDate
		{
			get
			{
				// Arguments are in order hour, minute, second, ticks, year, month, day, hours and
				// minutes later than GMT, west and dst. All are zero or false.
				return new MetadataTimeDateImpl((byte)0, (byte)0, (byte)0, (byte)0, 
												(short)0, (byte)0, (byte)0, 
												(byte)0, (byte)0, false, false);
			}
		}
		#endregion	
    }
}
