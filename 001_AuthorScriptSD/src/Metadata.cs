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
