/*
 * Wraps one native menu of a project through a handle that a constructor fills, either by creating
 * a new menu or by fetching one by index. Bind then makes a separate program handle carrying the
 * menu's Id and wraps it in a ProgramImpl. All program-level members forward to that ProgramImpl,
 * while menu-only members call the native menu functions on the menu handle. Forced-activation and
 * motion settings are stored together natively, so their properties read the current values and
 * write them all back with one changed. Colour sets are copied field by field between the managed
 * and native forms.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace AuthorScript.SD {
				/// <summary>
				/// Menu wrapper that forwards program-level calls to the wrapped ProgramImpl and
				/// adds menu-only features such as buttons and colour sets.
				/// </summary>
				class MenuImpl : ProgramImpl, Menu {
								/// <summary>
								/// Returns the program handle built in Bind, which carries the
								/// menu's Id, not the menu handle itself.
								/// </summary>
								unsafe	public override	AS_Program*	AS_Program { get {
												return	m_ProgramImpl.AS_Program; }
												}

								/// <summary>
								/// Equality is decided by the wrapped ProgramImpl, so a menu
								/// compares as the program whose Id it shares.
								/// </summary>
								[return: MarshalAs(UnmanagedType.U1)]
								unsafe	public override	bool	Compare( Program program ) {
												return	m_ProgramImpl.Compare( program );
												}

								/// <summary>
								/// Each call builds a new ButtonImpl tied to this menu and its
								/// project, so two calls give two separate button objects.
								/// </summary>
								unsafe	public virtual	Button	CreateButton( Rectangle bounds ) {
												return	new	ButtonImpl( m_Project, this, bounds );
												}

								/// <summary>
								/// A new TrackImpl is built on every read, always audio track index
								/// 0 of the wrapped program, so callers should not expect the same
								/// instance back.
								/// </summary>
								unsafe	public virtual	Track	AudioTrack {
												get {
																return	new	TrackImpl( m_ProgramImpl, Track.Type.Audio, 0 );
																}
												}

								/// <summary>
								/// Plain holder for the four colour slots of a menu highlight;
								/// setting a slot only stores the object, and no value is checked
								/// or copied.
								/// </summary>
								public class ColorsetImpl : Menu.Colorset {
												/// <summary>
												/// Index and alpha are stored as given, so any byte
												/// value is accepted.
												/// </summary>
												public	class ColorImpl : Menu.Colorset.Color {
																/// <summary>
																/// Kept as plain fields, so a ColorImpl on its own is
																/// tied to no native menu. Its values reach the menu
																/// only when passed to SetColorset.
																/// </summary>
																public	virtual	byte	ColorIndex {
																				get {
																								return	m_ColorIndex;
																								}
																				set {
																								m_ColorIndex = value;
																								}
																				}
																public	virtual	byte	Alpha {
																				get {
																								return	m_Alpha;
																								}
																				set {
																								m_Alpha = value;
																								}
																				}
																private	byte	m_ColorIndex;
																private	byte	m_Alpha;
																}
												public	virtual	Menu.Colorset.Color	Background {
																get {
																				return	m_Background;
																				}
																set {
																				m_Background	=	value;
																				}
																}
												public	virtual	Menu.Colorset.Color	Pattern {
																get {
																				return	m_Pattern;
																				}
																set {
																				m_Pattern	=	value;
																				}
																}
												public	virtual	Menu.Colorset.Color	Emphasis1 {
																get {
																				return	m_Emphasis1;
																				}
																set {
																				m_Emphasis1	=	value;
																				}
																}
												public	virtual	Menu.Colorset.Color	Emphasis2 {
																get {
																				return	m_Emphasis2;
																				}
																set {
																				m_Emphasis2	=	value;
																				}
																}
												private	Menu.Colorset.Color	m_Background;
												private	Menu.Colorset.Color	m_Pattern;
												private	Menu.Colorset.Color	m_Emphasis1;
												private	Menu.Colorset.Color	m_Emphasis2;
												}

								/// <summary>
								/// Forwarded, so the type reported is whatever the program with the
								/// menu's Id reports.
								/// </summary>
								override	public	Program.Type	ProgramType {
												get {
																return	m_ProgramImpl.ProgramType;
																}
												}

								/// <summary>
								/// A new MetadataImpl over the wrapped program is built on each
								/// read.
								/// </summary>
								override	public	Metadata	Metadata {
												get {
																return	new	MetadataImpl( m_ProgramImpl );
																}
												}

								/// <summary>
								/// A fresh collection over this menu is returned on each read.
								/// </summary>
								public	virtual	ButtonCollection	Buttons {
												get {
																return	new ButtonCollection( m_Project, this );
																}
												}

								/// <summary>
								/// The try/finally makes sure the base release still runs even if
								/// DisposeManaged throws; on the finalizer path only the base is
								/// told to clean up.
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

								private	Project	m_Project;
								/// <summary>
								/// Filled by the native create or get call in a constructor, which
								/// must happen before Bind reads its Id.
								/// </summary>
								unsafe	private	AS_Menu*	m_Menu;
								/// <summary>
								/// Wraps a second native handle that shares only the menu's Id.
								/// </summary>
								private	ProgramImpl	m_ProgramImpl;

								private	void	DisposeManaged() {
												}

								/// <summary>Creates a new menu in project.</summary>
								unsafe	public	MenuImpl( Project project ) {
												// The handle is allocated empty and the native
												// create call fills it. Bind must come after,
												// because it copies the Id that call writes.
												m_Menu	=	Module1.New<AS_Menu>();
												AuthorScriptException.Check( Module1.AS_Project_CreateMenu( ((ProjectImpl)project).get_AS_Project(), m_Menu ) );
												Bind( project );
												}

								/// <summary>Wraps the project's menu at index.</summary>
								unsafe	public	MenuImpl( Project project, int index ) {
												m_Menu	=	Module1.New<AS_Menu>();
												// The index is cast to uint, so a negative index
												// wraps: for example, -1 becomes 4294967295, and the
												// native lookup gets that value.
												AuthorScriptException.Check( Module1.AS_Project_GetMenu( ((ProjectImpl)project).get_AS_Project(), (uint)index, m_Menu ) );
												Bind( project );
												}

								/// <summary>
								/// Only the Id is copied into a fresh AS_Program, so the program
								/// wrapper refers to the same native object by Id rather than
								/// sharing the menu handle.
								/// </summary>
								unsafe	private	void	Bind( Project project ) {
												m_Project	=	project;
												AS_Program*	program	=	Module1.New<AS_Program>();
												program->Id	=	m_Menu->Id;
												m_ProgramImpl	=	new	ProgramImpl( project, program );
												}

								unsafe	public	AS_Menu*	AS_Menu { get { return	m_Menu; } }

								public	override	Project	Project { get { return	m_Project; } }

								unsafe	public	virtual	void	Delete() {
												// Deletes the native menu only; this wrapper and its
												// program wrapper keep the handles they hold.
												AuthorScriptException.Check( Module1.AS_Menu_Delete( m_Menu ) );
												}

								unsafe	public	virtual	Menu.Colorset	GetColorset( Menu.Colorset.Type type ) {
												AS_Menu.Colorset	ascolorset;
												// The native call writes into the local struct
												// through its address. The enum cast goes by numeric
												// value, so the managed and native colour-set types
												// must use the same numbers.
												AuthorScriptException.Check( Module1.AS_Menu_GetColorset( m_Menu, (AS_Menu.Colorset.Type)type, &ascolorset ) );
												// ToColor writes into the colour objects the new
												// colorset already holds instead of replacing them.
												Menu.Colorset	colorset	=	new	Menu.Colorset();
												ToColor( ascolorset.Background, colorset.Background );
												ToColor( ascolorset.Pattern, colorset.Pattern );
												ToColor( ascolorset.Emphasis1, colorset.Emphasis1 );
												ToColor( ascolorset.Emphasis2, colorset.Emphasis2 );
												return	colorset;
												}

								unsafe	public	virtual	void	SetColorset( Menu.Colorset.Type type, Menu.Colorset colorset ) {
												AS_Menu.Colorset	ascolorset;
												// Each ToEntry makes a struct copy, so later changes
												// to the managed colour objects do not reach the
												// native menu until SetColorset is called again.
												ascolorset.Background	=	ToEntry( colorset.Background );
												ascolorset.Pattern	=	ToEntry( colorset.Pattern );
												ascolorset.Emphasis1	=	ToEntry( colorset.Emphasis1 );
												ascolorset.Emphasis2	=	ToEntry( colorset.Emphasis2 );
												AuthorScriptException.Check( Module1.AS_Menu_SetColorset( m_Menu, (AS_Menu.Colorset.Type)type, &ascolorset ) );
												}

								/// <summary>
								/// Copies both bytes unchanged with no range check.
								/// </summary>
								private	static	void	ToColor( AS_Menu.Colorset.Entry entry, Menu.Colorset.Color color ) {
												color.ColorIndex	=	entry.ColorIndex;
												color.Alpha	=	entry.Alpha;
												}

								private	static	AS_Menu.Colorset.Entry	ToEntry( Menu.Colorset.Color color ) {
												AS_Menu.Colorset.Entry	entry;
												entry.ColorIndex	=	color.ColorIndex;
												entry.Alpha	=	color.Alpha;
												return	entry;
												}

								unsafe	public	virtual	void	SetBackground( Stream stream ) {
												// The cast to StreamImpl means a Stream from another
												// implementation throws InvalidCastException before
												// any native call.
												AuthorScriptException.Check( Module1.AS_Menu_SetBackground( m_Menu, ((StreamImpl)stream).get_AS_Stream() ) );
												}

								unsafe	public	virtual	void	SetBackgroundOffset( Time offset, bool brightestFrame ) {
												AuthorScriptException.Check( Module1.AS_Menu_SetBackgroundOffset( m_Menu, offset.get_AS_Time(), brightestFrame ) );
												}

								unsafe	public	virtual	void	SetIntro( Segment video, Segment audio ) {
												// Both segments must be SegmentImpl instances, since
												// each is cast to reach its native segment.
												AuthorScriptException.Check( Module1.AS_Menu_SetIntro( m_Menu, ((SegmentImpl)video).get_AS_Segment(), ((SegmentImpl)audio).get_AS_Segment() ) );
												}

								unsafe	public	virtual	void	SetSubpicture( Stream stream ) {
												AuthorScriptException.Check( Module1.AS_Menu_SetSubpicture( m_Menu, ((StreamImpl)stream).get_AS_Stream() ) );
												}

								unsafe	public	virtual	byte	DefaultSelection {
												get {
																byte	button;
																AuthorScriptException.Check( Module1.AS_Menu_GetDefaultSelect( m_Menu, &button ) );
																return	button;
																}
												set {
																AuthorScriptException.Check( Module1.AS_Menu_SetDefaultSelect( m_Menu, value ) );
																}
												}

								/// <summary>
								/// The native getter returns button and timeout together. Each
								/// forced-activation property fetches both and keeps one, and each
								/// setter reads the other property first so it is written back
								/// unchanged.
								/// </summary>
								unsafe	public	virtual	byte	ForcedActivationButton {
												get {
																byte	button;
																AS_Time*	timeout	=	Module1.New<AS_Time>();
																// Only the button is used; the timeout the native
																// call writes is dropped.
																AuthorScriptException.Check( Module1.AS_Menu_GetForcedActivation( m_Menu, &button, timeout ) );
																return	button;
																}
												set {
																// Reading ForcedActivationTimeout costs one more
																// native get, which keeps the current timeout while
																// the button changes.
																AuthorScriptException.Check( Module1.AS_Menu_SetForcedActivation( m_Menu, value, ForcedActivationTimeout.get_AS_Time() ) );
																}
												}

								unsafe	public	virtual	Time	ForcedActivationTimeout {
												get {
																byte	button;
																AS_Time*	timeout	=	Module1.New<AS_Time>();
																AuthorScriptException.Check( Module1.AS_Menu_GetForcedActivation( m_Menu, &button, timeout ) );
																return	new	Time( timeout );
																}
												set {
																// Mirrors the button setter: the current button is
																// read and passed back with the new timeout.
																AuthorScriptException.Check( Module1.AS_Menu_SetForcedActivation( m_Menu, ForcedActivationButton, value.get_AS_Time() ) );
																}
												}

								/// <summary>Reads the motion settings: duration, motion background, motion thumbnails.</summary>
								unsafe	private	AS_Time*	GetMotion( out bool background, out bool thumbnails ) {
												// The native call fills all three values at once;
												// the bools go to locals first and are then copied
												// to the out parameters.
												bool	bg, thumbs;
												AS_Time*	duration	=	Module1.New<AS_Time>();
												AuthorScriptException.Check( Module1.AS_Menu_GetMotion( m_Menu, duration, &bg, &thumbs ) );
												background	=	bg;
												thumbnails	=	thumbs;
												return	duration;
												}

								/// <summary>
								/// Each motion setter first reads all three settings through
								/// GetMotion, then writes them back with only its own replaced,
								/// because AS_Menu_SetMotion takes all three. For example, with
								/// background true and thumbnails false, setting MotionThumbnails
								/// to true passes the current duration, true and true.
								/// </summary>
								unsafe	public	virtual	Time	MotionDuration {
												get {
																bool	background, thumbnails;
																return	new	Time( GetMotion( out background, out thumbnails ) );
																}
												set {
																bool	background, thumbnails;
																// Only the two flags are kept; the duration read
																// here is replaced by value.
																GetMotion( out background, out thumbnails );
																AuthorScriptException.Check( Module1.AS_Menu_SetMotion( m_Menu, value.get_AS_Time(), background, thumbnails ) );
																}
												}

								unsafe	public	virtual	bool	MotionBackground {
												get {
																bool	background, thumbnails;
																GetMotion( out background, out thumbnails );
																return	background;
																}
												set {
																bool	background, thumbnails;
																AS_Time*	duration	=	GetMotion( out background, out thumbnails );
																AuthorScriptException.Check( Module1.AS_Menu_SetMotion( m_Menu, duration, value, thumbnails ) );
																}
												}

								unsafe	public	virtual	bool	MotionThumbnails {
												get {
																bool	background, thumbnails;
																GetMotion( out background, out thumbnails );
																return	thumbnails;
																}
												set {
																bool	background, thumbnails;
																AS_Time*	duration	=	GetMotion( out background, out thumbnails );
																AuthorScriptException.Check( Module1.AS_Menu_SetMotion( m_Menu, duration, background, value ) );
																}
												}

								unsafe	public	virtual	Program	MainProgram {
												get {
																AS_Program*	program	=	Module1.New<AS_Program>();
																// The native call fills a fresh program handle each
																// time, so every read gives a new ProgramImpl.
																AuthorScriptException.Check( Module1.AS_Menu_GetMainProgram( m_Menu, program ) );
																return	new	ProgramImpl( m_Project, program );
																}
												}
				}
}
