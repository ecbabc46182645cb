using	System;
using	System.Runtime.InteropServices;
				
namespace AuthorScript.SD {
		/// <summary>
		///		Seconds is a type of zoom scale that refers to time in seconds.
		///</summary>
		[CLSCompliant(true), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]
		public	class	Seconds	:	Time {
			unsafe	public	Seconds( AS_Seconds* time ) : base( (AS_Time*)time ) {
			}

			/// <summary>
			///		Creates a time of the given number of seconds (zero by default).
			///</summary>
			public	Seconds( double seconds = 0d ) : base( seconds ) {
			}

					/// <value>current number of seconds occupied by this scaled time unit</value>
					unsafe	public	double	seconds {
									get {
													// Reads a double at byte offset 8 of the native time
													// struct; this depends on the native seconds layout
													// placing the value there.
													double* secondsPtr = (double*)(((byte*)get_AS_Time()) + 8);
													return	*secondsPtr;
													}
									}

					/// <summary>
					/// Managed cleanup runs first, and the finally makes sure the base still
					/// releases native state if that cleanup throws.
					/// </summary>
					unsafe	override protected	void	Dispose( [MarshalAs(UnmanagedType.U1)]bool disposing ) {
									if (  disposing  ) {
													try {
																	DisposeManaged();
																	}
													finally {
																	base.Dispose( true );
																	}
													}
									else {
													base.Dispose( false );
													}
									}

								private	void	DisposeManaged() {
									}
		}
}
