/*
 * Presents a movie's chapters as a live, index-based enumerable. The indexer wraps the project,
 * the movie and an index in a new ChapterImpl. Count is fetched from the engine through the
 * MovieImpl handle. The enumerator refuses to continue once chapters have been removed mid-walk.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class ChapterCollection: IEnumerable
	{
		Project m_Project;
		Movie m_Movie;
		public ChapterCollection(Project project, Movie movie)
		{
			m_Project = project;
			m_Movie = movie;
		}

		public Chapter this[int index]
		{
			get
			{
				return new ChapterImpl(m_Project, m_Movie, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				AuthorScriptException.Check(Module1.AS_Movie_GetChapterCount(((MovieImpl)m_Movie).AS_Movie, &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new ChapterCollectionEnumerator(this);
		}
	}
	
	class ChapterCollectionEnumerator: IEnumerator
	{
		private ChapterCollection collection;
		private int position;
		private int previousCount;
		
		public ChapterCollectionEnumerator(ChapterCollection col)
		{
			collection = col;
			position = -1;
		}
		
		public virtual bool MoveNext()
		{
			if (collection.Count < previousCount)
			{
				// Trace with 2 chapters. The calls return true at position 0, true at 1 and false
				// at 2. If one chapter is deleted after the first call, Count becomes 1, which is
				// less than 2, and the next call throws.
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
