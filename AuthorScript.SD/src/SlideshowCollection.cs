/*
 * Presents a project's slideshows as a live list. Count is taken from the engine through the
 * ProjectImpl handle at each read. The indexer returns a new SlideshowImpl for a position. The
 * enumerator visits positions in order and rejects a shrinking count.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class SlideshowCollection: IEnumerable
	{
		Project m_Project;
		public SlideshowCollection(Project project)
		{
			m_Project = project;
		}

		public Slideshow this[int index]
		{
			get
			{
				return new SlideshowImpl(m_Project, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				AuthorScriptException.Check(Module1.AS_Project_GetSlideshowCount(((ProjectImpl)m_Project).get_AS_Project(), &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new SlideshowCollectionEnumerator(this);
		}
	}
	
	class SlideshowCollectionEnumerator: IEnumerator
	{
		private SlideshowCollection collection;
		private int position;
		private int previousCount;
		
		public SlideshowCollectionEnumerator(SlideshowCollection col)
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
			// Position advances even on the call that returns false, so after the walk ends it
			// equals Count, for example 3 for three slideshows.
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
