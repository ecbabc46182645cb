/*
 * Presents the slides of a slideshow as a live list. Count is read from the engine through the
 * SlideshowImpl handle. The indexer builds a new SlideImpl from the project, the slideshow and the
 * index as uint. The enumerator walks positions and throws if slides are removed during the walk.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class SlideCollection: IEnumerable
	{
		Project m_Project;
		Slideshow m_Slideshow;
		public SlideCollection(Project project, Slideshow slideshow)
		{
			m_Project = project;
			m_Slideshow = slideshow;
		}

		public Slide this[int index]
		{
			get
			{
				// The unchecked conversion turns -1 into 4294967295, and SlideImpl receives that
				// value unchanged.
				return new SlideImpl(m_Project, m_Slideshow, (uint)index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				// The Slideshow given must be a SlideshowImpl, or the cast throws
				// InvalidCastException.
				AuthorScriptException.Check(Module1.AS_Slideshow_GetSlideCount(((SlideshowImpl)m_Slideshow).AS_Slideshow, &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new SlideCollectionEnumerator(this);
		}
	}
	
	class SlideCollectionEnumerator: IEnumerator
	{
		private SlideCollection collection;
		private int position;
		private int previousCount;
		
		public SlideCollectionEnumerator(SlideCollection col)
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
