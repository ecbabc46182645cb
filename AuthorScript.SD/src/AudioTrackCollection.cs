/*
 * Presents a program's audio tracks as a live list held by the native engine. Count asks the
 * engine for the audio track count on every read. The indexer wraps an index in a new TrackImpl.
 * The enumerator walks indices from 0 to Count-1 and reads Count again at each step.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class AudioTrackCollection: IEnumerable
	{
		Program m_Program;
		Project m_Project;
		public AudioTrackCollection(Project project, Program program)
		{
			m_Program = program;
			m_Project = project;
		}

		public Track this[int index]
		{
			get
			{
				// A new wrapper is built on every access and the index is not checked, so reading
				// the same index twice gives two distinct objects.
				return new TrackImpl(m_Program, Track.Type.Audio, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				// The Program given to the constructor must be a ProgramImpl; any other type makes
				// this cast throw InvalidCastException.
				AuthorScriptException.Check(Module1.AS_Program_GetTrackCount(((ProgramImpl)m_Program).AS_Program, AS_Track.Type.AS_TRACK_TYPE_AUDIO, &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new AudioTrackCollectionEnumerator(this);
		}
	}
	
	class AudioTrackCollectionEnumerator: IEnumerator
	{
		private AudioTrackCollection collection;
		private int position;
		private int previousCount;
		
		public AudioTrackCollectionEnumerator(AudioTrackCollection col)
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
