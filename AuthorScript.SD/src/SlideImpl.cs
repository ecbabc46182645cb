/*
 * Wraps one native slide of a slideshow through a handle that a constructor fills, either by
 * appending a slide for a stream or by fetching one by index. As in MenuImpl, Bind builds a
 * program handle carrying the slide's Id and wraps it in a ProgramImpl. All program-level members
 * forward to that wrapper. The slide-only members, Delete and Duration, call the native slide
 * functions on the slide handle.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD {
				/// <summary>
				/// Slide wrapper that forwards program-level calls to the wrapped ProgramImpl and
				/// exposes the native slide pointer.
				/// </summary>
				class SlideImpl : ProgramImpl, Slide {
								/// <summary>
								/// Returns the slide handle itself, unlike AS_Program, which
								/// returns the handle built in Bind.
								/// </summary>
								unsafe	public virtual	AS_Slide*	get_AS_Slide() {
												return	m_Slide;
												}

								unsafe	public override	AS_Program*	AS_Program { get {
												return	m_ProgramImpl.AS_Program; }
												}

								[return: MarshalAs(UnmanagedType.U1)]
								unsafe	public override	bool	Compare( Program program ) {
												// Comparison is by the wrapped program, which
												// carries the slide's Id.
												return	m_ProgramImpl.Compare( program );
												}

								override	public	Program.Type	ProgramType {
												get {
																return	m_ProgramImpl.ProgramType;
																}
												}

								override	public	Metadata	Metadata {
												get {
																return	new	MetadataImpl( m_ProgramImpl );
																}
												}

								/// <summary>
								/// As in MenuImpl, base.Dispose(true) runs even if managed cleanup
								/// throws.
								/// </summary>
								unsafe	override	protected	void	Dispose( [MarshalAs(UnmanagedType.U1)]bool	disposing ) {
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

								/// <summary>
								/// Filled by the native append or get call in a constructor; Bind
								/// reads its Id, so it must be filled first.
								/// </summary>
								unsafe	private	AS_Slide*	m_Slide;
								private	Project	m_Project;
								private	ProgramImpl	m_ProgramImpl;

								private	void	DisposeManaged() {
												}

								/// <summary>Appends a slide showing stream to slideshow.</summary>
								unsafe	public	SlideImpl( Project project, Slideshow slideshow, Stream stream ) {
												m_Slide	=	Module1.New<AS_Slide>();
												// Both the slideshow and the stream are cast to
												// their Impl types to reach native handles, so other
												// implementations throw InvalidCastException.
												AuthorScriptException.Check( Module1.AS_Slideshow_AppendSlide( ((SlideshowImpl)slideshow).AS_Slideshow, ((StreamImpl)stream).get_AS_Stream(), m_Slide ) );
												Bind( project );
												}

								/// <summary>Wraps the slideshow's slide at index.</summary>
								unsafe	public	SlideImpl( Project project, Slideshow slideshow, uint index ) {
												m_Slide	=	Module1.New<AS_Slide>();
												// The index goes to the native lookup as given, with
												// no range check here.
												AuthorScriptException.Check( Module1.AS_Slideshow_GetSlide( ((SlideshowImpl)slideshow).AS_Slideshow, index, m_Slide ) );
												Bind( project );
												}

								unsafe	private	void	Bind( Project project ) {
												m_Project	=	project;
												AS_Program*	program	=	Module1.New<AS_Program>();
												// Only the Id is copied, so the program wrapper
												// addresses the same native object as the slide.
												program->Id	=	m_Slide->Id;
												m_ProgramImpl	=	new	ProgramImpl( project, program );
												}

								public	override	Project	Project { get { return	m_Project; } }

								unsafe	public	virtual	void	Delete() {
												// Only the native slide is deleted; the handles held
												// here are not cleared.
												AuthorScriptException.Check( Module1.AS_Slide_Delete( m_Slide ) );
												}

								unsafe	public	virtual	Time	Duration {
												get {
																// A new native time is filled on each read and
																// wrapped in a new Time. The setter passes the given
																// time's native handle.
																AS_Time*	time	=	Module1.New<AS_Time>();
																AuthorScriptException.Check( Module1.AS_Slide_GetDuration( m_Slide, time ) );
																return	new	Time( time );
																}
												set {
																AuthorScriptException.Check( Module1.AS_Slide_SetDuration( m_Slide, value.get_AS_Time() ) );
																}
												}
				}
}
