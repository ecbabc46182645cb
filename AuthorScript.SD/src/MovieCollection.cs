/*
 * Presents a project's movies as a live list. Every Count read is a native call through the
 * ProjectImpl handle. The indexer builds a new MovieImpl for any index it is given. The enumerator
 * advances by position and compares successive counts to detect removals.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class MovieCollection: IEnumerable
	{
		Project m_Project;
		public MovieCollection(Project project)
		{
			m_Project = project;
		}

		public Movie this[int index]
		{
			get
			{
				return new MovieImpl(m_Project, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				AuthorScriptException.Check(Module1.AS_Project_GetMovieCount(((ProjectImpl)m_Project).get_AS_Project(), &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new MovieCollectionEnumerator(this);
		}
	}
	
	class MovieCollectionEnumerator: IEnumerator
	{
		private MovieCollection collection;
		private int position;
		private int previousCount;
		
		public MovieCollectionEnumerator(MovieCollection col)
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
			// One step can call the engine up to three times, since Count is read for the check,
			// the record and the bound, and each read can differ.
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
