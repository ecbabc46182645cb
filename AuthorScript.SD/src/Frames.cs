using	System;
using	System.Runtime.InteropServices;
				
namespace AuthorScript.SD {
		/// <summary>
		///		Frames is a type of zoom scale that refers to video frames.
		/// </summary>
		[CLSCompliant(true), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]
		public	class	Frames	:	Time {
			/// <summary>
			/// The frames pointer is passed to the base as a general time pointer, so the base must
			/// accept this layout.
			/// </summary>
			unsafe	public	Frames( AS_Frames* time ) : base( (AS_Time*)time ) {
			}

					/// <value>current number of frames occupied by this scaled time unit</value>
					unsafe	public	ulong	frames {
									get {
													// Reads a 64-bit count at byte offset 8 of the
													// native time struct, then casts it to ulong, so a
													// negative stored value would come back as a very
													// large number.
													long* framesPtr = (long*)(((byte*)get_AS_Time()) + 8);
													return	(ulong)*framesPtr;
													}
									}

					unsafe	override protected	void	Dispose( [MarshalAs(UnmanagedType.U1)]bool disposing ) {
									if (  disposing  ) {
													base.Dispose( true );
													}
									else {
													base.Dispose( false );
													}
									}

								private	void	DisposeManaged() {
									}
		}
}
