namespace AuthorScript.SD {
				/// <summary>
				/// A class for accessing VR recordings that were made with AuthorScript.
				/// </summary>
				public class Recording {
								/// <summary>
								/// Only the pointer is stored; this object does not take ownership
								/// of the native structure.
								/// </summary>
								unsafe public Recording( int index, AS_PlusVR* plusvr ) {
												m_Index	=	index;
												m_PlusVR	=	plusvr;
												}

								private	int	m_Index;
								/// <value>pointer to the AS_PlusVR data structure</value>
								unsafe	private	AS_PlusVR*	m_PlusVR;
				}
}
