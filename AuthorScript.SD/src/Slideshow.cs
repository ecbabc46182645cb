using System;
using System.Runtime.InteropServices;


using System.Runtime.CompilerServices;//required for unsafe modifier
using System.IO;

namespace AuthorScript.SD
{
	/// <summary>
	/// A slideshow is a video program that contains only slides and optionally
	/// contains tracks of audio and subpicture data. Slides may be interspersed with
	/// slideshow clocks, which may specify pauses or interrupts. Appending an audio or
	/// subpicture track to a slideshow causes it to behave exactly as would the
	/// equivalent-containing movie.
	///
	/// [NOTE: Programs are objects that own Tracks. Movies, Slideshows, Menus,
	/// Chapters, Stylemenus are different types of Programs.]
	/// </summary>
	[CLSCompliant( true )]
	[Guid( "09F81352-E3B4-4f65-8DC9-7B5F07AC136E" ), ComVisible( true )]
	[InterfaceType( ComInterfaceType.InterfaceIsIDispatch )]
	public interface Slideshow : Program
	{
		/// <summary>
		/// Adds a Slide object to the end of the Slideshow; that is, after the last slide in the order of time.
		/// </summary>
		Slide AppendSlide( Stream stream );

		/// <summary>
		/// Create a new Track.  The general use case is to clone a track that has already been defined but is being used by another program.
		/// </summary>
		Track CreateTrack( Track.Type type );
		
		/// <summary>Returns a collection of Slide objects.</summary>
		SlideCollection Slides { get; }
		
		/// <summary>Returns a collection of AudioTrack objects.</summary>
		AudioTrackCollection AudioTracks { get; }
		
		/// <summary>Returns a collection of SubpictureTrack objects.</summary>
		SubpictureTrackCollection SubpictureTracks { get; }
		
		/// <summary>Returns a Remote object that describes the remote behavior in the slideshow.</summary>
		Remote Remote { get; }
	}
}
