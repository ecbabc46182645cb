using System;
using System.Runtime.InteropServices;


using System.Runtime.CompilerServices;//required for unsafe modifier

namespace AuthorScript.SD
{
	/// <summary>
	/// A movie is a video program containing at least one video or subpicture track and
	/// optionally containing multiple tracks of each type. The movie may also define
	/// chapters, which allow an onstage user to jump to arbitrary points within the
	/// movie.
	///
	/// [NOTE: Programs are objects that own Tracks. Movies, Slideshows, Menus,
	/// Chapters, Stylemenus are different types of Programs.]
	/// </summary>
	[CLSCompliant( true )]
	[Guid( "34391895-FD4C-4627-91AF-CD57DB0866BE" ), ComVisible( true )]
	[InterfaceType( ComInterfaceType.InterfaceIsIDispatch )]
	public interface Movie : Program
	{
		/// <summary>Adds a Chapter at the specified time location.</summary>
		Chapter AddChapter( Time time );
		
		/// <summary>
		/// Create a new Track.  The general use case is to clone a track that has already been defined but is being used by another program.
		/// </summary>
		Track CreateTrack( Track.Type type );
		
		/// <summary>Creates a new TextData object.</summary>
		TextData GetTextData( ushort code, TextData.Charset charset );
		
		/// <summary>Returns a collection of all Chapter objects in this Movie.</summary>
		ChapterCollection Chapters { get; }
		
		/// <summary>Returns a Track object for the video track.</summary>
		Track VideoTrack { get; }
		
		/// <summary>Returns a collection of AudioTrack objects.</summary>
		AudioTrackCollection AudioTracks { get; }
		
		/// <summary>Returns a collection of SubpictureTrack objects.</summary>
		SubpictureTrackCollection SubpictureTracks { get; }
		
		/// <summary>Returns a Remote object describing the remote control behavior in the movie.</summary>
		Remote Remote { get; }
	}
}
