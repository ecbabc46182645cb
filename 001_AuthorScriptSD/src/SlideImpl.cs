using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD {
				/// <summary>
				/// Slide wrapper that forwards program-level calls to the wrapped ProgramImpl and
				/// exposes the native slide pointer.
				/// </summary>
				class SlideImpl : ProgramImpl, Slide {
								unsafe	public virtual	AS_Slide*	get_AS_Slide() {
												return	m_Slide;
												}

								unsafe	public override	AS_Program*	get_AS_Program() {
												return	m_ProgramImpl.get_AS_Program();
												}

								[return: MarshalAs(UnmanagedType.U1)]
								unsafe	public override	bool	Compare( Program program ) {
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

								unsafe	private	AS_Slide*	m_Slide;
								private	Project	m_Project;
								private	ProgramImpl	m_ProgramImpl;

								private	void	DisposeManaged() {
												}
				}
}
