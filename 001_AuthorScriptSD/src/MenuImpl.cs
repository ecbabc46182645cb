using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace AuthorScript.SD {
				/// <summary>
				/// Menu wrapper that forwards program-level calls to the wrapped ProgramImpl and
				/// adds menu-only features such as buttons and colour sets.
				/// </summary>
				class MenuImpl : ProgramImpl, Menu {
								unsafe	public override	AS_Program*	get_AS_Program() {
												return	m_ProgramImpl.get_AS_Program();
												}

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
								unsafe	private	AS_Menu*	m_Menu;
								private	ProgramImpl	m_ProgramImpl;

								private	void	DisposeManaged() {
												}
				}
}
