/*
 * Presents a program's subpicture tracks as a live list. It matches the audio track collection
 * except for the track type. Count asks the engine for the number of subpicture tracks. The
 * indexer wraps an index in a TrackImpl marked as subpicture. The enumerator walks indices and
 * throws when the count shrinks.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class SubpictureTrackCollection: IEnumerable
	{
		Program m_Program;
		Project m_Project;
		public SubpictureTrackCollection(Project project, Program program)
		{
			m_Program = program;
			m_Project = project;
		}

		public Track this[int index]
		{
			get
			{
				// The managed type Subpicture here and the native subpicture type in Count must
				// name the same kind of track. Otherwise indices would not line up with the
				// counted tracks.
				return new TrackImpl(m_Program, Track.Type.Subpicture, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				// The Program given must be a ProgramImpl, or the cast throws
				// InvalidCastException.
				AuthorScriptException.Check(Module1.AS_Program_GetTrackCount(((ProgramImpl)m_Program).AS_Program, AS_Track.Type.AS_TRACK_TYPE_SUBPICTURE, &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new SubpictureTrackCollectionEnumerator(this);
		}
	}
	
	class SubpictureTrackCollectionEnumerator: IEnumerator
	{
		private SubpictureTrackCollection collection;
		private int position;
		private int previousCount;
		
		public SubpictureTrackCollectionEnumerator(SubpictureTrackCollection col)
		{
			collection = col;
			position = -1;
		}
		
		public virtual bool MoveNext()
		{
			if (collection.Count < previousCount)
			{
				throw new AuthorScriptException("Cannot enumerate collection while elements are deleted from it");
			}
			position++;
			previousCount = collection.Count;
			return position < collection.Count;
		}
		
		public virtual void Reset()
		{
			position = -1;
			previousCount = collection.Count;
		}
		
		public virtual object Current
		{
			get
			{
				return collection[position];
			}
		}
	}
}
